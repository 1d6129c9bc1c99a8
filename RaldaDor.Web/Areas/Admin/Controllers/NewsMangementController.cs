/*
 * Manages news entries in the admin area: an index page, a JSON search endpoint for a paged grid,
 * a create/edit form with a main image upload, an update of the Arabic title and description, and
 * deletion. Every action reads and writes through the shared context inherited from
 * BaseController. The AddEdit GET copies a stored row into a NewsModel; the POST validates the
 * image, maps the fields back, saves any upload under /Uploads/News/ and commits. LoadLookups
 * fills the gallery dropdown and runs before each return of the form view, so the list is present
 * when the form is redisplayed.
 */
using System;
using RaldaDor.DAL;
using System.IO;
using System.Data.Entity;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using RaldaDor.Web.Controllers;
using RaldaDor.Web.Areas.admin.Controllers;
using RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels;
using RaldaDor.Web.Areas.admin.DataModels.Models.Content;
using RaldaDor.Web.Helpers;
using PagedList;
using Notification = RaldaDor.Web.Helpers.Notification;

namespace RaldaDor.Web.Areas.admin.Controllers
{
     /// <summary>
     /// Every action in this controller requires an authenticated user.
     /// </summary>
     [Authorize]
    public class NewsMangementController : BaseController
    {
        //
        // GET: /admin/NewsMangement/
        public ActionResult Index()
        {
            // An empty model goes through AdminSetting before rendering, the same preparation
            // AddEdit applies.
            var model = new NewsModel();
            AdminSetting(model);
            return View(model);
        }



        #region Json



