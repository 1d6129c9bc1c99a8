/*
 * Renders the English-area gallery page in one pass. It loads the list of all galleries with their
 * cover photos, then every gallery item, then the shared page settings from the settings row with
 * Id 1. Items come as one flat list, each carrying its gallery's Id for matching against the
 * gallery list.
 */
using RaldaDor.Web.Areas.admin.Controllers;
using RaldaDor.Web.Areas.admin.DataModels.Models.PhotoGallery;
using System.Linq;
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.en.Controllers
{
    public class PhotoGalleryController : BaseController
    {
        // GET: en/PhotoGallery
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult Gallery()
        {
            PhotoGalleryModel model = new PhotoGalleryModel();
            model.PhotoGalleryItems = context.PhotoGalleries.Select(x => new PhotoGalleryModel { Id = x.Id, Title = x.Title, Photo = x.Photo }).ToList();
            // The items of every gallery, each with the Id of its gallery.
            model.Items = context.PhotoGalleryItems.Where(x => x.PhotoGalleryId != null).Select(x => new Item { Photo = x.Image, Description = x.Description,PhotoGalleryId =x.PhotoGalleryId.Value }).ToList();
            var setting = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.Header_Image = setting.Header_Photo;
            // Unlike the news pages, this page also takes the gallery footer image from settings.
            model.Footer_Image = setting.Gallery_Footer;
            model.ENCompanyName = setting.EnCompanyName;
            model.Photo = setting.Image;
            // Menu flags are copied only when set; unset ones keep the new model's defaults.
            if (setting.MaterialMenu.HasValue)
                model.MaterialsMenu = setting.MaterialMenu.Value;
            if (setting.EventMenu.HasValue)
                model.EventsMenu = setting.EventMenu.Value;
            if (setting.ProjectMenu.HasValue)
                model.ProjectMenu = setting.ProjectMenu.Value;
            if (setting.ProductMenu.HasValue)
                model.ProductMenu = setting.ProductMenu.Value;
            if (setting.ShowRoomsMenu.HasValue)
                model.ShowRoomsMenu = setting.ShowRoomsMenu.Value;
            if (setting.GalleryMenu.HasValue)
                model.GalleryMenu = setting.GalleryMenu.Value;
            if (setting.NewsMenu.HasValue)
                model.NewsMenu = setting.NewsMenu.Value;
            return View(model);
        }
    }
}
