/*
 * Admin back end for products, serving a grid search, a create/edit form, and separate posts for
 * Arabic text, gallery uploads and photo removal. Every action reads and writes through the shared
 * context inherited from BaseController and persists with SaveChanges. A new product must be saved
 * through the AddEdit post first, because the gallery and Arabic posts look up an existing product
 * by model.Id. Gallery photos live in one comma-separated PhotoGallery string, which AddEdit
 * splits for display and the gallery and delete actions rebuild.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using System.Web.Mvc;
using System.Data.Entity;
using PagedList;
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.DataModels;
using Models = RaldaDor.Web.Areas.admin.DataModels.Models;

namespace RaldaDor.Web.Areas.admin.Controllers
{
    /// <summary>
    /// Applies to every action here, so each one requires an authenticated user.
    /// </summary>
    [Authorize]
    public class ProductMangementController : BaseController
    {
        // GET: /admin/ProductMangement/
        public ActionResult Index()
        {
            var model = new Models.Products.ProductModel();
            AdminSetting(model);
            return View(model);
        }

        [HttpPost]
        public JsonResult Search(string Title, int jtStartIndex = 0, int jtPageSize = 20, string jtSorting = null)
        {
            // An empty or null Title matches everything; otherwise both sides are lower-cased, so
            // "lamp" matches "Desk LAMP". The query is still deferred here.
            var elements = context.Products.Where(p => string.IsNullOrEmpty(Title) || p.Title.ToLower().Contains(Title.ToLower())).Select(p => new Models.Products.ProductModel
            {
                Id = p.Id,
                Title = p.Title,
                ProductCategory=p.ProductCategory.Title
            });

            // Counted before paging so TotalRecordCount is the whole filtered set, not the size of
            // one page.
            int numberOfRecords = elements.Count();
            var result = new List<Models.Products.ProductModel>();
            // A null sort key becomes empty so the Equals calls below cannot throw; any
            // unrecognised key falls to the final else.
            jtSorting = jtSorting ?? string.Empty;
            if (jtSorting.Equals("Id ASC"))
            {
                // Skip and Take page the sorted set, for example jtStartIndex 40 with jtPageSize
                // 20 returns the 41st to 60th rows.
                result = elements.OrderBy(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("Id DESC"))
            {
                result = elements.OrderByDescending(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("Title ASC"))
            {
                result = elements.OrderBy(item => item.Title).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("Title DESC"))
            {
                result = elements.OrderByDescending(item => item.Title).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("ProductCategory ASC"))
            {
                result = elements.OrderBy(item => item.ProductCategory).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("ProductCategory DESC"))
            {
                result = elements.OrderByDescending(item => item.ProductCategory).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else
            {
                // Default order is newest Id first, used when no sort or an unknown sort string is
                // sent.
                result = elements.OrderByDescending(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }

            return Json(new { Result = "OK", Records = result, TotalRecordCount = numberOfRecords, JsonRequestBehavior.DenyGet });
        }

        public ActionResult AddEdit(int? id)
        {
            Models.Products.ProductModel model = new Models.Products.ProductModel();
            // A null, zero or negative id opens an empty create form; a positive id that matches
            // no row returns 404.
            if (id != null && id > 0)
            {
                var product = context.Products.Where(d => d.Id == id).FirstOrDefault();
                if (product == null)
                    return HttpNotFound();

                model.Id = product.Id;
                model.Title = product.Title;
                model.TitleAr = product.TitleAr;
                model.Description = product.Description;
                model.DescriptionAr = product.DescriptionAr;
                model.ShortDescription = product.ShortDescription;
                model.ShortDescriptionAr = product.ShortDescriptionAr;
                model.MainPhoto = product.MainImage;
                model.ProductCategoryId = product.CategoryId;
                model.Featured = product.Featured;
                if (product.PhotoGallery != null)
                    model.PhotosUpload = product.PhotoGallery.Split(',').ToList();
                AdminSetting(model);
                LoadLookups(model);
                return View(model);
            }
            else
            {
                model = new Models.Products.ProductModel();
                AdminSetting(model);

                LoadLookups(model);
                return View(model);
            }
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult AddEdit(Models.Products.ProductModel model, IEnumerable<HttpPostedFileBase> files, string[] SelectedProducts)
        {
            if (ModelState.IsValid)
            {

                // A main image is required: either a new upload or an existing MainPhoto name
                // posted back from the edit form.
                if (model.MainImage == null)
                {
                    if (string.IsNullOrEmpty(model.MainPhoto))
                    {
                        AddToastMessage("Error", "Image are required", Web.Helpers.Notification.ToastType.Error);
                        LoadLookups(model);
                        return View(model);
                    }
                }
                else if (model.MainImage.ContentLength > 0 && !IsImageFile(model.MainImage.FileName))
                {
                    AddToastMessage("Error", "Only image files are allowed", Web.Helpers.Notification.ToastType.Error);
                    LoadLookups(model);
                    return View(model);
                }

                Product product = null;

                // For an edit the product is loaded and tracked by the context, so assigning its
                // properties is enough for SaveChanges to persist them.
                if (model.Id > 0)
                {
                    product = context.Products.Where(p => p.Id == model.Id).FirstOrDefault();
                }
                else
                    product = new Product();
                product.Title = model.Title;
                product.Description = model.Description;
                product.ShortDescription = model.ShortDescription;
                product.Featured = model.Featured;
                // A null category leaves the stored CategoryId unchanged instead of clearing it.
                if (model.ProductCategoryId != null)
                    product.CategoryId = model.ProductCategoryId;

                #region save main photo to physical location

                if (model.MainImage != null)
                {
                    if (model.MainImage.ContentLength > 0)
                    {
                        // The file is saved under the name FreeFileName returns for the upload
                        // folder, and only that bare name is stored on the product, not the path.
                        var fileNameMain = FreeFileName("/Uploads/Product/", model.MainImage.FileName);
                        var pathMain = "/Uploads/Product/" + fileNameMain;
                        model.MainImage.SaveAs(Server.MapPath(pathMain));
                        product.MainImage = fileNameMain;
                    }
                }

                #endregion

                // A new Product keeps Id 0 until SaveChanges, which is how a create is told apart
                // from an edit here.
                if (product.Id == 0)
                {
                    context.Products.Add(product);
                    context.SaveChanges();
                    TempData["Delete"] = "Delete";
                    AddToastMessage("Success", "Product Added Successfully", Web.Helpers.Notification.ToastType.Success);
                    // Redirects back to the form with the new Id so the gallery and Arabic forms,
                    // which need an existing product, can be used next.
                    return RedirectToAction("AddEdit", new { id = product.Id });

                }
                else
                {
                    context.SaveChanges();
                    AddToastMessage("Success", "Product Edited Successfully", Web.Helpers.Notification.ToastType.Success);
                    return RedirectToAction("/Index");
                }

            }
            else
            {
                // Collects every validation message from all fields into one toast, joined with
                // HTML line breaks.
                List<string> errors = new List<string>();
                // You will get your model errors here
                foreach (var value in ModelState.Values)
                {
                    foreach (var error in value.Errors)
                    {
                        errors.Add(error.ErrorMessage);
                    }
                }
                AddToastMessage("Error", string.Join("<br />", errors.ToArray()), Web.Helpers.Notification.ToastType.Error);
                LoadLookups(model);
                AdminSetting(model);
                return View(model);
            }
        }

        [HttpPost]
        public ActionResult EditPhotoGallary(Models.Products.ProductModel model, IEnumerable<HttpPostedFileBase> files)
        {

            // Requires model.Id to match an existing product; the new file names are appended to
            // its gallery string.
            var product = context.Products.Where(p => p.Id == model.Id).FirstOrDefault();
            string fileNames = "";
            if (files != null)
            {
                foreach (var file in files)
                {
                    if (file == null)
                        continue;

                    var fileName = FreeFileName("/Uploads/Product/", file.FileName);
                    // The check runs on the chosen name; null entries and files it rejects are
                    // skipped without an error.
                    if (!IsImageFile(fileName))
                        continue;
                    var path = "/Uploads/Product/" + fileName;
                    file.SaveAs(Server.MapPath(path));

                    // Builds a comma list with no leading comma, for example "b.jpg,c.jpg".
                    if (fileNames == "")
                    {
                        fileNames = fileName;
                    }
                    else
                    {
                        fileNames = fileNames + "," + fileName;
                    }
                }

            }
            // An empty gallery takes the new list as is; otherwise it is appended, so "a.jpg" plus
            // "b.jpg,c.jpg" becomes "a.jpg,b.jpg,c.jpg". With no accepted files the gallery stays
            // as it was.
            if (product.PhotoGallery == null || product.PhotoGallery == "")
                product.PhotoGallery = fileNames;
            else if (fileNames != "")
                product.PhotoGallery = product.PhotoGallery + "," + fileNames;
            context.SaveChanges();
            AddToastMessage("Success", "Product updated successfully", Web.Helpers.Notification.ToastType.Success);
            return RedirectToAction("/Index");
        }
        
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult AddEditAr(Models.Products.ProductModel model)
        {
            // Only the Arabic title and descriptions are updated here; the AddEdit post writes
            // only the other text fields.
            var product = context.Products.Where(p => p.Id == model.Id).FirstOrDefault();
            product.TitleAr = model.TitleAr;
            product.DescriptionAr = model.DescriptionAr;
            product.ShortDescriptionAr = model.ShortDescriptionAr;
            context.SaveChanges();
            AddToastMessage("Success", "Product updated successfully", Web.Helpers.Notification.ToastType.Success);
            return RedirectToAction("/Index");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // Find looks up by primary key; the removed entity is returned in the JSON body.
            Product product = context.Products.Find(id);
            if (product == null)
                return HttpNotFound();
            context.Products.Remove(product);
            context.SaveChanges();
            return Json(new { Result = true, Record = product }, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult DeletePhoto(int Id, int Index)
        {
            var item = context.Products.SingleOrDefault(f => f.Id == Id);
            // Index is the zero-based position in the split gallery; a value outside 0 to count
            // minus 1 makes RemoveAt throw ArgumentOutOfRangeException.
            List<string> imageList = item.PhotoGallery.Split(',').ToList();
            imageList.RemoveAt(Index);
            string photo = "";
            // Rejoins the remaining names with commas, for example "a,b,c" with Index 1 gives
            // "a,c"; removing the last photo leaves an empty string.
            foreach (string s in imageList)
            {
                if (photo == "")
                {
                    photo = s;
                }
                else
                {
                    photo = photo + "," + s;
                }

            }
            item.PhotoGallery = photo;

            context.SaveChanges();
            TempData["Delete"] = "Delete";
            // Returns to the edit form of the same product so the shortened gallery is shown.
            return RedirectToAction("AddEdit", "ProductMangement", new { Id = Id });
        }

        private static String ConvertStringArrayToString(string[] array)
        {
            // Concatenate all the elements into a StringBuilder.
            StringBuilder builder = new StringBuilder();
            // Appends a comma after every element, empty ones included, so ["a","","b"] gives
            // "a,,b," with a trailing comma.
            foreach (string value in array)
            {
                if (value != "")
                    builder.Append(value);
                builder.Append(',');

            }
            return builder.ToString();
        }
        private void LoadLookups(Models.Products.ProductModel model)
        {
            // ToList runs the query first, so the statement-bodied projection runs in memory; a
            // lambda with a statement body cannot be turned into a LINQ to Entities query.
            IEnumerable<Models.FrameWorkModels.BaseObject> productCategoryList = context.ProductCategories.ToList().Select((c) =>
            {
                Models.FrameWorkModels.BaseObject obj = new Models.FrameWorkModels.BaseObject();
                obj.Id = c.Id;
                obj.Name = c.Title;
                return obj;
            });


            model.ProductCategoryList = new List<Models.FrameWorkModels.BaseObject>();
            // The placeholder with Id -1 is always first, ahead of the real categories in the
            // order the query returns them.
            model.ProductCategoryList.Add(new Models.FrameWorkModels.BaseObject { Id = -1, Name = "Select Product Category" });
            model.ProductCategoryList.AddRange(productCategoryList.ToList());
        }
    }
}
