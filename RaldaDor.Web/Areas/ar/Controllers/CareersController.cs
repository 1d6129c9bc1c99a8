/*
 * Serves the Arabic careers pages and takes CV submissions. Index and ApplyOnJob each fill a
 * ContactUsModel with a new CareerModel and the Settings row with Id 1. Index also adds two fixed
 * News rows and the full job list, while ApplyOnJob records only which job was picked.
 * SendCVcareerar checks and stores an optional CV file under ~/Uploads/CV, saves a Career row
 * holding the form fields, the stored file name and the job id, then redirects to Index. A file
 * with a refused extension sends the visitor back to ApplyOnJob for the same job, with a message
 * in TempData.
 */
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.Controllers;
using System.Web;
using System.Web.Mvc;
using System.Linq;
using RaldaDor.Web.Areas.en.Models;
using RaldaDor.Web.Areas.admin.DataModels.Models.Career;
using System.IO;
using RaldaDor.Web.Areas.admin.DataModels.Models.Support;

namespace RaldaDor.Web.Areas.ar.Controllers
{
    public class CareersController : BaseController
    {
        /// <summary>
        /// Allowed CV extensions, compared after lower-casing, so ".PDF" passes while ".txt" or an
        /// empty extension is refused.
        /// </summary>
        static readonly string[] CvExtensions = { ".pdf", ".doc", ".docx" };

        //
        // GET: /ar/careers/
        public ActionResult Index()
        {
            // Unlike the AboutUs actions, careermodel is created explicitly here before any of its
            // fields are written.
            var model = new ContactUsModel();
            model.careermodel = new CareerModel();
            // Same single Settings row and null-skipping flag copy as the AboutUs actions.
            var setting = context.Settings.Where(x => x.Id == 1).SingleOrDefault();
            model.facebookURL = setting.FaceBookURL;
            model.twitterURL = setting.TwitterURL;
            model.googleURL = setting.GoogleURL;
            model.address = setting.Address;
            model.contactMail = setting.Email;
            model.Photo = setting.Image;
            model.ENCompanyName = setting.EnCompanyName;
            if (setting.ShowAboutUs != null) model.ShowAboutUs = setting.ShowAboutUs.Value;
            if (setting.ShowContactUs != null) model.ShowContactus = setting.ShowContactUs.Value;
            if (setting.ShowEvents != null) model.ShowEvents = setting.ShowEvents.Value;
            if (setting.ShowMission != null) model.ShowMission = setting.ShowMission.Value;
            if (setting.ShowNews != null) model.ShowNews = setting.ShowNews.Value;
            if (setting.ShowProduct != null) model.ShowProducts = setting.ShowProduct.Value;
            if (setting.ShowProject != null) model.ShowProjects = setting.ShowProject.Value;
            if (setting.ShowShowRooms != null) model.ShowShowRooms = setting.ShowShowRooms.Value;
            if (setting.ShowSlider != null) model.ShowSlider = setting.ShowSlider.Value;
            if (setting.MaterialMenu != null) model.MaterialsMenu = setting.MaterialMenu.Value;
            if (setting.EventMenu != null) model.EventsMenu = setting.EventMenu.Value;
            if (setting.ProjectMenu != null) model.ProjectMenu = setting.ProjectMenu.Value;
            if (setting.ProductMenu != null) model.ProductMenu = setting.ProductMenu.Value;
            if (setting.ShowRoomsMenu != null) model.ShowRoomsMenu = setting.ShowRoomsMenu.Value;
            if (setting.GalleryMenu != null) model.GalleryMenu = setting.GalleryMenu.Value;
            if (setting.NewsMenu != null) model.NewsMenu = setting.NewsMenu.Value;




            // News rows 22 and 23 fill the third and fourth title and description slots, and only
            // row 22 supplies an image, to img3. Both rows are read without a null check, so both
            // have to exist.
            var job1 = context.News.Where(s => s.Id == 22).FirstOrDefault();
            var job2 = context.News.Where(s => s.Id == 23).FirstOrDefault();
            model.careermodel.title3 = job1.TitleAr;
            model.careermodel.title4 = job2.TitleAr;
            model.careermodel.desc3 = job1.DescriptionAr;
            model.careermodel.desc4 = job2.DescriptionAr;
            model.careermodel.img3 = job1.Image;
            // Projects every Jobs row to a JobModel holding just the Arabic title, description and
            // Id. There is no filter or ordering, so the list comes in whatever order the database
            // returns.
            model.listOfJobModel = context.Jobs.Select(c => new JobModel() { TitleAr = c.TitleAr, DescriptionAr = c.DescriptionAr, Id = c.Id }).ToList();

            return PartialView("index", model);
        }


