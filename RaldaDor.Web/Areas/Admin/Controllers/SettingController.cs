/*
 * Shows and saves the site's single settings row (Id 1) in the admin area. The GET action copies
 * that row into a SettingModel for the form. The POST action checks the main image and that every
 * upload looks like an image, then writes the posted values back onto the same row. Each non-empty
 * upload is saved under /Uploads/Setting and its file name is recorded in the matching column. It
 * ends with a redirect on success, or with the form and error toasts on failure.
 */
using FluentValidation.Results;
using RaldaDor.Web.Areas.admin.DataModels.Models.Settings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.admin.Controllers
{
    [Authorize]
    public class SettingController : BaseController
    {
        // GET: /admin/Setting/

        public ActionResult Index()
        {
            SettingModel model = new SettingModel();

            // This expects a row with Id 1 to exist. FirstOrDefault returns null otherwise, and
            // the first property read below would throw.
            var entity = context.Settings.Where(d => d.Id == 1).FirstOrDefault();

            model.id = entity.Id;
            model.SMTP = entity.SMTP;
            model.UserName = entity.UserName;
            model.email = entity.Email;
            model.Password = entity.Password;
            // Reading .Value needs Authentication to hold a value, and the same holds for
            // ShowFooterImages and ShowHeaderImages below. A null in any of them throws
            // InvalidOperationException before the view is built.
            model.Authentication = entity.Authentication.Value;
            model.Photo = entity.Image;
            model.GoogleAnalytic = entity.GoogleAnalytic;
            model.headerImage = entity.Header_Photo;

            model.Materials_Footer = entity.Material_Footer;
            model.Product_Footer = entity.Product_Footer;
            model.Project_Footer = entity.Project_Footer;
            model.Welcome_Footer = entity.Welcome_Footer;
            model.Events_Footer = entity.Event_Footer;
            model.Gallery_Footer = entity.Gallery_Footer;
            model.FacebookURL = entity.FaceBookURL;
            model.TwitterURL = entity.TwitterURL;
            model.GoogleURL = entity.GoogleURL;
            model.LinkedInURL = entity.LinkedInURL;
            model.YouTubeURL = entity.YouTubeURL;
            model.Address = entity.Address;
            model.ArAddress = entity.ArAddress;
            model.ENCompanyName = entity.EnCompanyName;
            model.ArComapnyName = entity.ArCompanyName;
            model.CompanyPhone = entity.CompanyPhone.ToString();
            model.ShowFooterIamges = entity.ShowFooterImages.Value;
            model.ShowHeaderIamges = entity.ShowHeaderImages.Value;

            AdminSetting(model);

            model.Latitude = entity.Latitude;
            model.Longitude = entity.Longitude;

            return View(model);
        }

        /// <summary>
        /// ValidateInput(false) turns off ASP.NET request validation for this action, so posted
        /// fields may contain HTML markup without the request being rejected.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Index(SettingModel model, HttpPostedFileBase files, HttpPostedFileBase ProjFooter, HttpPostedFileBase ProdFooter, HttpPostedFileBase GFooter, HttpPostedFileBase EFooter, HttpPostedFileBase MFooter, HttpPostedFileBase WFooter)
        {
            if (ModelState.IsValid)
            {
                // A main image counts as present if a new file is posted or the hidden Photo value
                // still names the stored one. A posted file with zero length still gets past this
                // check, because only null is tested.
                if (model.MainImage == null)
                {
                    if (string.IsNullOrEmpty(model.Photo))
                    {
                        AddToastMessage("Error", "Image are required", Helpers.Notification.ToastType.Error);
                        return View(model);
                    }
                }

                // The model's file and the seven parameters are checked together before anything
                // is written. All stops at the first failure, so a rejected upload leaves both
                // disk and database untouched.
                var uploads = new HttpPostedFileBase[] { model.MainImage, files, ProjFooter, ProdFooter, GFooter, EFooter, MFooter, WFooter };
                if (!uploads.All(IsImageUpload))
                {
                    AddToastMessage("Error", "Only image files can be uploaded", Helpers.Notification.ToastType.Error);
                    return View(model);
                }

                // The row is reloaded, not taken from the form, so only the fields assigned below
                // change. Each scalar is copied without a check, so a field posted blank clears
                // its stored value; Password is one of them.
                var entity = context.Settings.Where(p => p.Id == 1).FirstOrDefault();

                entity.SMTP = model.SMTP;
                entity.UserName = model.UserName;
                entity.Password = model.Password;
                entity.Email = model.email;
                entity.GoogleAnalytic = model.GoogleAnalytic;
                entity.Authentication = model.Authentication;
                entity.GoogleURL = model.GoogleURL;
                entity.FaceBookURL = model.FacebookURL;
                entity.TwitterURL = model.TwitterURL;
                entity.YouTubeURL = model.YouTubeURL;
                entity.LinkedInURL = model.LinkedInURL;
                entity.Address = model.Address;
                entity.ArAddress = model.ArAddress;
                entity.EnCompanyName = model.ENCompanyName;
                entity.ArCompanyName = model.ArComapnyName;
                // The phone is stored as an int. Null converts to 0, "0123" is saved as 123, and
                // non-digits or anything above 2147483647 are refused with nothing saved.
                int companyPhone;
                if (model.CompanyPhone != null && !int.TryParse(model.CompanyPhone, out companyPhone))
                {
                    AddToastMessage("Error", "The company phone must be a number", Helpers.Notification.ToastType.Error);
                    // This return comes after the assignments above, but SaveChanges is not
                    // reached in this request, so those edits are not written.
                    return View(model);
                }
                entity.CompanyPhone = Convert.ToInt32(model.CompanyPhone);
                entity.Latitude = model.Latitude;
                entity.Longitude = model.Longitude;
                entity.ShowHeaderImages = model.ShowHeaderIamges;
                entity.ShowFooterImages = model.ShowFooterIamges;


                // Each upload is saved in /Uploads/Setting under the client's own file name, with
                // a number added when that name is taken. The entity stores only the name, and a
                // slot left empty keeps its previous name.
                if (model.MainImage != null)
                {
                    // The inner ContentLength check skips a file input submitted with no file
                    // chosen. An empty slot leaves its column as it was.
                    if (model.MainImage != null && model.MainImage.ContentLength > 0)
                    {
                        // FreeFileName drops any client directory part, so "C:\pics\a.png" becomes
                        // "a.png".
                        var fileName = FreeFileName("/Uploads/Setting/", model.MainImage.FileName);

                        var path = string.Format("/Uploads/Setting/{0}", fileName);
                        model.MainImage.SaveAs(Server.MapPath(path));

                        entity.Image = fileName;
                    }
                }


                if (files != null)
                {
                    if (files != null && files.ContentLength > 0)
                    {
                        var fileName = FreeFileName("/Uploads/Setting/", files.FileName);

                        var path = string.Format("/Uploads/Setting/{0}", fileName);
                        files.SaveAs(Server.MapPath(path));

                        // The parameter named files fills Header_Photo. The other slots map
                        // ProjFooter, ProdFooter, GFooter, EFooter, MFooter and WFooter to the
                        // Project, Product, Gallery, Event, Material and Welcome footer columns.
                        entity.Header_Photo = fileName;
                    }
                }

                if (ProjFooter != null)
                {
                    if (ProjFooter != null && ProjFooter.ContentLength > 0)
                    {
                        var fileName = FreeFileName("/Uploads/Setting/", ProjFooter.FileName);

                        var path = string.Format("/Uploads/Setting/{0}", fileName);
                        ProjFooter.SaveAs(Server.MapPath(path));

                        entity.Project_Footer = fileName;
                    }
                }

                if (ProdFooter != null)
                {
                    if (ProdFooter != null && ProdFooter.ContentLength > 0)
                    {
                        var fileName = FreeFileName("/Uploads/Setting/", ProdFooter.FileName);

                        var path = string.Format("/Uploads/Setting/{0}", fileName);
                        ProdFooter.SaveAs(Server.MapPath(path));

                        entity.Product_Footer = fileName;
                    }
                }

                if (GFooter != null)
                {
                    if (GFooter != null && GFooter.ContentLength > 0)
                    {
                        var fileName = FreeFileName("/Uploads/Setting/", GFooter.FileName);

                        var path = string.Format("/Uploads/Setting/{0}", fileName);
                        GFooter.SaveAs(Server.MapPath(path));

                        entity.Gallery_Footer = fileName;
                    }
                }

                if (EFooter != null)
                {
                    if (EFooter != null && EFooter.ContentLength > 0)
                    {
                        var fileName = FreeFileName("/Uploads/Setting/", EFooter.FileName);

                        var path = string.Format("/Uploads/Setting/{0}", fileName);
                        EFooter.SaveAs(Server.MapPath(path));

                        entity.Event_Footer = fileName;
                    }
                }

                if (MFooter != null)
                {
                    if (MFooter != null && MFooter.ContentLength > 0)
                    {
                        var fileName = FreeFileName("/Uploads/Setting/", MFooter.FileName);

                        var path = string.Format("/Uploads/Setting/{0}", fileName);
                        MFooter.SaveAs(Server.MapPath(path));

                        entity.Material_Footer = fileName;
                    }
                }

                if (WFooter != null)
                {
                    if (WFooter != null && WFooter.ContentLength > 0)
                    {
                        var fileName = FreeFileName("/Uploads/Setting/", WFooter.FileName);

                        var path = string.Format("/Uploads/Setting/{0}", fileName);
                        WFooter.SaveAs(Server.MapPath(path));

                        entity.Welcome_Footer = fileName;
                    }
                }

                // All uploads are written to disk before this call. If it throws, the saved files
                // stay in /Uploads/Setting, but no column names them.
                context.SaveChanges();

                // TempData keeps this value only until it is read in a later request, such as the
                // one the redirect below triggers.
                TempData["Delete"] = "Delete";
                AddToastMessage("Success", "Settings Added Successfully", Helpers.Notification.ToastType.Success);

                return RedirectToAction("/Index");
            }


            // This runs only when model binding or validation failed. Each error message on each
            // model field becomes its own error toast.
            foreach (ModelState modelState in ModelState.Values)
            {
                foreach (ModelError error in modelState.Errors)
                {
                    AddToastMessage("Error", error.ErrorMessage, Helpers.Notification.ToastType.Error);
                }
            }

            if (model.MainImage == null)
            {
                if (string.IsNullOrEmpty(model.Photo))
                {
                    AddToastMessage("Error", "Image are required", Helpers.Notification.ToastType.Error);
                }

            }

            // The header-image check happens only on this invalid-model path. A valid post with no
            // header file and no stored header name is saved without it.
            if (files == null)
            {
                if (string.IsNullOrEmpty(model.headerImage))
                {
                    AddToastMessage("Error", "Image are required", Helpers.Notification.ToastType.Error);
                }

            }

            // The view is rebuilt from the posted model. Browsers do not refill file inputs, so
            // any chosen files must be picked again.
            return View(model);
        }

        /// <summary>
        /// Treats a missing or empty upload as acceptable, so empty slots never block the save.
        /// Otherwise it looks up the MIME type from the file name's extension alone and requires it
        /// to start with "image/". For example, "C:\pics\Logo.PNG" becomes "Logo.PNG", maps to
        /// "image/png" and passes, while "notes.pdf" maps to "application/pdf" and fails.
        /// </summary>
        private static bool IsImageUpload(HttpPostedFileBase file)
        {
            if (file == null || file.ContentLength <= 0)
            {
                return true;
            }

            // Path.GetFileName drops any client directory part. A name that is only a directory,
            // or ends with a separator, yields an empty string and is rejected.
            var fileName = Path.GetFileName(file.FileName);
            return !string.IsNullOrEmpty(fileName)
                && MimeMapping.GetMimeMapping(fileName).StartsWith("image/", StringComparison.OrdinalIgnoreCase);
        }
    }
}
