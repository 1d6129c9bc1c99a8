/*
 * Serves the English-area news pages. HomePage gives a partial the three newest featured items.
 * List shows every item, newest first. Details finds one item by its hyphenated title and adds the
 * photos of its gallery. List and Details both read the settings row with Id 1, then copy the
 * header image, company name, logo and any menu flags that are set onto the model before
 * rendering.
 */
using RaldaDor.Web.Areas.admin.Controllers;
using RaldaDor.Web.Areas.admin.DataModels.Models.Content;
using RaldaDor.Web.Areas.admin.DataModels.Models.PhotoGallery;
using System.Linq;
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.en.Controllers
{
    public class NewsController : BaseController
    {
        // GET: en/News
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult HomePage()
        {
            NewsModel model = new NewsModel();
            // Filters to featured items before ordering, so the three taken are the newest
            // featured ones; with fewer featured items the list is shorter.
            model.NewsItems = context.News.Where(x=>x.Featured == true).OrderByDescending(x => x.Date).Select(c => new NewsModel { Id = c.Id, Description = c.Description, Title = c.Title, MainPhoto = c.Image, Date = c.Date }).Take(3).ToList();
            return PartialView("_HomePage", model);
        }
        public ActionResult List(NewsModel model)
        {
            // Lists every item with no paging, replacing any NewsItems the bound model arrived
            // with.
            model.NewsItems = context.News.OrderByDescending(x => x.Date).Select(c => new NewsModel { Id = c.Id, Description = c.Description, Title = c.Title, MainPhoto = c.Image, Date = c.Date }).ToList();
            // Expects the settings row with Id 1 to exist, since its fields are read without a
            // check.
            var setting = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.Header_Image = setting.Header_Photo;
            model.ENCompanyName = setting.EnCompanyName;
            model.Photo = setting.Image;
            // Each flag is copied only when set, so a null column leaves the model's existing
            // value.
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
            return View(model);
        }
        public ActionResult Details(string Title, NewsModel model)
        {
            // Compares the URL segment with each title after its spaces become hyphens, e.g.
            // "Spring Sale" matches "Spring-Sale"; only spaces are replaced, and if two titles
            // give the same segment the first found wins.
            var news = context.News.Where(x => x.Title.Replace(" ", "-") == Title).FirstOrDefault();
            if (news == null)
                return HttpNotFound();
            var setting = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.Header_Image = setting.Header_Photo;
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
            model.Title = news.Title;
            model.Description = news.Description;
            model.MainPhoto = news.Image;
            model.Date = news.Date;
            model.PhotoGalleryId = news.PhotoGalleryId;
            // Loads the photos of the gallery linked to this item, keeping only the image and its
            // caption.
            model.Photos = context.PhotoGalleryItems.Where(x => x.PhotoGalleryId == model.PhotoGalleryId).Select(c => new Item { Photo = c.Image, Description = c.Description }).ToList();
            return View(model);
        }
    }
}
