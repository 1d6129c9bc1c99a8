using System.Web.Mvc;

namespace RaldaDor.Web.Areas.en
{
    public class enAreaRegistration : AreaRegistration
    {
        public override string AreaName
        {
            get { return "en"; }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {
            // The namespaces limit controller lookup to the en area, so same-named controllers
            // elsewhere are not chosen. For example, /en/Supports/List reaches
            // SupportsController.List.
            context.MapRoute(
                "en_default",
                "en/{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional },
                new[] { "RaldaDor.Web.Areas.en.Controllers" }
            );
        }
    }
}
