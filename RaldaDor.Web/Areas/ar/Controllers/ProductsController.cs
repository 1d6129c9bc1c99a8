/*
 * Serves the Arabic product area: inquiry popups with a product dropdown, a category and product
 * listing, per-category product fragments, product details by slug, and an inquiry mail sender.
 * Data comes from the shared context, and most page actions also copy branding, social links and
 * nullable show/menu flags from the Settings row with Id 1. The two ChangeCategory POST actions
 * fetch one category's products and return rendered partial HTML inside JSON through
 * RenderPartialViewToString, so client script can swap the product grid without reloading.
 * sendToEmail builds a plain-text body from the posted inquiry fields and sends it over SMTP with
 * the account stored in Settings.
 */
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels;
using RaldaDor.Web.Areas.admin.DataModels.Models.Products;
using RaldaDor.Web.Areas.en.Models;
using PagedList;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.ar.Controllers
{
    public class ProductsController : admin.Controllers.BaseController
    {
        /// <summary>
        /// The dropdown starts with one fixed entry, followed by every product's Arabic title used
        /// as both text and value, so the posted value is the title itself rather than an id.
        /// </summary>
        public PartialViewResult _PopInquiryar()
        {
            var model = new ProductModel();
            model.productList.Add(new SelectListItem { Value = "تطبيق هذا المنتج", Text = "تطبيق هذا المنتج" });

            model.productList.AddRange(context.Products.Select(v => new SelectListItem { Text = v.TitleAr, Value = v.TitleAr }).ToList());

            return PartialView(model);
        }



        /// <summary>
        /// Same list shape as _PopInquiryar, but with the fixed English entry and English product
        /// titles.
        /// </summary>
        public PartialViewResult _PopInquiry()
        {
            var model = new ProductModel();
            model.productList.Add(new SelectListItem { Value = "Application of this product", Text = "Application of this product" });

            model.productList.AddRange(context.Products.Select(v => new SelectListItem { Text = v.Title, Value = v.Title }).ToList());

            return PartialView(model);
        }


        /// <summary>
        /// Parameter names must match the posted form keys for binding to fill them; a missing
        /// field binds as null and shows as an empty value after its label in the body.
        /// </summary>
        [HttpPost]
        public JsonResult sendToEmail(string CompanyNameh,string Companyactivity,string Adressh,string countryen,string Telephoneh,string Website,string Namehen, string Title,string Telephonemobile,string Quantityrequired,string Destination, string Shipmentterms,string Packingen, string Applicationen,string Email)
        {
            // Settings supplies the SMTP host, login and password; SingleOrDefault throws if more
            // than one row has Id 1.
            var settings = context.Settings.Where(x => x.Id == 1).SingleOrDefault();
            if (ModelState.IsValid)
            {
                try
                {
                    MailMessage mailMessage = new MailMessage();
                    // A null SMTP host falls back to an empty string before the client is built.
                    SmtpClient smtp = new SmtpClient(settings.SMTP ?? "");
                    MailAddress fromInfo = new MailAddress(settings.Email);

                    StringBuilder sb = new StringBuilder();

                    // The sender display name is the submitted company name, so the recipient sees
                    // who inquired while the sender and recipient addresses stay fixed.
                    mailMessage.From = new MailAddress("sales@company.example" , CompanyNameh);
                    mailMessage.To.Add(new MailAddress("sales@company.example"));




                    mailMessage.Subject = "Inquiry for product";
                    // TLS on port 587 with the stored login; default Windows credentials are
                    // turned off so the Settings account is the one used.
                    smtp.EnableSsl = true;
                    smtp.UseDefaultCredentials = false;
                    smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                    smtp.Credentials = new System.Net.NetworkCredential(settings.Email, settings.Password);
                    smtp.Port = 587;

                    // The body is one "Label: value" line per field joined with
                    // Environment.NewLine; the order here is the order the recipient reads.
                    sb.Append(@"Company Name: " + CompanyNameh);
                    sb.Append(Environment.NewLine);
                    sb.Append(@"Company activity: " + Companyactivity);
                    sb.Append(Environment.NewLine);
                    sb.Append(@"Adress: " + Adressh);
                    sb.Append(Environment.NewLine);
                    sb.Append(@"Country: " + countryen);
                    sb.Append(Environment.NewLine);
                    sb.Append(@"Telephone: " + Telephoneh);
                    sb.Append(Environment.NewLine);
                    sb.Append(@"Website: " + Website);
                    sb.Append(Environment.NewLine);
                    sb.Append(@"Contact person name: " + Namehen);
                    sb.Append(Environment.NewLine);
                    sb.Append(@"Email: " + Email);
                    sb.Append(Environment.NewLine);
                    sb.Append(@"Title: " + Title);
                    sb.Append(Environment.NewLine);
                    sb.Append(@"Telephone , mobile number: " + Telephonemobile);
                    sb.Append(Environment.NewLine);
                    sb.Append(@"Quantity required: " + Quantityrequired);
                    sb.Append(Environment.NewLine);
                    sb.Append(@"Packing: " + Packingen);
                    sb.Append(Environment.NewLine);
                    sb.Append(@"Destination: " + Destination);
                    sb.Append(Environment.NewLine);
                    sb.Append(@"Shipment terms: " + Shipmentterms);
                    sb.Append(Environment.NewLine);
                    sb.Append(@"Application of this product: " + Applicationen);

                    mailMessage.Body = sb.ToString();
                    // Send blocks until the SMTP exchange finishes; any exception from building or
                    // sending lands in the catch and is reported as status false with an empty
                    // message.
                    smtp.Send(mailMessage);
                    mailMessage.Dispose();

                    return Json(new { status = true, msg = "" });

                }
                catch (Exception)
                {
                    return Json(new { status = false, msg = "" });
                }


            }

            return Json(new { status = true, msg = "" });

        }

        /// <summary>
        /// Product fragment for one category, sharing its view name with ChangeCategoryAr. This
        /// path also fills the social links, contact data and show/menu flags from Settings, while
        /// the AJAX path leaves them at their model defaults.
        /// </summary>
        public ActionResult _ProductitemAr(int? id)
        {
            var model = new ContactUsModel();
            model.products = context.Products.Where(c => c.CategoryId == id).Select(c => new ProductModel()
            {
                Id = c.Id,

                MainPhoto = c.MainImage,
                ProductCategoryId = c.CategoryId,
                Title = c.Title,
                TitleAr = c.TitleAr,
                Description = c.Description,
                DescriptionAr = c.DescriptionAr

            }).ToList();

            var setting = context.Settings.Where(x => x.Id == 1).SingleOrDefault();
            model.facebookURL = setting.FaceBookURL;
            model.twitterURL = setting.TwitterURL;
            model.googleURL = setting.GoogleURL;

            model.address = setting.Address;
            model.contactMail = setting.Email;
            model.Photo = setting.Image;
            model.ENCompanyName = setting.EnCompanyName;
            // Each nullable flag is cast only after a null check, so an unset column keeps the
            // ContactUsModel default.
            if (setting.ShowAboutUs != null)
                model.ShowAboutUs = (bool)setting.ShowAboutUs;
            if (setting.ShowContactUs != null)
                model.ShowContactus = (bool)setting.ShowContactUs;
            if (setting.ShowEvents != null)
                model.ShowEvents = (bool)setting.ShowEvents;
            if (setting.ShowMission != null)
                model.ShowMission = (bool)setting.ShowMission;
            if (setting.ShowNews != null)
                model.ShowNews = (bool)setting.ShowNews;
            if (setting.ShowProduct != null)
                model.ShowProducts = (bool)setting.ShowProduct;
            if (setting.ShowProject != null)
                model.ShowProjects = (bool)setting.ShowProject;
            if (setting.ShowShowRooms != null)
                model.ShowShowRooms = (bool)setting.ShowShowRooms;
            if (setting.ShowSlider != null)
                model.ShowSlider = (bool)setting.ShowSlider;
            if (setting.MaterialMenu != null)
                model.MaterialsMenu = (bool)setting.MaterialMenu;
            if (setting.EventMenu != null)
                model.EventsMenu = (bool)setting.EventMenu;
            if (setting.ProjectMenu != null)
                model.ProjectMenu = (bool)setting.ProjectMenu;
            if (setting.ProductMenu != null)
                model.ProductMenu = (bool)setting.ProductMenu;
            if (setting.ShowRoomsMenu != null)
                model.ShowRoomsMenu = (bool)setting.ShowRoomsMenu;
            if (setting.GalleryMenu != null)
                model.GalleryMenu = (bool)setting.GalleryMenu;
            if (setting.NewsMenu != null)
                model.NewsMenu = (bool)setting.NewsMenu;
            return PartialView(model);
        }

        public ActionResult Index()
        {
            var model = new ContactUsModel();
            // Categories without an Arabic title are left out of the Arabic page; the product
            // query below has no such filter and loads every product.
            model.listOfCategory = context.ProductCategories.Where(c => !String.IsNullOrEmpty(c.TitleAr)).Select(c => new ProductCategoryModel()
            {
                Id = c.Id,

                Title = c.Title,
                TitleAr = c.TitleAr,
                Description = c.Description,
                DescriptionAr = c.DescriptionAr,
                Image = c.Image

            }).ToList();


            model.products = context.Products.Select(c => new ProductModel()
             {
                 Id = c.Id,

                 MainPhoto = c.MainImage,
                 ProductCategoryId = c.CategoryId,
                 Title = c.Title,
                 TitleAr = c.TitleAr,
                 Description = c.Description,
                 DescriptionAr = c.DescriptionAr

             }).ToList();


            var setting = context.Settings.Where(x => x.Id == 1).SingleOrDefault();
            model.facebookURL = setting.FaceBookURL;
            model.twitterURL = setting.TwitterURL;
            model.googleURL = setting.GoogleURL;

            model.address = setting.Address;
            model.contactMail = setting.Email;
            model.Photo = setting.Image;
            model.ENCompanyName = setting.EnCompanyName;
            if (setting.ShowAboutUs != null)
                model.ShowAboutUs = (bool)setting.ShowAboutUs;
            if (setting.ShowContactUs != null)
                model.ShowContactus = (bool)setting.ShowContactUs;
            if (setting.ShowEvents != null)
                model.ShowEvents = (bool)setting.ShowEvents;
            if (setting.ShowMission != null)
                model.ShowMission = (bool)setting.ShowMission;
            if (setting.ShowNews != null)
                model.ShowNews = (bool)setting.ShowNews;
            if (setting.ShowProduct != null)
                model.ShowProducts = (bool)setting.ShowProduct;
            if (setting.ShowProject != null)
                model.ShowProjects = (bool)setting.ShowProject;
            if (setting.ShowShowRooms != null)
                model.ShowShowRooms = (bool)setting.ShowShowRooms;
            if (setting.ShowSlider != null)
                model.ShowSlider = (bool)setting.ShowSlider;
            if (setting.MaterialMenu != null)
                model.MaterialsMenu = (bool)setting.MaterialMenu;
            if (setting.EventMenu != null)
                model.EventsMenu = (bool)setting.EventMenu;
            if (setting.ProjectMenu != null)
                model.ProjectMenu = (bool)setting.ProjectMenu;
            if (setting.ProductMenu != null)
                model.ProductMenu = (bool)setting.ProductMenu;
            if (setting.ShowRoomsMenu != null)
                model.ShowRoomsMenu = (bool)setting.ShowRoomsMenu;
            if (setting.GalleryMenu != null)
                model.GalleryMenu = (bool)setting.GalleryMenu;
            if (setting.NewsMenu != null)
                model.NewsMenu = (bool)setting.NewsMenu;
            // Returned as a partial named Index, so no layout is wrapped around it.
            return PartialView("Index", model);
        }

        /// <summary>
        /// The bound model is enriched with header and footer images, company name, logo and menu
        /// flags, then FilterModel adds the category dropdown before rendering.
        /// </summary>
        public ActionResult List(int? page, ProductModel model, string Category)
        {

            var settings = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.Header_Image = settings.Header_Photo;
            model.Footer_Image = settings.Product_Footer;
            model.ENCompanyName = settings.EnCompanyName;
            model.Photo = settings.Image;
            if (settings.MaterialMenu != null)
                model.MaterialsMenu = (bool)settings.MaterialMenu;
            if (settings.EventMenu != null)
                model.EventsMenu = (bool)settings.EventMenu;
            if (settings.ProjectMenu != null)
                model.ProjectMenu = (bool)settings.ProjectMenu;
            if (settings.ProductMenu != null)
                model.ProductMenu = (bool)settings.ProductMenu;
            if (settings.ShowRoomsMenu != null)
                model.ShowRoomsMenu = (bool)settings.ShowRoomsMenu;
            if (settings.GalleryMenu != null)
                model.GalleryMenu = (bool)settings.GalleryMenu;
            if (settings.NewsMenu != null)
                model.NewsMenu = (bool)settings.NewsMenu;
            // FilterModel replaces ProductCategoryList outright, so any list bound from the
            // request is discarded.
            FilterModel(model);
            return View(model);
        }



        public ActionResult HomePageSecondSection()
        {
            var model = new ProductModel();
            // Rows here come from ProjectCategories, with each Arabic title placed in Title of a
            // ProductModel.
            model.ProductCategoryItems = context.ProjectCategories.Select(x => new ProductModel
            {
                Id = x.Id,
                Title = x.TitleAr,
            }).ToList();

            return PartialView("_HomePageSecondSection", model);
        }
        public ActionResult HomePage()
        {
            var model = new ProductModel();
            model.ProductCategoryItems = context.ProjectCategories.Select(x => new ProductModel
            {
                Id = x.Id,
                Title = x.TitleAr,
            }).ToList();

            // Only the list is passed, so the _HomePage view's model is a list of ProductModel
            // rather than a ProductModel.
            return PartialView("_HomePage", model.ProductCategoryItems);
        }


        /// <summary>
        /// Builds the category dropdown: a placeholder entry with a null Id first, then every
        /// ProductCategories row by English title; with three categories the list holds four
        /// entries.
        /// </summary>
        private void FilterModel(ProductModel model)
        {

            // ToList pulls all categories into memory first, so the BaseObject projection runs in
            // code rather than being translated to SQL.
            IEnumerable<BaseObject> categoryItems =
                context.ProductCategories.ToList()
                    .Select(c => new BaseObject()
                     {
                         Id = c.Id,
                         Category = c.Title

                     });


            model.ProductCategoryList = new List<RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels.BaseObject>();
            model.ProductCategoryList.Add(new RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels.BaseObject
            {
                Id = null,
                Category = "Select Category"
            });
            model.ProductCategoryList.AddRange(categoryItems.ToList());
        }

        /// <summary>
        /// Title is the hyphenated slug, so a product stored as "Oak Panel" is found by
        /// "Oak-Panel". No match returns 404 before Settings is read.
        /// </summary>
        public ActionResult Details(string Title, ProductModel model)
        {

            var product = context.Products
                .Where(x => x.Title.Replace(" ", "-") == Title)
                .FirstOrDefault();
            if (product == null)
                return HttpNotFound();
            var settings = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.Header_Image = settings.Header_Photo;
            model.Footer_Image = settings.Product_Footer;
            model.ENCompanyName = settings.EnCompanyName;
            model.Photo = settings.Image;
            if (settings.MaterialMenu != null)
                model.MaterialsMenu = (bool)settings.MaterialMenu;
            if (settings.EventMenu != null)
                model.EventsMenu = (bool)settings.EventMenu;
            if (settings.ProjectMenu != null)
                model.ProjectMenu = (bool)settings.ProjectMenu;
            if (settings.ProductMenu != null)
                model.ProductMenu = (bool)settings.ProductMenu;
            if (settings.ShowRoomsMenu != null)
                model.ShowRoomsMenu = (bool)settings.ShowRoomsMenu;
            if (settings.GalleryMenu != null)
                model.GalleryMenu = (bool)settings.GalleryMenu;
            if (settings.NewsMenu != null)
                model.NewsMenu = (bool)settings.NewsMenu;
            // Title and Description are taken from the English columns here.
            model.Title = product.Title;
            model.Description = product.Description;

            model.MainPhoto = product.MainImage;
            // Category name is null when the product has no related category, through the
            // null-conditional.
            model.ProductCategory = product.ProductCategory?.Title;
            // PhotoGallery holds a comma-separated string: "a.jpg,b.jpg" becomes two entries, an
            // empty string yields one empty entry, and null leaves PhotosUpload as the model had
            // it.
            if (product.PhotoGallery != null)
                model.PhotosUpload = product.PhotoGallery.Split(',').ToList();

            return View(model);
        }
        /// <summary>
        /// The projection carries no Id or category, so the rendered fragment gets only titles,
        /// descriptions and main image; the HTML goes back in msg with status true whenever
        /// rendering succeeds.
        /// </summary>
        [HttpPost]
        public JsonResult ChangeCategoryAr(int CateoryId)
        {
            var model = new ContactUsModel();
            var products = context.Products.Where(pro => pro.CategoryId == CateoryId).Select(v => new ProductModel
            {
                Title = v.Title,
                TitleAr = v.TitleAr,
                Description = v.Description,
                DescriptionAr = v.DescriptionAr,
                MainPhoto = v.MainImage
            });
            model.products = products.ToList();
            var view = RenderPartialViewToString("_ProductitemAr", model);

            return Json(new { status = true, msg = view });

        }

        /// <summary>
        /// Same flow as ChangeCategoryAr, rendered through the _ProductItem view instead.
        /// </summary>
        [HttpPost]
        public JsonResult ChangeCategory(int CateoryId)
        {
            var model = new ContactUsModel();
            var products = context.Products.Where(pro => pro.CategoryId == CateoryId).Select(v => new ProductModel
            {
                Title = v.Title,
                TitleAr = v.TitleAr,
                Description = v.Description,
                DescriptionAr = v.DescriptionAr,
                MainPhoto = v.MainImage
            });
            model.products = products.ToList();
            var view = RenderPartialViewToString("_ProductItem", model);

            return Json(new { status = true, msg = view });

        }


        /// <summary>
        /// Renders a partial view to a string: an empty name falls back to the current action's
        /// route value, the model is written into the controller's ViewData, and output is captured
        /// in a StringWriter that the using block disposes after the text is copied out.
        /// </summary>
        public virtual string RenderPartialViewToString(string viewName, object model)
        {
            if (string.IsNullOrEmpty(viewName))
                viewName = ControllerContext.RouteData.GetRequiredString("action");

            // This sets ViewData.Model on the controller itself, so anything rendered later in the
            // same request sees this model.
            ViewData.Model = model;

            using (StringWriter sw = new StringWriter())
            {
                // FindPartialView searches the registered engines; when no engine finds the name,
                // View is null and the Render call below throws.
                ViewEngineResult viewResult = ViewEngines.Engines.FindPartialView(ControllerContext, viewName);
                var viewContext = new ViewContext(ControllerContext, viewResult.View, ViewData, TempData, sw);
                viewResult.View.Render(viewContext, sw);

                return sw.GetStringBuilder().ToString();
            }
        }
    }
}
