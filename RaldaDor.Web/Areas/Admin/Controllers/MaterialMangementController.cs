/*
 * Admin-area MVC controller that lists, creates, edits and deletes Material records through the
 * `context` data context inherited from BaseController. Search feeds a paged, sortable JSON grid.
 * The GET AddEdit copies an entity into a MaterialModel, and the POST AddEdit validates the main
 * image, copies the fields back, saves any upload under /Uploads/Material/ and commits. Gallery
 * file names live on the entity as one comma-joined string, which EditPhotoGallary appends to and
 * DeletePhoto rebuilds after removing one entry by position. Whenever AddEdit renders its view, it
 * calls LoadLookups first so the product dropdown has items.
 */
#region

using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels;
using RaldaDor.Web.Areas.admin.DataModels.Models.Materials;
using RaldaDor.Web.Helpers.Notification;
using PagedList;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;

#endregion

namespace RaldaDor.Web.Areas.admin.Controllers
{
    /// <summary>
    /// Authorize restricts every action here to authenticated users.
    /// </summary>
    [Authorize]
    public class MaterialMangementController : BaseController
    {
        // GET: /admin/MaterialMangement/
        public ActionResult Index()
        {
            var model = new MaterialModel();

            AdminSetting(model);

            return View(model);
        }

        [HttpPost]
        public JsonResult Search(string Title, int jtStartIndex = 0, int jtPageSize = 20, string jtSorting = null)
        {
            // Lowering both sides makes the title filter case-insensitive, and a null or empty
            // Title matches every record; only Id and Title are projected.
            var Materials = context.Materials.Where(p =>
                                     string.IsNullOrEmpty(Title) || p.Title.ToLower().Contains(Title.ToLower())).Select(
                                         p => new MaterialModel { Id = p.Id, Title = p.Title });
            // The count is taken on the filtered set before paging, so with 45 matches,
            // jtStartIndex 40 and jtPageSize 20, five records return but TotalRecordCount is 45.
            var TotalRecords = Materials.Count();
            List<MaterialModel> records = new List<MaterialModel>();
            // jtSorting must match one of these strings exactly, such as "Title ASC"; null or any
            // other value falls through to Id descending. Each branch orders before Skip because
            // Entity Framework needs an ordered query to page.
            if (string.Equals(jtSorting, "Id ASC"))
            {
                records = Materials.OrderBy(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (string.Equals(jtSorting, "Id DESC"))
            {
                records = Materials.OrderByDescending(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (string.Equals(jtSorting, "Title ASC"))
            {
                records = Materials.OrderBy(item => item.Title).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (string.Equals(jtSorting, "Title DESC"))
            {
                records = Materials.OrderByDescending(item => item.Title).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else
            {
                records = Materials.OrderByDescending(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }

            return Json(new { Result = "OK", Records = records, TotalRecordCount = TotalRecords, JsonRequestBehavior.AllowGet });
        }

        /// <summary>
        /// ValidateInput(false) lets the posted fields carry HTML markup without request validation
        /// rejecting them; only TitleAr and DescriptionAr of the record with model.Id are changed.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult AddEditAr(MaterialModel model)
        {
            var material = context.Materials.Where(p => p.Id == model.Id).FirstOrDefault();
            material.TitleAr = model.TitleAr;
            material.DescriptionAr = model.DescriptionAr;

            context.SaveChanges();

            AddToastMessage("Error", "Product updated successfully", ToastType.Success);
            return RedirectToAction("/Index");
        }

        public ActionResult AddEdit(int? id)
        {
            var model = new MaterialModel();
            // A null id or one at or below zero gives a blank model for creating; a positive id
            // with no matching record returns 404.
            if (id.HasValue && id.Value > 0)
            {
                var material = context.Materials.Where(d => d.Id == id).FirstOrDefault();
                if (material == null)
                    return HttpNotFound();
                model.Id = material.Id;
                model.Title = material.Title;
                model.TitleAr = material.TitleAr;
                model.Description = material.Description;
                model.DescriptionAr = material.DescriptionAr;

                model.MainPhoto = material.Image;
                model.ProductId = material.ProductId;
                model.Color = material.Color;
                model.Type = material.Type;
                // The gallery string splits in stored order, so "a.jpg,b.jpg" becomes
                // ["a.jpg","b.jpg"], and position 1 is the same b.jpg that DeletePhoto removes for
                // Index 1.
                if (material.PhotoGallery != null)
                    model.PhotosUpload = material.PhotoGallery.Split(',').ToList();

                LoadLookups(model);
                AdminSetting(model);
                return View(model);
            }
            else
            {
                model = new MaterialModel();
                LoadLookups(model);
                AdminSetting(model);
                return View(model);
            }
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult AddEdit(MaterialModel model, IEnumerable<HttpPostedFileBase> files, string[] SelectedProducts)
        {
            if (ModelState.IsValid)
            {
                // With no new upload, an existing MainPhoto must already be set. With an upload
                // that has content, its name must pass IsImageFile.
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

                Material material = null;
                // A positive Id loads the stored record. Otherwise a new entity keeps Id 0, which
                // later selects insert over update.
                if (model.Id.HasValue && model.Id.Value > 0)
                {
                    material = context.Materials.Where(p => p.Id == model.Id).FirstOrDefault();
                }
                else
                    material = new Material();

                material.Title = model.Title;
                material.Description = model.Description;



                material.Color = model.Color;
                material.Type = model.Type;

                // A null ProductId leaves the stored link alone. The -1 placeholder from
                // LoadLookups clears it, and any other value is assigned, so -1 gives null and 7
                // gives 7.
                if (model.ProductId != null)
                    material.ProductId = model.ProductId != -1 ? model.ProductId : null;

                if (model.MainImage != null && model.MainImage.ContentLength > 0)
                {
                    // Only the bare file name is stored on the entity, so readers must prefix
                    // /Uploads/Material/. Server.MapPath turns that virtual path into the physical
                    // location for SaveAs.
                    var fileName = FreeFileName("/Uploads/Material/", model.MainImage.FileName);
                    var path = string.Format("/Uploads/Material/{0}", fileName);
                    model.MainImage.SaveAs(Server.MapPath(path));
                    material.Image = fileName;
                }

                // After the insert's SaveChanges, the entity's Id is used to redirect to its own
                // edit page, where the gallery can then be managed.
                if (material.Id == 0)
                {
                    context.Materials.Add(material);
                    context.SaveChanges();

                    // TempData lasts only until the next request, here the redirected AddEdit.
                    TempData["Delete"] = "Delete";

                    AddToastMessage("Success", "Material Added Successfully", ToastType.Success);
                    return RedirectToAction("AddEdit", new
                    {
                        id = material.Id
                    });
                }
                else
                {
                    context.SaveChanges();

                    AddToastMessage("Success", "Material Edited Successfully", ToastType.Success);
                    return RedirectToAction("/Index");
                }
            }
            else
            {
                // Every model-state error message is gathered and joined with <br /> into a single
                // toast.
                var errors = new List<string>();
                foreach (ModelState modelState in ModelState.Values)
                {
                    foreach (ModelError error in modelState.Errors)
                    {
                        errors.Add(error.ErrorMessage);
                    }
                }
                AddToastMessage("Error", string.Join("<br />", errors.ToArray()), ToastType.Error);
                LoadLookups(model);
                return View(model);
            }
        }


        [HttpPost]
        public ActionResult EditPhotoGallary(MaterialModel model, IEnumerable<HttpPostedFileBase> files)
        {

            var material = context.Materials.Where(p => p.Id == model.Id).FirstOrDefault();
            //setting
            var setting = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
            model.ENCompanyName = setting.EnCompanyName;

            string fileNames = "";
            // files is null when nothing was posted. Null entries and names that fail IsImageFile
            // are skipped before anything is written to disk.
            if (files != null)
            {
                foreach (var file in files)
                {
                    if (file == null)
                        continue;
                    var fileName = FreeFileName("/Uploads/Material/", file.FileName);
                    if (!IsImageFile(fileName))
                        continue;
                    var path = string.Format("/Uploads/Material/{0}", fileName);
                    file.SaveAs(Server.MapPath(path));

                    // Names are joined with commas and no trailing separator, so uploads x.jpg and
                    // y.jpg give "x.jpg,y.jpg".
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


            // An empty gallery takes the new list as is. Otherwise a comma and the new names are
            // appended only when something was uploaded, so "a.jpg" plus "x.jpg,y.jpg" becomes
            // "a.jpg,x.jpg,y.jpg".
            if (material.PhotoGallery == null || material.PhotoGallery == "")
                material.PhotoGallery = fileNames;
            else if (fileNames != "")
                material.PhotoGallery = material.PhotoGallery + "," + fileNames;

            context.SaveChanges();


            
            AddToastMessage("Error", "Material updated successfully", ToastType.Success);
            return RedirectToAction("/Index");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            

            // Find looks the record up by primary key; a missing id returns 404 instead of a JSON
            // result.
            var material = context.Materials.Find(id);
            if (material == null)
                return HttpNotFound();
            context.Materials.Remove(material);
            context.SaveChanges();

            // The reply carries s = true and the removed entity under p.
            return Json(new { s = true, p = material }, JsonRequestBehavior.AllowGet);

        }


        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult DeletePhoto(int Id, int Index)
        {
            var material = context.Materials.Where(f => f.Id == Id).SingleOrDefault();

            // Index is a zero-based position in the split list. RemoveAt throws
            // ArgumentOutOfRangeException when Index is negative or not below the count.
            List<string> list = material.PhotoGallery.Split(',').ToList();

            list.RemoveAt(Index);
            var names = "";
            // The rest are rejoined with commas, so "a,b,c" with Index 1 becomes "a,c", and
            // removing the only entry leaves "". Only the stored name goes; the file stays in
            // /Uploads/Material/.
            foreach (var item in list)
            {
                if (names == "")
                {
                    names = item;
                }
                else
                {
                    names = names + "," + item;
                }
            }

            material.PhotoGallery = names;

            context.SaveChanges();

            TempData["Delete"] = "Delete";

            return RedirectToAction("AddEdit", "MaterialMangement", new
            {
                id = Id
            });
        }

        private static string ConvertStringArrayToString(string[] array)
        {
            // Concatenate all the elements into a StringBuilder.
            StringBuilder builder = new StringBuilder();
            // Every element is followed by a comma, so ["a","","b"] yields "a,,b,", and an empty
            // element adds only its comma.
            foreach (string value in array)
            {
                if (value != "")
                    builder.Append(value);
                builder.Append(',');
            }
            return builder.ToString();

        }

        void LoadLookups(MaterialModel model)
        {
            // Products are loaded with ToList before the projection because a statement-bodied
            // lambda cannot be translated into a database query, so the mapping runs in memory.
            var products = context.Products.ToList().Select(c =>
            {
                var p = new BaseObject();
                p.Id = c.Id;
                p.Name = c.Title;
                return p;
            });

            model.ProductList = new List<BaseObject>();
            // The -1 placeholder goes first, and that value is what the POST AddEdit treats as
            // clearing the product link.
            model.ProductList.Add(new BaseObject
            {
                Id = -1,
                Name = "Select Product"
            });
            model.ProductList.AddRange(products.ToList());
        }
    }
}
