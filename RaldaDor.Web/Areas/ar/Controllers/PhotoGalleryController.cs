/*
 * Serves Arabic-area photo gallery pages: Index renders its view without a model, while Gallery
 * loads all galleries and their linked items from the inherited context into one model.
 */
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.Controllers;
using RaldaDor.Web.Areas.admin.DataModels.Models;
using RaldaDor.Web.Areas.admin.DataModels.Models.PhotoGallery;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.ar.Controllers
{
    public class PhotoGalleryController : BaseController
    {
       public ActionResult Index()
        {
            return View();
        }

        public ActionResult Gallery()
        {
            PhotoGalleryModel model = new PhotoGalleryModel();
            // Each gallery keeps only its Id, Arabic title and cover photo, and ToList runs both
            // queries at once.
            model.PhotoGalleryItems = context.PhotoGalleries.Select(x => new PhotoGalleryModel
            {
                Id = x.Id,
                TitleAr = x.TitleAr,
                Photo = x.Photo,
            }).ToList();

            // The items of every gallery, each with the Id of its gallery.
            model.Items = context.PhotoGalleryItems.Where(x => x.PhotoGalleryId != null)
                .Select(x => new admin.DataModels.Models.PhotoGallery.Item
                {
                    Photo = x.Image,
                    DescriptionAr = x.DescriptionAr,
                    PhotoGalleryId = x.PhotoGalleryId.Value
                }).ToList();

            // Items stay a flat list beside the galleries, linked only by PhotoGalleryId, so items
            // without a gallery never reach the view.
            return View(model);
        }
    }
}
