/*
 * Carries a material's English and Arabic texts, a stored photo name and an upload, a product id,
 * a colour and a type, along with gallery image names, product drop-down entries, related
 * materials and products, and header and footer images.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels;
using RaldaDor.Web.Areas.admin.DataModels.Models.Products;

namespace RaldaDor.Web.Areas.admin.DataModels.Models.Materials
{
    /// <summary>
    /// A material in the admin forms and the public pages, with the product it belongs to.
    /// </summary>
    public class MaterialModel : BaseModel
    {
        /// <summary>
        /// Id is nullable, unlike most sibling models, so a form with no id binds null rather than
        /// 0.
        /// </summary>
        public int? Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        /// <summary>
        /// AllowHtml lets posted markup through request validation.
        /// </summary>
        [AllowHtml]
        public string Description { get; set; }
        [AllowHtml]
        public string DescriptionAr { get; set; }
        public string MainPhoto { get; set; }
        public HttpPostedFileBase MainImage { get; set; }
        public int? ProductId { get; set; }
        public string Color { get; set; }
        public string Type { get; set; }
        public List<string> PhotosUpload { get; set; }
        public List<BaseObject> ProductList { get; set; }
        public List<MaterialModel> MaterialsItems { get; set; }
        public List<ProductModel> ProductItemList { get; set; }
        public string Header_Image { get; set; }
        public string Footer_Image { get; set; }
    }
}
