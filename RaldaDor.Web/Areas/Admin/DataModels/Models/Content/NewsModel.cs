/*
 * Carries a news item's English and Arabic texts, a stored photo name and an upload, dates, SEO
 * and page titles, a featured flag and a gallery choice, together with lists of gallery options,
 * news items and gallery photos.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels;
using RaldaDor.Web.Areas.admin.DataModels.Models.PhotoGallery;

namespace RaldaDor.Web.Areas.admin.DataModels.Models.Content
{
    /// <summary>
    /// A news item in the admin forms, the public pages and the news API; the named title and
    /// description pairs carry the fixed texts of the about pages.
    /// </summary>
    public class NewsModel : BaseModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        /// <summary>
        /// AllowHtml lets posted markup through MVC request validation.
        /// </summary>
        [AllowHtml]
        public string Description { get; set; }
        [AllowHtml]
        public string DescriptionAr { get; set; }
        public string MainPhoto { get; set; }
        public HttpPostedFileBase MainImage { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// UpdatedDate is kept apart from Date. Both are non-nullable, so a value that is not bound
        /// stays DateTime.MinValue.
        /// </summary>
        public DateTime UpdatedDate { get; set; }
        public string SeoTitle { get; set; }
        public string pageTitle { get; set; }
        public bool Featured { get; set; }
        public int? PhotoGalleryId { get; set; }
        public List<BaseObject> PhotoGalleryList { get; set; }
        public List<NewsModel> NewsItems { get; set; }
        public List<Item> Photos { get; set; }
        public string Header_Image { get; set; }

        /// <summary>
        /// The model binder matches these by name without regard to case, so renaming one,
        /// misspellings included, changes which form field fills it.
        /// </summary>
        public string VisionTitle { get; set; }
        public string VisionDescription { get; set; }
        public string MisionTitle { get; set; }
        public string MisionDescription { get; set; }
        public string LogisticsTitle { get; set; }
        public string LogisticsDecrition { get; set; }
        public string risksTitle { get; set; }
        public string risksDecrition { get; set; }
        public string qualityTitle { get; set; }
        public string qualityDecrition { get; set; }
        /// <summary>
        /// The numbered quality pairs 1 to 4 follow the unnumbered pair, five pairs in all.
        /// </summary>
        public string qualityTitle1 { get; set; }
        public string qualityDecrition1 { get; set; }
        public string qualityTitle2 { get; set; }
        public string qualityDecrition2 { get; set; }
        public string qualityTitle3 { get; set; }
        public string qualityDecrition3 { get; set; }
        public string qualityTitle4 { get; set; }
        public string qualityDecrition4 { get; set; }
    }
}
