/*
 * Serves the English-area support pages: a contact and support partial, a support list view and a
 * news detail page. Each action reads the Settings row with Id 1 and copies its site values and
 * nullable menu switches onto the model. Index also loads support entries, one fixed news item and
 * job openings. For each text field it picks the English or French column from
 * CultureHelper.CurrentCulture, and any other culture falls back to the Nl column. Details finds a
 * news row by its hyphenated title, as the product detail page does.
 */
using RaldaDor.Web.Areas.admin.DataModels.Models.Content;
using RaldaDor.Web.Areas.en.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using RaldaDor.DAL;
using RaldaDor.Web.Helpers;
using RaldaDor.Web.Areas.admin.DataModels.Models.Support;
namespace RaldaDor.Web.Areas.en.Controllers
{
    public class SupportsController : RaldaDor.Web.Areas.admin.Controllers.BaseController
    {
        #region Actions
        [HttpGet]
        public ActionResult Index()
        {
            // The model is built here rather than bound from the request, so everything the
            // partial shows comes from the database. The empty list assigned next is replaced by
            // the query further down.
            ContactUsModel model = new ContactUsModel();
            model.listOfSupportModel = new List<SupportModel>();
            // SingleOrDefault throws if more than one row matches Id 1, whereas the other actions
            // use FirstOrDefault and take the first match.
            var item = context.Settings.Where(x => x.Id == 1).SingleOrDefault();
            model.facebookURL = item.FaceBookURL;
            model.twitterURL = item.TwitterURL;
            model.googleURL = item.GoogleURL;
            model.address = item.Address;
            model.contactMail = item.Email;
            model.Photo = item.Image;
            model.ENCompanyName = item.EnCompanyName;
           
            // Each Show flag is copied only when its column holds a value; a null column leaves
            // the model's initial value unchanged.
            if (item.ShowAboutUs != null)
                model.ShowAboutUs = item.ShowAboutUs.Value;
            if (item.ShowContactUs != null)
                model.ShowContactus = item.ShowContactUs.Value;
            if (item.ShowEvents != null)
                model.ShowEvents = item.ShowEvents.Value;
            if (item.ShowMission != null)
                model.ShowMission = item.ShowMission.Value;
            if (item.ShowNews != null)
                model.ShowNews = item.ShowNews.Value;
            if (item.ShowProduct != null)
                model.ShowProducts = item.ShowProduct.Value;
            if (item.ShowProject != null)
                model.ShowProjects = item.ShowProject.Value;
            if (item.ShowShowRooms != null)
                model.ShowShowRooms = item.ShowShowRooms.Value;
            if (item.ShowSlider != null)
                model.ShowSlider = item.ShowSlider.Value;
            if (item.MaterialMenu != null)
                model.MaterialsMenu = item.MaterialMenu.Value;
            if (item.EventMenu != null)
                model.EventsMenu = item.EventMenu.Value;
            if (item.ProjectMenu != null)
                model.ProjectMenu = item.ProjectMenu.Value;
            if (item.ProductMenu != null)
                model.ProductMenu = item.ProductMenu.Value;
            if (item.ShowRoomsMenu != null)
                model.ShowRoomsMenu = item.ShowRoomsMenu.Value;
            if (item.GalleryMenu != null)
                model.GalleryMenu = item.GalleryMenu.Value;
            if (item.NewsMenu != null)
                model.NewsMenu = item.NewsMenu.Value;

            // The language is chosen per field. English reads TitleEn and Description, French
            // reads TitleFr and DescriptionFr, and every other culture reads TitleNl and
            // DescriptionNl. ToList runs the query here, so the list is complete before the view
            // renders.
            model.listOfSupportModel = context.Supports.Select(c => new SupportModel { Id = c.Id, Title = CultureHelper.CurrentCulture == Lang.English ? c.TitleEn : CultureHelper.CurrentCulture == Lang.French ? c.TitleFr : c.TitleNl, Description = CultureHelper.CurrentCulture == Lang.English ? c.Description : CultureHelper.CurrentCulture == Lang.French ? c.DescriptionFr : c.DescriptionNl }).ToList();

            // The featured news item is fixed at Id 42; if that row is absent, its text is left
            // empty.
            var news = context.News.Where(c => c.Id == 42).FirstOrDefault();
            // This uses the same culture choice as the support list, so a French request reads
            // TitleFr and DescriptionFr from that news row.
            model.newsmodel.qualityTitle4 = CultureHelper.CurrentCulture == Lang.English ? news?.Title : CultureHelper.CurrentCulture == Lang.French ? news?.TitleFr : news?.TitleNl;
            model.newsmodel.qualityDecrition4 = CultureHelper.CurrentCulture == Lang.English ? news?.Description : CultureHelper.CurrentCulture == Lang.French ? news?.DescriptionFr : news?.DescriptionNl;
            // Whatever the culture, the chosen text is stored in TitleEn and DescriptionEn, so the
            // view reads those two properties for every language.
            model.listOfJobModel = context.Jobs.Select(c => new admin.DataModels.Models.Career.JobModel { TitleEn = CultureHelper.CurrentCulture == Lang.English ? c.TitleEn : CultureHelper.CurrentCulture == Lang.French ? c.TitleFr : c.TitleNl, DescriptionEn = CultureHelper.CurrentCulture == Lang.English ? c.DescriptionEn : CultureHelper.CurrentCulture == Lang.French ? c.DescriptionFr : c.DescriptionNl, Id = c.Id }).ToList();

            // Returned as a partial view, so it is rendered without a layout page.
            return PartialView("index", model);
        }
        
