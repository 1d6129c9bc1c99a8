/*
 * Serves the public material pages: an index page, a list of all materials and a detail page found
 * by a hyphenated title. Each action reads the settings row with Id 1 for the header image, footer
 * image, logo and company name. Index and Details also copy the nullable menu flags, assigning
 * each one only when it has a value. List and Details take a MaterialModel bound from the request
 * and fill it further, so any bound value that an action also sets is replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.Controllers;
using RaldaDor.Web.Areas.admin.DataModels.Models.Materials;
using RaldaDor.Web.Areas.admin.DataModels.Models.Products;

namespace RaldaDor.Web.Areas.en.Controllers
{
    public class MaterialController : BaseController
    {
        /// <summary>
        /// Loads settings into the model and passes it to the view.
        /// </summary>
        public ActionResult Index()
        {
            var model = new MaterialModel();

            // If no row has Id 1, setting is null and the next line throws.
            var setting = context.Settings.Where(x => x.Id == 1).FirstOrDefault();

            model.ENCompanyName = setting.EnCompanyName;
            model.Photo = setting.Image;
            if (setting.MaterialMenu != null) model.MaterialsMenu = setting.MaterialMenu.Value;
            if (setting.EventMenu != null) model.EventsMenu = setting.EventMenu.Value;
            if (setting.ProjectMenu != null) model.ProjectMenu = setting.ProjectMenu.Value;
            if (setting.ProductMenu != null) model.ProductMenu = setting.ProductMenu.Value;
            if (setting.ShowRoomsMenu != null) model.ShowRoomsMenu = setting.ShowRoomsMenu.Value;
            if (setting.GalleryMenu != null) model.GalleryMenu = setting.GalleryMenu.Value;
            if (setting.NewsMenu != null) model.NewsMenu = setting.NewsMenu.Value;

            return View(model);
        }

        /// <summary>
        /// Lists every material with no filter or ordering, projected into lightweight
        /// MaterialModel items. Unlike the other actions, it does not copy the menu flags.
        /// </summary>
        public ActionResult List(MaterialModel model)
        {
            model.MaterialsItems = context.Materials.Select(c => new MaterialModel()
            {
                Id = c.Id,
                Description = c.Description,
                Title = c.Title,
                MainPhoto = c.Image
            }).ToList();
            var setting = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.Header_Image = setting.Header_Photo;
            model.Footer_Image = setting.Material_Footer;
            model.ENCompanyName = setting.EnCompanyName;
            model.Photo = setting.Image;
            return View(model);
        }
        public ActionResult Details(string Title, MaterialModel model)
        {
            // Title is the material title with spaces replaced by hyphens, for example "Red Oak"
            // becomes "Red-Oak". With no match the answer is 404.
            var material = context.Materials.Where(x => x.Title.Replace(" ", "-") == Title).FirstOrDefault();
            if (material == null)
                return HttpNotFound();
            var setting = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.Header_Image = setting.Header_Photo;
            model.Footer_Image = setting.Material_Footer;
            model.ENCompanyName = setting.EnCompanyName;
            model.Photo = setting.Image;
            if (setting.MaterialMenu != null) model.MaterialsMenu = setting.MaterialMenu.Value;
            if (setting.EventMenu != null) model.EventsMenu = setting.EventMenu.Value;
            if (setting.ProjectMenu != null) model.ProjectMenu = setting.ProjectMenu.Value;
            if (setting.ProductMenu != null) model.ProductMenu = setting.ProductMenu.Value;
            if (setting.ShowRoomsMenu != null) model.ShowRoomsMenu = setting.ShowRoomsMenu.Value;
            if (setting.GalleryMenu != null) model.GalleryMenu = setting.GalleryMenu.Value;
            if (setting.NewsMenu != null) model.NewsMenu = setting.NewsMenu.Value;
            // These lines replace any values bound from the request with the material's own data.
            model.Title = material.Title;
            model.Description = material.Description;
            model.Type = material.Type;
            model.Color = material.Color;
            model.MainPhoto = material.Image;
            model.ProductId = material.ProductId;
            // Holds the products whose Id equals the material's ProductId, so it is empty when
            // none matches.
            model.ProductItemList = context.Products.Where(x => x.Id == model.ProductId).Select(c => new ProductModel()
            {
                Id = c.Id,
                Title = c.Title,
            }).ToList();
            // PhotoGallery is a comma-separated list, and Split keeps empty entries. For example,
            // "a.jpg,b.jpg" gives two items, and "a.jpg,,b.jpg" gives three, one of them empty. A
            // null column leaves PhotosUpload as the bound model left it.
            if (material.PhotoGallery != null)
                model.PhotosUpload = material.PhotoGallery.Split(',').ToList();
            return View(model);
        }
    }
    
}
