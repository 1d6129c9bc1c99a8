using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using System;
using System.Linq;
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.ar.Controllers
{
    public class WelcomeMessageController : RaldaDor.Web.Areas.admin.Controllers.BaseController
    {
        
        public ActionResult Index()
        {
            return View();
        }
        

        public ActionResult HomePage()
        {
            var model = new RaldaDor.Web.Areas.admin.DataModels.Models.Configuration.WelcomeModel();
            // The welcome text is always the News row with Id 45; if that row is deleted, welcome is
            // null and the following lines throw.
            var welcome = context.News.Where(x => x.Id == 45).FirstOrDefault();
            model.Title = welcome.TitleAr;
            model.Id = welcome.Id;
            model.Content = welcome.DescriptionAr;
            model.headerImage = welcome.Image;
            return PartialView("_HomePage",model);
        }
	}
}
