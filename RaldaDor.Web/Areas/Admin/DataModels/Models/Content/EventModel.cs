/*
 * Carries one event with English and Arabic texts, a stored photo name and an upload, a date,
 * optional category and gallery ids, drop-down entries, a page of event records and the bounds of
 * a date range.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using PagedList;
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels;
using RaldaDor.Web.Areas.admin.DataModels.Models.PhotoGallery;

namespace RaldaDor.Web.Areas.admin.DataModels.Models.Content
{
    /// <summary>
    /// An event in the admin forms and the Arabic event pages, with the lists their filters use.
    /// </summary>
    public class EventModel : BaseModel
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
        public int? EventCategoryId { get; set; }
        public int? PhotoGalleryId { get; set; }
        public List<BaseObject> PhotoGalleryList { get; set; }
        public List<BaseObject> EventCategoryList { get; set; }
        /// <summary>
        /// Holds DAL Event records, one page of them as PagedList splits the list.
        /// </summary>
        public IPagedList<Event> ListEvents { get; set; }
        public List<EventModel> EventCategoryItems { get; set; }
        public List<EventModel> EventItems { get; set; }
        /// <summary>
        /// The range bounds are plain strings, not DateTime values.
        /// </summary>
        public string DateListFrom { get; set; }
        public string DateListTo { get; set; }
        public List<Item> Photos { get; set; }
    }
}
