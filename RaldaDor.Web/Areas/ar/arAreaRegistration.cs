/*
 * Registers the ar area with ASP.NET MVC. RegisterArea maps routes from ar/... URLs to
 * controllers, most of them limited to the RaldaDor.Web.Areas.ar.Controllers namespace. It also
 * adds two application-wide script and style bundles built from the area's front content folder.
 * Routes are tried in the order they are mapped and the first match wins. The default route only
 * accepts the Home controller, so it leaves the other URLs to the routes below it.
 */
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.ar
{
    public class arAreaRegistration : AreaRegistration 
    {
        /// <summary>
        /// The area name becomes the area data token of every route mapped through the context. MVC
        /// uses that token to find this area's views and to build area URLs.
        /// </summary>
        public override string AreaName 
        {
            get 
            {
                return "ar";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            // The fourth argument is a constraint, not a default: controller must be Home. So
            // ar/Home/About/3 matches here with id 3, while ar/showroom/index fails the constraint
            // and falls through to later routes. Controller has no default, so a bare ar/ URL
            // doesn't match this route.
            context.MapRoute(
                "ar_default",
                "ar/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional },
                new { controller = "Home" },
                new[] { "RaldaDor.Web.Areas.ar.Controllers" }
            );

            // A literal path, so only ar/showroom/index reaches ShowRoom Index; literal segments
            // match case-insensitively.
            context.MapRoute(
                "ShowRoomListar",
                "ar/showroom/index",
                new { controller = "ShowRoom", action = "Index" },
                new[] { "RaldaDor.Web.Areas.ar.Controllers" }
            );

            // Bundling
            var jsBundle = new System.Web.Optimization.ScriptBundle("~/bundles/libs.js");
            // The true argument makes the search include subfolders, so every .js file below the
            // front folder is bundled.
            jsBundle.IncludeDirectory("~/Areas/ar/Content/front", "*.js", true);

            var cssBundle = new System.Web.Optimization.StyleBundle("~/bundles/libs.css");
            cssBundle.IncludeDirectory("~/Areas/ar/Content/front", "*.css", true);

            // BundleTable is global, so any view that renders ~/bundles/libs.js or
            // ~/bundles/libs.css gets this area's files.
            System.Web.Optimization.BundleTable.Bundles.Add(jsBundle);
            System.Web.Optimization.BundleTable.Bundles.Add(cssBundle);


            // The namespace array makes MVC look for the Product controller only in the ar
            // controllers namespace. Same-named controllers in other areas then don't make the
            // match ambiguous.
            context.MapRoute(
               "PartialProductar",
               "ar/Product",
               new { controller = "Product", action = "List" },
                  new[] { "RaldaDor.Web.Areas.ar.Controllers" }
           );
            // Id and TitleAr have no defaults, so both are required:
            // ar/Product/Details/12/some-title gives Id 12 and TitleAr some-title, while
            // ar/Product/Details/12 doesn't match. With no namespace array, the context's own area
            // namespaces drive the controller lookup. The Project, Event, Material and News detail
            // routes below have the same shape.
            context.MapRoute(
               "ViewProductar",
               "ar/Product/Details/{Id}/{TitleAr}",
               new { controller = "Product", action = "Details" }                 
          );
            // JobId is required: ar/Careers/ApplyOnJob/7 binds JobId 7, and the URL without it
            // doesn't match.
            context.MapRoute(
               "CareersApplyOnJob",
               "ar/Careers/ApplyOnJob/{JobId}",
               new { controller = "Careers", action = "ApplyOnJob" }
          );
            context.MapRoute(
               "SendCVcareerar",
               "ar/Careers/SendCVcareerar/",
               new { controller = "Careers", action = "SendCVcareerar" }
          );

            context.MapRoute(
               "PartialProjectar",
               "ar/Project",
               new { controller = "Project", action = "List" },
                  new[] { "RaldaDor.Web.Areas.ar.Controllers" }
           );
            context.MapRoute(
               "ViewProjectar",
               "ar/Project/Details/{Id}/{TitleAr}",
               new { controller = "Project", action = "Details" }                
          );
            context.MapRoute(
               "PartialEventar",
               "ar/Event",
               new { controller = "Event", action = "List" },
                  new[] { "RaldaDor.Web.Areas.ar.Controllers" }
           );
            context.MapRoute(
               "ViewEventar",
               "ar/Event/Details/{Id}/{TitleAr}",
               new { controller = "Event", action = "Details" }                
          );
            context.MapRoute(
               "PartialMaterialar",
               "ar/Material",
               new { controller = "Material", action = "List" },
                  new[] { "RaldaDor.Web.Areas.ar.Controllers" }
           );
            context.MapRoute(
               "ViewMaterialar",
               "ar/Material/Details/{Id}/{TitleAr}",
               new { controller = "Material", action = "Details" }               
          );
            context.MapRoute(
                "PartialNewsar",
                "ar/News",
                new { controller = "News", action = "List" },
                    new[] { "RaldaDor.Web.Areas.ar.Controllers" }
            );
            context.MapRoute(
                "ViewNewsar",
                "ar/News/Details/{Id}/{TitleAr}",
                new { controller = "News", action = "Details" }                
            );
            // This route and the next five share the URL ar/Rotator. An incoming request matches
            // this first one and goes to Rotator HomePage. The other five differ only in their
            // name and controller default.
            context.MapRoute(
                "PartialRotatorar",
                "ar/Rotator",
                new { controller = "Rotator", action = "HomePage" },
                    new[] { "RaldaDor.Web.Areas.ar.Controllers" }
            );
            context.MapRoute(
                "PartialWelcomear",
                "ar/Rotator",
                new { controller = "WelcomeMessage", action = "HomePage" },
                    new[] { "RaldaDor.Web.Areas.ar.Controllers" }
            );
            context.MapRoute(
              "PartialProducts",
              "ar/Rotator",
              new { controller = "Products", action = "HomePage" },
                    new[] { "RaldaDor.Web.Areas.ar.Controllers" }
          );
            context.MapRoute(
                "PartialProjectsar",
                "ar/Rotator",
                new { controller = "Project", action = "HomePage" },
                    new[] { "RaldaDor.Web.Areas.ar.Controllers" }
            );
            context.MapRoute(
                "PartialShowRoomsar",
                "ar/Rotator",
                new { controller = "ShowRoom", action = "HomePage" },
                    new[] { "RaldaDor.Web.Areas.ar.Controllers" }
            );
            context.MapRoute(
                "PartialNewsHomear",
                "ar/Rotator",
                new { controller = "News", action="HomePage" },
                    new[] { "RaldaDor.Web.Areas.ar.Controllers" }
            );
            context.MapRoute(
                "PartialAboutar",
                "ar/About",
                new { controller = "About", action = "Index" },
                    new[] { "RaldaDor.Web.Areas.ar.Controllers" }
            );
            // ar/ContactUs goes to the SendMail action, not Index.
            context.MapRoute(
                "PartialContactar",
                "ar/ContactUs",
                new { controller = "ContactUs", action = "SendMail" },
                    new[] { "RaldaDor.Web.Areas.ar.Controllers" }
            );
            context.MapRoute(
                "PartialContactarCareers",
                "ar/Careers",
                new { controller = "Careers", action = "Index" },
                    new[] { "RaldaDor.Web.Areas.ar.Controllers" }
            );
            context.MapRoute(
                "_ProductitemAr",
                "ar/_ProductitemAr",
                new { controller = "Products", action = "_ProductitemAr" },
                    new[] { "RaldaDor.Web.Areas.ar.Controllers" }
            );
            context.MapRoute(
                "PartialContactarProducts",
                "ar/Products",
                new { controller = "Products", action = "Index" },
                    new[] { "RaldaDor.Web.Areas.ar.Controllers" }
            );
            // Vision, Mission and AboutUs all map to the AboutUs controller, each with its own
            // action.
            context.MapRoute(
                "PartialContactarVision",
                "ar/Vision",
                new { controller = "AboutUs", action = "Vision" },
                    new[] { "RaldaDor.Web.Areas.ar.Controllers" }
            );
            context.MapRoute(
                "PartialContactarMission",
                "ar/Mission",
                new { controller = "AboutUs", action = "Mission" },
                    new[] { "RaldaDor.Web.Areas.ar.Controllers" }
            );
            context.MapRoute(
                "PartialContactarAboutUs",
                "ar/AboutUs",
                new { controller = "AboutUs", action = "Index" },
                    new[] { "RaldaDor.Web.Areas.ar.Controllers" }
            );
            context.MapRoute(
                "PartialGalleryar",
                "ar/PhotoGallery",
                new { controller = "PhotoGallery", action = "Gallery" },
                    new[] { "RaldaDor.Web.Areas.ar.Controllers" }
            );
        }
    }
}
