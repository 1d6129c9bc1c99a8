/*
 * Shared base for the admin controllers. It gives each one its own database context, which is
 * disposed with the controller, and a Toastr that collects notification messages. It also has
 * helpers for checking and naming uploaded files. AdminSetting copies the settings row with Id 1
 * into a view model, setting its menu and language flags and the company name. Derived actions
 * call it on a model before returning a view.
 */
using System.Web.Mvc;
using RaldaDor.DAL;
using RaldaDor.Web.Helpers.Notification;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using RaldaDor.Web.Helpers;
using System;
using System.IO;
using System.Linq;
using System.Web;
using Microsoft.AspNet.Identity;
namespace RaldaDor.Web.Areas.admin.Controllers
{
    public abstract class BaseController : Controller
    {
        public Toastr Toastr { get; set; }
        /// <summary>
        /// One context per controller instance, so each request gets its own change tracker;
        /// Dispose below releases it together with the controller.
        /// </summary>
        protected RaldaDorAppEntities context = new RaldaDorAppEntities();
        #region Helper Methods
        public BaseController()
        {
            Toastr = new Toastr();
        }
        /// <summary>
        /// Queues a toast on this controller's Toastr and hands it back; derived actions call it
        /// before redirecting or showing a view again.
        /// </summary>
        public ToastMessage AddToastMessage(string title, string message, ToastType toastType)
        {
            return Toastr.AddToastMessage(title, message, toastType);
        }

        protected static bool IsImageFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return false;
            // Decided by the file name's extension alone through MimeMapping, so "photo.JPG"
            // counts as an image and the file's content is never read.
            return MimeMapping.GetMimeMapping(fileName).StartsWith("image/", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The name an upload is saved under in the folder (such as "/Uploads/Product/"): the
        /// client's file name, with "-1", "-2", ... before the extension while a file of that name
        /// is there, so that no upload replaces another.
        /// </summary>
        protected string FreeFileName(string folder, string fileName)
        {
            // Path.GetFileName drops any directory part sent by the client, so only the bare name
            // is ever joined to folder.
            fileName = Path.GetFileName(fileName);
            string name = Path.GetFileNameWithoutExtension(fileName), extension = Path.GetExtension(fileName);
            // The folder is an app-relative prefix mapped to disk on each pass. With photo.jpg and
            // photo-1.jpg present, the loop tries photo.jpg, then photo-1.jpg, then returns
            // photo-2.jpg.
            for (int n = 1; System.IO.File.Exists(Server.MapPath(folder + fileName)); n++)
                fileName = name + "-" + n + extension;
            return fileName;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                context.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        public void AdminSetting(BaseModel model)
        {
            // Single settings row, Id 1, that switches the admin menu sections and the languages
            // on or off.
            var AdminSetting = context.Settings.Where(x => x.Id == 1).FirstOrDefault();

        var identity = User.Identity;
            // UserRole is set only for one fixed account name; for every other user it keeps the
            // model's default.
            if (identity.GetUserName() == "superadmin@admin.com")
                model.UserRole = "superadmin@admin.com";
            // Each flag is nullable in the settings row; a null leaves the matching model property
            // at its default rather than overwriting it.
            if(AdminSetting.AdminEvents != null)
            model.AdminMenuEvents = (bool)AdminSetting.AdminEvents;
            if (AdminSetting.AdminProject != null)
                model.AdminMenuProjects = (bool)AdminSetting.AdminProject;
            if (AdminSetting.AdminPhotoGallery != null)
                model.AdminMenuPhotoGalleries = (bool)AdminSetting.AdminPhotoGallery;
            if (AdminSetting.AdminProduct != null)
                model.AdminMenuProducts = (bool)AdminSetting.AdminProduct;
            if (AdminSetting.AdminMaterials != null)
                model.AdminMenuMaterials = (bool)AdminSetting.AdminMaterials;
            if (AdminSetting.AdminShowRooms != null)
                model.AdminMenuShowRooms = (bool)AdminSetting.AdminShowRooms;
            if (AdminSetting.AdminNews != null)
                model.AdminMenuNews = (bool)AdminSetting.AdminNews;
            if (AdminSetting.ArabicLanguage != null)
                model.hasArabic = (bool)AdminSetting.ArabicLanguage;
            if (AdminSetting.EnglishLanguage != null)
                model.hasEnglish = (bool)AdminSetting.EnglishLanguage;
            if (AdminSetting.AdminMobileSetting != null)
                model.AdminMenuMobileSettings = (bool)AdminSetting.AdminMobileSetting;
            model.ENCompanyName = AdminSetting.EnCompanyName;
          
          

        }


    }

}
