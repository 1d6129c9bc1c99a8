/*
 * Builds the home-page welcome partial from three fixed Welcome rows, Ids 4, 5 and 6, which fill
 * the one, two and three title and content slots in that order, plus the logo from the settings
 * row with Id 1.
 */
using RaldaDor.Web.Areas.admin.Controllers;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using System.Linq;
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.en.Controllers
{
    public class OurMissionController : BaseController
    {
        // GET: en/OurMission
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult HomePage()
        {
            WelcomeModel model = new WelcomeModel();
            // Each of these rows and the settings row must exist, since their fields are read
            // without a null check.
            var welcome1 = context.Welcomes.Where(x => x.Id == 4).FirstOrDefault();
            model.Titleone = welcome1.Title;
            model.Contentone = welcome1.Content;
            var welcome2 = context.Welcomes.Where(x => x.Id == 5).FirstOrDefault();
            model.Titletwo = welcome2.Title;
            model.Contenttwo = welcome2.Content;
            var welcome3 = context.Welcomes.Where(x => x.Id == 6).FirstOrDefault();
            model.Titlethree = welcome3.Title;
            model.Contentthree = welcome3.Content;
            var setting = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.Logo = setting.Image;
            return PartialView("_HomePage", model);
        }
    }
}
