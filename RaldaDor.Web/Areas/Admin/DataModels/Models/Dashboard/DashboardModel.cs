using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;

namespace RaldaDor.Web.Areas.admin.DataModels.Models.Dashboard
{
    /// <summary>
    /// The number of records of each content type, shown on the admin dashboard.
    /// </summary>
    public class DashboardModel : BaseModel
    {
        public int ProjectsList { get; set; }
        public int ProductsList { get; set; }
        public int MaterialsList { get; set; }
        public int PhotoGalleryList { get; set; }
        public int EventsList { get; set; }
        public int ShowRoomsList { get; set; }
        public int NewsList { get; set; }
    }
}
