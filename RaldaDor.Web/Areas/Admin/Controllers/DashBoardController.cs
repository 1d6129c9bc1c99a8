/*
 * Shows the admin dashboard. It stores a count for each of seven content tables on the model, each
 * count being its own database query. AdminSetting then adds the menu and language flags before
 * the view renders.
 */
using System.Web.Mvc;
using RaldaDor.Web.Areas.admin.DataModels.Models.Dashboard;
using System.Linq;
namespace RaldaDor.Web.Areas.admin.Controllers
{
    [Authorize]
    public class DashBoardController : BaseController
    {

        #region Methods
        public ActionResult Index()
        {
            var model = new DashboardModel();
            model.ProjectsList = context.Projects.Count();
            model.ProductsList = context.Products.Count();
            model.MaterialsList = context.Materials.Count();
            model.PhotoGalleryList = context.PhotoGalleries.Count();
            model.EventsList = context.Events.Count();
            model.ShowRoomsList = context.ShowRooms.Count();
            model.NewsList = context.News.Count();
            AdminSetting(model);
            return View(model);
        }

        #endregion
    }
}
