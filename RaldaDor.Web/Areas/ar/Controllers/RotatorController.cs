/*
 * Builds the Arabic home-page slider: every rotator row is read in ascending Order, mapped to a
 * SliderModel with its Arabic title as Title, and rendered through the _HomePage partial.
 */
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.ar.Controllers
{
    public class RotatorController : RaldaDor.Web.Areas.admin.Controllers.BaseController
    {
        // GET: /Rotator/
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult HomePage()
        {
            var model = new RaldaDor.Web.Areas.admin.DataModels.Models.Configuration.SliderModel();
            // Rows with a lower Order value come first; Link and YoutubeLink are copied as stored.
            model.SliderItems = context.Rotators.OrderBy(x => x.Order).Select(c => new RaldaDor.Web.Areas.admin.DataModels.Models.Configuration.SliderModel
            {
                Id = c.Id,
                Title = c.TitleAr,
                Image = c.Photo,
                Link = c.Link,
                YoutubeLink = c.YoutubeLink
            }).ToList();
            return PartialView("_HomePage", model);
        }
	}
}
