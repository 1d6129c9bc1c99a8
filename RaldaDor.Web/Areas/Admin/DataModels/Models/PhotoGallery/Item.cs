using System.Web;

namespace RaldaDor.Web.Areas.admin.DataModels.Models.PhotoGallery
{
    /// <summary>
    /// One photo of a gallery. A posted item without Id is new; ItemImage is its upload and Photo
    /// the stored file name.
    /// </summary>
    public class Item
    {
        public int? Id { get; set; }
        public string Description { get; set; }
        public string DescriptionAr { get; set; }
        public string Photo { get; set; }
        public HttpPostedFileBase ItemImage { get; set; }
        public int PhotoGalleryId { get; set; }
    }
}
