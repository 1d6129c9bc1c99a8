/*
 * Admin screens for career applications. They list entries through a paged, sorted AJAX search,
 * show an entry for viewing or saving, delete an entry, and download an uploaded CV as a PDF. Each
 * action that returns a view first fills the menu settings through AdminSetting. Saves and deletes
 * go through the inherited context. Success and errors are reported through queued toast messages.
 */
using System.Web.Mvc;
using RaldaDor.Web.Areas.admin.DataModels.Models.Career;

using Microsoft.AspNet.Identity;
using PagedList;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Web.Configuration;
namespace RaldaDor.Web.Areas.admin.Controllers
{
    [Authorize]
    public class CareerController : BaseController
    {
        #region Methods
        public ActionResult Index()
        {
            var model = new CareerModel();
            AdminSetting(model);
            return View(model);
        }

        public ActionResult AddEdit(int? Id)
        {
            CareerModel model = new CareerModel();

            AdminSetting(model);
            // A null or non-positive Id shows an empty form for a new entry; an unknown positive
            // Id answers 404.
            if (Id != null && Id > 0)
            {
                DAL.Career objCareer = context.Careers.Where(x => x.Id == Id).FirstOrDefault();
                if (objCareer == null)
                    return HttpNotFound();
                model.Id = objCareer.Id;
                model.Name = objCareer.Name;
                model.Position = objCareer.Position;
                model.Gender    = objCareer.Gender;
                model.Department = objCareer.Department;
                model.Email = objCareer.Email;
                model.Comment = objCareer.Comment;
                model.CVPath = objCareer.cvpath;
                // The job title is looked up separately by JobId and stays null when no job
                // matches.
                model.JobTitle = context.Jobs.Where(c => c.Id == objCareer.JobId)
                 .Select(c => c.TitleEn).FirstOrDefault();
            }
            return View(model);
        }

