/*
 * Serves the Arabic-area contact pages. Every action reads the settings row with Id 1 and copies
 * its company name, image and optional menu flags into a view model before rendering. The GET form
 * action also pulls Arabic titles and descriptions from four fixed News rows. The POST action
 * turns the submitted fields into a plain-text email, sent through the SMTP server and account
 * stored in that same settings row. A successful send redirects back to the GET form with a
 * thank-you message in TempData, and a failure renders the Error view.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Net;
using RaldaDor.DAL;
using RaldaDor.Web.Areas.en.Models;
using RaldaDor.Web.Areas.admin.Controllers;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using System.Net.Mail;
using System.Text;

namespace RaldaDor.Web.Areas.ar.Controllers
{
    public class ContactUsController : BaseController
    {
        // GET: ar/ContactUs
        public ActionResult Index()
        {
            var model = new ContactUsModel();
            // The settings row with Id 1 must exist, as info is dereferenced below without a null
            // check.
            var info = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.ENCompanyName = info.EnCompanyName;
            model.Photo = info.Image;
            // Each menu flag is nullable, and a null leaves the model's default value, so only
            // flags set in settings override it.
            if (info.MaterialMenu.HasValue)
                model.MaterialsMenu = info.MaterialMenu.Value;
            if (info.EventMenu.HasValue)
                model.EventsMenu = info.EventMenu.Value;
            if (info.ProjectMenu.HasValue)
                model.ProjectMenu = info.ProjectMenu.Value;
            if (info.ProductMenu.HasValue)
                model.ProductMenu = info.ProductMenu.Value;
            if (info.ShowRoomsMenu.HasValue)
                model.ShowRoomsMenu = info.ShowRoomsMenu.Value;
            if (info.GalleryMenu.HasValue)
                model.GalleryMenu = info.GalleryMenu.Value;
            if (info.NewsMenu.HasValue)
                model.NewsMenu = info.NewsMenu.Value;
            return View(model);
        }
        public ActionResult Success()
        {
            // Same settings-to-model copy as Index, but into the plain BaseModel.
            var model = new BaseModel();
            var info = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.ENCompanyName = info.EnCompanyName;
            model.Photo = info.Image;
            if (info.MaterialMenu.HasValue)
                model.MaterialsMenu = info.MaterialMenu.Value;
            if (info.EventMenu.HasValue)
                model.EventsMenu = info.EventMenu.Value;
            if (info.ProjectMenu.HasValue)
                model.ProjectMenu = info.ProjectMenu.Value;
            if (info.ProductMenu.HasValue)
                model.ProductMenu = info.ProductMenu.Value;
            if (info.ShowRoomsMenu.HasValue)
                model.ShowRoomsMenu = info.ShowRoomsMenu.Value;
            if (info.GalleryMenu.HasValue)
                model.GalleryMenu = info.GalleryMenu.Value;
            if (info.NewsMenu.HasValue)
                model.NewsMenu = info.NewsMenu.Value;
            return View(model);
        }
        public ActionResult SendMail()
        {
            var model = new ContactUsModel();
            // SingleOrDefault, unlike the FirstOrDefault used in Index and Success, throws if more
            // than one row has Id 1.
            var setting = context.Settings.Where(s => s.Id == 1).SingleOrDefault();
            model.headerImage = setting.Header_Photo;
            model.facebookURL = setting.FaceBookURL;
            model.twitterURL = setting.TwitterURL;
            model.googleURL = setting.GoogleURL;
            model.address = setting.Address;
            model.contactMail = setting.Email;
            model.ENCompanyName = setting.EnCompanyName;
            model.Photo = setting.Image;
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
            // Four News rows are fetched by fixed ids. Any of them may be absent, so the mappings
            // below use the null-conditional operator and leave that title or description null.
            var text1 = context.News.Where(s => s.Id == 24).FirstOrDefault();
            var text2 = context.News.Where(s => s.Id == 27).FirstOrDefault();
            var text3 = context.News.Where(s => s.Id == 31).FirstOrDefault();
            var text4 = context.News.Where(s => s.Id == 36).FirstOrDefault();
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
        /// Form fields bind to these parameters by name, and a field that is not posted arrives as
        /// null.
        /// </summary>
        [HttpPost]
        public ActionResult SendMail(string Address, string country, string name, string Phone, string email, string Message, string budget)
        {
            var setting = context.Settings.Where(x => x.Id == 1).SingleOrDefault();
            // Sending happens only when model binding recorded no errors; otherwise control falls
            // through to the message and Error view at the end.
            if (ModelState.IsValid)
            {
                try
                {
                    MailMessage mail = new MailMessage();
                    // A null SMTP host in settings is passed to the client as an empty string.
                    SmtpClient client = new SmtpClient(setting.SMTP ?? "");
                    MailAddress fromMail = new MailAddress(setting.Email);
                    StringBuilder body = new StringBuilder();
                    // The sender is the visitor's submitted address and name, while authentication
                    // below uses the account from settings. A malformed email string makes
                    // MailAddress throw, and the catch turns that into the Error view.
                    mail.From = new MailAddress(email, name);
                    mail.To.Add(new MailAddress("info@company.example"));
                    mail.Subject = "Contact Us";
                    client.EnableSsl = true;
                    client.UseDefaultCredentials = false;
                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                    // Credentials come from the settings row and are sent over SSL on port 587.
                    client.Credentials = new NetworkCredential(setting.Email, setting.Password);
                    client.Port = 587;

                    // Each body line is a label plus the raw submitted value, separated by
                    // Environment.NewLine; a null field appends only its label.
                    body.Append("name: " + name);
                    body.Append(Environment.NewLine);
                    body.Append("Address: " + Address);
                    body.Append(Environment.NewLine);
                    body.Append("Email: " + email);
                    body.Append(Environment.NewLine);
                    body.Append("Budget: " + budget);
                    body.Append(Environment.NewLine);
                    body.Append("Country: " + country);
                    body.Append(Environment.NewLine);
                    body.Append("Phone " + Phone);
                    body.Append(Environment.NewLine);
                    body.Append("Message: " + Message);
                    mail.Body = body.ToString();
                    client.Send(mail);
                    mail.Dispose();
                    TempData["alertMessage"] = "Thank You For Your Message";
                    // Redirecting to the GET action keeps a browser refresh from reposting the
                    // form, and the TempData message survives this one redirect.
                    return RedirectToAction("SendMail");
                }
                catch (Exception)
                {
                    // Any exception from address parsing, connecting or sending ends here, and
                    // TempData gets no message on this path.
                    return View("Error");
                }


            }
            // Reached only when ModelState is invalid; the Error view shows this text instead of a
            // send failure.
            TempData["alertMessage"] = "Please Enter All Required Data";
            return View("Error");
        }
    }
}
