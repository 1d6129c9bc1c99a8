/*
 * Returns the default Index view, with no model and no database access.
 */
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.en.Controllers
{
    public class ProductCategoryController : Controller
    {
        // GET: en/ProductCategory
        public ActionResult Index()
        {
            return View();
        }
    }
}
