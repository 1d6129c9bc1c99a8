/*
 * Returns projects as ProjectModel objects through Web API, using one Entity Framework context per
 * controller that Dispose releases. GetContent returns one project by id. GetProjects switches on
 * its date segment: web gives a page of ten ordered by Id with an optional category filter; first
 * gives all projects; any other value gives projects updated after that timestamp. SyncProjects
 * covers the all and changed-since cases, but without SeoTitle and without a web mode.
 */
using RaldaDor.DAL;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using RaldaDor.Web.Areas.admin.DataModels.Models.Content;
using RaldaDor.Web.Areas.admin.DataModels.Models.Projects;
using System.Web.Http.Controllers;

namespace RaldaDor.Web.Areas.en.Api
{
    [RoutePrefix("en/api/project")]
    public class ApiProjectController : ApiController
    {
        protected RaldaDorAppEntities context = new RaldaDorAppEntities();

        const int recordsPerPage = 10;
        /// <summary>
        /// Read project on ID
        /// </summary>
        [Route("{id}/projectdetail")]
        public ProjectModel GetContent(int id)
        {
            // Returns null when no project has the id. The result carries no ShortDescription,
            // TitleAr or category.
            var project = context.Projects.Where(p => p.Id == id).Select(x => new ProjectModel()
            {
                Id = x.Id,
                Title = x.Title,
                MainPhoto = x.MainImage,
                Description = x.Description,
                SeoTitle = x.Title.Replace(" ","-")
            }).FirstOrDefault();

            return project;
        }

        [Route("{date}/getall")]
        [HttpGet]
        public IEnumerable<ProjectModel> GetProjects(int id = 0 ,int? categoryId = null, string date="")
        {
            if (date == "web") {
                int skip = id * recordsPerPage;
                // Ordering by Id keeps pages stable between requests. The category filter applies
                // whenever categoryId has a value; without one every category is listed.
                var projects = context.Projects.OrderBy(x=>x.Id).Where(p=>!categoryId.HasValue || p.ProjectCategory.Id == categoryId).Select(p => new ProjectModel
                {
                    Id = p.Id,
                    Title = p.Title,
                    ShortDescription = p.ShortDescription,
                    MainPhoto = p.MainImage,
                    SeoTitle=p.Title.Replace(" ","-")
                }).Skip(skip).Take(recordsPerPage);

                // Deferred like the news page: the query runs when the response enumerates it.
                return projects;
            }
            else 
            {
                if (date != "first")
                {
                    // Bad text throws FormatException. The comparison is strict, so rows with a
                    // null UpdatedDate or one equal to the given time are left out.
                    DateTime enteredDate = DateTime.Parse(date, null, DateTimeStyles.RoundtripKind);
                    var projects = context.Projects.Where(x=>x.UpdatedDate > enteredDate).Select(p => new ProjectModel
                    {
                        Id = p.Id,
                        Title = p.Title,
                        TitleAr = p.TitleAr,
                        ShortDescription = p.ShortDescription,
                        Description = p.Description,
                        MainPhoto = p.MainImage,
                        ProjectCategoryId = p.CategoryId.Value,
                        UpdatedDate = p.UpdatedDate.Value,
                        SeoTitle = p.Title.Replace(" ", "-")
                    }).ToList();

                    return projects;
                }
                else
                {
                    // first returns every project, unordered, with its Arabic title, both
                    // descriptions and category id.
                    var projects = context.Projects.Select(p => new ProjectModel
                    {
                        Id = p.Id,
                        Title = p.Title,
                        TitleAr = p.TitleAr,
                        ShortDescription = p.ShortDescription,
                        Description = p.Description,
                        MainPhoto = p.MainImage,
                        ProjectCategoryId = p.CategoryId.Value,
                        UpdatedDate = p.UpdatedDate.Value,
                          SeoTitle = p.Title.Replace(" ", "-")
                    }).ToList();

                    return projects;
                }
            }
        }

        [Route("{date}/syncprojects")]
        [HttpGet]
        public List<ProjectModel> SyncProjects(string date)
        {
            // Null, empty or first returns every project. Any other text, web included, must parse
            // as a date, or DateTime.Parse throws.
            if (!string.IsNullOrEmpty(date) && date != "first") {
                DateTime enteredDate = DateTime.Parse(date, null, DateTimeStyles.RoundtripKind);
                var projects = context.Projects.Where(x => x.UpdatedDate > enteredDate).Select(p => new ProjectModel
                {
                    Id = p.Id,
                    Title = p.Title,
                    TitleAr = p.TitleAr,
                    ShortDescription = p.ShortDescription,
                    Description = p.Description,
                    MainPhoto = p.MainImage,
                    ProjectCategoryId = p.CategoryId.Value,
                    UpdatedDate = p.UpdatedDate.Value
                }).ToList();

                return projects;
            }
            else
            {
                var projects = context.Projects.Select(p => new ProjectModel
                {
                    Id = p.Id,
                    Title = p.Title,
                    TitleAr = p.TitleAr,
                    ShortDescription = p.ShortDescription,
                    Description = p.Description,
                    MainPhoto = p.MainImage,
                    ProjectCategoryId = p.CategoryId.Value,
                    UpdatedDate = p.UpdatedDate.Value
                }).ToList();

                return projects;
            }
        }

        /// <summary>
        /// Runs when Web API disposes the controller; it releases the context created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                context.Dispose();
            base.Dispose(disposing);
        }
    }
}
