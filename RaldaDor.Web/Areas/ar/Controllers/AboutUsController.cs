/*
 * Builds three Arabic-area pages from fixed database rows. Each action creates a new
 * ContactUsModel and fills it from News rows chosen by fixed Id, using their Arabic title and
 * description fields. It also copies the Settings row with Id 1 into the model, then renders a
 * partial view. Index fills the main slots and the separate vision and mission fields, Mission
 * adds the Logistics, risks and quality rows to its own main row, and Vision sets only its main
 * row. The actions share nothing but the inherited context, so they can run in any order and each
 * queries afresh on every request.
 */
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Microsoft.AspNet.Identity;
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.Controllers;
using RaldaDor.Web.Areas.en.Models;
using RaldaDor.Web.Areas.admin.DataModels.Models.Support;

namespace RaldaDor.Web.Areas.ar.Controllers
{
    /// <summary>
    /// Draws all data through the context field inherited from BaseController and keeps no fields
    /// of its own, so no value carries over from one request to the next.
    /// </summary>
    public class AboutUsController : BaseController
    {
        //
        // GET: /ar/AboutUs/

        public ActionResult Index()
        {  
            // The actions write into model.newsmodel without creating it, so ContactUsModel has to
            // hand out a non-null newsmodel after construction.
            var model = new ContactUsModel();
            // The News row with Id 15 fills the main slots: Arabic title and description, its Id,
            // and Image as Header_Image. FirstOrDefault yields null when no row matches, and the
            // next line reads the result without a check, so this row has to exist.
            var aboutus = context.News.Where(x => x.Id == 15).FirstOrDefault();
            model.newsmodel.Title = aboutus.TitleAr;
            model.newsmodel.Id= aboutus.Id;
            model.newsmodel.Description=aboutus.DescriptionAr;
            model.newsmodel.Header_Image=aboutus.Image;

            // One Settings row with Id 1 is expected: SingleOrDefault throws if more than one row
            // matches and yields null if none does, and its fields are read at once. Its links,
            // address, mail, image and English company name go into the model's matching fields.
            var setting = context.Settings.Where(x => x.Id == 1).SingleOrDefault();
            model.facebookURL = setting.FaceBookURL;
            model.twitterURL = setting.TwitterURL;
            model.googleURL = setting.GoogleURL;
            model.address = setting.Address;
            model.contactMail = setting.Email;
            model.Photo = setting.Image;
            model.ENCompanyName = setting.EnCompanyName;
            // Each visibility and menu flag is a nullable column and is copied only when it holds
            // a value, so a null column leaves the model's constructed value in place. For
            // example, ShowNews null keeps model.ShowNews as it was built, while a stored false is
            // copied as false.
            if (setting.ShowAboutUs != null) model.ShowAboutUs = setting.ShowAboutUs.Value;
            if (setting.ShowContactUs != null) model.ShowContactus = setting.ShowContactUs.Value;
            if (setting.ShowEvents != null) model.ShowEvents = setting.ShowEvents.Value;
            if (setting.ShowMission != null) model.ShowMission = setting.ShowMission.Value;
            if (setting.ShowNews != null) model.ShowNews = setting.ShowNews.Value;
            if (setting.ShowProduct != null) model.ShowProducts = setting.ShowProduct.Value;
            if (setting.ShowProject != null) model.ShowProjects = setting.ShowProject.Value;
            if (setting.ShowShowRooms != null) model.ShowShowRooms = setting.ShowShowRooms.Value;
            if (setting.ShowSlider != null) model.ShowSlider = setting.ShowSlider.Value;
            // The menu flags follow the same null rule, but two target names differ from their
            // columns: MaterialMenu feeds MaterialsMenu and EventMenu feeds EventsMenu. Renaming
            // either side means changing this block here, in Mission and Vision, and in the
            // Careers actions.
            if (setting.MaterialMenu != null) model.MaterialsMenu = setting.MaterialMenu.Value;
            if (setting.EventMenu != null) model.EventsMenu = setting.EventMenu.Value;
            if (setting.ProjectMenu != null) model.ProjectMenu = setting.ProjectMenu.Value;
            if (setting.ProductMenu != null) model.ProductMenu = setting.ProductMenu.Value;
            if (setting.ShowRoomsMenu != null) model.ShowRoomsMenu = setting.ShowRoomsMenu.Value;
            if (setting.GalleryMenu != null) model.GalleryMenu = setting.GalleryMenu.Value;
            if (setting.NewsMenu != null) model.NewsMenu = setting.NewsMenu.Value;

            // Rows 13 and 14 fill the separate Vision and Mision fields, so Index carries their
            // text beside its own main row. Vision and Mission put these same rows into the main
            // Title and Description slots instead.
            var vision = context.News.Where(x => x.Id == 13).FirstOrDefault();
            model.newsmodel.VisionTitle = vision.TitleAr;
            model.newsmodel.VisionDescription = vision.DescriptionAr;

            var mission = context.News.Where(x => x.Id == 14).FirstOrDefault();
            model.newsmodel.MisionTitle = mission.TitleAr;
            model.newsmodel.MisionDescription = mission.DescriptionAr;

            // Rows 16 and 37 to 42 fill the Logistics, risks and five quality field pairs. Every
            // row is its own query, so Index makes ten News lookups plus one Settings lookup per
            // request.
            var Logistics = context.News.Where(f => f.Id == 16).FirstOrDefault();
            model.newsmodel.LogisticsDecrition = Logistics.DescriptionAr;
            model.newsmodel.LogisticsTitle = Logistics.TitleAr;
            var risks = context.News.Where(d => d.Id == 37).FirstOrDefault();
            model.newsmodel.risksTitle = risks.TitleAr;
            model.newsmodel.risksDecrition = risks.DescriptionAr;
            var quality = context.News.Where(c => c.Id == 38).FirstOrDefault();
            model.newsmodel.qualityTitle = quality.TitleAr;
            model.newsmodel.qualityDecrition = quality.DescriptionAr;
            // Quality rows 38 to 42 map to the suffixes none, 1, 2, 3 and 4, so Id 40 lands in
            // qualityTitle2 and qualityDecrition2. The property names are used exactly as the
            // model spells them.
            var quality1 = context.News.Where(c => c.Id == 39).FirstOrDefault();
            model.newsmodel.qualityTitle1 = quality1.TitleAr;
            model.newsmodel.qualityDecrition1 = quality1.DescriptionAr;
            var quality2 = context.News.Where(c => c.Id == 40).FirstOrDefault();
            model.newsmodel.qualityTitle2 = quality2.TitleAr;
            model.newsmodel.qualityDecrition2 = quality2.DescriptionAr;
            var quality3 = context.News.Where(c => c.Id == 41).FirstOrDefault();
            model.newsmodel.qualityTitle3 = quality3.TitleAr;
            model.newsmodel.qualityDecrition3 = quality3.DescriptionAr;
            var quality4 = context.News.Where(c => c.Id == 42).FirstOrDefault();
            model.newsmodel.qualityTitle4 = quality4.TitleAr;
            model.newsmodel.qualityDecrition4 = quality4.DescriptionAr;
         


            // PartialView renders Index without applying a layout from _ViewStart.
            return PartialView("Index", model);
        }

