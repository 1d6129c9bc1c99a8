/*
 * Admin controller that manages photo galleries. It serves the paged JSON search behind the list
 * page, adds and edits a gallery's header and main image, uploads single item photos, edits all
 * items in one post by comparing posted items with stored ones, and deletes galleries. Every
 * action works through the inherited `context` and commits with `SaveChanges`. Uploaded files are
 * written under /Uploads/PhotoGallery/, and only the bare file name is stored on the entity.
 * `Upload` and `EditPhotoGallary` load an existing gallery by id, so a gallery must be created
 * through `AddEdit` before items can be attached to it.
 */
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.DataModels.Models.PhotoGallery;
using RaldaDor.Web.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Notification = RaldaDor.Web.Helpers.Notification;

namespace RaldaDor.Web.Areas.admin.Controllers
{
    [Authorize]
    public class PhotoGalleryManagementController : BaseController
    {
        public ActionResult Index()
        {
            PhotoGalleryModel model = new PhotoGalleryModel();
            AdminSetting(model);
            return View(model);
        }
        [HttpPost]
        public JsonResult Search(string Title, int jtStartIndex = 0, int jtPageSize = 20, string jtSorting = null)
        {

            // An empty or null `Title` matches every gallery. Otherwise the match is a
            // case-insensitive substring, so "sea" matches "Red Sea Trip". `ImagesNo` is computed
            // inside the query as the number of related items.
            var query = context.PhotoGalleries.Where(p => string.IsNullOrEmpty(Title)
                                    || (p.Title.ToLower().Contains(Title.ToLower())))
                                    .Select(p => new PhotoGalleryModel
                                    {
                                        Id = p.Id,
                                        Title = p.Title,
                                        ImagesNo = p.PhotoGalleryItems.Count()
                                    });
            // The total is counted before paging, so `TotalRecordCount` covers all matches and not
            // only the page returned.
            var count = query.Count();
            var records = new List<PhotoGalleryModel>();
            // A null sort string becomes empty here, which sends it to the default branch of Id
            // descending.
            jtSorting = jtSorting ?? string.Empty;
            // Only these four exact strings are recognised, and any other value, such as "Title
            // asc", sorts by Id descending. Paging skips `jtStartIndex` rows and takes
            // `jtPageSize`, so 20 and 20 return the 21st to 40th matches.
            if (jtSorting.Equals("Id ASC"))
                records = query.OrderBy(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            else if (jtSorting.Equals("Id DESC"))
                records = query.OrderByDescending(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            else if (jtSorting.Equals("Title ASC"))
                records = query.OrderBy(item => item.Title).Skip(jtStartIndex).Take(jtPageSize).ToList();
            else if (jtSorting.Equals("Title DESC"))
                records = query.OrderByDescending(item => item.Title).Skip(jtStartIndex).Take(jtPageSize).ToList();
            else
                records = query.OrderByDescending(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();

            // The response carries `Result`, `Records` and `TotalRecordCount` for the paging grid,
            // and GET is allowed on the JSON result.
            return Json(new
            {
                Result = "OK",
                Records = records,
                TotalRecordCount = count
            },
            JsonRequestBehavior.AllowGet);
        }

        public ActionResult AddEdit(int? id)
        {
            PhotoGalleryModel model = new PhotoGalleryModel();
            AdminSetting(model);
            // With no id the page opens empty for adding a new gallery, and an id that matches no
            // gallery returns 404.
            if (id != null)
            {
                PhotoGallery gallery = context.PhotoGalleries.Where(p => p.Id == id).FirstOrDefault();
                if (gallery == null)
                    return HttpNotFound();
                model.Id = gallery.Id;
                model.Title = gallery.Title;
                model.TitleAr = gallery.TitleAr;
                model.Featured = gallery.Featured;
                model.Photo = gallery.Photo;
                // When the gallery has items, `Items` receives a deferred `Select` that is
                // enumerated when the view reads it. Otherwise `Items` keeps the model's default.
                if (gallery.PhotoGalleryItems.Count() > 0)
                    model.Items = gallery.PhotoGalleryItems.Select(a => new Item
                    {
                        Id = a.Id,
                        Description = a.Description,
                        DescriptionAr = a.DescriptionAr,
                        Photo = a.Image
                    });
            }
            return View(model);
        }
        [HttpPost]
        public ActionResult AddEditAr(PhotoGalleryModel model)
        {
            // Only `TitleAr` is copied from the post, so every other gallery field keeps its
            // stored value.
            PhotoGallery gallery = context.PhotoGalleries.Where(p => p.Id == model.Id).FirstOrDefault();
            gallery.TitleAr = model.TitleAr;
        
            context.SaveChanges();
            AddToastMessage("Error", "Product updated successfully", Notification.ToastType.Success);
            return RedirectToAction("/Index");
        }
        [HttpPost]
        public ActionResult AddEdit(PhotoGalleryModel model)
        {
            // Without a new upload, an existing `Photo` name must already be on the model, which
            // lets an edit keep its old image. A posted file of length 0 passes both checks and
            // leaves `Photo` unchanged, because the image step below needs `ContentLength > 0`.
            if (ModelState.IsValid)
            {
                if (model.MainImage == null)
                {

                    if (string.IsNullOrEmpty(model.Photo))
                    {
                        AddToastMessage("Error", "Image are required", Notification.ToastType.Error);
                        return View(model);
                    }
                }
                else if (model.MainImage.ContentLength > 0 && !IsImageFile(model.MainImage.FileName))
                {
                    AddToastMessage("Error", "Only image files are allowed", Notification.ToastType.Error);
                    return View(model);
                }
                PhotoGallery gallery = null;
                // An `Id` above 0 means the gallery is edited and is loaded from the context,
                // otherwise a new entity is created.
                if (model.Id > 0)
                {
                    gallery = context.PhotoGalleries.Where(p => p.Id == model.Id).FirstOrDefault();
                }
                else
                    gallery = new PhotoGallery();

                gallery.Title = model.Title;              
                gallery.Featured = model.Featured;

                #region image

                if (model.MainImage != null && model.MainImage.ContentLength > 0)
                {

                    // The name returned by `FreeFileName` is used both for the file written to
                    // disk and for the `Photo` value saved on the gallery.
                    string FileName = FreeFileName("/Uploads/PhotoGallery/", model.MainImage.FileName);
                    string path = string.Format("/Uploads/PhotoGallery/{0}", FileName);
                    model.MainImage.SaveAs(Server.MapPath(path));

                    gallery.Photo = FileName;

                }



                #endregion

                // An `Id` of 0 marks an entity that has not been inserted yet. After `SaveChanges`
                // it holds the key generated by the database, and the redirect uses that key to
                // reopen the gallery in edit mode, where items can be added.
                if (gallery.Id == 0)
                {

                    context.PhotoGalleries.Add(gallery);
                    context.SaveChanges();
                    TempData["Delete"] = "Delete";
                    AddToastMessage("Success", "Photogallery Added Successfully", Notification.ToastType.Success);
                    return RedirectToAction("AddEdit", new { id = gallery.Id });

                }

                else
                {
                    
                    // The edited gallery was loaded through the same context and is tracked, so
                    // `SaveChanges` writes the changed properties without calling `Add`.
                    context.SaveChanges();
                    AddToastMessage("Success", "Photogallery Edited Successfully", Notification.ToastType.Success);
                    return RedirectToAction("/Index");
                }


            }
            // This is reached only when model validation fails, and the form is shown again with
            // the posted values.
            AddToastMessage("Error", "Check Your from", Notification.ToastType.Error);
            return View(model);
        }
        /// <summary>
        /// Reads the file posted under the form field "Filedata" and answers 400 for a name that is
        /// not an image. The file is saved to disk before the gallery is looked up, and the new
        /// item has only `Image` set. The response is the public URL of the saved file, returned as
        /// plain text.
        /// </summary>
        public ActionResult Upload(int? id)
        {
            var file = Request.Files["Filedata"];
            if (!IsImageFile(file.FileName))
            {
                AddToastMessage("Error", "Only image files are allowed", Notification.ToastType.Error);
                return new HttpStatusCodeResult(400);
            }
            string fileName = FreeFileName("/Uploads/PhotoGallery/", file.FileName);
            string filePath = Server.MapPath("~/Uploads/PhotoGallery/" + fileName);

            file.SaveAs(filePath);
            TempData["Delete"] = "Delete";
           PhotoGallery gallery= context.PhotoGalleries.Find(id);
            gallery.PhotoGalleryItems.Add(new PhotoGalleryItem
            {
                Image = fileName
            });
            context.SaveChanges();

            return Content(Url.Content("~\\Uploads\\PhotoGallery\\" + fileName));
        }
        public ActionResult GetItemEditor()
        {
            // Returns an empty item editor so the page can add a new item row without a round trip
            // for data.
            return PartialView("~/Areas/Admin/Views/Shared/Editor/_AddEditItem.cshtml", new Item());
        }
        [HttpPost]
        public ActionResult EditPhotoGallary(PhotoGalleryModel model)
        {
            // Posted items are compared with stored ones. Items without an Id are new, stored
            // items whose Id was posted are updated, and stored items not posted are deleted. For
            // example, stored items 1, 2 and 3, with posted Ids 2 and 3 plus one row without an
            // Id, add one item, update items 2 and 3 and delete item 1.
            PhotoGallery gallery = context.PhotoGalleries.Where(p => p.Id == model.Id).FirstOrDefault();

            // A gallery whose item rows were all removed posts no Items.
            model.Items = model.Items ?? new List<Item>();
            if (model.Items != null)
            {
                var newItems = model.Items.Where(x => !x.Id.HasValue).ToList();
                var existItems = gallery.PhotoGalleryItems
                               .Where(dbItem => model.Items.Any(e => e.Id == dbItem.Id))
                               .ToList();
   
                // `deleteItems` is built before the new items are added to the collection, so the
                // new items never land in the delete list.
                var deleteItems = gallery.PhotoGalleryItems
                                            .Except(existItems)
                                            .ToList();
               
                foreach (var item in newItems)
                {
                    var photoGalleryItem = new PhotoGalleryItem()
                    {
                        Description = item.Description,
                        DescriptionAr = item.DescriptionAr,
                        PhotoGalleryId = model.Id
                  
                    };
                    // A new item is still added when it has no valid image, and its `Image` then
                    // stays unset.
                    if (item.ItemImage != null && item.ItemImage.ContentLength > 0 && IsImageFile(item.ItemImage.FileName))
                    {

                        string FileName = FreeFileName("/Uploads/PhotoGallery/", item.ItemImage.FileName);
                        string path = string.Format("/Uploads/PhotoGallery/{0}", FileName);
                        item.ItemImage.SaveAs(Server.MapPath(path));

                        photoGalleryItem.Image = FileName;

                    }
                    gallery.PhotoGalleryItems.Add(photoGalleryItem);
                }
               

                // update old item

                foreach (var item in existItems)
                {
                    // `SingleOrDefault` throws if the same Id is posted twice.
                    var editItem = model.Items.SingleOrDefault(x => x.Id == item.Id);
                    if (editItem != null)
                    {
                        item.Description = editItem.Description;
                        item.DescriptionAr = editItem.DescriptionAr;

                        // A replacement image is considered only when the posted item carries no
                        // `Photo` name.
                        if (editItem.Photo==null)
                        {
                            if (editItem.ItemImage != null && editItem.ItemImage.ContentLength > 0 && IsImageFile(editItem.ItemImage.FileName))
                            {

                                string FileName = FreeFileName("/Uploads/PhotoGallery/", editItem.ItemImage.FileName);
                                string path = string.Format("/Uploads/PhotoGallery/{0}", FileName);
                                editItem.ItemImage.SaveAs(Server.MapPath(path));

                                item.Image = FileName;

                            }
                        }

                    }
                   
                }
                // delete old item 
                if (deleteItems != null)
                    deleteItems.ForEach(item => context.PhotoGalleryItems.Remove(item));
            }
               



            // One `SaveChanges` commits the additions, edits and deletions together.
            context.SaveChanges();
            AddToastMessage("Error", "Photogallery updated successfully", Notification.ToastType.Success);
            return RedirectToAction("/Index");


        }
        /// <summary>
        /// Returns true when the directory already exists or was created, and false when creating
        /// it throws.
        /// </summary>
        private bool CreateFolderIfNeeded(string path)
        {
            bool result = true;
            if (!System.IO.Directory.Exists(path))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                catch (Exception)
                {
                    result = false;
                }
            }

            return result;
        }
        /// <summary>
        /// Requires an anti-forgery token. Any exception during lookup, removal or saving sends the
        /// user back to the list with a failure message.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            try
            {
                PhotoGallery gallery = context.PhotoGalleries.Where(p => p.Id == id).FirstOrDefault();
                context.PhotoGalleries.Remove(gallery);
                context.SaveChanges();
                AddToastMessage("Error", "gallery removed successfully", Notification.ToastType.Error);
                return RedirectToAction("/Index");
            }
            catch (Exception)
            {
                AddToastMessage("Error", "gallery could not be removed", Notification.ToastType.Error);
                return RedirectToAction("/Index");
            }


        }
    }
}
