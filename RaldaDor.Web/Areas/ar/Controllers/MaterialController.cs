/*
 * Serves the Arabic-area material pages: an index view, a list of every material with its Arabic
 * title, description and image, and a detail page for one material. Details fills the incoming
 * model from the stored material, then loads the related product and gallery photos.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using RaldaDor.Web.Areas.admin.DataModels.Models.Materials;
using RaldaDor.Web.Areas.admin.DataModels.Models.Products;

namespace RaldaDor.Web.Areas.ar.Controllers
{
    public class MaterialController : admin.Controllers.BaseController
    {
        //
        // GET: /ar/Material/

        public ActionResult Index()
        {
            return View();
        }

        //
        // GET: /ar/Material/List

        public ActionResult List(MaterialModel model)
        {
            // Each material is projected into a new MaterialModel carrying only the fields the
            // list needs.
            model.MaterialsItems = context.Materials.Select(c => new MaterialModel
            {
                Id = c.Id,
                DescriptionAr = c.DescriptionAr,
                TitleAr = c.TitleAr,
                MainPhoto = c.Image

            }).ToList();


            return View(model);
        }

        //
        // GET: /ar/Material/Details

        public ActionResult Details(int? Id, MaterialModel model)
        {
            // A null or unmatched Id finds no material, so the request returns 404 before any
            // model field is set.
            var material = context.Materials.Where(x => x.Id == Id).FirstOrDefault();
            if (material == null)
                return HttpNotFound();

            model.TitleAr = material.TitleAr;
            model.DescriptionAr = material.DescriptionAr;
            model.Type = material.Type;
            model.Color = material.Color;
            model.MainPhoto = material.Image;
            model.ProductId = material.ProductId;

            // Yields the products whose Id equals the material's ProductId, or an empty list if
            // none match.
            model.ProductItemList = context.Products.Where(x => x.Id == model.ProductId).Select(c => new ProductModel
            {
                Id = c.Id,
                TitleAr = c.TitleAr
            }).ToList();



            // Without this check Split would throw on null; "a.jpg,b.jpg" becomes two entries,
            // while an empty string becomes one empty entry.
            if (material.PhotoGallery != null)
                model.PhotosUpload = material.PhotoGallery.Split(',').ToList();

            return View(model);
        }

    }
}
