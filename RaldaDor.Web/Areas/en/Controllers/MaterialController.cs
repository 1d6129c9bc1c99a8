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

            var dataBse = context.Settings.Where(x => x.Id == 1).FirstOrDefault();

            model.ENCompanyName = dataBse.EnCompanyName;
            model.Photo = dataBse.Image;
            if (dataBse.MaterialMenu != null) model.MaterialsMenu = dataBse.MaterialMenu.Value;
            if (dataBse.EventMenu != null) model.EventsMenu = dataBse.EventMenu.Value;
            if (dataBse.ProjectMenu != null) model.ProjectMenu = dataBse.ProjectMenu.Value;
            if (dataBse.ProductMenu != null) model.ProductMenu = dataBse.ProductMenu.Value;
            if (dataBse.ShowRoomsMenu != null) model.ShowRoomsMenu = dataBse.ShowRoomsMenu.Value;
            if (dataBse.GalleryMenu != null) model.GalleryMenu = dataBse.GalleryMenu.Value;
            if (dataBse.NewsMenu != null) model.NewsMenu = dataBse.NewsMenu.Value;

            return View(model);
        }

        /// <summary>
        /// Lists every material with its title, description and main image, along with the header
        /// and footer images from settings row 1.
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
            var dataBse = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.Header_Image = dataBse.Header_Photo;
            model.Footer_Image = dataBse.Material_Footer;
            model.ENCompanyName = dataBse.EnCompanyName;
            model.Photo = dataBse.Image;
            return View(model);
        }
        public ActionResult Details(string Title, MaterialModel model)
        {
            // Title is the material title with spaces replaced by hyphens, for example "Red Oak"
            // becomes "Red-Oak". With no match the answer is 404.
            var data = context.Materials.Where(x => x.Title.Replace(" ", "-") == Title).FirstOrDefault();
            if (data == null)
                return HttpNotFound();
            var dataBse = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.Header_Image = dataBse.Header_Photo;
            model.Footer_Image = dataBse.Material_Footer;
            model.ENCompanyName = dataBse.EnCompanyName;
            model.Photo = dataBse.Image;
            if (dataBse.MaterialMenu != null) model.MaterialsMenu = dataBse.MaterialMenu.Value;
            if (dataBse.EventMenu != null) model.EventsMenu = dataBse.EventMenu.Value;
            if (dataBse.ProjectMenu != null) model.ProjectMenu = dataBse.ProjectMenu.Value;
            if (dataBse.ProductMenu != null) model.ProductMenu = dataBse.ProductMenu.Value;
            if (dataBse.ShowRoomsMenu != null) model.ShowRoomsMenu = dataBse.ShowRoomsMenu.Value;
            if (dataBse.GalleryMenu != null) model.GalleryMenu = dataBse.GalleryMenu.Value;
            if (dataBse.NewsMenu != null) model.NewsMenu = dataBse.NewsMenu.Value;
            model.Title = data.Title;
            model.Description = data.Description;
            model.Type = data.Type;
            model.Color = data.Color;
            model.MainPhoto = data.Image;
            model.ProductId = data.ProductId;
            // Returns at most the single linked product. A null ProductId matches no product and
            // gives an empty list.
            model.ProductItemList = context.Products.Where(x => x.Id == model.ProductId).Select(c => new ProductModel()
            {
                Id = c.Id,
                Title = c.Title,
            }).ToList();
            // PhotoGallery is stored as a comma-separated list of photo entries. When it is null,
            // PhotosUpload is left unset.
            if (data.PhotoGallery != null)
                model.PhotosUpload = data.PhotoGallery.Split(',').ToList();
            return View(model);
        }
    }
    
}
