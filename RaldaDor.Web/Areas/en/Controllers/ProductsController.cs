/*
 * Serves the public product pages of the en area: category and product listings, a single
 * product's details looked up by hyphenated title, product dropdowns for the inquiry pop-ups, and
 * an inquiry form that is sent as an email. Most actions copy social links, company data and the
 * show and menu flags from the Settings row with Id 1 into the view model, so that row must exist
 * before these actions run. The page switches category through ChangeCategory or ChangeCategoryAr,
 * which fill a product-item partial, turn it into HTML with RenderPartialViewToString and return
 * that HTML inside JSON. Database access goes through the context inherited from BaseController.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Web;
using System.Web.Mvc;
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.Controllers;
using RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels;
using RaldaDor.Web.Areas.admin.DataModels.Models.Products;
using RaldaDor.Web.Areas.en.Models;

namespace RaldaDor.Web.Areas.en.Controllers
{
    /// <summary>
    /// Holds no state of its own; each action builds a fresh model from the inherited context.
    /// </summary>
    public class ProductsController : BaseController
    {

        /// <summary>
        /// Lists the products of one category. The query projects each row straight into
        /// ProductModel, so only the listed columns are read and the other ProductModel fields stay
        /// at their defaults.
        /// </summary>
        public ActionResult _Productitem(int? id)
        {
            ContactUsModel model = new ContactUsModel();
            model.products = context.Products.Where(c => c.CategoryId == id).Select(c => new ProductModel()
            {
                Id = c.Id,
                MainPhoto = c.MainImage,
                ProductCategoryId = c.CategoryId,
                Title = c.Title,
                TitleAr=c.TitleAr,
                Description = c.Description,
                DescriptionAr=c.DescriptionAr
            }).ToList();
            // Reads the site-wide settings row by the fixed Id 1; every assignment below
            // dereferences it, so the row has to be present.
            var setting = context.Settings.Where(x => x.Id == 1).SingleOrDefault();
            model.facebookURL = setting.FaceBookURL;
            model.twitterURL = setting.TwitterURL;
            model.googleURL = setting.GoogleURL;
            model.address = setting.Address;
            model.contactMail = setting.Email;
            model.Photo = setting.Image;
            model.ENCompanyName = setting.EnCompanyName;
            // Each nullable flag is copied only when it has a value. A null leaves the model's
            // bool at its default of false, so an unset flag hides that section or menu.
            if (setting.ShowAboutUs != null)
                model.ShowAboutUs = setting.ShowAboutUs.Value;
            if (setting.ShowContactUs != null)
                model.ShowContactus = setting.ShowContactUs.Value;
            if (setting.ShowEvents != null)
                model.ShowEvents = setting.ShowEvents.Value;
            if (setting.ShowMission != null)
                model.ShowMission = setting.ShowMission.Value;
            if (setting.ShowNews != null)
                model.ShowNews = setting.ShowNews.Value;
            if (setting.ShowProduct != null)
                model.ShowProducts = setting.ShowProduct.Value;
            if (setting.ShowProject != null)
                model.ShowProjects = setting.ShowProject.Value;
            if (setting.ShowShowRooms != null)
                model.ShowShowRooms = setting.ShowShowRooms.Value;
            if (setting.ShowSlider != null)
                model.ShowSlider = setting.ShowSlider.Value;
            if (setting.MaterialMenu != null)
                model.MaterialsMenu = setting.MaterialMenu.Value;
            if (setting.EventMenu != null)
                model.EventsMenu = setting.EventMenu.Value;
            if (setting.ProjectMenu != null)
                model.ProjectMenu = setting.ProjectMenu.Value;
            if (setting.ProductMenu != null)
                model.ProductMenu = setting.ProductMenu.Value;
            if (setting.ShowRoomsMenu != null)
                model.ShowRoomsMenu = setting.ShowRoomsMenu.Value;
            if (setting.GalleryMenu != null)
                model.GalleryMenu = setting.GalleryMenu.Value;
            if (setting.NewsMenu != null)
                model.NewsMenu = setting.NewsMenu.Value;
            // With no view name given, MVC resolves the partial from the action name, so this
            // renders the _Productitem view.
            return PartialView(model);
        }
        /// <summary>
        /// Runs the same query and settings copy as _Productitem. Because PartialView is called
        /// without a name, it renders the _ProductitemAr view instead.
        /// </summary>
        public ActionResult _ProductitemAr(int? id)
        {
            ContactUsModel model = new ContactUsModel();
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
            if (setting.ShowAboutUs != null)
                model.ShowAboutUs = setting.ShowAboutUs.Value;
            if (setting.ShowContactUs != null)
                model.ShowContactus = setting.ShowContactUs.Value;
            if (setting.ShowEvents != null)
                model.ShowEvents = setting.ShowEvents.Value;
            if (setting.ShowMission != null)
                model.ShowMission = setting.ShowMission.Value;
            if (setting.ShowNews != null)
                model.ShowNews = setting.ShowNews.Value;
            if (setting.ShowProduct != null)
                model.ShowProducts = setting.ShowProduct.Value;
            if (setting.ShowProject != null)
                model.ShowProjects = setting.ShowProject.Value;
            if (setting.ShowShowRooms != null)
                model.ShowShowRooms = setting.ShowShowRooms.Value;
            if (setting.ShowSlider != null)
                model.ShowSlider = setting.ShowSlider.Value;
            if (setting.MaterialMenu != null)
                model.MaterialsMenu = setting.MaterialMenu.Value;
            if (setting.EventMenu != null)
                model.EventsMenu = setting.EventMenu.Value;
            if (setting.ProjectMenu != null)
                model.ProjectMenu = setting.ProjectMenu.Value;
            if (setting.ProductMenu != null)
                model.ProductMenu = setting.ProductMenu.Value;
            if (setting.ShowRoomsMenu != null)
                model.ShowRoomsMenu = setting.ShowRoomsMenu.Value;
            if (setting.GalleryMenu != null)
                model.GalleryMenu = setting.GalleryMenu.Value;
            if (setting.NewsMenu != null)
                model.NewsMenu = setting.NewsMenu.Value;
            return PartialView(model);
        }

        /// <summary>
        /// Builds the Arabic inquiry dropdown: one fixed leading entry, then one entry per product.
        /// </summary>
        public PartialViewResult _PopInquiryar()
        {
            ProductModel model = new ProductModel();
            model.productList.Add(new SelectListItem() { Value = "تطبيق هذا المنتج", Text = "تطبيق هذا المنتج" });
            // Text and Value are both the product's Arabic title, so the form posts back the title
            // and not an Id.
            model.productList.AddRange(
                context.Products.Select(v => new SelectListItem() { Text = v.TitleAr, Value = v.TitleAr }).ToList());
            return PartialView(model);
        }
        public PartialViewResult _PopInquiry()
        {
            ProductModel model = new ProductModel();
            // Fixed leading entry for the English dropdown; the product entries that follow use
            // the English title as both text and value.
            model.productList.Add(new SelectListItem() { Value = "Application of this product", Text = "Application of this product" });
            model.productList.AddRange(
                context.Products.Select(v => new SelectListItem() { Text = v.Title, Value = v.Title }).ToList());
            return PartialView(model);
        }

     
        /// <summary>
        /// Receives the inquiry form fields as separate strings and mails them as one plain-text
        /// message. It always answers with JSON whose Message is empty, so the caller can only tell
        /// the outcome from success.
        /// </summary>
        [HttpPost]
        public JsonResult sendToEmail(string CompanyNameh, string Companyactivity, string Adressh, string countryen, string Telephoneh, string Website,
                                                                                        string Namehen, string Title, string Telephonemobile, string Quantityrequired, string Destination,
                                                                                         string Shipmentterms, string Packingen,
                string Applicationen, string Email)
        {

            // The settings row supplies the SMTP host, account and password used below; it is read
            // before the validity check, so it is needed on every post.
            var setting = context.Settings.Where(x => x.Id == 1).SingleOrDefault();
            // When model state is invalid, nothing is built or sent, and the final return still
            // reports success.
            if (ModelState.IsValid)
            {
                try
                {

                    MailMessage mailMsg = new MailMessage();

                    // From
                    MailAddress mailAddress = new MailAddress(setting.Email);
                    // The sender's display name is the company name typed into the form, so the
                    // recipient can see which company asked.
                    mailMsg.From = new MailAddress("sales@company.example", CompanyNameh);
                    mailMsg.To.Add(new MailAddress("sales@company.example"));

                    mailMsg.Subject = "Inquiry for product";

                    //Smtp
                    var smtp = new SmtpClient(setting.SMTP ?? "");
                    // SSL together with port 587 makes SmtpClient upgrade the connection with
                    // STARTTLS after connecting.
                    smtp.EnableSsl = true;
                    // This is set before Credentials on purpose. Assigning UseDefaultCredentials
                    // resets Credentials, so doing it afterwards would drop the account set on the
                    // next lines.
                    smtp.UseDefaultCredentials = false;

                    smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                    // Logs in with the site's own mailbox from the settings row, not with anything
                    // supplied by the visitor.
                    smtp.Credentials = new System.Net.NetworkCredential(setting.Email, setting.Password);
                    smtp.Port = 587;
                    // The body is one "Label: value" line per field, joined with
                    // Environment.NewLine. A missing field still gets its label, followed by an
                    // empty value.
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Company Name: " + CompanyNameh);
                    sb.Append(Environment.NewLine);
                    sb.Append("Company activity: " + Companyactivity);
                    sb.Append(Environment.NewLine);
                    sb.Append("Adress: " + Adressh);
                    sb.Append(Environment.NewLine);
                    sb.Append("Country: " + countryen);
                    sb.Append(Environment.NewLine);
                    sb.Append("Telephone: " + Telephoneh);
                    sb.Append(Environment.NewLine);
                    sb.Append("Website: " + Website);
                    sb.Append(Environment.NewLine);
                    sb.Append("Contact person name: " + Namehen);
                    sb.Append(Environment.NewLine);
                    // The order in the body differs from the parameter order: Email follows the
                    // contact name, and Packing comes before Destination.
                    sb.Append("Email: " + Email);
                    sb.Append(Environment.NewLine);
                    sb.Append("Title: " + Title);
                    sb.Append(Environment.NewLine);
                    sb.Append("Telephone , mobile number: " + Telephonemobile);
                    sb.Append(Environment.NewLine);
                    sb.Append("Quantity required: " + Quantityrequired);
                    sb.Append(Environment.NewLine);
                    sb.Append("Packing: " + Packingen);
                    sb.Append(Environment.NewLine);
                    sb.Append("Destination: " + Destination);
                    sb.Append(Environment.NewLine);
                    sb.Append("Shipment terms: " + Shipmentterms);
                    sb.Append(Environment.NewLine);
                    sb.Append("Application of this product: " + Applicationen);
                    mailMsg.Body = sb.ToString();
                    // Sends synchronously, so the request waits for the SMTP exchange to finish
                    // before answering.
                    smtp.Send(mailMsg);
                    mailMsg.Dispose();

                    return Json(new { success = true, Message = "" });
                }
                catch (Exception)
                {
                    // Any exception from building the addresses or sending lands here. The details
                    // are discarded, and the client only sees success set to false.
                    return Json(new { success = false, Message = "" });
                }
            }
            return Json(new { success = true, Message = "" });
        }


        /// <summary>
        /// Builds the main products page: every category for the category strip, plus the products
        /// of one starting category. The view is returned as a partial named Index, so it renders
        /// without a layout.
        /// </summary>
        public ActionResult Index()
        {
            ContactUsModel model = new ContactUsModel();
            model.listOfCategory = context.ProductCategories.Select(c => new ProductCategoryModel()
            {
                Id = c.Id,
                Title = c.Title,
                TitleAr=c.TitleAr,
                Description = c.Description,
                DescriptionAr=c.DescriptionAr,
                Image = c.Image,

            }).ToList();
            // The first list shown is fixed to category Id 2, whatever the visitor picked. Later
            // switches come through ChangeCategory.
            model.products = context.Products.Where(c => c.CategoryId == 2).Select(c => new ProductModel()
            {
                Id = c.Id,
                MainPhoto = c.MainImage,
                ProductCategoryId = c.CategoryId,
                Title = c.Title,
                TitleAr=c.TitleAr,
            Description=c.Description,
            DescriptionAr=c.DescriptionAr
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
                model.ShowAboutUs = setting.ShowAboutUs.Value;
            if (setting.ShowContactUs != null)
                model.ShowContactus = setting.ShowContactUs.Value;
            if (setting.ShowEvents != null)
                model.ShowEvents = setting.ShowEvents.Value;
            if (setting.ShowMission != null)
                model.ShowMission = setting.ShowMission.Value;
            if (setting.ShowNews != null)
                model.ShowNews = setting.ShowNews.Value;
            if (setting.ShowProduct != null)
                model.ShowProducts = setting.ShowProduct.Value;
            if (setting.ShowProject != null)
                model.ShowProjects = setting.ShowProject.Value;
            if (setting.ShowShowRooms != null)
                model.ShowShowRooms = setting.ShowShowRooms.Value;
            if (setting.ShowSlider != null)
                model.ShowSlider = setting.ShowSlider.Value;
            if (setting.MaterialMenu != null)
                model.MaterialsMenu = setting.MaterialMenu.Value;
            if (setting.EventMenu != null)
                model.EventsMenu = setting.EventMenu.Value;
            if (setting.ProjectMenu != null)
                model.ProjectMenu = setting.ProjectMenu.Value;
            if (setting.ProductMenu != null)
                model.ProductMenu = setting.ProductMenu.Value;
            if (setting.ShowRoomsMenu != null)
                model.ShowRoomsMenu = setting.ShowRoomsMenu.Value;
            if (setting.GalleryMenu != null)
                model.GalleryMenu = setting.GalleryMenu.Value;
            if (setting.NewsMenu != null)
                model.NewsMenu = setting.NewsMenu.Value;
            return PartialView("Index", model);
        }

        /// <summary>
        /// The model arrives through MVC model binding from the request. This action then
        /// overwrites the header, footer, company and menu fields from settings, so request values
        /// for those fields never reach the view.
        /// </summary>
        public ActionResult List(int? page , ProductModel model,string Category)
        {
            var setting = context.Settings.FirstOrDefault(x => x.Id == 1);
            model.Header_Image = setting.Header_Photo;
            model.Footer_Image = setting.Product_Footer;
            model.ENCompanyName = setting.EnCompanyName;
            model.Photo = setting.Image;
            // Only the menu flags are copied here; the Show* flags stay as bound from the request
            // or at their defaults.
            if(setting.MaterialMenu!=null)
                model.MaterialsMenu = setting.MaterialMenu.Value;
            if(setting.EventMenu!=null)
                model.EventsMenu = setting.EventMenu.Value;
            if(setting.ProjectMenu!=null)
                model.ProjectMenu = setting.ProjectMenu.Value;
            if(setting.ProductMenu!=null)
                model.ProductMenu = setting.ProductMenu.Value;
            if(setting.ShowRoomsMenu!=null)
                model.ShowRoomsMenu = setting.ShowRoomsMenu.Value;
            if(setting.GalleryMenu!=null)
                model.GalleryMenu = setting.GalleryMenu.Value;
            if(setting.NewsMenu!=null)
                model.NewsMenu = setting.NewsMenu.Value;
            // Fills the category dropdown last, after the settings copy, so the view gets both.
            FilterModel(model);
            return View(model);

        }
        /// <summary>
        /// Loads project categories, not product categories, into ProductModel items carrying only
        /// Id and Title. The result is wrapped in a ProductModel for the _HomePageSecondSection
        /// partial.
        /// </summary>
        public ActionResult HomePageSecondSection()
        {
            var model = new ProductModel();
            model.ProductCategoryItems = context.ProjectCategories.Select(
                x =>
                    new ProductModel()
                    {
                        Id = x.Id,
                        Title = x.Title

                    }).ToList();
            return PartialView("_HomePageSecondSection", model);
        }
        public ActionResult HomePage()
        {
            var model = new ProductModel();
            model.ProductCategoryItems = context.ProjectCategories.Select(
                x =>
                    new ProductModel()
                    {
                        Id = x.Id,
                        Title = x.Title

                    }).ToList();
            // Unlike HomePageSecondSection, this passes the bare list as the view model, so
            // _HomePage expects a list of ProductModel and not a ProductModel.
            return PartialView("_HomePage", model.ProductCategoryItems);
        }

        /// <summary>
        /// Replaces ProductCategoryList with a fresh list whose first entry is a "Select Category"
        /// placeholder with a null Id, followed by one entry per product category.
        /// </summary>
        private void FilterModel(ProductModel model)
        {
            // ToList runs first, so every category row is loaded and the projection into
            // BaseObject happens in memory.
            IEnumerable<BaseObject> items = context.ProductCategories.ToList().Select(c => new BaseObject()
            {
                Id=c.Id,
                Category = c.Title
            });
            model.ProductCategoryList = new List<BaseObject>();
            model.ProductCategoryList.Add(new BaseObject() { Id = null, Category = "Select Category" });
            model.ProductCategoryList.AddRange(items.ToList());

        }
        /// <summary>
        /// Finds a product by its URL slug. Spaces in the stored title become hyphens before
        /// comparing, so a title of "Gold Ring" matches the slug "Gold-Ring".
        /// </summary>
        public ActionResult Details(string Title, ProductModel model)
        {
            // If two titles give the same slug, FirstOrDefault returns only one of them, and the
            // other cannot be reached by this action.
            var product = context.Products.FirstOrDefault(x => x.Title.Replace(" ", "-") == Title);
            // An unknown slug answers 404 before any settings are read.
            if (product == null)
                return HttpNotFound();
                        var setting = context.Settings.FirstOrDefault(x => x.Id == 1);
            model.Header_Image = setting.Header_Photo;
            model.Footer_Image = setting.Product_Footer;
            model.ENCompanyName = setting.EnCompanyName;
            model.Photo = setting.Image;
            if (setting.MaterialMenu != null)
                model.MaterialsMenu = setting.MaterialMenu.Value;
            if (setting.EventMenu != null)
                model.EventsMenu = setting.EventMenu.Value;
            if (setting.ProjectMenu != null)
                model.ProjectMenu = setting.ProjectMenu.Value;
            if (setting.ProductMenu != null)
                model.ProductMenu = setting.ProductMenu.Value;
            if (setting.ShowRoomsMenu != null)
                model.ShowRoomsMenu = setting.ShowRoomsMenu.Value;
            if (setting.GalleryMenu != null)
                model.GalleryMenu = setting.GalleryMenu.Value;
            if (setting.NewsMenu != null)
                model.NewsMenu = setting.NewsMenu.Value;
            // Only the English title and description are copied; the Arabic fields of the product
            // are not read here.
            model.Title = product.Title;
            model.Description = product.Description;
            model.MainPhoto = product.MainImage;
            // This reads the category through the navigation property; a product without one
            // shows no category.
            model.ProductCategory = product.ProductCategory?.Title;
            // PhotoGallery holds comma-separated image names. For example, "a.jpg,b.jpg" becomes
            // ["a.jpg", "b.jpg"], while an empty string becomes a list with one empty entry.
            if (product.PhotoGallery != null)
                model.PhotosUpload = product.PhotoGallery.Split(',').ToList();
            return View(model);
        }

        /// <summary>
        /// Handles the English category switch: it renders the _ProductItem partial for the chosen
        /// category and returns its HTML in Message for the page to insert.
        /// </summary>
        [HttpPost]
        public JsonResult ChangeCategory(int CateoryId)
        {
            ContactUsModel model = new ContactUsModel();
            var query = context.Products.Where(pro => pro.CategoryId == CateoryId);
            // This projection leaves Id and ProductCategoryId at their defaults, so the partial
            // here gets less data than when _Productitem fills it.
            model.products = query.Select(v => new ProductModel() { Title = v.Title, TitleAr=v.TitleAr, Description = v.Description,DescriptionAr=v.DescriptionAr, MainPhoto = v.MainImage }).ToList();
            // The partial is filled only with products; the settings fields of the model stay
            // unset, unlike in the _Productitem action.
            string view = RenderPartialViewToString("_ProductItem", model);
            return Json(new { success = true, Message = view });
            
        }

        /// <summary>
        /// Arabic counterpart of ChangeCategory; it runs the same query and differs only in
        /// rendering the _ProductitemAr partial.
        /// </summary>
        [HttpPost]
        public JsonResult ChangeCategoryAr(int CateoryId)
        {
            ContactUsModel model = new ContactUsModel();
            var query = context.Products.Where(pro => pro.CategoryId == CateoryId);
            model.products = query.Select(v => new ProductModel() { Title = v.Title, TitleAr = v.TitleAr, Description = v.Description, DescriptionAr = v.DescriptionAr, MainPhoto = v.MainImage }).ToList();
            string view = RenderPartialViewToString("_ProductitemAr", model);
            return Json(new { success = true, Message = view });

        }

        /// <summary>
        /// Renders a partial view into a string, so its HTML can travel inside a JSON response
        /// instead of being written to the response.
        /// </summary>
        public virtual string RenderPartialViewToString(string viewName, object model)

        {

            // An empty name falls back to the current action's route value, the same rule
            // PartialView uses when no name is given.
            if (string.IsNullOrEmpty(viewName))

                viewName = ControllerContext.RouteData.GetRequiredString("action");



            // This overwrites the controller's own ViewData.Model. It has to happen before the
            // ViewContext below is built, because that context takes this ViewData.
            ViewData.Model = model;



            using (StringWriter sw = new StringWriter())

            {

                // Looks the view up through the registered view engines with the same controller
                // context, so the normal area and shared view locations apply.
                ViewEngineResult viewResult = ViewEngines.Engines.FindPartialView(ControllerContext, viewName);

                // The StringWriter is passed both to the context and to Render, so all output
                // collects in sw and nothing goes to the HTTP response.
                ViewContext viewContext = new ViewContext(ControllerContext, viewResult.View, ViewData, TempData, sw);

                viewResult.View.Render(viewContext, sw);

                // Returns the text gathered so far, before the using block disposes the writer.
                return sw.GetStringBuilder().ToString();

            }

        }
    }
}
