/*
 * Serves the Arabic area's project pages: a home-page partial of categories and featured projects,
 * a list with an optional category filter, and a detail page. Each action reads the shared
 * context, maps entities into ProjectModel instances and passes them to a view or partial. List
 * calls FilterModel to fill the category dropdown, then returns a partial when a category is given
 * and the full view otherwise.
 */
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels;
using RaldaDor.Web.Areas.admin.DataModels.Models.Projects;

using PagedList;
using System;



using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.ar.Controllers
{
    public class ProjectController : RaldaDor.Web.Areas.admin.Controllers.BaseController
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult HomePage()
        {
            RaldaDor.Web.Areas.admin.DataModels.Models.Projects.ProjectModel model = new RaldaDor.Web.Areas.admin.DataModels.Models.Projects.ProjectModel();

            // Every category is listed, each reduced to its Id and Arabic title.
            model.PojectCategoryItems = context.ProjectCategories.Select(x => new RaldaDor.Web.Areas.admin.DataModels.Models.Projects.ProjectModel
            {
                Id = x.Id,
                TitleAr = x.TitleAr,
            }).ToList();

            // Only projects flagged Featured are included, and Take(8) caps them at eight; each
            // item carries its category Id.
            model.PojectItems = context.Projects.Where(x=>x.Featured==true).Select(c => new RaldaDor.Web.Areas.admin.DataModels.Models.Projects.ProjectModel
            {
                Id = c.Id,
                TitleAr = c.TitleAr,
                MainPhoto = c.MainImage,
                ProjectCategoryId = c.CategoryId
            }).Take(8).ToList();
            return PartialView("_HomePage", model);
        }

        public ActionResult List(int? page, RaldaDor.Web.Areas.admin.DataModels.Models.Projects.ProjectModel model, string Category)
        {
            // A null page means page one; pages hold 30 projects ordered by Id, so page 3 covers
            // the 61st to 90th.
            model.ListProjects = context.Projects.OrderBy(x => x.Id).ToPagedList(page ?? 1, 30);

            FilterModel(model);


            model.PojectCategoryItems = context.ProjectCategories.Select(x => new RaldaDor.Web.Areas.admin.DataModels.Models.Projects.ProjectModel
            {
                Id = x.Id,
                TitleAr = x.TitleAr,
            }).ToList();

            // The value "Select" is treated the same as no category, so the unfiltered branch
            // below runs.
            if (Category == "Select")
            {
                Category = null;
            }

            if (Category != null)
            {


                // Category is matched against each project's Arabic category title rather than an
                // Id; matches come newest first by Id and go to the _List partial.
                model.PojectItems = context.Projects.Where(x => x.ProjectCategory.TitleAr == Category).OrderByDescending(x => x.Id).Select(c => new RaldaDor.Web.Areas.admin.DataModels.Models.Projects.ProjectModel
                {
                    Id = c.Id,
                    TitleAr = c.TitleAr,
                    MainPhoto = c.MainImage,
                    ShortDescriptionAr = c.ShortDescriptionAr
                }).ToList();

                return PartialView("_List", model);
            }

            // Without a category all projects are listed newest first, and this branch fills Title
            // rather than TitleAr.
            model.PojectItems = context.Projects.OrderByDescending(x => x.Id).Select(c => new RaldaDor.Web.Areas.admin.DataModels.Models.Projects.ProjectModel
            {
                Id = c.Id,
                Title = c.Title,
                MainPhoto = c.MainImage,
                ShortDescriptionAr = c.ShortDescriptionAr
            }).ToList();


            return View(model);
        }


        private void FilterModel(RaldaDor.Web.Areas.admin.DataModels.Models.Projects.ProjectModel model)
        {
            #region select

            // Categories are loaded into memory with ToList before being projected to BaseObject.
            var categories = context.ProjectCategories.ToList().Select(c => new RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels.BaseObject()
            {
                Id = c.Id,
                Category = c.TitleAr
            });

            model.ProjectCategoryList = new List<RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels.BaseObject>();

            // A placeholder entry with Id -1 always heads the dropdown, ahead of the real
            // categories.
            model.ProjectCategoryList.Add(new RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels.BaseObject { Id = -1, Category = "Select Category" });

            model.ProjectCategoryList.AddRange(categories.ToList());
            #endregion
        }

        /// <summary>
        /// With a null Id or one that matches nothing, FirstOrDefault returns null and the answer
        /// is 404.
        /// </summary>
        public ActionResult Details(int? Id, RaldaDor.Web.Areas.admin.DataModels.Models.Projects.ProjectModel model)
        {

            var project = context.Projects.Where(x => x.Id == Id).FirstOrDefault();
            if (project == null)
                return HttpNotFound();
            model.TitleAr = project.TitleAr;
            model.DescriptionAr = project.DescriptionAr;
            model.MainPhoto = project.MainImage;
            model.YouTubeLink = project.YoutubeLink;
            // PhotoGallery holds a comma-separated list: "a.jpg,b.jpg" becomes two entries, and a
            // trailing comma adds an empty one. When it is null, PhotosUpload keeps whatever the
            // bound model had.
            if (project.PhotoGallery != null)
                model.PhotosUpload = project.PhotoGallery.Split(',').ToList();
            return View(model);
        }
    }
}
