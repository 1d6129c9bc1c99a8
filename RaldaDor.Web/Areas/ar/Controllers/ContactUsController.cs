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
    /// <summary>
    /// These are the Arabic-area contact pages. Every action takes its layout data (company name,
    /// logo, menu flags) from the settings row with Id 1.
    /// </summary>
    public class ContactUsController : BaseController
    {
        // GET: ar/ContactUs
        public ActionResult Index()
        {
            var model = new ContactUsModel();
            var info = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.ENCompanyName = info.EnCompanyName;
            model.Photo = info.Image;
            // The menu flags are nullable in the settings. A null flag leaves the model's own
            // default for that menu untouched.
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
        /// <summary>
        /// This page shows only the shared layout data. It carries no contact details or info
        /// texts.
        /// </summary>
        public ActionResult Success()
        {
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
        /// <summary>
        /// This renders the contact form. Besides the layout data, it adds the header image, social
        /// links, address, contact e-mail and the four info texts.
        /// </summary>
        public ActionResult SendMail()
        {
            var model = new ContactUsModel();
            var x = context.Settings.Where(s => s.Id == 1).SingleOrDefault();
            model.headerImage = x.Header_Photo;
            model.facebookURL = x.FaceBookURL;
            model.twitterURL = x.TwitterURL;
            model.googleURL = x.GoogleURL;
            model.address = x.Address;
            model.contactMail = x.Email;
            model.ENCompanyName = x.EnCompanyName;
            model.Photo = x.Image;
            if (x.MaterialMenu.HasValue)
                model.MaterialsMenu = x.MaterialMenu.Value;
            if (x.EventMenu.HasValue)
                model.EventsMenu = x.EventMenu.Value;
            if (x.ProjectMenu.HasValue)
                model.ProjectMenu = x.ProjectMenu.Value;
            if (x.ProductMenu.HasValue)
                model.ProductMenu = x.ProductMenu.Value;
            if (x.ShowRoomsMenu.HasValue)
                model.ShowRoomsMenu = x.ShowRoomsMenu.Value;
            if (x.GalleryMenu.HasValue)
                model.GalleryMenu = x.GalleryMenu.Value;
            if (x.NewsMenu.HasValue)
                model.NewsMenu = x.NewsMenu.Value;
            // Four fixed News rows (24, 27, 31, 36) supply the page's info texts. Only their
            // Arabic title and description are shown, in this order as title1..4 and desc1..4.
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
        [HttpPost]
        public ActionResult SendMail(string Address, string country, string name, string Phone, string email, string Message, string budget)
        {
            var setting = context.Settings.Where(x => x.Id == 1).SingleOrDefault();
            if (ModelState.IsValid)
            {
                try
                {
                    MailMessage mess = new MailMessage();
                    SmtpClient client = new SmtpClient(setting.SMTP ?? "");
                    MailAddress fromMail = new MailAddress(setting.Email);
                    StringBuilder conts = new StringBuilder();
                    mess.From = new MailAddress(email, name);
                    mess.To.Add(new MailAddress("info@company.example"));
                    mess.Subject = "Contact Us";
                    client.EnableSsl = true;
                    client.UseDefaultCredentials = false;
                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                    // The mail goes through the site's own SMTP account from the settings row.
                    // Port 587 with EnableSsl makes SmtpClient upgrade the connection with
                    // STARTTLS before it sends these credentials.
                    client.Credentials = new NetworkCredential(setting.Email, setting.Password);
                    client.Port = 587;

                    // The body is plain text with one "label: value" line per field, in this
                    // order: name, address, email, budget, country, phone, message. The last line
                    // has no trailing newline.
                    conts.Append("name: " + name);
                    conts.Append(Environment.NewLine);
                    conts.Append("Address: " + Address);
                    conts.Append(Environment.NewLine);
                    conts.Append("Email: " + email);
                    conts.Append(Environment.NewLine);
                    conts.Append("Budget: " + budget);
                    conts.Append(Environment.NewLine);
                    conts.Append("Country: " + country);
                    conts.Append(Environment.NewLine);
                    conts.Append("Phone " + Phone);
                    conts.Append(Environment.NewLine);
                    conts.Append("Message: " + Message);
                    mess.Body = conts.ToString();
                    client.Send(mess);
                    mess.Dispose();
                    // TempData outlives the redirect below, so the GET SendMail view can read this
                    // message once after the redirect.
                    TempData["alertMessage"] = "Thank You For Your Message";
                    // Redirecting after a successful post means refreshing the page reloads the
                    // form instead of sending the enquiry again.
                    return RedirectToAction("SendMail");
                }
                catch (Exception)
                {
                    // Any exception from building or sending the mail ends here. The Error view is
                    // rendered without setting an alert message.
                    return View("Error");
                }


            }
            // This is reached only when model binding recorded errors. The request then gets the
            // Error view with this alert rather than the form.
            TempData["alertMessage"] = "Please Enter All Required Data";
            return View("Error");
        }
    }
}
