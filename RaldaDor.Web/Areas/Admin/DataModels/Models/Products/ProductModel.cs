using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels;

namespace RaldaDor.Web.Areas.admin.DataModels.Models.Products
{
    /// <summary>
    /// A product in the admin forms and the public pages. MainPhoto is the stored image name,
    /// MainImage the upload, PhotosUpload the gallery's image names.
    /// </summary>
    public class ProductModel : BaseModel
    {
        /// <summary>
        /// Starts the drop-down list of the popups empty, so an action can add to it.
        /// </summary>
        public ProductModel()
        {
            productList = new List<SelectListItem>();
        }

        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        [AllowHtml]
        public string Description { get; set; }
        [AllowHtml]
        public string DescriptionAr { get; set; }
        public string ShortDescription { get; set; }
        public string ShortDescriptionAr { get; set; }
        public string MainPhoto { get; set; }
        public HttpPostedFileBase MainImage { get; set; }
        public int? ProductCategoryId { get; set; }
        public string ProductCategory { get; set; }
        public bool Featured { get; set; }
        public List<string> PhotosUpload { get; set; }
        public List<BaseObject> ProductCategoryList { get; set; }
        public List<ProductModel> ProductCategoryItems { get; set; }
        public List<SelectListItem> productList { get; set; }
        public string Header_Image { get; set; }
        public string Footer_Image { get; set; }
    }
}
