/*
 * Returns news items as NewsModel objects through Web API. GetNews treats its date segment as a
 * mode: web gives a page of ten, newest first; first gives every item; any other value is parsed
 * as a timestamp, and only items updated after it are returned. GetContent returns one item by id.
 * Both read through one Entity Framework context per controller, which Dispose releases.
 */
using RaldaDor.DAL;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using RaldaDor.Web.Areas.admin.DataModels.Models.Content;
using System.Web.Http.Controllers;

namespace RaldaDor.Web.Areas.en.Api
{
    [RoutePrefix("en/api/news")]
    public class ApiNewsController : ApiController
    {
        /// <summary>
        /// Web API creates a controller per request, so each request gets its own context.
        /// </summary>
        protected RaldaDorAppEntities context = new RaldaDorAppEntities();
        const int recordsPerPage = 10;
        /// <summary>
        /// Read all news
        /// </summary>
        [Route("{date}/getall")]
        [HttpGet]
        public IEnumerable<NewsModel> GetNews(int id = 0, string date = "")
        {

            if (date == "web")
            {
                // id is not in the route template, so it comes from the query string and defaults
                // to 0. For example, id=2 skips 20 and returns items 21 to 30 by descending Date.
                int skip = id * recordsPerPage;
                var News = context.News.OrderByDescending(x=>x.Date).Select(p => new NewsModel
                {
                    Id = p.Id,
                    Title= p.Title,
                    Description = p.Description,
                    MainPhoto = p.Image,
                    Date= p.Date,
                    SeoTitle=p.Title.Replace(" ","-")
                }).Skip(skip).Take(recordsPerPage);

                // The query is returned without running; it hits the database when the response
                // enumerates it.
                return News;
            }
            else 
            {
                if (date != "first")
                {
                    // Text that isn't a date throws FormatException. The comparison is strict, and
                    // rows with a null UpdatedDate never pass it.
                    DateTime enteredDate = DateTime.Parse(date, null, DateTimeStyles.RoundtripKind);
                    var News = context.News.Where(x => x.UpdatedDate > enteredDate).Select(p => new NewsModel
                    {
                        Id = p.Id,
                        Title = p.Title,
                        Description = p.Description,
                        MainPhoto = p.Image,
                        Date = p.Date,
                        UpdatedDate = p.UpdatedDate.Value,
                        SeoTitle = p.Title.Replace(" ", "-")
                    }).ToList();

                    return News;
                }
                else
                {
                    // first returns every news row, unordered and unpaged.
                    var News = context.News.Select(p => new NewsModel
                       {
                           Id = p.Id,
                           Title = p.Title,
                           Description = p.Description,
                           MainPhoto = p.Image,
                           Date = p.Date,
                           UpdatedDate = p.UpdatedDate.Value,
                           SeoTitle = p.Title.Replace(" ", "-")
                       }).ToList();

                    return News;
                }

              
            }
        
        }

        /// <summary>
        /// Read news on ID
        /// </summary>
        [Route("{id}/newsdetail")]
        public NewsModel GetContent(int id)
        {
            // Bound to GET by its Get prefix. Returns null when no row has the id.
            var News = context.News.Where(p => p.Id == id).Select(p => new NewsModel
            {
                Id = p.Id,
                Title = p.Title,
                Description = p.Description,
                MainPhoto = p.Image,                
                Date = p.Date,
                UpdatedDate = p.UpdatedDate.Value,
                SeoTitle = p.Title.Replace(" ", "-")
                
            }).FirstOrDefault();

            return News;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                context.Dispose();
            base.Dispose(disposing);
        }
    }
}
