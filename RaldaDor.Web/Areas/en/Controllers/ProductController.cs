/*
 * Serves the English-area product pages: a product list, a product detail page found by a
 * hyphenated title, and a category partial for the home page. List and Details both copy the
 * Settings row with Id 1 onto the incoming model, giving the view its header and footer images,
 * company name and menu switches. List then builds the category dropdown through FilterModel
 * before rendering.
 */
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.DataModels.Models.Content;
using RaldaDor.Web.Areas.admin.DataModels.Models.Products;
using PagedList;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
namespace RaldaDor.Web.Areas.en.Controllers
{
    public class ProductController : RaldaDor.Web.Areas.admin.Controllers.BaseController
    {
        #region Actions
        [HttpGet]
        public ActionResult List(int? page, ProductModel model, string Category)
        {
            #region read from DB  Table Settings 
            var item = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.Header_Image = item.Header_Photo;
            model.Footer_Image = item.Product_Footer;
            model.ENCompanyName = item.EnCompanyName;
            model.Photo = item.Image;
            // Each menu flag is copied only when its column has a value, so a null column leaves
            // the bound or default value in place.
            if (item.MaterialMenu != null)
                model.MaterialsMenu = item.MaterialMenu.Value;
            if (item.EventMenu != null)
                model.EventsMenu = item.EventMenu.Value;
            if (item.ProjectMenu != null)
                model.ProjectMenu = item.ProjectMenu.Value;
            if (item.ProductMenu != null)
                model.ProductMenu = item.ProductMenu.Value;
            if (item.ShowRoomsMenu != null)
                model.ShowRoomsMenu = item.ShowRoomsMenu.Value;
            if (item.GalleryMenu != null)
                model.GalleryMenu = item.GalleryMenu.Value;
            if (item.NewsMenu != null)
                model.NewsMenu = item.NewsMenu.Value;
            #endregion

            FilterModel(model);
            return View(model);
        }    

        public ActionResult HomePage()
        {
            ProductModel model = new ProductModel();
            // Each category row becomes a bare ProductModel that carries only Id and Title, and
            // the rows come from ProjectCategories. The projection is part of the database query,
            // so only those two columns are read.
            model.ProductCategoryItems = context.ProjectCategories.Select(x => new ProductModel { Id = x.Id, Title = x.Title }).ToList();
            return PartialView("_HomePage", model);
        }

      
        #endregion
        #region helpers
        /// <summary>
        /// Rebuilds ProductCategoryList from scratch, so any list bound with the model is
        /// discarded. For categories Chairs (3) and Tables (5) the list becomes [null "Select
        /// Category", 3 Chairs, 5 Tables]; the null Id on the placeholder means a dropdown bound to
        /// Id posts no value until a real category is picked.
        /// </summary>
        void FilterModel(ProductModel model)
        {
            // ToList loads every category into memory before the projection, so BaseObject is
            // built in C# rather than translated into SQL.
            var categoryItems = context.ProductCategories.ToList().Select(c => new RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels.BaseObject() { Id = c.Id, Category = c.Title });
            model.ProductCategoryList = new List<RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels.BaseObject>();
            model.ProductCategoryList.Add(new RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels.BaseObject() { Id = null, Category = "Select Category" });
            model.ProductCategoryList.AddRange(categoryItems.ToList());
        }


        [HttpGet]
        public ActionResult Details(string Title, ProductModel model)
        {
            // URL titles use hyphens for spaces, so "Oak Table" is reached as "Oak-Table"; the
            // first match wins when two titles map to the same slug, and no match is answered with 404.
            var row = context.Products.Where(x => x.Title.Replace(" ", "-") == Title).FirstOrDefault();
            if (row == null)
                return HttpNotFound();
            var item = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.Header_Image = item.Header_Photo;
            model.Footer_Image = item.Product_Footer;
            model.ENCompanyName = item.EnCompanyName;
            model.Photo = item.Image;
            if (item.MaterialMenu != null)
                model.MaterialsMenu = item.MaterialMenu.Value;
            if (item.EventMenu != null)
                model.EventsMenu = item.EventMenu.Value;
            if (item.ProjectMenu != null)
                model.ProjectMenu = item.ProjectMenu.Value;
            if (item.ProductMenu != null)
                model.ProductMenu = item.ProductMenu.Value;
            if (item.ShowRoomsMenu != null)
                model.ShowRoomsMenu = item.ShowRoomsMenu.Value;
            if (item.GalleryMenu != null)
                model.GalleryMenu = item.GalleryMenu.Value;
            if (item.NewsMenu != null)
                model.NewsMenu = item.NewsMenu.Value;
            model.Title = row.Title;
            model.Description = row.Description;
            model.MainPhoto = row.MainImage;
            // A product with no category gives a null ProductCategory rather than an exception.
            model.ProductCategory = row.ProductCategory?.Title;
            // PhotoGallery holds names separated by commas, so "a.jpg,b.jpg" becomes ["a.jpg",
            // "b.jpg"]. Spaces around the names are not trimmed, and a null column leaves
            // PhotosUpload as the bound model held it.
            if (row.PhotoGallery != null)
                model.PhotosUpload = row.PhotoGallery.Split(',').ToList();
            return View(model);
        }
        #endregion
    }
}
