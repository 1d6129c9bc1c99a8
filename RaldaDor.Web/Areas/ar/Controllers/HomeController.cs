/*
 * Serves the Arabic area's public pages: the home and inner pages, the menus, CMS pages looked up
 * by title, a product inquiry answered as JSON, and a contact form sent by mail. Most actions read
 * settings row 1 through the inherited context. Index, Inner, MenuSections and Content also copy
 * that row's nullable show and menu flags onto a view model, and the actions that use the row
 * outside a try block need it to exist. The popup actions build product drop-downs from every
 * Products row. The two mail actions build plain-text bodies and send them over SMTP on port 587,
 * using credentials from the same settings row.
 */
using RaldaDor.Web.Areas.admin.Controllers;
using RaldaDor.Web.Areas.admin.DataModels.Models.Products;
using RaldaDor.Web.Areas.en.Models;
using RaldaDor.DAL;
using RaldaDor.Web.Helpers;
using PagedList;
using System;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.ar.Controllers
{
    public class HomeController : BaseController
    {
        /// <summary>
        /// Builds the Arabic registration popup. Each entry's text and value are the same title, so
        /// the form posts the chosen title rather than a product id; with three products the list
        /// holds four entries.
        /// </summary>
        public PartialViewResult _PopRegistrationar()
        {
            // The constructor has already created an empty productList, so entries can be added at
            // once.
            RaldaDor.Web.Areas.admin.DataModels.Models.Products.ProductModel prod = new RaldaDor.Web.Areas.admin.DataModels.Models.Products.ProductModel();
           
            // A fixed Arabic placeholder heads the list, with its value equal to its text.
            prod.productList.Add(new SelectListItem { Value = "تطبيق هذا المنتج", Text = "تطبيق هذا المنتج" });
            // One entry per row in Products follows the placeholder.
            prod.productList.AddRange(context.Products.Select(v => new SelectListItem() { Text = v.TitleAr, Value = v.TitleAr }).ToList());
            // No view name is given, so MVC picks the view named after the action.
            return PartialView(prod);
        }
    
        /// <summary>
        /// English twin of the popup above, using the English Title and an English placeholder.
        /// </summary>
        public PartialViewResult _PopRegistration()
        {
            RaldaDor.Web.Areas.admin.DataModels.Models.Products.ProductModel prod = new RaldaDor.Web.Areas.admin.DataModels.Models.Products.ProductModel();

            prod.productList.Add(new SelectListItem { Value = "Application of this product", Text = "Application of this product" });
            // ToList runs the query first, then AddRange appends the products after the
            // placeholder.
            prod.productList.AddRange(context.Products.Select(v => new SelectListItem() { Text = v.Title, Value = v.Title }).ToList());
            
            return PartialView(prod);
        }

        /// <summary>
        /// Each parameter binds from the posted field of the same name, regardless of case. A
        /// missing field arrives as null and prints as an empty value after its label.
        /// </summary>
        [HttpPost]
        public JsonResult sendToEmail(string CompanyNameh, string Companyactivity, string Adressh, string countryen, string Telephoneh, string Website, string Namehen, string Title, string Telephonemobile, string Quantityrequired, string Destination, string Shipmentterms, string Packingen, string Applicationen, string Email)
        {
            // The row is read before the validity check and outside the try; a missing row only
            // fails at the first use of settings inside the try.
            var settings = context.Settings.Where(x => x.Id == 1).SingleOrDefault();

            if (ModelState.IsValid)
            {
                try
                {
                    MailMessage message = new MailMessage();
                    // The ?? operator swaps a null host for an empty string; sending then throws
                    // for the missing host, and that exception lands in the catch below.
                    SmtpClient smtp = new SmtpClient(settings.SMTP ?? "");
                    MailAddress fromAddress = new MailAddress(settings.Email);
                    StringBuilder Body = new StringBuilder();


                    // The sender address is fixed while its display name is the posted company
                    // name; the recipient is the same fixed address.
                    message.From = new MailAddress("sales@trading-company.example", CompanyNameh);
                    message.To.Add(new MailAddress("sales@trading-company.example"));
                    message.Subject = "Inquiry for product";
                    // The client uses TLS on port 587 and authenticates with the email and
                    // password from settings instead of the process's default credentials.
                    smtp.EnableSsl = true;
                    smtp.UseDefaultCredentials = false;
                    smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                    smtp.Credentials = new System.Net.NetworkCredential(settings.Email,settings.Password);
                    smtp.Port = 587;


                    // Each line is a label and a value, ended by Environment.NewLine except the
                    // last; a company name X gives the first line Company Name: X.
                    Body.Append("Company Name: " + CompanyNameh);
                    Body.Append(Environment.NewLine);
                    Body.Append("Company activity: " + Companyactivity);
                    Body.Append(Environment.NewLine);
                    Body.Append("Adress: " + Adressh);
                    Body.Append(Environment.NewLine);
                    Body.Append("Country: " + countryen);
                    Body.Append(Environment.NewLine);
                    Body.Append("Telephone: " + Telephoneh);
                    Body.Append(Environment.NewLine);
                    Body.Append("Website: " + Website);
                    Body.Append(Environment.NewLine);
                    Body.Append("Contact person name: " + Namehen);
                    Body.Append(Environment.NewLine);


                    Body.Append("Email: " + Email);
                    Body.Append(Environment.NewLine);
                    Body.Append("Title: " + Title);
                    Body.Append(Environment.NewLine);
                    Body.Append("Telephone , mobile number: " + Telephonemobile);
                    Body.Append(Environment.NewLine);
                    Body.Append("Quantity required: " + Quantityrequired);
                    Body.Append(Environment.NewLine);
                    // Packing is written before Destination, an order that differs from the
                    // parameter list.
                    Body.Append("Packing: " + Packingen);
                    Body.Append(Environment.NewLine);
                    Body.Append("Destination: " + Destination);
                    Body.Append(Environment.NewLine);
                    Body.Append("Shipment terms: " + Shipmentterms);
                    Body.Append(Environment.NewLine);
                    Body.Append("Application of this product: " + Applicationen);
                    message.Body = Body.ToString();

                    // Send blocks until the server accepts the message; any exception goes to the
                    // catch.
                    smtp.Send(message);


                    message.Dispose();

                    // success true reports a completed send; Error is empty in every reply.
                    return Json(new { success = true, Error = "" });
                }
                catch (Exception)
                {
                    // Any exception, including one from a missing settings row or a refused
                    // connection, gives success false with no detail.
                    return Json(new { success = false, Error = "" });
                }
            }
            else
            {
                return Json(new { success = true, Error = "" });
            }
        }
        // GET: ar/Home
        public ActionResult Index()
        {
            // ContactUsModel, a BaseModel, carries the social links, address and contact email
            // alongside the show and menu flags.
            ContactUsModel model = new ContactUsModel();
            var settings = context.Settings.Where(x => x.Id == 1).SingleOrDefault();

            // The settings names differ in case from the model's (for example FaceBookURL to
            // facebookURL), so each value is copied one by one.
            model.facebookURL = settings.FaceBookURL;
            model.twitterURL = settings.TwitterURL;
            model.googleURL = settings.GoogleURL;
            model.address = settings.Address;
            model.contactMail = settings.Email;
            model.Photo = settings.Image;
            model.ENCompanyName = settings.EnCompanyName;
            // Each flag is copied only when it is set: ShowNews true sets model.ShowNews to true,
            // while a null ShowNews leaves the model's value as it was.
            if (settings.ShowAboutUs != null)
                model.ShowAboutUs = settings.ShowAboutUs.Value;
            if (settings.ShowContactUs != null)
                model.ShowContactus = settings.ShowContactUs.Value;
            if (settings.ShowEvents != null)
                model.ShowEvents = settings.ShowEvents.Value;
            if (settings.ShowMission != null)
                model.ShowMission = settings.ShowMission.Value;
            if (settings.ShowNews != null)
                model.ShowNews = settings.ShowNews.Value;
            if (settings.ShowProduct != null)
                model.ShowProducts = settings.ShowProduct.Value;
            if (settings.ShowProject != null)
                model.ShowProjects = settings.ShowProject.Value;
            if (settings.ShowShowRooms != null)
                model.ShowShowRooms = settings.ShowShowRooms.Value;
            if (settings.ShowSlider != null)
                model.ShowSlider = settings.ShowSlider.Value;
            if (settings.MaterialMenu != null)
                model.MaterialsMenu = settings.MaterialMenu.Value;
            if (settings.EventMenu != null)
                model.EventsMenu = settings.EventMenu.Value;
            if (settings.ProjectMenu != null)
                model.ProjectMenu = settings.ProjectMenu.Value;
            if (settings.ProductMenu != null)
                model.ProductMenu = settings.ProductMenu.Value;
            if (settings.ShowRoomsMenu != null)
                model.ShowRoomsMenu = settings.ShowRoomsMenu.Value;
            if (settings.GalleryMenu != null)
                model.GalleryMenu = settings.GalleryMenu.Value;
            if (settings.NewsMenu != null)
                model.NewsMenu = settings.NewsMenu.Value;
            // Four News rows are read by fixed Id to fill the home page blocks. FirstOrDefault
            // gives null for a missing Id, whose block is then left empty.
            RaldaDor.DAL.New text1 = context.News.Where(s => s.Id == 24).FirstOrDefault();
            RaldaDor.DAL.New text2 = context.News.Where(s => s.Id == 27).FirstOrDefault();

            RaldaDor.DAL.New text3 = context.News.Where(s => s.Id == 31).FirstOrDefault();

            RaldaDor.DAL.New text4 = context.News.Where(s => s.Id == 36).FirstOrDefault();

            // Only the Arabic fields of the four rows are read; their English Title and
            // Description are not used here.
            model.title1 = text1?.TitleAr;
            model.title2 = text2?.TitleAr;
            model.title3 = text3?.TitleAr;
            model.title4 = text4?.TitleAr;
            model.desc1 = text1?.DescriptionAr;
            model.desc2 = text2?.DescriptionAr;
            model.desc3 = text3?.DescriptionAr;
            model.desc4 = text4?.DescriptionAr;

            return View(model);
        }

        /// <summary>
        /// Target of SendMail's redirect; it needs only the English company name from settings.
        /// </summary>
        public ActionResult Success()
        {
            admin.DataModels.Models.Configuration.BaseModel model = new admin.DataModels.Models.Configuration.BaseModel();
            // FirstOrDefault, unlike the SingleOrDefault used elsewhere, returns the first match
            // even if more than one row has Id 1.
            var settings = context.Settings.Where(x => x.Id == 1).FirstOrDefault();

            model.ENCompanyName = settings.EnCompanyName;
            return View(model);
        }

        /// <summary>
        /// Copies the same settings as Index, without the company name and the four News texts.
        /// </summary>
        public ActionResult Inner()
        {
            ContactUsModel model = new ContactUsModel();
            var settings = context.Settings.Where(x => x.Id == 1).SingleOrDefault();
            
            model.facebookURL = settings.FaceBookURL;
            model.twitterURL = settings.TwitterURL;
            model.googleURL = settings.GoogleURL;
            model.address = settings.Address;
            model.contactMail = settings.Email;
            model.Photo = settings.Image;

            if (settings.ShowAboutUs != null)
                model.ShowAboutUs = settings.ShowAboutUs.Value;
            if (settings.ShowContactUs != null)
                model.ShowContactus = settings.ShowContactUs.Value;
            if (settings.ShowEvents != null)
                model.ShowEvents = settings.ShowEvents.Value;
            if (settings.ShowMission != null)
                model.ShowMission = settings.ShowMission.Value;
            if (settings.ShowNews != null)
                model.ShowNews = settings.ShowNews.Value;
            if (settings.ShowProduct != null)
                model.ShowProducts = settings.ShowProduct.Value;
            if (settings.ShowProject != null)
                model.ShowProjects = settings.ShowProject.Value;
            if (settings.ShowShowRooms != null)
                model.ShowShowRooms = settings.ShowShowRooms.Value;
            if (settings.ShowSlider != null)
                model.ShowSlider = settings.ShowSlider.Value;
            if (settings.MaterialMenu != null)
                model.MaterialsMenu = settings.MaterialMenu.Value;
            if (settings.EventMenu != null)
                model.EventsMenu = settings.EventMenu.Value;
            if (settings.ProjectMenu != null)
                model.ProjectMenu = settings.ProjectMenu.Value;
            if (settings.ProductMenu != null)
                model.ProductMenu = settings.ProductMenu.Value;
            if (settings.ShowRoomsMenu != null)
                model.ShowRoomsMenu = settings.ShowRoomsMenu.Value;
            if (settings.GalleryMenu != null)
                model.GalleryMenu = settings.GalleryMenu.Value;
            if (settings.NewsMenu != null)
                model.NewsMenu = settings.NewsMenu.Value;
            return View(model);

        }

        /// <summary>
        /// Fills only the menu flags and the image from settings, on a plain BaseModel.
        /// </summary>
        public ActionResult MenuSections()
        {
            var settings = context.Settings.Where(x => x.Id == 1).SingleOrDefault();
            admin.DataModels.Models.Configuration.BaseModel model = new admin.DataModels.Models.Configuration.BaseModel();
            if (settings.MaterialMenu != null)
                model.MaterialsMenu = settings.MaterialMenu.Value;
            if (settings.EventMenu != null)
                model.EventsMenu = settings.EventMenu.Value;
            if (settings.ProjectMenu != null)
                model.ProjectMenu = settings.ProjectMenu.Value;
            if (settings.ProductMenu != null)
                model.ProductMenu = settings.ProductMenu.Value;
            if (settings.ShowRoomsMenu != null)
                model.ShowRoomsMenu = settings.ShowRoomsMenu.Value;
            if (settings.GalleryMenu != null)
                model.GalleryMenu = settings.GalleryMenu.Value;
            if (settings.NewsMenu != null)
                model.NewsMenu = settings.NewsMenu.Value;
            model.Photo = settings.Image;
            return View(model);

        }

        /// <summary>
        /// ChildActionOnly lets a view render this through Html.Action, while a direct request to
        /// its URL is refused.
        /// </summary>
        [ChildActionOnly]
        
        public ActionResult Menu()
        {
            
            // Keeps pages that are not deleted and are flagged OnMenu, sorted by ascending Order;
            // ParentId and Page1 are passed on as they stand.
            var menuModels = context.Pages.Where(p => p.Deleted == false && p.OnMenu == true).OrderBy(x => x.Order).Select(x => new MenuModel
            {
                Id = x.Id,
                Title = x.Title,
                ParentId = x.ParentId,
                Pages = x.Page1
            }).ToList();
           
            // The partial view is named Menu explicitly, so it does not depend on the action name.
            return PartialView("Menu", menuModels);
        }

        /// <summary>
        /// Looks a page up by the Title route value: the stored title with spaces turned into
        /// hyphens and a leading hyphen added, so a page titled About Us matches -About-Us.
        /// </summary>
        public ActionResult Content(string Title)
        {


            // SeoTitle drops that leading hyphen, giving About-Us; if several pages match,
            // FirstOrDefault takes the first.
            var model = context.Pages.Where(p => ("-" + p.Title.Replace(" ", "-")) == Title).Select(c => new MenuModel()
            {
                Id = c.Id,
                Title = c.Title,
                Content = c.Content,
                SeoTitle = c.Title.Replace(" ", "-")
            }).FirstOrDefault();
            // An unknown title returns 404 before settings is read.
            if (model == null)
                return HttpNotFound();
            // The header photo, company name, image and menu flags are added to the page model.
            var settings = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.Header_Image = settings.Header_Photo;
            model.ENCompanyName = settings.EnCompanyName;
            model.Photo = settings.Image;
            if (settings.MaterialMenu != null)
                model.MaterialsMenu = settings.MaterialMenu.Value;
            if (settings.EventMenu != null)
                model.EventsMenu = settings.EventMenu.Value;
            if (settings.ProjectMenu != null)
                model.ProjectMenu = settings.ProjectMenu.Value;
            if (settings.ProductMenu != null)
                model.ProductMenu = settings.ProductMenu.Value;
            if (settings.ShowRoomsMenu != null)
                model.ShowRoomsMenu = settings.ShowRoomsMenu.Value;
            if (settings.GalleryMenu != null)
                model.GalleryMenu = settings.GalleryMenu.Value;
            if (settings.NewsMenu != null)
                model.NewsMenu = settings.NewsMenu.Value;
            return View(model);
        }

        /// <summary>
        /// Binds the en area's ContactUsModel and mails the form to the settings email, with the
        /// visitor's address as sender, then redirects to Success.
        /// </summary>
        [HttpPost]
        public ActionResult SendMail(RaldaDor.Web.Areas.en.Models.ContactUsModel model)
        {
            // As in sendToEmail, a missing settings row fails only inside the try.
            var settings = context.Settings.Where(x => x.Id == 1).SingleOrDefault();

            if (ModelState.IsValid)
            {
                try
                {
                    MailMessage message = new MailMessage();
                    SmtpClient smtp = new SmtpClient(settings.SMTP ?? "");
                    // MailAddress throws for a null, empty or malformed visitor email; the catch
                    // then shows the Error view.
                    MailAddress fromAddress = new MailAddress(model.email);
                    StringBuilder Body = new StringBuilder();
                    message.From = new MailAddress(model.email);
                    // A null settings email becomes an empty string, which the recipient
                    // collection rejects with an exception.
                    message.To.Add(settings.Email ?? "");
                    message.Subject = "Contact Us";
                    smtp.EnableSsl = true;
                    smtp.Credentials = new System.Net.NetworkCredential(settings.Email ?? "", settings.Password);
                    smtp.Port = 587;
                    // The body lines are name, email, phone and message, in that order, separated
                    // by Environment.NewLine.
                    Body.Append("First name: " + model.name);
                    Body.Append(Environment.NewLine);
                    Body.Append("Email: " + model.email);
                    Body.Append(Environment.NewLine);
                    Body.Append("Phone " + model.Phone);
                    Body.Append(Environment.NewLine);
                    Body.Append("Message: " + model.Message);
                    message.Body = Body.ToString();

                    smtp.Send(message);


                    message.Dispose();
                    // TempData keeps the alert across the redirect, for the next request to read.
                    TempData["alertMessage"] = "Thank You For Your Message";
                    return RedirectToAction("Success", "Home");
                }
                catch (Exception)
                {
                    // Any failure shows the Error view with no alert message set.
                    return View("Error");
                }
            }
            else
            {
                // An invalid model puts a prompt message in TempData and shows the Error view
                // directly, without redirecting.
                TempData["alertMessage"] = "Please Enter All Required Data";
                return View("Error");
            }
        }

    }
}
