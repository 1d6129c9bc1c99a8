/*
 * Registers the admin area, whose views sit under Admin and whose URLs start with admin.
 */
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.admin
{
    public class AdminAreaRegistration : AreaRegistration
    {
        /// <summary>
        /// Names the folder of the area's views, Areas/Admin.
        /// </summary>
        public override string AreaName
        {
            get { return "Admin"; }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {
            // For example, admin/Products/Edit/5 gives controller Products, action Edit and id 5,
            // while a bare admin gives DashBoard's Index. The namespace list limits matching to
            // the area's own controllers.
            context.MapRoute(
                "Admin_default",
                "admin/{controller}/{action}/{id}",
                new { controller = "DashBoard", action = "Index", id = UrlParameter.Optional },
                new[] { "RaldaDor.Web.Areas.admin.Controllers" }
            );
        }
    }
}
