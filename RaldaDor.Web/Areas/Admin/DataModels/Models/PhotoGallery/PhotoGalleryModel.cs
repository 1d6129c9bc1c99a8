using System.Collections.Generic;
using System.Web;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;

namespace RaldaDor.Web.Areas.admin.DataModels.Models.PhotoGallery
{
    /// <summary>
    /// A photo gallery: its cover image (Photo), its items and, on the public pages, every
    /// gallery (PhotoGalleryItems).
    /// </summary>
    public class PhotoGalleryModel : BaseModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        public bool Featured { get; set; }
        public HttpPostedFileBase MainImage { get; set; }
        public int ImagesNo { get; set; }
        public IEnumerable<Item> Items { get; set; }
        public List<PhotoGalleryModel> PhotoGalleryItems { get; set; }
        public string Header_Image { get; set; }
        public string Footer_Image { get; set; }
    }
}
