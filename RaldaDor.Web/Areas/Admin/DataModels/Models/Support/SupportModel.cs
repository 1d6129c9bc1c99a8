using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;

namespace RaldaDor.Web.Areas.admin.DataModels.Models.Support
{
    /// <summary>
    /// A support entry in the visitor's language.
    /// </summary>
    public class SupportModel : BaseModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