        /// <summary>
        /// JobId is nullable, so this page also opens without a job in the request.
        /// GetValueOrDefault then stores 0 in careermodel.JobId.
        /// </summary>
        public ActionResult ApplyOnJob(int? JobId)
        {
            var model = new ContactUsModel();
            model.careermodel = new CareerModel();
            var setting = context.Settings.Where(x => x.Id == 1).SingleOrDefault();
            model.facebookURL = setting.FaceBookURL;
            model.twitterURL = setting.TwitterURL;
            model.googleURL = setting.GoogleURL;
            model.address = setting.Address;
            model.contactMail = setting.Email;
            model.Photo = setting.Image;
            model.ENCompanyName = setting.EnCompanyName;
            if (setting.ShowAboutUs != null) model.ShowAboutUs = setting.ShowAboutUs.Value;
            if (setting.ShowContactUs != null) model.ShowContactus = setting.ShowContactUs.Value;
            if (setting.ShowEvents != null) model.ShowEvents = setting.ShowEvents.Value;
            if (setting.ShowMission != null) model.ShowMission = setting.ShowMission.Value;
            if (setting.ShowNews != null) model.ShowNews = setting.ShowNews.Value;
            if (setting.ShowProduct != null) model.ShowProducts = setting.ShowProduct.Value;
            if (setting.ShowProject != null) model.ShowProjects = setting.ShowProject.Value;
            if (setting.ShowShowRooms != null) model.ShowShowRooms = setting.ShowShowRooms.Value;
            if (setting.ShowSlider != null) model.ShowSlider = setting.ShowSlider.Value;
            if (setting.MaterialMenu != null) model.MaterialsMenu = setting.MaterialMenu.Value;
            if (setting.EventMenu != null) model.EventsMenu = setting.EventMenu.Value;
            if (setting.ProjectMenu != null) model.ProjectMenu = setting.ProjectMenu.Value;
            if (setting.ProductMenu != null) model.ProductMenu = setting.ProductMenu.Value;
            if (setting.ShowRoomsMenu != null) model.ShowRoomsMenu = setting.ShowRoomsMenu.Value;
            if (setting.GalleryMenu != null) model.GalleryMenu = setting.GalleryMenu.Value;
            if (setting.NewsMenu != null) model.NewsMenu = setting.NewsMenu.Value;
            model.careermodel.JobId = JobId.GetValueOrDefault();
            // Returns a full View rather than a partial, so a layout from _ViewStart, if one
            // exists, applies here.
            return View(model);
        }

        /// <summary>
        /// ValidateAntiForgeryToken rejects posts that lack a matching anti-forgery token. JobId is
        /// a non-nullable int, so the post has to carry a value for it.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult SendCVcareerar(HttpPostedFileBase filew,int JobId, string Gender, string Name, string Email, string Department, string Position, string comment)
        {
            var Career = new Career();
            // A missing or zero-length file is allowed: the Career row is still saved, just
            // without a cvpath.
            if (filew != null && filew.ContentLength > 0)
               {
                   var fileName = Path.GetFileName(filew.FileName);
                   var extension = Path.GetExtension(filew.FileName);
                   // Path.GetExtension keeps the dot, so "cv.Docx" gives ".Docx", which is lowered
                   // to ".docx" and accepted. Only the file name is checked, not the file's
                   // content.
                   if (!CvExtensions.Contains(extension.ToLowerInvariant()))
                   {
                       // TempData keeps the message across the redirect. JobId goes along as a
                       // route value so the form reopens for the same job, and no Career row is
                       // saved.
                       TempData["alertMessage"] = "السيرة الذاتية ملف PDF أو Word فقط";
                       return RedirectToAction("ApplyOnJob", new { JobId });
                   }
                   // The requested name joins the posted Name and the checked extension, so Name
                   // "X" with ".pdf" asks FreeFileName for "X.pdf". The name it returns is used
                   // both for the file on disk and for cvpath, so the two match.
                   var savedName = FreeFileName("~/Uploads/CV/", Name + extension);
                   // Server.MapPath turns the virtual folder into a disk path. Nothing here
                   // creates the folder, so it has to exist before SaveAs runs.
                   var path = Path.Combine(Server.MapPath("~/Uploads/CV"), savedName);
                   filew.SaveAs(path);
                   Career.cvpath = savedName;
               }           
            // Form fields are stored exactly as posted, with no checks on them in this action.
            Career.Name = Name;
            Career.Email = Email;
            Career.Department = Department;
            Career.Position = Position;
            Career.Comment = comment;
            Career.Gender = Gender;
            Career.JobId = JobId;
            context.Careers.Add(Career);
            context.SaveChanges();
            // After the save the visitor goes to Index, with no message set in TempData.
            return RedirectToAction("Index");
        }
	}
}