        [HttpPost]
        public ActionResult AddEdit(CareerModel model)
        {
           
            if (ModelState.IsValid)
            {
                DAL.Career career = null;
                // An Id above zero loads the stored row for editing; otherwise a new entity is
                // built and added below.
                if (model.Id > 0)
                {
                    career = context.Careers.Where(p => p.Id == model.Id).FirstOrDefault();
                }
                else
                    career = new DAL.Career();


                career.Name = model.Name;
                career.Position = model.Position;
                career.Gender = model.Gender;
                career.Department = model.Department;
                career.Email = model.Email;
                career.Comment = model.Comment;
                // CVPath is copied from the posted model as a string; no file is written by this
                // action.
                career.cvpath = model.CVPath;


                

                

                // A new entity still has Id 0 here. That splits the add path, which must attach it
                // with Add before saving, from the edit path, where the tracked entity's changes
                // are saved directly.
                if (career.Id == 0)
                {
                    context.Careers.Add(career);
                    context.SaveChanges();
                    AddToastMessage("Success", "Event Category Added Successfully", Helpers.Notification.ToastType.Success);
                }
                else
                {
                    context.SaveChanges();
                    AddToastMessage("Success", "Event Category Edited Successfully", Helpers.Notification.ToastType.Success);
                }
                return RedirectToAction("/Index");
            }
            else
            {
                // Every validation message becomes its own error toast. AdminSetting then fills
                // the menu flags again before the form is shown.
                foreach (ModelState modelState in ModelState.Values)
                {
                    foreach (var error in modelState.Errors)
                    {
                        AddToastMessage("Error", error.ErrorMessage, Helpers.Notification.ToastType.Error);
                    }
                }
                AdminSetting(model);
                return View(model);
            }
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // Find looks the row up by primary key; an unknown id answers 404.
            var ToDel = context.Careers.Find(id);
            if (ToDel == null)
                return HttpNotFound();
            context.Careers.Remove(ToDel);
            context.SaveChanges();

            // The removed entity itself is sent back as responseText.
            return Json(new
            {
                success = true,
                responseText = ToDel
            }, JsonRequestBehavior.AllowGet);
        }
        #endregion
        #region AJAX Methods of CRUD Operations
        [HttpPost]
        public JsonResult Search( string Name, int jtStartIndex = 0, int jtPageSize = 20, string jtSorting = null)
        {
            

            #region Query
            // The name filter ignores case by lowering both sides; a null or empty Name matches
            // every row.
            var q = from p in context.Careers
                    where string.IsNullOrEmpty(Name) || p.Name.ToLower().Contains(Name.ToLower()) 
                    select new CareerModel
                    {
                        Id = p.Id,
                        Name = p.Name,
                        // Max of the one title with that id: SQLite's provider has no APPLY join,
                        // which FirstOrDefault here needs once the query is counted.
                        JobTitle = (from c in context.Jobs
                          where c.Id == p.JobId
                          select c.TitleEn).Max()
                    };
            #endregion
            // The total is counted before paging, so the client can work out the full number of
            // pages.
            int TotalCount = q.Count();

            
            var records = new List<CareerModel>();
            // Only these four sort strings are recognised, and "Title" sorts by Name. Any other
            // value, null included, falls back to Id descending. With jtStartIndex 20 and
            // jtPageSize 20 the result is rows 21 to 40 of that order.
            if (jtSorting == "Id ASC")
            {
                records = (q.OrderBy(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList());
            }
            else if (jtSorting == "Id DESC")
            {
                records = (q.OrderByDescending(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList());
            }
            else if (jtSorting == "Title ASC")
            {
                records = (q.OrderBy(item => item.Name).Skip(jtStartIndex).Take(jtPageSize).ToList());
            }
            else if (jtSorting == "Title DESC")
            {
                records = (q.OrderByDescending(item => item.Name).Skip(jtStartIndex).Take(jtPageSize).ToList());
            }
            else
            {
                records = (q.OrderByDescending(item => item.Id).Skip(jtStartIndex).Take(jtPageSize).ToList());
            }

            return Json(new { Result = "OK", Records = records, TotalRecordCount = TotalCount });
        }
        #endregion

        [HttpPost]
        public ActionResult AddEditAr(CareerModel model)
        {
            // Updates only the Name of a stored entry; all other fields keep their saved values.
            DAL.Career career = context.Careers.Where(p => p.Id == model.Id).FirstOrDefault();
            career.Name = model.Name;
            context.SaveChanges();
            AddToastMessage("Error", "Product updated successfully", Helpers.Notification.ToastType.Success);
            return RedirectToAction("/Index");
        }


        public virtual FileResult Downloadpdf(string file)
        {
            // Full path of the CV folder ending in a separator, so the prefix check below can't
            // match a sibling folder such as "CV2".
            string baseFolder = System.IO.Path.GetFullPath(Server.MapPath("~/Uploads/CV/"));
            if (!baseFolder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                baseFolder += System.IO.Path.DirectorySeparatorChar;
            // GetFullPath resolves any ".." in file, so "../web.config" ends up outside baseFolder
            // and the request gets a 404.
            string fullName = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseFolder, file));
            if (!fullName.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                throw new HttpException(404, "File not found");

            byte[] fileBytes = GetBytesFromFile(fullName);

            // Sent with the PDF content type and the requested name as the download name, whatever
            // the file's real type.
            return File(fileBytes, System.Net.Mime.MediaTypeNames.Application.Pdf, file);
        }




        /// <summary>
        /// Reads the whole file with one Read call into a buffer of the stream's length; the
        /// finally block closes the stream even when reading throws.
        /// </summary>
        public byte[] GetBytesFromFile(string fullFilePath)
        {
            System.IO.FileStream fs = null;
            try
            {
                fs = System.IO.File.OpenRead(fullFilePath);
                byte[] bytes = new byte[fs.Length];
                fs.Read(bytes, 0, Convert.ToInt32(fs.Length));
                return bytes;

            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
        }

    }




}