        //Search data
        [HttpPost]
        public JsonResult Search(string Title, int jtStartIndex = 0, int jtPageSize = 20, string jtSorting = null)
        {

            // The query stays deferred. The title filter lowercases both sides, so it ignores
            // case, and a null or empty Title matches all rows.
            var dbList = context.News.OrderByDescending(x => x.Date).Where(p => string.IsNullOrEmpty(Title) || p.Title.ToLower().Contains(Title.ToLower())).Select(p => new NewsModel()
            {
                Id = p.Id,
                Title = p.Title,
                Date = p.Date,
                pageTitle = p.PageTitle
            });
            // The count is taken on the filtered query before paging, so TotalRecordCount covers
            // every match and not just the returned page.
            var count = dbList.Count();
            var records = new List<NewsModel>();
            // A null sort string becomes empty so the Equals checks below cannot throw. An
            // unrecognised value falls through to newest-first by date. For example, jtStartIndex
            // 40, jtPageSize 20 and "Title ASC" return matches 41 to 60 ordered by title.
            jtSorting = jtSorting ?? string.Empty;
            if (jtSorting.Equals("Id ASC"))
                records = dbList.OrderBy(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            else if (jtSorting.Equals("Id DESC"))
                records = dbList.OrderByDescending(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            else if (jtSorting.Equals("Title ASC"))
                records = dbList.OrderBy(item => item.Title).Skip(jtStartIndex).Take(jtPageSize).ToList();
            else if (jtSorting.Equals("Title DESC"))
                records = dbList.OrderByDescending(item => item.Title).Skip(jtStartIndex).Take(jtPageSize).ToList();
            else if (jtSorting.Equals("Date ASC"))
                records = dbList.OrderBy(item => item.Date).Skip(jtStartIndex).Take(jtPageSize).ToList();
            else if (jtSorting.Equals("Date DESC"))
                records = dbList.OrderByDescending(item => item.Date).Skip(jtStartIndex).Take(jtPageSize).ToList();
            else
                records = dbList.OrderByDescending(item => item.Date).Skip(jtStartIndex).Take(jtPageSize).ToList();

            // The response carries Result, Records and TotalRecordCount keys for the calling grid.
            return Json(new { Result = "OK", Records = records, TotalRecordCount = count, JsonRequestBehavior.DenyGet });
        }
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult AddEditAr(NewsModel model)
        {
            // Only TitleAr and DescriptionAr are written to the row matched by Id. Every other
            // field keeps its stored value. ValidateInput(false) lets markup through in the posted
            // text.
            var row = context.News.Where(p => p.Id == model.Id).FirstOrDefault();

            row.TitleAr = model.TitleAr;
            row.DescriptionAr = model.DescriptionAr;

            context.SaveChanges();
            AddToastMessage("Success", "Product updated successfully", Notification.ToastType.Success);


            return RedirectToAction("/Index");
        }

        #endregion

        #region AddEdit

        //
        // GET: /admin/NewsMangement/AddEdit/5

        public ActionResult AddEdit(int? id)
        {
            var model = new NewsModel();
            // A null, zero or negative id opens the form for a new entry.
            if (id != null && id > 0)
            {
                var row = context.News.Where(d => d.Id == id).FirstOrDefault();
                // An id with no matching row returns 404 instead of an empty form.
                if (row == null)
                    return HttpNotFound();
                model.Id = row.Id;
                model.Title = row.Title;
                model.TitleAr = row.TitleAr;
                model.Description = row.Description;
                model.DescriptionAr = row.DescriptionAr;
                model.MainPhoto = row.Image;
                model.PhotoGalleryId = row.PhotoGalleryId;
                model.Featured = row.Featured.Value;
            }
            else
            {
                model = new NewsModel();
                // New entries default Date to today with the time cleared. Existing rows do not
                // copy Date into the model.
                model.Date = DateTime.Now.Date;
            }
            AdminSetting(model);
            LoadLookups(model);

            return View(model);
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult AddEdit(NewsModel model, IEnumerable<HttpPostedFileBase> files)
        {
            if (ModelState.IsValid)
            {
                // A new upload is required only when MainPhoto holds no stored file name, so an
                // edit can keep its existing image.
                if (model.MainImage == null)
                {
                    if (string.IsNullOrEmpty(model.MainPhoto))
                    {
                        AddToastMessage("Error", "Image are required", Notification.ToastType.Error);
                        LoadLookups(model);
                        return View(model);
                    }

                }
                else if (model.MainImage.ContentLength > 0 && !MimeMapping.GetMimeMapping(System.IO.Path.GetFileName(model.MainImage.FileName)).StartsWith("image/", StringComparison.OrdinalIgnoreCase))
                {
                    // The type comes from the file name's extension through MimeMapping, and
                    // anything outside image/ is refused. For example, report.pdf maps to
                    // application/pdf and the form is shown again.
                    AddToastMessage("Error", "Image file type is not supported", Notification.ToastType.Error);
                    LoadLookups(model);
                    return View(model);
                }

                  New row = null;
                // An Id above zero loads the tracked row. Otherwise a new entity with Id 0 is
                // created, and that Id later decides between insert and update.
                if (model.Id > 0)
                {
                    row = context.News.Where(p => p.Id == model.Id).FirstOrDefault();
                }
                else
                    row = new New();

                row.Title = model.Title;
                row.Description = model.Description;
                row.Featured = model.Featured;
                
                // If no gallery is chosen, the row keeps whatever gallery it already had.
                if (model.PhotoGalleryId !=null)
                row.PhotoGalleryId = model.PhotoGalleryId;
                // Date is reset to the current time on every save, edits included.
                row.Date = DateTime.Now;
                
                #region SaveImage

                if (model.MainImage != null && model.MainImage.ContentLength > 0)
                {
                    // Only the file name from FreeFileName is stored in row.Image, while the file
                    // itself goes to the mapped physical path. Without a non-empty upload, the
                    // previous Image is left as it was.
                    string lastPathSegment = FreeFileName("/Uploads/News/", model.MainImage.FileName);

                    string url = string.Format("/Uploads/News/{0}", lastPathSegment);
                    model.MainImage.SaveAs(Server.MapPath(url));
                    row.Image = lastPathSegment;
                }
                #endregion

                // A row with Id 0 is not yet in the context, so it must be added before
                // SaveChanges. An existing row was loaded by the query, so SaveChanges alone
                // persists its changes.
                if (row.Id == 0)
                {
                    context.News.Add(row);
                    context.SaveChanges();
                   
                    TempData["Delete"] = "Delete";
                    AddToastMessage("Success", "News Added Successfully", Notification.ToastType.Success);

                    return RedirectToAction("/Index");
                }
              
              
                else
                {
                    context.SaveChanges();
                    AddToastMessage("Success", "News Edited Successfully", Notification.ToastType.Success);

                    return RedirectToAction("/Index");
                } 
            } 
                  
            else
            {
                LoadLookups(model);
                // Each model-state error becomes its own error toast.
                foreach (ModelState modelState in ModelState.Values)
                {
                    foreach (ModelError error in modelState.Errors)
                    {

                        AddToastMessage("Error", error.ErrorMessage, Notification.ToastType.Error);

                    }
                }
                // The image-required message is repeated here because this branch skips the
                // earlier image check.
                if (model.MainImage == null)
                {
                    if (string.IsNullOrEmpty(model.MainPhoto))
                    {
                        AddToastMessage("Error", "Image are required", Notification.ToastType.Error);
                    }

                }


                return View(model);


            } 

        }
        
        #endregion

        #region Delete


        // POST: /admin/NewsMangement/Delete/5
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {

           
                // Find looks the entry up by primary key, and a missing id returns 404.
                var row = context.News.Find(id);
                if (row == null)
                    return HttpNotFound();
                context.News.Remove(row);
                context.SaveChanges();
                // The removed entity is echoed back in the JSON with result true.
                return Json(new { result = true, ProductClient = row });
            
        }
        #endregion

        #region LoadLookups
        private void LoadLookups(NewsModel model)
        {


            // All galleries are loaded into memory with ToList, then mapped to BaseObject with the
            // gallery Title as Name.
            var galleries = context.PhotoGalleries.ToList().Select(c =>
            {
                var item = new BaseObject();
                item.Id = c.Id;
                item.Name = c.Title;
                return item;
            }
           );



            model.PhotoGalleryList = new List<BaseObject>();
            // The placeholder has a null Id and sits first. Choosing it posts no gallery id, which
            // the POST treats as keeping the current gallery.
            model.PhotoGalleryList.Add(new BaseObject { Id = null, Name = "Select PhotoGallery" });

            model.PhotoGalleryList.AddRange(galleries.ToList());
        }
        #endregion







    }

   }
