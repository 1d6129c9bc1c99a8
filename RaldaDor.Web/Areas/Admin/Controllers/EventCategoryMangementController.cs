/*
 * Serves the admin pages that list, create, edit and delete event categories in
 * context.EventCategories, and every action sits behind the class-level [Authorize] check. Index
 * renders the page, and Search answers a POST with one filtered, sorted page of Id and Title rows
 * plus the total match count. The AddEdit GET fills a form model from a stored category, and the
 * AddEdit POST writes Title and Color back, inserting when the Id is 0. AddEditAr writes only
 * TitleAr, so the two forms update separate columns of the same row.
 */
using RaldaDor.Web.Areas.admin.DataModels.Models.Content;
using RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels;
using RaldaDor.Web.Helpers.Notification;
using RaldaDor.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Security.Claims;
using Microsoft.AspNet.Identity;
namespace RaldaDor.Web.Areas.admin.Controllers
{
    [Authorize]
    public class EventCategoryMangementController : BaseController
    {
        // GET: admin/EventCategoryMangement
        public ActionResult Index()
        {
            var model = new EventCategoryModel();
            AdminSetting(model);
            return View(model);
        }


        [HttpPost]
        public JsonResult Search(string Title, int jtStartIndex = 0, int jtPageSize = 20, string jtSorting = null)
        {
            // A null or empty Title matches every row; otherwise both sides are lowercased, so
            // "mus" matches "Music Night". The query stays deferred until Count or ToList runs it.
            var EventCategoryQuery = from p in context.EventCategories
                                                   where ((Title == null || Title == "" ||
                                                       p.Title.ToLower().Contains(Title.ToLower())
                                                       ))
                                     select new EventCategoryModel()
                                     {

                                         Id = p.Id,
                                         Title = p.Title
                                     };
            // Counts the filtered rows before paging, so TotalRecordCount is the number of all
            // matches, not the size of the returned page.
            var count = EventCategoryQuery.Count();
            List<EventCategoryModel> model = new List<EventCategoryModel>();
            // A null sort key becomes empty so the Equals calls below cannot throw, and empty
            // falls through to the default order.
            jtSorting = jtSorting ?? string.Empty;
            // Only these four exact, case-sensitive strings are recognised; anything else, such as
            // "id asc", gets the newest-first default.
            if (jtSorting.Equals("Id ASC"))
            {
                // Skip and Take count from zero: start 20 with size 20 returns rows 21 to 40. LINQ
                // to Entities needs the OrderBy before Skip.
                model = EventCategoryQuery.OrderBy(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("Id DESC"))
            {
                model = EventCategoryQuery.OrderByDescending(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("Title ASC"))
            {
                model = EventCategoryQuery.OrderBy(item => item.Title).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("Title DESC"))
            {
                model = EventCategoryQuery.OrderByDescending(item => item.Title).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else
            {
                model = EventCategoryQuery.OrderByDescending(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            return Json(new
            {
                Result = "OK",
                Records = model,
                TotalRecordCount = count
            });
        }


        [HttpPost]
        public ActionResult AddEditAr(EventCategoryModel model)
        {
            // Looks the row up by the posted Id and overwrites only TitleAr, leaving Title and
            // Color as stored.
            var category = context.EventCategories.Where(p => p.Id == model.Id).FirstOrDefault();

            category.TitleAr = model.TitleAr;
            context.SaveChanges();
                AddToastMessage("Error", "Product updated successfully",
                    ToastType.Success);

            return RedirectToAction("/Index");
        }


        /// <summary>
        /// A null or non-positive Id gives an empty model for a new category; a positive Id that
        /// matches no row returns 404.
        /// </summary>
        public ActionResult AddEdit(int? Id)
        {

            var model = new EventCategoryModel();
            AdminSetting(model);
            if (Id.HasValue && Id.Value > 0)
            {
                var entity = context.EventCategories.Where(x => x.Id == Id.Value).FirstOrDefault();
                if (entity == null)
                    return HttpNotFound();

                model.Id = entity.Id;
                model.Title = entity.Title;
                model.TitleAr = entity.TitleAr;

                model.Color = entity.Color;
            }


            return View(model);


        }

        [HttpPost]
        public ActionResult AddEdit(EventCategoryModel model)
        {
            if (ModelState.IsValid)
            {
                EventCategory category = null;

                // An existing row is loaded as a tracked entity, so SaveChanges alone persists
                // edits to it; a new entity keeps Id 0 until it is saved.
                if (model.Id > 0)
                {
                    category = context.EventCategories.Where(p => p.Id == model.Id).FirstOrDefault();
                }
                else
                    category = new EventCategory();


                // Only Title and Color come from this form, so TitleAr survives an edit here.
                category.Title = model.Title;

                category.Color = model.Color;


                // Id 0 can only mean the new entity from above, because a loaded row already has
                // its database key.
                if (category.Id == 0)
                {
                    context.EventCategories.Add(category);
                    context.SaveChanges();
                    AddToastMessage("Success", "Event Category Added Successfully",
                 ToastType.Success);

                }
                else
                {
                    context.SaveChanges();

                    AddToastMessage("Success", "Event Category Edited Successfully",
                 ToastType.Success);

                }
                return RedirectToAction("/Index");
            }
            else
            {
                // Each validation error becomes its own toast, so three bad fields give three
                // toasts.
                foreach (var modelState in ModelState.Values)
                {
                    foreach (var error in modelState.Errors)
                    {
                        AddToastMessage("Error", error.ErrorMessage,
                 ToastType.Error);
                    }
                }
                // Redisplays the posted model, so the user's input stays in the form.
                AdminSetting(model);
                return View(model);
            }
        }


        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // Find looks the row up by primary key; a missing id returns 404 rather than throwing
            // on Remove.
            var entity = context.EventCategories.Find(id);
            if (entity == null)
                return HttpNotFound();
            context.EventCategories.Remove(entity);
            context.SaveChanges();
            // Replies with status true and the removed entity as JSON.
            return Json(new { status = true, entity = entity }, JsonRequestBehavior.AllowGet);
        }



    }
}
