/*
 * Lets administrators list, create, edit and delete project records through the data context. Each
 * project has a main image and a photo gallery, and uploaded files are saved under
 * /Uploads/Project/. Index renders the page, and its grid calls Search for filtered, sorted and
 * paged JSON rows. AddEdit loads a ProjectModel for an existing or new project; its POST saves the
 * English fields and the main image, AddEditAr saves the Arabic fields, and EditPhotoGallary
 * appends images. The gallery is one comma-joined string of file names, so AddEdit and DeletePhoto
 * both split it on commas and identify photos by position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.DataModels.Models.Projects;
using RaldaDor.Web.Helpers;
using Notification = RaldaDor.Web.Helpers.Notification;

namespace RaldaDor.Web.Areas.admin.Controllers
{
    [Authorize]
    public class ProjectMangementController : BaseController
    {

        /// <summary>
        /// Starts with an empty model that only carries admin settings and the category list; the
        /// rows themselves come from Search.
        /// </summary>
        public ActionResult Index()
        {
            var model = new ProjectModel();
            AdminSetting(model);
            LoadLookups(model);

            return View(model);
        }


        [HttpPost]
        public JsonResult Search(string Title, int? ProjectCategoryId, int jtStartIndex = 0, int jtPageSize = 20, string jtSorting = null)
        {
            // The query stays deferred here; it runs against the database only at Count and ToList
            // below.
            var result = context.Projects.Where(p => string.IsNullOrEmpty(Title) || p.Title.ToLower().Contains(Title.ToLower()))
             .Where(p => !ProjectCategoryId.HasValue || p.ProjectCategory.Id == ProjectCategoryId)
                .Select(p => new ProjectModel
                {
                    Id = p.Id,
                    Title = p.Title,
                    ProjectCategory = p.ProjectCategory.Title
                });


            var count = result.Count();
            var records = new List<ProjectModel>();
            // A null sort string becomes empty so the Equals calls below cannot throw, and it then
            // falls through to the default order.
            jtSorting = jtSorting ?? string.Empty;

            // Only these six exact strings, field name plus " ASC" or " DESC", are recognised;
            // anything else sorts by Id descending.
            if (jtSorting.Equals("Id ASC"))
            {
                records = result.OrderBy(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("Id DESC"))
            {
                records = result.OrderByDescending(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("Title ASC"))
            {
                records = result.OrderBy(item => item.Title).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("Title DESC"))
            {
                records = result.OrderByDescending(item => item.Title).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("ProjectCategory ASC"))
            {
                records = result.OrderBy(item => item.ProjectCategory).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else if (jtSorting.Equals("ProjectCategory DESC"))
            {
                records = result.OrderByDescending(item => item.ProjectCategory).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            else
            {
                records = result.OrderByDescending(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            return Json(new { Result = "OK", Records = records, TotalRecordCount = count, JsonRequestBehavior.AllowGet });

        }
        /// <summary>
        /// For an id above zero, copies the stored project into the model and returns 404 when no
        /// project has that id. Any other id yields a blank model. Both paths end by applying admin
        /// settings and loading the category list.
        /// </summary>
        public ActionResult AddEdit(int? id)
        {
            var model = new ProjectModel();
            if (id.HasValue && id.Value > 0)
            {
                // The footer image comes from the settings row whose Id is 1.
                var setting = context.Settings.Where(x => x.Id == 1).FirstOrDefault();
                var Project = context.Projects.Where(d => d.Id == id).FirstOrDefault();
                if (Project == null)
                    return HttpNotFound();
                model.Id = Project.Id;
                model.Title = Project.Title;
                model.TitleAr = Project.TitleAr;
                model.Description = Project.Description;
                model.DescriptionAr = Project.DescriptionAr;
                model.YouTubeLink = Project.YoutubeLink;
                model.ShortDescription = Project.ShortDescription;
                model.ShortDescriptionAr = Project.ShortDescriptionAr;
                model.MainPhoto = Project.MainImage;
                model.ProjectCategoryId = Project.CategoryId;
                model.Featured = Project.Featured;
                model.Footer_Image = setting.Project_Footer;


                // Splitting keeps the stored order, so "a.jpg,b.jpg" gives positions 0 and 1;
                // DeletePhoto's Index refers to these positions.
                if (Project.PhotoGallery != null)
                    model.PhotosUpload = Project.PhotoGallery.Split(',').ToList();
                LoadLookups(model);
            }
            else
            {
                model = new ProjectModel();
                AdminSetting(model);
                LoadLookups(model);
            }
            AdminSetting(model);
            LoadLookups(model);

            return View(model);
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult AddEdit(ProjectModel model)
        {
            if (ModelState.IsValid)
            {
                // If no new file is uploaded, an existing MainPhoto name is required. If a file is
                // uploaded, its name must pass IsImageFile. Either failure redisplays the form.
                if (model.MainImage == null)
                {
                    if (String.IsNullOrEmpty(model.MainPhoto))
                    {
                        AddToastMessage("Error", "Image are required", Notification.ToastType.Error);
                        LoadLookups(model);
                        return View(model);
                    }
                }
                else if (model.MainImage.ContentLength > 0 && !IsImageFile(model.MainImage.FileName))
                {
                    AddToastMessage("Error", "Only image files are allowed", Notification.ToastType.Error);
                    LoadLookups(model);
                    return View(model);
                }
                RaldaDor.DAL.Project Project = null;

                // An Id above zero edits the tracked entity; otherwise a new entity is built and
                // added further down.
                if (model.Id > 0)
                {
                    Project = context.Projects.Where(p => p.Id == model.Id).FirstOrDefault();
                }
                else
                    Project = new RaldaDor.DAL.Project();

                // Only the English fields are copied here; the Arabic ones are written by
                // AddEditAr.
                Project.Title = model.Title;
                Project.Description = model.Description;
                Project.YoutubeLink = model.YouTubeLink;
                Project.ShortDescription = model.ShortDescription;
                Project.Featured = model.Featured;

                // A null category, as sent by the placeholder entry, keeps the project's current
                // category.
                if (model.ProjectCategoryId != null)
                    Project.CategoryId = model.ProjectCategoryId;

                // save main image
                if (model.MainImage != null && model.MainImage.ContentLength > 0)
                {
                    // Only the bare file name is stored; the folder is rebuilt when the path is
                    // needed, and Server.MapPath turns that virtual path into a disk path.
                    var fileName = FreeFileName("/Uploads/Project/", model.MainImage.FileName);
                    var path = string.Format("/Uploads/Project/{0}", fileName);
                    model.MainImage.SaveAs(Server.MapPath(path));
                    Project.MainImage = fileName;
              
                }
                // An Id of 0 means a new project. After SaveChanges the generated key is filled
                // in, so the redirect opens the edit page of the project just created.
                if (Project.Id == 0)
                {
                    context.Projects.Add(Project);
                    context.SaveChanges();
                    // DeletePhoto sets the same TempData flag before it also redirects to AddEdit.
                    TempData["Delete"] = "Delete";
                    AddToastMessage("Success", "Project Added Successfully", Notification.ToastType.Success);
                    return RedirectToAction("AddEdit", new { id = Project.Id });

                }
                else
                {
                    // The loaded entity is tracked by the context, so saving writes the assigned
                    // fields without any extra call.
                    context.SaveChanges();
                    AddToastMessage("Success", "Project Edited Successfully", Notification.ToastType.Success);
                    return RedirectToAction("/Index");
                }
            }
            else
            {
                // Collects every validation message into one toast, separated by HTML line breaks.
                var allErrors = new List<string>();
                foreach (var modelState in ModelState.Values)
                {
                    foreach (var error in modelState.Errors)
                    {
                        allErrors.Add(error.ErrorMessage);
                    }
                }
                AddToastMessage("Error", String.Join("<br />", allErrors.ToArray()), Notification.ToastType.Error);
                LoadLookups(model);
                return View(model);
            }

        }


        [HttpPost]
        [ValidateInput(false)]
        public ActionResult AddEditAr(ProjectModel model)
        {
            // Touches only the three Arabic fields of the project with the posted Id.
            var Project = context.Projects.Where(p => p.Id == model.Id).FirstOrDefault();

            Project.TitleAr = model.TitleAr;
            Project.DescriptionAr = model.DescriptionAr;
            Project.ShortDescriptionAr = model.ShortDescriptionAr;

            context.SaveChanges();

            AddToastMessage("Error", "Product updated successfully", Notification.ToastType.Success);
            return RedirectToAction("/Index");
        }

        [HttpPost]
        public ActionResult EditPhotoGallary(ProjectModel model, IEnumerable<HttpPostedFileBase> files)
        {
            var Project = context.Projects.Where(p => p.Id == model.Id).FirstOrDefault();
            string names = "";
            if (files != null)
            {
                foreach (var item in files)
                {
                    if (item == null || !IsImageFile(item.FileName))
                        continue;
                    var fileName = FreeFileName("/Uploads/Project/", item.FileName);
                    var path = string.Format("/Uploads/Project/{0}", fileName);
                    item.SaveAs(Server.MapPath(path));
                    if (names == "")
                    {
                        names = fileName;
                    }
                    else
                    {
                        names = names + "," + fileName;
                    }
                }
            }
            
                
                // An empty gallery takes the new list as it is; otherwise the new names are joined
                // after a comma. Example: "a.jpg" with uploads b.jpg and c.jpg becomes
                // "a.jpg,b.jpg,c.jpg". When no upload is kept, names stays empty and the gallery
                // is left unchanged.
                if(Project.PhotoGallery==null || Project.PhotoGallery=="")
                  Project.PhotoGallery = names;
                else if (names != "")
                    Project.PhotoGallery = Project.PhotoGallery + "," + names;

            context.SaveChanges();

            AddToastMessage("Error", "Project updated successfully", Notification.ToastType.Success);
            return RedirectToAction("/Index");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // Find looks the project up by primary key. The removed entity is echoed back in the
            // JSON response.
            var Project = context.Projects.Find(id);
            if (Project == null)
                return HttpNotFound();
            context.Projects.Remove(Project);
            context.SaveChanges();
            return Json(new { Result = true, Record = Project }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult DeletePhoto(int Id, int Index)
        {
            var Project = context.Projects.SingleOrDefault(f => f.Id == Id);

            var list = Project.PhotoGallery.Split(',').ToList();

            list.RemoveAt(Index);

            // Rejoins the remaining names with commas, giving the same result as string.Join(",",
            // list).
            string names = "";
            foreach (var name in list)
            {
                if (names == "")
                {
                    names = name;
                }
                else
                {
                    names = names + "," + name;
                }
            }


            Project.PhotoGallery = names;


            context.SaveChanges();
            TempData["Delete"] = "Delete";
            return RedirectToAction("AddEdit", "ProjectMangement", new { id = Id });
        }
        /// <summary>
        /// Appends a comma after every element, even an empty one, so ["a","","b"] becomes "a,,b,"
        /// with a trailing comma.
        /// </summary>
        static string ConvertStringArrayToString(string[] array)
        {
            // Concatenate all the elements into a StringBuilder.
            StringBuilder builder = new StringBuilder();
            foreach (string value in array)
            {
                if (value != "")
                    builder.Append(value);
                builder.Append(',');
            }
            return builder.ToString();
        }

        private void LoadLookups(ProjectModel model)
        {
            // ToList loads the categories first, so the projection into BaseObject runs in memory
            // rather than in the query.
            var categories = context.ProjectCategories.ToList().Select(c => new DataModels.Models.FrameWorkModels.BaseObject()
            {
                Id = c.Id,
                Name = c.Title
            }

            );

            // Replaces any list the model already holds, so repeated calls do not duplicate
            // entries.
            model.ProjectCategoryList = new List<DataModels.Models.FrameWorkModels.BaseObject>();
            // The placeholder's null Id posts back as a null ProjectCategoryId, which the save
            // action treats as "keep the current category".
            model.ProjectCategoryList.Add(new DataModels.Models.FrameWorkModels.BaseObject() { Id = null, Name = "Select Project Category" });
            model.ProjectCategoryList.AddRange(categories.ToList());

        }
    }
}
