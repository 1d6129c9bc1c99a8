/*
 * Serves the public English pages and the site's two mail forms. Most actions first load the
 * settings row with Id 1, then build a view model from it and from the Pages, News and Products
 * tables. The show and menu flags in that row are nullable, and each flag is copied only when its
 * column holds a value, so a null column keeps the model's default. The two registration popups
 * build a product drop-down list. sendToEmail and SendMail turn posted fields into a plain-text
 * body and send it over SMTP on port 587 with SSL enabled, using the account stored in settings.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Web;
using System.Web.Mvc;
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.Controllers;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using RaldaDor.Web.Areas.admin.DataModels.Models.Products;
using RaldaDor.Web.Areas.en.Models;



namespace RaldaDor.Web.Areas.en.Controllers
{
    /// <summary>
    /// All data access goes through the inherited context member. Nothing in this class caches
    /// results, so each action queries the database on every request.
    /// </summary>
    public class HomeController : BaseController
    {
        /// <summary>
        /// Does the same work as _PopRegistration, but it uses its own placeholder text and fills
        /// the list from TitleAr instead of Title.
        /// </summary>
        public PartialViewResult _PopRegistrationar()
        {
            var model = new ProductModel();

            // The placeholder comes first; the product titles are added after it.
            model.productList.Add(new SelectListItem
            {
                Value = "تطبيق هذا المنتج",
                Text = "تطبيق هذا المنتج",
            });
            // Text and value are both the title, so the posted value is the title string and not
            // the product Id. An empty Products table leaves only the placeholder.
            model.productList.AddRange(context.Products.Select(v => new SelectListItem()
            {
                Text = v.TitleAr,
                Value = v.TitleAr,
            }).ToList());
            // Renders the partial view that matches this action's name, using the list built
            // above.
            return PartialView(model);
        }

        public PartialViewResult _PopRegistration()
        {
            // Builds the drop-down for the English registration popup. The entries are ordered as
            // the placeholder first, then one entry per product.
            var model = new ProductModel();

            // The leading placeholder entry; the product titles follow it.
            model.productList.Add(new SelectListItem
            {
                Value = "Application of this product",
                Text = "Application of this product",
            });
            // ToList runs the query once at this point, so the view receives a fixed list and does
            // not query again.
            model.productList.AddRange(context.Products.Select(v => new SelectListItem()
            {
                Text = v.Title,
                Value = v.Title,
            }).ToList());
            return PartialView(model);
        }



        /// <summary>
        /// Builds a registration mail with one "Label: value" line per posted field and sends it
        /// through the SMTP host from settings. The JSON result carries only a success flag, and
        /// responseText is empty in both branches. Any exception turns into success = false,
        /// whether from a missing settings row, a bad address or an SMTP failure.
        /// </summary>
        [HttpPost]
        public JsonResult sendToEmail(string CompanyName,
                                              string Adress, string countryen, string Telephone, string Website

            , string Companyactivity,
             string Personname, string Title, string Prointerested, string other, string Email, string Mobile
                )
        {
            // The settings row with Id 1 holds the SMTP host, the sender account and its password.
            // If the row is missing, setting is null and the next lines throw inside the try.
            var setting = context.Settings.Where(x => x.Id == 1).SingleOrDefault();
            try
            {
                MailMessage mail = new MailMessage();
                // A null SMTP column is passed as an empty host string rather than as null.
                SmtpClient SmtpServer = new SmtpClient(setting.SMTP ?? "");
                var fromAdress = new MailAddress(setting.Email);
                StringBuilder ss = new StringBuilder();

                // The posted CompanyName is only the sender's display name. The sender and the
                // recipient share one fixed mailbox, and the login account comes from settings.
                mail.From = new MailAddress("info@sample-trading.example", CompanyName);
                mail.To.Add(new MailAddress("info@sample-trading.example"));
                mail.Subject = "Registration";
                SmtpServer.EnableSsl = true;
                SmtpServer.UseDefaultCredentials = false;
                SmtpServer.DeliveryMethod = SmtpDeliveryMethod.Network;
                // Authenticates with the Email and Password stored in the settings row.
                SmtpServer.Credentials = new NetworkCredential(setting.Email, setting.Password);
                SmtpServer.Port = 587;
                // A newline is added between lines but not after the last one. For example,
                // CompanyName "Acme" and Adress "Main St" start the body with "Company Name:
                // Acme", a line break, then "Adress: Main St".
                ss.Append("Company Name: " + CompanyName);
                ss.Append(Environment.NewLine);
                ss.Append("Adress: " + Adress);
                ss.Append(Environment.NewLine);
                ss.Append("Country: " + countryen);
                ss.Append(Environment.NewLine);
                ss.Append("Telephone: " + Telephone);
                ss.Append(Environment.NewLine);
                ss.Append("Email: " + Email);
                ss.Append(Environment.NewLine);
                ss.Append("Mobile: " + Mobile);
                ss.Append(Environment.NewLine);
                ss.Append("Website: " + Website);
                ss.Append(Environment.NewLine);
                ss.Append("Company activity: " + Companyactivity);
                ss.Append(Environment.NewLine);
                ss.Append("Title:" + Title);
                ss.Append(Environment.NewLine);
                ss.Append("Contact person name: " + Personname);
                // The match is exact and case-sensitive. When Prointerested is "other", the free
                // text in other replaces it; for example, other = "Doors" gives "Product you are
                // interested in: Doors". Any other value, including null, is printed as it is.
                if (Prointerested == "other")
                {
                    ss.Append(Environment.NewLine);
                    ss.Append("Product you are interested in: " + other);
                }
                else
                {
                    ss.Append(Environment.NewLine);

                    ss.Append("Product you are interested in: " + Prointerested);
                }

                mail.Body = ss.ToString();
                // Send is synchronous, so the request waits until the server accepts the message
                // or throws an exception.
                SmtpServer.Send(mail);
                mail.Dispose();

                // Both outcomes return a normal JSON response, and only the success flag tells the
                // caller which one happened.
                return Json(new { success = true, responseText = "" });
            }
            catch (Exception)
            {
                return Json(new { success = false, responseText = "" });
            }
        }




        /// <summary>
        /// Builds the home page from the settings row and four fixed news items.
        /// </summary>
        public ActionResult Index()
        {
            ContactUsModel model = new ContactUsModel();
            // SingleOrDefault throws if more than one row has Id 1. It returns null if no row
            // does, and then the next line throws.
            var dataBase = context.Settings.Where(x => x.Id == 1).SingleOrDefault();
            model.facebookURL = dataBase.FaceBookURL;
            model.twitterURL = dataBase.TwitterURL;
            model.googleURL = dataBase.GoogleURL;
            model.address = dataBase.Address;
            model.contactMail = dataBase.Email;
            model.Photo = dataBase.Image;
            model.ENCompanyName = dataBase.EnCompanyName;
            // Each nullable flag is assigned only when it has a value, so a null column keeps the
            // model's default.
            if (dataBase.ShowAboutUs != null) model.ShowAboutUs = dataBase.ShowAboutUs.Value;
            if (dataBase.ShowContactUs != null) model.ShowContactus = dataBase.ShowContactUs.Value;
            if (dataBase.ShowEvents != null) model.ShowEvents = dataBase.ShowEvents.Value;
            if (dataBase.ShowMission != null) model.ShowMission = dataBase.ShowMission.Value;
            if (dataBase.ShowNews != null) model.ShowNews = dataBase.ShowNews.Value;
            if (dataBase.ShowProduct != null) model.ShowProducts = dataBase.ShowProduct.Value;
            if (dataBase.ShowProject != null) model.ShowProjects = dataBase.ShowProject.Value;
            if (dataBase.ShowShowRooms != null) model.ShowShowRooms = dataBase.ShowShowRooms.Value;
            if (dataBase.ShowSlider != null) model.ShowSlider = dataBase.ShowSlider.Value;
            if (dataBase.MaterialMenu != null) model.MaterialsMenu = dataBase.MaterialMenu.Value;
            if (dataBase.EventMenu != null) model.EventsMenu = dataBase.EventMenu.Value;
            if (dataBase.ProjectMenu != null) model.ProjectMenu = dataBase.ProjectMenu.Value;
            if (dataBase.ProductMenu != null) model.ProductMenu = dataBase.ProductMenu.Value;
            if (dataBase.ShowRoomsMenu != null) model.ShowRoomsMenu = dataBase.ShowRoomsMenu.Value;
            if (dataBase.GalleryMenu != null) model.GalleryMenu = dataBase.GalleryMenu.Value;
            if (dataBase.NewsMenu != null) model.NewsMenu = dataBase.NewsMenu.Value;
            // The featured news items are chosen by fixed Ids 24, 27, 31 and 36. If any of them is
            // deleted, its variable is null and its block is left empty.
            var text1 = context.News.Where(s => s.Id == 24).FirstOrDefault();
            var text2 = context.News.Where(s => s.Id == 27).FirstOrDefault();
            var text3 = context.News.Where(s => s.Id == 31).FirstOrDefault();
            var text4 = context.News.Where(s => s.Id == 36).FirstOrDefault();
            // The null-conditional reads leave the title and description null when the news item
            // is missing, instead of throwing.
            model.title1 = text1?.Title;
            model.title2 = text2?.Title;
            model.title3 = text3?.Title;
            model.title4 = text4?.Title;
            model.desc1 = text1?.Description;
            model.desc2 = text2?.Description;
            model.desc3 = text3?.Description;
            model.desc4 = text4?.Description;
            return View(model);
        }
        /// <summary>
        /// Loads only the company name for the page shown after a successful contact mail.
        /// </summary>
        public ActionResult Success()
        {
            BaseModel model = new BaseModel();
            var dataBase = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.ENCompanyName = dataBase.EnCompanyName;
            return View(model);
        }

        /// <summary>
        /// Copies the same settings fields as Index, except the company name and the news blocks. A
        /// change to one of these copy lists must be repeated in the others.
        /// </summary>
        public ActionResult Inner()
        {
            ContactUsModel model = new ContactUsModel();
            var dataBase = context.Settings.Where(x => x.Id == 1).SingleOrDefault();
            model.facebookURL = dataBase.FaceBookURL;
            model.twitterURL = dataBase.TwitterURL;
            model.googleURL = dataBase.GoogleURL;
            model.address = dataBase.Address;
            model.contactMail = dataBase.Email;
            model.Photo = dataBase.Image;
            if (dataBase.ShowAboutUs != null) model.ShowAboutUs = dataBase.ShowAboutUs.Value;
            if (dataBase.ShowContactUs != null) model.ShowContactus = dataBase.ShowContactUs.Value;
            if (dataBase.ShowEvents != null) model.ShowEvents = dataBase.ShowEvents.Value;
            if (dataBase.ShowMission != null) model.ShowMission = dataBase.ShowMission.Value;
            if (dataBase.ShowNews != null) model.ShowNews = dataBase.ShowNews.Value;
            if (dataBase.ShowProduct != null) model.ShowProducts = dataBase.ShowProduct.Value;
            if (dataBase.ShowProject != null) model.ShowProjects = dataBase.ShowProject.Value;
            if (dataBase.ShowShowRooms != null) model.ShowShowRooms = dataBase.ShowShowRooms.Value;
            if (dataBase.ShowSlider != null) model.ShowSlider = dataBase.ShowSlider.Value;
            if (dataBase.MaterialMenu != null) model.MaterialsMenu = dataBase.MaterialMenu.Value;
            if (dataBase.EventMenu != null) model.EventsMenu = dataBase.EventMenu.Value;
            if (dataBase.ProjectMenu != null) model.ProjectMenu = dataBase.ProjectMenu.Value;
            if (dataBase.ProductMenu != null) model.ProductMenu = dataBase.ProductMenu.Value;
            if (dataBase.ShowRoomsMenu != null) model.ShowRoomsMenu = dataBase.ShowRoomsMenu.Value;
            if (dataBase.GalleryMenu != null) model.GalleryMenu = dataBase.GalleryMenu.Value;
            if (dataBase.NewsMenu != null) model.NewsMenu = dataBase.NewsMenu.Value;
            return View(model);
        }

        /// <summary>
        /// Loads only the menu flags and the logo image.
        /// </summary>
        public ActionResult MenuSections()
        {
            var dataBase = context.Settings.Where(x => x.Id == 1).SingleOrDefault();

            var model = new BaseModel();



            if (dataBase.MaterialMenu != null) model.MaterialsMenu = dataBase.MaterialMenu.Value;
            if (dataBase.EventMenu != null) model.EventsMenu = dataBase.EventMenu.Value;
            if (dataBase.ProjectMenu != null) model.ProjectMenu = dataBase.ProjectMenu.Value;
            if (dataBase.ProductMenu != null) model.ProductMenu = dataBase.ProductMenu.Value;
            if (dataBase.ShowRoomsMenu != null) model.ShowRoomsMenu = dataBase.ShowRoomsMenu.Value;
            if (dataBase.GalleryMenu != null) model.GalleryMenu = dataBase.GalleryMenu.Value;
            if (dataBase.NewsMenu != null) model.NewsMenu = dataBase.NewsMenu.Value;
            model.Photo = dataBase.Image;
            return View(model);
        }
        /// <summary>
        /// ChildActionOnly means this action runs only when a view calls it as a child action, and
        /// a direct URL request to it is refused.
        /// </summary>
        [ChildActionOnly]
        public ActionResult Menu()
        {

            // Only pages that are not deleted and are flagged OnMenu are listed, in ascending
            // Order. The filter applies to these rows only, not to whatever Page1 holds. The list
            // is flat, and ParentId is passed through for the view to use.
            var pages = context.Pages.Where(p => (p.Deleted == false) && (p.OnMenu == true)).OrderBy(x => x.Order).Select(x => new MenuModel()
            {
                Id = x.Id,
                Title = x.Title,
                ParentId = x.ParentId,
                Pages = x.Page1
            }).ToList();

            return PartialView("Menu", pages);
        }


        /// <summary>
        /// Resolves a page by its hyphenated title. SeoTitle is the same slug without the leading
        /// hyphen; for example, "About Us" gives SeoTitle "About-Us". Titles such as "A B" and
        /// "A-B" produce the same slug, and with no ordering FirstOrDefault returns either one.
        /// </summary>
        public ActionResult Content(string Title)
        {
            // Matches a slug of the form "-" plus the title with spaces replaced by hyphens. For
            // example, "About Us" matches "-About-Us". If nothing matches, the answer is 404.
            var model = context.Pages.Where(p => "-" + p.Title.Replace(" ", "-") == Title).Select(c => new MenuModel()
            {
                Id = c.Id,
                Title = c.Title,
                Content = c.Content,
                SeoTitle = c.Title.Replace(" ", "-")
            }).FirstOrDefault();
            if (model == null)
                return HttpNotFound();
            // Settings are read only after a page matches, so a 404 costs a single query.
            var setting = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.Header_Image = setting.Header_Photo;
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
        /// Handles the contact form. An invalid model and a sending error both end on the Error
        /// view, but only the invalid case sets an alert message.
        /// </summary>
        [HttpPost]

        public ActionResult SendMail(ContactUsModel model)
        {
            // The settings row is loaded before validation, so a missing row makes the lines that
            // use it throw. Lines inside the try return the Error view; the Email and Password
            // reads outside it are not caught.
            var dataBase = context.Settings.Where(x => x.Id == 1).SingleOrDefault();

            if (ModelState.IsValid)
            {
                try
                {
                    MailMessage mail = new MailMessage();
                    SmtpClient SmtpServer = new SmtpClient(dataBase.SMTP ?? "");
                    // MailAddress throws a FormatException on a malformed visitor address, and the
                    // catch below turns that into the Error view.
                    var fromAdress = new MailAddress(model.email);
                    StringBuilder ss = new StringBuilder();

                    // The visitor's address is the sender and the settings Email is the recipient,
                    // while the server login uses the settings account.
                    mail.From = new MailAddress(model.email);
                    // A null settings Email becomes an empty string, which To.Add rejects by
                    // throwing. The catch below handles that exception.
                    mail.To.Add(dataBase.Email ?? "");
                    mail.Subject = "Contact Us";

                    SmtpServer.EnableSsl = true;
                    SmtpServer.Credentials = new NetworkCredential(dataBase.Email ?? "", dataBase.Password);
                    SmtpServer.Port = 587;
                    ss.Append("First name: " + model.name);
                    ss.Append(Environment.NewLine);

                    ss.Append("Email: " + model.email);
                    ss.Append(Environment.NewLine);

                    ss.Append("Phone " + model.Phone);
                    ss.Append(Environment.NewLine);

                    ss.Append("Message: " + model.Message);
                    mail.Body = ss.ToString();
                    SmtpServer.Send(mail);
                    mail.Dispose();
                    // TempData keeps the message across the redirect, so it can be read on the
                    // next request.
                    TempData["alertMessage"] = "Thank You For Your Message";

                    return RedirectToAction("Success", "Home");
                }
                catch (Exception)
                {
                    // Every exception ends here without setting alertMessage.
                    return View("Error");
                }
            }

            // Reached only when model binding or validation failed. Nothing has been sent at this
            // point.
            TempData["alertMessage"] = "Please Enter All Required Data";
            return View("Error");
        }



    }
}
