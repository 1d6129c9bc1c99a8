/*
 * Serves the admin pages that list, create, edit and delete events, behind the class-level
 * [Authorize] check. Search pages through events filtered by title text and an optional category.
 * The AddEdit POST requires a main image, either a new upload with an image file name or an
 * existing MainPhoto value. A new upload is saved under /Uploads/Event/, and only its file name is
 * stored in Event.Image. LoadLookups fills the gallery and category dropdown lists, and each
 * action that renders a view with an EventModel calls it first.
 */
using RaldaDor.Web.Areas.admin.DataModels.Models.Content;
using RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels;
using RaldaDor.Web.Helpers.Notification;
using RaldaDor.DAL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Security.Claims;
using Microsoft.AspNet.Identity;
using System.IO;
namespace RaldaDor.Web.Areas.admin.Controllers
{
    [Authorize]
    public class EventMangementController : BaseController
    {
        // GET: admin/EventMangement
        public ActionResult Index()
        {
            EventModel model = new EventModel();
            AdminSetting(model);
            LoadLookups(model);
          
            return View(model);
        }

        [HttpPost]
        public JsonResult Search(string Title, int? EventCategoryId, int jtStartIndex = 0, int jtPageSize = 20, string jtSorting = null)
        {
            // The two where clauses combine as AND: a null EventCategoryId skips the category
            // test, so Title "gala" with category 3 returns only category-3 events whose title
            // contains "gala".
            var EventsQuery = from p in context.Events
                              where ((Title == null || Title == "" ||
                                  p.Title.ToLower().Contains(Title.ToLower())
                                  ))
                                  where ((EventCategoryId == null ||
                                  p.EventCategory.Id == EventCategoryId
                                  ))

                              select new EventModel()
                              {
                                  Id = p.Id,
                                  Title = p.Title

                              };
            // Counts before paging, so TotalRecordCount covers every match.
            var count = EventsQuery.Count();
            List<EventModel> model = new List<EventModel>();
            // A null sort key becomes empty and falls to the default order below.
            jtSorting = jtSorting ?? string.Empty;

            if (jtSorting.Equals("Id ASC"))
            {
                // An OrderBy must come before Skip for LINQ to Entities; start 40 with size 20
                // yields rows 41 to 60.
                model = EventsQuery.OrderBy(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("Id DESC"))
            {
                model = EventsQuery.OrderByDescending(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("Title ASC"))
            {
                model = EventsQuery.OrderBy(item => item.Title).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("Title DESC"))
            {
                model = EventsQuery.OrderByDescending(item => item.Title).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else
            {
                // Any unrecognised sort string, including empty, lists the newest Id first.
                model = EventsQuery.OrderByDescending(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            return Json(new
            {
                Result = "OK",
                Records = model,
                TotalRecordCount = count,
                JsonRequestBehavior.AllowGet
            });
        }
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult AddEditAr(EventModel model)
        {
            // Overwrites only TitleAr and DescriptionAr; every other column keeps its stored
            // value.
            var entity = context.Events.Where(p => p.Id == model.Id).FirstOrDefault();

            entity.TitleAr = model.TitleAr;
            entity.DescriptionAr = model.DescriptionAr;
            
            context.SaveChanges();
                AddToastMessage("Error", "Product updated successfully",
                    ToastType.Success);

            return RedirectToAction("/Index");
        }
        public ActionResult AddEdit(int? id)
        {
            EventModel model = new EventModel();
            // A null or non-positive id gives a blank model for a new event; a positive id with no
            // matching row returns 404.
            if (id.HasValue && id.Value > 0)
            {
                var entity = context.Events.Where(d => d.Id == id).FirstOrDefault();
                if (entity == null)
                    return HttpNotFound();

                model.Id = entity.Id;
                model.Title = entity.Title;
                model.TitleAr = entity.TitleAr;
                model.Description = entity.Description;
                model.DescriptionAr = entity.DescriptionAr;
                model.MainPhoto = entity.Image;
                model.EventCategoryId = entity.EventCategoryId;
                model.PhotoGalleryId = entity.PhotoGalleryId;

                // Date is nullable on the entity, so .Value requires a stored date and throws
                // InvalidOperationException when it is null.
                model.Date = entity.Date.Value;
            }
            else
            {
                 model = new EventModel();
                // A new event defaults to today at midnight, because .Date drops the time part.
                model.Date = DateTime.Now.Date;
            }
            // Both branches reach this point, so the view always gets its settings and dropdown
            // lists.
            AdminSetting(model);
            LoadLookups(model);
            return View(model);
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult AddEdit(EventModel model, IEnumerable<HttpPostedFileBase> files)
        {
            if (ModelState.IsValid)
            {
                // Without a new upload, MainPhoto must hold a name, which the GET copies from
                // entity.Image; otherwise the form is shown again with an error.
                if (model.MainImage == null)
                {
                    if (string.IsNullOrEmpty(model.MainPhoto))
                    {

                        AddToastMessage("Error", "Image are required", ToastType.Error);
                        LoadLookups(model);
                        return View(model);
                    }
                }
                else if (model.MainImage.ContentLength > 0 && !IsImageFile(model.MainImage.FileName))
                {
                    AddToastMessage("Error", "Only image files are allowed", ToastType.Error);
                    LoadLookups(model);
                    return View(model);
                }
                Event eventpost = null;
                // A positive Id loads the tracked row to edit; otherwise a new Event is created
                // with Id 0.
                if (model.Id > 0)
                {
                    eventpost = context.Events.Where(p => p.Id == model.Id).FirstOrDefault();
                }
                else
                    eventpost = new Event();


                eventpost.Title = model.Title;

                eventpost.Description = model.Description;
                // A null gallery selection leaves the stored PhotoGalleryId as it is, so an edit
                // cannot clear it.
                if (model.PhotoGalleryId.HasValue)
                {
                    eventpost.PhotoGalleryId = model.PhotoGalleryId;
                }

                eventpost.EventCategoryId = model.EventCategoryId;
                eventpost.Date = model.Date;
                if (model.MainImage != null && model.MainImage.ContentLength > 0)
                {
                    // FreeFileName gets the folder and the uploaded name. Server.MapPath turns the
                    // virtual link into a disk path, and only the bare file name is stored, so
                    // readers must add the /Uploads/Event/ prefix.
                    var fileName = FreeFileName("/Uploads/Event/", model.MainImage.FileName);
                    var link = string.Format("/Uploads/Event/{0}", fileName);
                    model.MainImage.SaveAs(Server.MapPath(link));
                    eventpost.Image = fileName;
                }


                // An Id of 0 can only be the new entity, so it is added before saving. A loaded
                // row is tracked, so SaveChanges alone updates it.
                if (eventpost.Id == 0)
                {
                    context.Events.Add(eventpost);
                    context.SaveChanges();
                    // TempData keeps this value for the next request, which here is the redirected
                    // Index; it is set only after an insert.
                    TempData["Delete"] = "Delete";
                    AddToastMessage("Success", "Event Added Successfully",
                 ToastType.Success);
                    return RedirectToAction("/Index");
                }
                else
                {
                    context.SaveChanges();
                    AddToastMessage("Success", "Event Edited Successfully",
ToastType.Success);
                    return RedirectToAction("/Index");
                }
            }
            else
            {
                // Lists are rebuilt because the posted model does not carry them, and without them
                // the dropdowns could not render.
                LoadLookups(model);
                foreach (var modelState in ModelState.Values)
                {
                    foreach (var error in modelState.Errors)
                    {
                        AddToastMessage("Error", error.ErrorMessage,
                 ToastType.Error);
                    }
                }
                // The image check is repeated only to add its toast beside the validation errors.
                if (model.MainImage == null)
                {
                    if (string.IsNullOrEmpty(model.MainPhoto))
                    {

                        AddToastMessage("Error", "Image are required", ToastType.Error);
                    }
                }

                return View(model);
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // Find looks the row up by primary key; a missing id returns 404.
            var entity = context.Events.Find(id);
            if (entity == null)
                return HttpNotFound();
            context.Events.Remove(entity);
            context.SaveChanges();
            return Json(new { status = true, entity = entity }, JsonRequestBehavior.AllowGet);
        }

        private void LoadLookups(EventModel model)
        {
            // ToList loads every gallery before Select, so the mapping to BaseObject runs in
            // memory rather than in SQL.
            var galleries = context.PhotoGalleries.ToList().Select((c) =>
            {
                var item = new BaseObject();
                item.Id = c.Id;
                item.Name = c.Title;
                return item;
            });
            model.PhotoGalleryList = new List<BaseObject>();

            // The placeholder comes first and has a null Id, so choosing it posts no value; two
            // galleries give a list of three entries.
            model.PhotoGalleryList.Add(new BaseObject { Id = null, Name = "Select PhotoGallery" });
            model.PhotoGalleryList.AddRange(galleries.ToList());


            var categories = context.EventCategories.ToList().Select((c) =>
            {
                var item = new BaseObject();
                item.Id =c.Id;
                item.Name = c.Title;
                return item;
            }
           );
            model.EventCategoryList = new List<BaseObject>();

            // Same placeholder pattern for categories, so an unset EventCategoryId binds as null.
            model.EventCategoryList.Add(new BaseObject { Id = null, Name = "Select Event Category" });
            model.EventCategoryList.AddRange(categories.ToList());
        }
    }
}
