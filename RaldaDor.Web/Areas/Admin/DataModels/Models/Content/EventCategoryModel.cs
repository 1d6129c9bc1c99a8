using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;

namespace RaldaDor.Web.Areas.admin.DataModels.Models.Content
{
    /// <summary>
    /// An event category: its titles and the colour its events are shown in.
    /// </summary>
    public class EventCategoryModel : BaseModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        public string Color { get; set; }
    }
}
