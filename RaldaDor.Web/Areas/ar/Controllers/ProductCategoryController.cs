/*
 * Renders the Arabic-area product category index view, with no model and no data access.
 */
using RaldaDor.Web.Areas.admin.DataModels.Models;
using System;
using System.Web;
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.ar.Controllers
{
    public class ProductCategoryController : Controller
    {
        // GET: ar/ProductCategory
        public ActionResult Index()
        {
            return View();
        }
    }
}
