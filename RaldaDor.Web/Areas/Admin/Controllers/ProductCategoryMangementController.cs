/*
 * Admin pages for product categories, open only to authorized users, all working through the
 * shared context and helpers of BaseController. Search answers a paged, sorted grid request with
 * JSON. The GET AddEdit copies a stored category into the model, and the POST AddEdit checks the
 * image, creates or updates the category, keeps the parent's comma-separated ChildList in step and
 * saves any upload before redirecting to Index. AddEditAr writes only the two fields ending in Ar.
 * Delete returns JSON, and LoadLookups fills the parent list used by both AddEdit actions.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels;
using RaldaDor.Web.Areas.admin.DataModels.Models.Products;
using RaldaDor.Web.Helpers.Notification;

#endregion end

namespace RaldaDor.Web.Areas.admin.Controllers
{
    [Authorize]
    public class ProductCategoryMangementController : BaseController
    {
        public ActionResult Index()
        {
            var model = new ProductCategoryModel();
            AdminSetting(model);
            return View(model);
        }

        [HttpPost]
        public JsonResult Search(string Title, int jtStartIndex = 0, int jtPageSize = 20, string jtSorting = null)
        {
            // The query is only composed here and runs later. Both sides are lowered, so the
            // filter ignores case, and an empty or null Title matches every category.
            var categories = context.ProductCategories
                .Where(p => string.IsNullOrEmpty(Title) ||
                            p.Title.ToLower().Contains(Title.ToLower()))
                .Select(p => new ProductCategoryModel
                {
                    Id = p.Id,
                    Title = p.Title
                });
            // Counted before paging, so TotalRecordCount covers every match, not just the returned
            // page.
            var count = categories.Count();
            var records = new List<ProductCategoryModel>();
            // Null becomes empty so the Equals calls below cannot throw, and it then falls to the
            // default order.
            jtSorting = jtSorting ?? string.Empty;

            // Only exact strings match. For example, "Title ASC" with jtStartIndex 40 and
            // jtPageSize 20 returns matches 41 to 60 by title.
            if (jtSorting.Equals("Id ASC"))
            {
                records = categories.OrderBy(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("Id DESC"))
            {
                records =
                    categories.OrderByDescending(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("Title ASC"))
            {
                records =
                    categories.OrderBy(item => item.Title).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("Title DESC"))
            {
                records =
                    categories.OrderByDescending(item => item.Title).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else
            {
                // Any other value, including empty, orders by Id descending.
                records =
                    categories.OrderByDescending(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            // Result, Records and TotalRecordCount form the JSON reply to the grid.
            return Json(new { Result = "OK", Records = records, TotalRecordCount = count });
        }

        #region Add Edit Category
        public ActionResult AddEdit(int? Id)
        {
            var model = new ProductCategoryModel();
            // A null or non-positive Id leaves an empty model, which is used to add a new
            // category.
            if (Id.HasValue && Id.Value > 0)
            {
                var category = context.ProductCategories.Where(x => x.Id == Id.Value).FirstOrDefault();
                if (category == null)
                    return HttpNotFound();

                model.Id = category.Id;
                model.Title = category.Title;
                model.TitleAr = category.TitleAr;
                model.Description = category.Description;
                model.DescriptionAr = category.DescriptionAr;

                // The stored file name goes into MainPhoto, so the POST can tell that an image
                // already exists.
                model.MainPhoto = category.Image;
                model.ParentId = category.ParentId;
            }

            AdminSetting(model);

            // Fills the parent list for the view's dropdown.
            LoadLookups(model);

            return View(model);
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult AddEditAr(ProductCategoryModel model)
        {
            // Only TitleAr and DescriptionAr are copied, so the other fields keep their stored
            // values.
            var category = context.ProductCategories.Where(p => p.Id == model.Id).FirstOrDefault();
            category.TitleAr = model.TitleAr;
            category.DescriptionAr = model.DescriptionAr;

            context.SaveChanges();
            AddToastMessage("Error", "Product updated successfully", ToastType.Success);

            return RedirectToAction("/Index");
        }
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult AddEdit(ProductCategoryModel model, IEnumerable<HttpPostedFileBase> files)
        {

            if (ModelState.IsValid)
            {
                // An image is required: with no upload, a MainPhoto must already be set. An upload
                // must map by its extension to an "image/" type, so "a.png" passes as image/png. A
                // zero-length upload skips this check and is not saved later.
                if (model.MainImage == null)
                {
                    if (string.IsNullOrEmpty(model.MainPhoto))
                    {
                        AddToastMessage("Error", "Image are required", ToastType.Error);
                        LoadLookups(model);
                        return View(model);
                    }
                }
                else if (model.MainImage.ContentLength > 0 &&
                         !MimeMapping.GetMimeMapping(Path.GetFileName(model.MainImage.FileName))
                             .StartsWith("image/", StringComparison.OrdinalIgnoreCase))
                {
                    AddToastMessage("Error", "Image file type is not supported", ToastType.Error);
                    LoadLookups(model);
                    return View(model);
                }

                ProductCategory item = null;
                // A positive Id edits the tracked stored entity. Otherwise a new one is built.
                if (model.Id > 0)
                {
                    item = context.ProductCategories.Where(p => p.Id == model.Id).FirstOrDefault();
                }
                else
                    item = new ProductCategory();

                item.Title = model.Title;
                item.Description = model.Description;

                // -1 is the "No Parent" entry from LoadLookups and is stored as ParentId 0. A null
                // ParentId leaves the current value untouched.
                if (model.ParentId != null && model.ParentId != -1)
                {
                    item.ParentId = model.ParentId;

                    var parent = context.ProductCategories.FirstOrDefault(x => x.Id == model.ParentId);
                    if (parent != null)
                    {
                        if (parent.ChildList != null)
                        {
                            // ChildList holds child titles joined by commas. A title is appended
                            // only when absent, so "Rings,Chains" plus "Bracelets" becomes
                            // "Rings,Chains,Bracelets".
                            IList<string> oldChildList = parent.ChildList.Split(',').ToList();

                            if (!oldChildList.Contains(model.Title))
                            {
                                parent.ChildList = parent.ChildList + "," + model.Title;
                            }

                        }
                        else
                        {
                            parent.ChildList = model.Title;
                        }
                    }
                }
                else if (model.ParentId != null) item.ParentId = 0;

                // FreeFileName is given the upload folder and the original name. Only the
                // resulting file name is stored in Image, and the folder is added back when the
                // path is built.
                if (model.MainImage != null && model.MainImage.ContentLength > 0)
                {
                    //Save Main image
                    string fileName = FreeFileName("/Uploads/ProductCategory/", model.MainImage.FileName);
                    string savedFileName = string.Format("/Uploads/ProductCategory/{0}", fileName);
                    model.MainImage.SaveAs(Server.MapPath(savedFileName));
                    item.Image = fileName;
                }


                // A new entity needs Add before SaveChanges. An edited one is already tracked, so
                // saving is enough.
                if (item.Id == 0)
                {
                    context.ProductCategories.Add(item);
                    context.SaveChanges();

                    AddToastMessage("Success", "Product Category Added Successfully", ToastType.Success);
                }
                else
                {
                    context.SaveChanges();
                    AddToastMessage("Success", "Product Category Edited Successfully", ToastType.Success);
                }

                return RedirectToAction("/Index");
            }

            // When the model is invalid, every error message is joined with line breaks into one
            // toast, and the form is shown again with its lookups.
            AdminSetting(model);
            LoadLookups(model);

            List<string> errorMessages = new List<string>();
            foreach (var state in ModelState.Values)
            {
                foreach (var error in state.Errors)
                {
                    errorMessages.Add(error.ErrorMessage);
                }
            }

            AddToastMessage("Error", string.Join("<br />", errorMessages.ToArray()), ToastType.Error);
            return View(model);
        }
        #endregion

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // Find looks up by key, and a missing id gives 404.
            var category = context.ProductCategories.Find(id);
            if (category == null)
                return HttpNotFound();

            context.ProductCategories.Remove(category);

            context.SaveChanges();

            // The removed entity is echoed back in the JSON.
            return Json(new { Success = true, ProductCategory = category }, JsonRequestBehavior.AllowGet);
        }


        private void LoadLookups(ProductCategoryModel model)
        {
            // ToList loads every category before projecting, so all of them are offered as
            // parents.
            var productCategoryList = context.ProductCategories.ToList().Select(c => new BaseObject
            {
                Id = c.Id,
                Name = c.Title
            });

            model.ProductCategoryList = new List<BaseObject>();
            // The -1 sentinel comes first and matches the check in the POST AddEdit.
            model.ProductCategoryList.Add(new BaseObject { Id = -1, Name = "No Parent" });
            model.ProductCategoryList.AddRange(productCategoryList.ToList());
        }
    }
}
