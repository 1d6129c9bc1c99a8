using System.Web.Mvc;
using RaldaDor.Web.Areas.admin.Controllers;

namespace RaldaDor.Web
{
    public static class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new ToastrFilter());
        }
    }

    /// <summary>
    /// Hands the toasts an action of a BaseController added on to the layout that shows them,
    /// through TempData, so they also reach the page after a redirect.
    /// </summary>
    public class ToastrFilter : ActionFilterAttribute
    {
        public override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            var controller = filterContext.Controller as BaseController;
            if (controller != null && controller.Toastr.ToastMessages.Count > 0)
                controller.TempData["Toastr"] = controller.Toastr;
        }
    }
}
