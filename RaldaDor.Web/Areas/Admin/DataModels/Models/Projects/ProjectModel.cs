/*
 * Carries a project's English and Arabic texts, a YouTube link, a stored photo name and an upload,
 * a category id and name, a featured flag, an SEO title and an update date. It also holds gallery
 * image names, category entries, project model lists and a page of project records.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using PagedList;
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels;

namespace RaldaDor.Web.Areas.admin.DataModels.Models.Projects
{
    /// <summary>
    /// A project in the admin forms, the Arabic project pages and the project API.
    /// </summary>
    public class ProjectModel : BaseModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        /// <summary>
        /// AllowHtml lets posted markup through request validation.
        /// </summary>
        [AllowHtml]
        public string Description { get; set; }
        [AllowHtml]
        public string DescriptionAr { get; set; }
        public string ShortDescription { get; set; }
        public string ShortDescriptionAr { get; set; }
        public string YouTubeLink { get; set; }
        public string MainPhoto { get; set; }
        public HttpPostedFileBase MainImage { get; set; }
        /// <summary>
        /// Named differently from Project.CategoryId, so no name-based mapping links the two.
        /// </summary>
        public int? ProjectCategoryId { get; set; }
        public string ProjectCategory { get; set; }
        public bool Featured { get; set; }
        public string Footer_Image { get; set; }
        public List<string> PhotosUpload { get; set; }
        public List<BaseObject> ProjectCategoryList { get; set; }
        public string SeoTitle { get; set; }
        public DateTime UpdatedDate { get; set; }
        public List<ProjectModel> PojectCategoryItems { get; set; }
        public List<ProjectModel> PojectItems { get; set; }
        /// <summary>
        /// Holds DAL Project records rather than ProjectModel instances.
        /// </summary>
        public IPagedList<Project> ListProjects { get; set; }
    }
}
