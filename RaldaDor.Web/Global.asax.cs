using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

namespace RaldaDor.Web
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            // Routes match in the order they are added, and areas register before the global
            // routes, so en/... routes are matched first.
            AreaRegistration.RegisterAllAreas();
            GlobalConfiguration.Configure(WebApiConfig.Register);
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
        }
    }
}