        //
        // GET: /ar/AboutUs/Mission/
        public ActionResult Mission()
        {
           
            // Row 14 goes into the main slots here. Unlike Index, this action leaves VisionTitle
            // and MisionTitle unset, so they keep their model defaults.
            var model = new ContactUsModel();
            var Mission = context.News.Where(x => x.Id == 14).FirstOrDefault();
            model.newsmodel.Title = Mission.TitleAr;
            model.newsmodel.Id = Mission.Id;
            model.newsmodel.Description = Mission.DescriptionAr;
            model.newsmodel.Header_Image = Mission.Image;

            // Uses the same Logistics, risks and quality Ids and field mapping as Index, so a
            // change to that list has to be made in both actions.
            var Logistics = context.News.Where(f => f.Id == 16).FirstOrDefault();
            model.newsmodel.LogisticsDecrition = Logistics.DescriptionAr;
            model.newsmodel.LogisticsTitle = Logistics.TitleAr;
            var risks = context.News.Where(d => d.Id == 37).FirstOrDefault();
            model.newsmodel.risksTitle = risks.TitleAr;
            model.newsmodel.risksDecrition = risks.DescriptionAr;
            var quality = context.News.Where(c => c.Id == 38).FirstOrDefault();
            model.newsmodel.qualityTitle = quality.TitleAr;
            model.newsmodel.qualityDecrition = quality.DescriptionAr;
            var quality1 = context.News.Where(c => c.Id == 39).FirstOrDefault();
            model.newsmodel.qualityTitle1 = quality1.TitleAr;
            model.newsmodel.qualityDecrition1 = quality1.DescriptionAr;
            var quality2 = context.News.Where(c => c.Id == 40).FirstOrDefault();
            model.newsmodel.qualityTitle2 = quality2.TitleAr;
            model.newsmodel.qualityDecrition2 = quality2.DescriptionAr;
            var quality3 = context.News.Where(c => c.Id == 41).FirstOrDefault();
            model.newsmodel.qualityTitle3 = quality3.TitleAr;
            model.newsmodel.qualityDecrition3 = quality3.DescriptionAr;
            var quality4 = context.News.Where(c => c.Id == 42).FirstOrDefault();
            model.newsmodel.qualityTitle4 = quality4.TitleAr;
            model.newsmodel.qualityDecrition4 = quality4.DescriptionAr;
            // The Settings lookup comes after the News rows here but first in Index and Vision.
            // Since each query stands alone, the order does not change the result.
            var setting = context.Settings.Where(x => x.Id == 1).SingleOrDefault();
            model.facebookURL = setting.FaceBookURL;
            model.twitterURL = setting.TwitterURL;
            model.googleURL = setting.GoogleURL;
            model.address = setting.Address;
            model.contactMail = setting.Email;
            model.Photo = setting.Image;
            model.ENCompanyName = setting.EnCompanyName;
            // Same null-skipping flag copy as in Index.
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
            // Renders the Mission view as a partial with the same model type as Index.
            return PartialView("Mission" , model);
        }


        //
        // GET: /ar/AboutUs/Vision/
        public ActionResult Vision()
        {
              // Vision fills only the main slots, from row 13, plus the settings fields. The
              // Logistics, risks and quality fields are not set and stay at their model defaults.
              var model = new ContactUsModel();
              var vision = context.News.Where(x => x.Id == 13).FirstOrDefault();
              model.newsmodel.Title = vision.TitleAr;
              model.newsmodel.Id = vision.Id;
              model.newsmodel.Description = vision.DescriptionAr;
              model.newsmodel.Header_Image = vision.Image;

              // Same Settings row 1, with the same single-row expectation and null-skipping copy.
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
              // Renders the Vision partial, with no layout from _ViewStart applied.
              return PartialView("Vision", model);
        }


    }
}
