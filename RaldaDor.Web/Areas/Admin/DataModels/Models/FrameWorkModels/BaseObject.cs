using System;

namespace RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels
{
    /// <summary>
    /// One entry of a drop-down list: the id posted back and the text shown (Name in the admin
    /// lists, Category in the public filters).
    /// </summary>
    public class BaseObject
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public string Category { get; set; }
        public DateTime Date { get; set; }
    }
}
