/*
 * Carries a product category's English and Arabic texts, its image names, an upload, a parent id
 * and the entries of the parent drop-down.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels;

namespace RaldaDor.Web.Areas.admin.DataModels.Models.Products
{
    /// <summary>
    /// A product category; ParentId -1 in the form means no parent.
    /// </summary>
    public class ProductCategoryModel : BaseModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        /// <summary>
        /// AllowHtml lets posted markup through request validation.
        /// </summary>
        [AllowHtml]
        public string Description { get; set; }
        [AllowHtml]
        public string DescriptionAr { get; set; }
        public string Image { get; set; }
        public string MainPhoto { get; set; }
        public HttpPostedFileBase MainImage { get; set; }
        /// <summary>
        /// The property is nullable, but the form's -1 for no parent binds as -1, not null; only a
        /// missing field gives null.
        /// </summary>
        public int? ParentId { get; set; }
        public List<BaseObject> ProductCategoryList { get; set; }
    }
}
