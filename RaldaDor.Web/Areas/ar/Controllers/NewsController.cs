/*
 * Serves the Arabic news pages: a home-page strip of featured items, a full list, and a single
 * article looked up by a hyphenated slug. Each action reads News rows through the shared context
 * and projects the Arabic title and description into NewsModel. List and Details also copy the
 * header image, company name, logo and nullable menu flags from the Settings row with Id 1.
 * HomePage and List build SeoTitle from the English title with spaces turned into hyphens, and
 * Details matches the incoming Title against that same transform, so links built from SeoTitle
 * resolve back to their article.
 */
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.Controllers;
using RaldaDor.Web.Areas.admin.DataModels.Models;
using RaldaDor.Web.Areas.admin.DataModels.Models.Content;
using RaldaDor.Web.Areas.admin.DataModels.Models.PhotoGallery;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.ar.Controllers
{
    public class NewsController : BaseController
    {
        // GET: ar/News
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult HomePage()
        {
            NewsModel model = new NewsModel();
            // Featured rows are sorted newest first before Take, so this yields the three most
            // recent featured items, or fewer if fewer exist.
            model.NewsItems = context.News.Where(x=> x.Featured == true).OrderByDescending(x => x.Date).Select(c => new NewsModel
            {
                Id = c.Id,
                Description = c.DescriptionAr,
                Title = c.TitleAr,
                SeoTitle = c.Title.Replace(" ", "-"),
                MainPhoto = c.Image,
                Date = c.Date
            }).Take(3).ToList();
            return PartialView("_HomePage", model);
        }

        public ActionResult List(NewsModel model)
        {
            // No paging or Take here: every news row is loaded, newest first.
            model.NewsItems = context.News.OrderByDescending(x => x.Date).Select(c => new NewsModel
            {
                Id = c.Id,
                Description = c.DescriptionAr,
                Title = c.TitleAr,
                SeoTitle = c.Title.Replace(" ", "-"),
                MainPhoto = c.Image,
                Date = c.Date
            }).ToList();
            var setting = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.Header_Image = setting.Header_Photo;
            model.ENCompanyName = setting.EnCompanyName;
            model.Photo = setting.Image;
            // Each nullable menu flag is copied only when set; a null column leaves whatever value
            // the bound model already holds.
            if (setting.MaterialMenu != null) { model.MaterialsMenu = setting.MaterialMenu.Value; }
            if (setting.EventMenu != null) { model.EventsMenu = setting.EventMenu.Value; }
            if (setting.ProjectMenu != null) { model.ProjectMenu = setting.ProjectMenu.Value; }
            if (setting.ProductMenu != null) { model.ProductMenu = setting.ProductMenu.Value; }
            if (setting.ShowRoomsMenu != null) { model.ShowRoomsMenu = setting.ShowRoomsMenu.Value; }
            if (setting.GalleryMenu != null) { model.GalleryMenu = setting.GalleryMenu.Value; }
            if (setting.NewsMenu != null) { model.NewsMenu = setting.NewsMenu.Value; }


            return View(model);
        }

        public ActionResult Details(string Title,NewsModel model)
        {
            // The slug comparison runs inside the query, so a stored title "Spring Fair" matches
            // the incoming "Spring-Fair". When two titles map to the same slug, FirstOrDefault
            // returns whichever row the database yields first.
            RaldaDor.DAL.New news = context.News.Where(x => x.Title.Replace(" ", "-") == Title).FirstOrDefault();
            if (news == null)
                return HttpNotFound();
            var setting = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.Header_Image = setting.Header_Photo;
            model.ENCompanyName = setting.EnCompanyName;
            model.Photo = setting.Image;
            if (setting.MaterialMenu != null) { model.MaterialsMenu = setting.MaterialMenu.Value; }
            if (setting.EventMenu != null) { model.EventsMenu = setting.EventMenu.Value; }
            if (setting.ProjectMenu != null) { model.ProjectMenu = setting.ProjectMenu.Value; }
            if (setting.ProductMenu != null) { model.ProductMenu = setting.ProductMenu.Value; }
            if (setting.ShowRoomsMenu != null) { model.ShowRoomsMenu = setting.ShowRoomsMenu.Value; }
            if (setting.GalleryMenu != null) { model.GalleryMenu = setting.GalleryMenu.Value; }
            if (setting.NewsMenu != null) { model.NewsMenu = setting.NewsMenu.Value; }
            model.Title = news.TitleAr;
            model.Description = news.DescriptionAr;
            model.MainPhoto = news.Image;
            model.Date = news.Date;
            model.PhotoGalleryId = news.PhotoGalleryId;
            // Gallery photos are matched by PhotoGalleryId; Photos becomes an empty list when no
            // items share it.
            model.Photos = context.PhotoGalleryItems.Where(x => x.PhotoGalleryId == model.PhotoGalleryId).Select(c => new admin.DataModels.Models.PhotoGallery.Item
            {
                Photo = c.Image,
                Description = c.DescriptionAr,
            }).ToList();

            return View(model);
        }
    }
}