        [HttpGet]
        public ActionResult List(SupportModel model)
        {
            #region read from DB  Table Settings 
            var item = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.ENCompanyName = item.EnCompanyName;
            model.Photo = item.Image;
            if (item.MaterialMenu != null)
                model.MaterialsMenu = item.MaterialMenu.Value;
            if (item.EventMenu != null)
                model.EventsMenu = item.EventMenu.Value;
            if (item.ProjectMenu != null)
                model.ProjectMenu = item.ProjectMenu.Value;
            if (item.ProductMenu != null)
                model.ProductMenu = item.ProductMenu.Value;
            if (item.ShowRoomsMenu != null)
                model.ShowRoomsMenu = item.ShowRoomsMenu.Value;
            if (item.GalleryMenu != null)
                model.GalleryMenu = item.GalleryMenu.Value;
            if (item.NewsMenu != null)
                model.NewsMenu = item.NewsMenu.Value;
            #endregion

            return View(model);
        }


        [HttpGet]
        public ActionResult Details(string Title, NewsModel model)
        {
            // Matches on the Title column only, so the URL always comes from the stored title
            // whatever the culture. For example, "Spring Fair" answers at "Spring-Fair", the first
            // of equal slugs wins, and no match returns 404 before Settings is read.
            var row = context.News.Where(x => x.Title.Replace(" ", "-") == Title).FirstOrDefault();
            if (row == null)
                return HttpNotFound();
            var item = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.Header_Image = item.Header_Photo;
            model.ENCompanyName = item.EnCompanyName;
            model.Photo = item.Image;
            if (item.MaterialMenu != null)
                model.MaterialsMenu = item.MaterialMenu.Value;
            if (item.EventMenu != null)
                model.EventsMenu = item.EventMenu.Value;
            if (item.ProjectMenu != null)
                model.ProjectMenu = item.ProjectMenu.Value;
            if (item.ProductMenu != null)
                model.ProductMenu = item.ProductMenu.Value;
            if (item.ShowRoomsMenu != null)
                model.ShowRoomsMenu = item.ShowRoomsMenu.Value;
            if (item.GalleryMenu != null)
                model.GalleryMenu = item.GalleryMenu.Value;
            if (item.NewsMenu != null)
                model.NewsMenu = item.NewsMenu.Value;
            // The detail fields come from the Title, Description and Image columns, not from the
            // French or Nl columns that Index chooses between.
            model.Title = row.Title;
            model.Description = row.Description;
            model.MainPhoto = row.Image;
            model.Date = row.Date;
            return View(model);
        }
        #endregion
    }

}
