using System.Web.Mvc;
using System.Web.Routing;

namespace RaldaDor.Web
{
    public static class RouteConfig
    {
        /// <summary>
        /// The areas register their own routes; here only the sign-in and the root URL, which
        /// shows the English home page.
        /// </summary>
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                "Account",
                "Account/{action}",
                new { controller = "Account", action = "Login" },
                new[] { "RaldaDor.Web.Controllers" }
            );

            var root = routes.MapRoute(
                "Root",
                "",
                new { controller = "Home", action = "Index" },
                new[] { "RaldaDor.Web.Areas.en.Controllers" }
            );
            root.DataTokens["area"] = "en";
            root.DataTokens["UseNamespaceFallback"] = false;
        }
    }
}
