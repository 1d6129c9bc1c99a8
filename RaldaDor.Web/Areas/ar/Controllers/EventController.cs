/*
 * Serves the public event pages: a list that can be narrowed by category title or by a month
 * range, and a detail page with an event's gallery photos. List first fills the paged list and
 * dropdown data, using FilterModel, and then runs one of three queries on the event table. Both
 * actions read through the inherited context and fill the EventModel that is bound from the
 * request. Filtered requests get the "_List" partial, and an unfiltered request gets the full
 * view.
 */
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.DataModels.Models.Content;
using RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels;
using RaldaDor.Web.Areas.admin.DataModels.Models.PhotoGallery;
using RaldaDor.Web.Areas.admin.Controllers;
using PagedList;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.ar.Controllers
{
    public class EventController : BaseController
    {
        public ActionResult Index()
        {


            return View();
        }


        /// <summary>
        /// The category test runs before the date test, so when both are sent only the category
        /// applies. The page is 1-based and defaults to 1. For example, page 3 at 30 per page holds
        /// the events at positions 61 to 90 by ascending Id.
        /// </summary>
        public ActionResult List(int? page, EventModel model, string Category, string dateFrom, string dateTo)
        {
            var events = context.Events.OrderBy(x => x.Id);
            int pageSize = 30;

            int pageIndex = page ?? 1;
            model.ListEvents = events.ToPagedList(pageIndex, pageSize);
            FilterModel(model);


            model.EventCategoryItems = context.EventCategories.Select(x => new EventModel
            {
                Id = x.Id,
                TitleAr = x.TitleAr               

            }).ToList();
            // The value "Select" counts as no category, so the request falls through to the month
            // branch or the unfiltered branch.
            if (Category == "Select")
            {
                Category = null;
            }
            if (Category != null)
            {
                // Events are matched on their category's TitleAr text rather than on an Id, and
                // the newest Id comes first.
                model.EventItems = context.Events.Where(x => x.EventCategory.TitleAr == Category).OrderByDescending(x => x.Id)
                                    .Select(c => new EventModel
                                    {
                                        Id = c.Id,
                                        TitleAr = c.TitleAr,
                                        MainPhoto = c.Image,                                     
                                        DescriptionAr = c.DescriptionAr
                                    }).ToList();
                return PartialView("_List", model);
            }
            else if (dateTo != null && dateFrom != null)
            {
                // AsEnumerable loads every event into memory so Convert.ToInt32 can run per row.
                // Months compare within a year only, so dateFrom 11 and dateTo 2 match nothing. A
                // non-numeric value throws; an event with no Date is left out.
                model.EventItems = context.Events.AsEnumerable().Where(x => x.Date.HasValue && x.Date.Value.Month >= Convert.ToInt32(dateFrom) && x.Date.Value.Month <= Convert.ToInt32(dateTo)).OrderByDescending(x => x.Id).Select(c => new EventModel
                {
                    Id = c.Id,
                    TitleAr = c.TitleAr,
                    MainPhoto = c.Image,                  
                    DescriptionAr = c.DescriptionAr
                }
                ).ToList();
                return PartialView("_List", model);
            }
            else
            {
                // With no filter, every event is listed, newest Id first, in the full view rather
                // than the partial.
                model.EventItems = context.Events.OrderByDescending(x => x.Id).Select(c => new EventModel
                {
                    Id = c.Id,
                    TitleAr = c.TitleAr,
                    MainPhoto = c.Image,                    
                    DescriptionAr = c.DescriptionAr
                }
                ).ToList();
                return View(model);
            }
        }

        /// <summary>
        /// Fills the month and category dropdown data that List needs before it picks a branch.
        /// </summary>
        private void FilterModel(EventModel model)
        {
            var dateArr = new[]
            {
                new { ID = "1", Name = "January" },
                new { ID = "2", Name = "February" },
                new { ID = "3", Name = "March" },
                new { ID = "4", Name = "April" },
                new { ID = "5", Name = "May" },
                new { ID = "6", Name = "June" },
                new { ID = "7", Name = "July" },
                new { ID = "8", Name = "August" },
                new { ID = "9", Name = "September" },
                new { ID = "10", Name = "October" },
                new { ID = "11", Name = "November" },
                new { ID = "12", Name = "December" },

            };
            // Month values are the strings "1" to "12", which the month branch of List parses back
            // with Convert.ToInt32. The list goes into ViewData under "list" with 1 as the
            // selected value.
            SelectList months = new SelectList(dateArr, "ID", "Name", 1);
            this.ViewData["list"] = months;
            model.DateListFrom = months.ToString();
            model.DateListTo = months.ToString();

            // ToList pulls every category into memory before each one is projected to a
            // BaseObject.
            IEnumerable<BaseObject> categoryItems = context.EventCategories.ToList().Select(c => new BaseObject
            {
                Id = c.Id,
                Category = c.TitleAr,
            }).AsEnumerable();


            model.EventCategoryList = new List<BaseObject>();


            // The placeholder with Id -1 is added first so that it comes before all real
            // categories.
            model.EventCategoryList.Add(new BaseObject { Id = -1, Category = "Select Category" });

            model.EventCategoryList.AddRange(categoryItems.ToList());

        }

        public ActionResult Details(int? Id, EventModel model)
        {
            // An unknown or null Id yields null here, which is answered with 404.
            var events = context.Events.Where(x => x.Id == Id).FirstOrDefault();
            if (events == null)
                return HttpNotFound();

            model.TitleAr = events.TitleAr;                  
            model.DescriptionAr = events.DescriptionAr;
            model.MainPhoto = events.Image;
            // An event with no Date gets default(DateTime), which is 1 January of year 1.
            model.Date = events.Date.GetValueOrDefault();
            model.PhotoGalleryId = events.PhotoGalleryId;
            // Photos are taken from the gallery named by the event's PhotoGalleryId. Each photo
            // copies only its Image and Description.
            model.Photos = context.PhotoGalleryItems.Where(x => x.PhotoGalleryId == model.PhotoGalleryId).Select(c => new Item
            {
                Photo = c.Image,
                Description = c.Description
            }).ToList();

            return View(model);
        }



    }
}
