/*
 * Carries the shared layout data that each model in these files inherits: menu visibility flags,
 * company details, a page list, language availability, the user role and social links. This lets
 * one model feed both a view's body and its layout.
 */
using System.Collections.Generic;
using System.Web;


namespace RaldaDor.Web.Areas.admin.DataModels.Models.Configuration
{
    public class BaseModel
    {
        /// <summary>
        /// The ...Menu flags here and the AdminMenu... flags below are separate sets, so setting
        /// one leaves its counterpart unchanged.
        /// </summary>
        public bool ProjectMenu { get; set; }
        public bool ProductMenu { get; set; }
        public bool GalleryMenu { get; set; }
        public bool NewsMenu { get; set; }
        public bool EventsMenu { get; set; }
        public bool MaterialsMenu { get; set; }
        public bool ShowRoomsMenu { get; set; }

        public string ArAddress { get; set; }
        public string ENCompanyName { get; set; }
        public string ArComapnyName { get; set; }
        public string CompanyPhone { get; set; }
        public string Photo { get; set; }
        

        public List<PageModel> PageModel { get; set; }
        /// <summary>
        /// Both language flags are false until something sets them.
        /// </summary>
        public bool hasArabic { get; set; }
        public bool hasEnglish { get; set; }
        public bool AdminMenuEvents { get; set; }
        public bool AdminMenuProjects { get; set; }
        public bool AdminMenuProducts { get; set; }
        public bool AdminMenuNews { get; set; }
        public bool AdminMenuMaterials { get; set; }
        public bool AdminMenuShowRooms { get; set; }
        public bool AdminMenuPhotoGalleries { get; set; }
        public bool AdminMenuMobileSettings { get; set; }
        public string UserRole { get; set; }
        public string YouTubeURL { get; set; }
        public string LinkedInURL { get; set; }
    }
}
