/*
 * Tests the news and project API controllers twice: first by constructing ApiNewsController and
 * ApiProjectController and calling their methods directly, then through their /en/api routes over
 * a Site session, parsing the JSON. A mode argument picks the result: web returns pages, first
 * returns every row, and an ISO date string returns rows updated after it, while other text throws
 * FormatException. News tests read existing rows by fixed Ids; project tests add their own rows
 * through the two helpers.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using RaldaDor.Web.Areas.en.Api;
using Xunit;

namespace RaldaDor.Tests
{
    /// <summary>
    /// The news and project APIs: their controllers called directly on the tests' database, then
    /// their routes over HTTP.
    /// </summary>
    public class ApiTests
    {
        static int AddProject(string title, int? categoryId)
        {
            // A null categoryId is stored as a database NULL, and the Arabic title is the title
            // plus ' ar'.
            Site.Execute("INSERT INTO Projects (Title, TitleAr, ShortDescription, Description, Featured, CategoryId) VALUES (@p0, @p1, 'short', 'long', 0, @p2)",
                title, title + " ar", (object)categoryId ?? DBNull.Value);
            return Convert.ToInt32(Site.Scalar("SELECT Id FROM Projects WHERE Title = @p0", title));
        }

        static int AddProjectCategory(string title)
        {
            Site.Execute("INSERT INTO ProjectCategories (Title, TitleAr) VALUES (@p0, @p0)", title);
            return Convert.ToInt32(Site.Scalar("SELECT Id FROM ProjectCategories WHERE Title = @p0", title));
        }

        [Fact]
        public void NewsWebModePagesTenAtATimeNewestFirst()
        {
            var api = new ApiNewsController();
            var first = api.GetNews(0, "web").ToList();
            var second = api.GetNews(1, "web").ToList();
            // Pages 0 and 1 together must equal the 20 newest Ids by Date, so each page holds ten.
            var expected = Site.Scalar("SELECT group_concat(Id) FROM (SELECT Id FROM News ORDER BY Date DESC LIMIT 20)").ToString();
            Assert.Equal(10, first.Count);
            Assert.Equal(expected, string.Join(",", first.Concat(second).Select(n => n.Id)));
            Assert.Equal(first.Select(n => n.Date).OrderByDescending(d => d), first.Select(n => n.Date));
            // SeoTitle turns spaces into hyphens, as the HTTP test's Title for Id 24 shows.
            Assert.Equal("Quality-Products", first.Concat(second).Single(n => n.Id == 24).SeoTitle);
        }

        [Fact]
        public void NewsFirstModeReturnsEveryRowAndATimestampOnlyLaterUpdates()
        {
            var api = new ApiNewsController();
            Assert.Equal(Convert.ToInt32(Site.Scalar("SELECT COUNT(*) FROM News")), api.GetNews(0, "first").Count());

            // The database stamps UpdatedDate (UTC) on every change.
            var before = DateTime.UtcNow.AddSeconds(-2);
            Site.Execute("UPDATE News SET PageTitle = 'touched' WHERE Id = 37");
            // A round-trip ISO timestamp as the mode asks only for rows changed since then.
            var changed = api.GetNews(0, before.ToString("o")).ToList();
            Assert.Contains(changed, n => n.Id == 37);
            Assert.DoesNotContain(changed, n => n.Id == 38);
            Assert.All(changed, n => Assert.True(n.UpdatedDate > before.AddSeconds(-1)));
            Assert.Throws<FormatException>(() => api.GetNews(0, "yesterday"));
        }

        [Fact]
        public void NewsDetailByIdAndUnknownId()
        {
            var api = new ApiNewsController();
            var news = api.GetContent(45);
            Assert.Equal("Welcome", news.Title);
            Assert.Equal("Welcome", news.SeoTitle);
            // An unknown Id gives null instead of throwing.
            Assert.Null(api.GetContent(999999));
        }

        [Fact]
        public void ProjectsWebModeFiltersByCategoryAndPagesByIdAndSyncModes()
        {
            var category = AddProjectCategory("Api Towers");
            var tower = AddProject("Api Main Tower", category);
            var other = AddProject("Api Other Project", null);
            var api = new ApiProjectController();

            var inCategory = api.GetProjects(0, category, "web").ToList();
            Assert.Equal(new[] { tower }, inCategory.Select(p => p.Id));
            Assert.Equal("Api-Main-Tower", inCategory[0].SeoTitle);
            // In web mode category 0 matches nothing, while a null category lists all projects in
            // ascending Id order.
            Assert.Empty(api.GetProjects(0, 0, "web"));
            var all = api.GetProjects(0, null, "web").Select(p => p.Id).ToList();
            Assert.Contains(other, all);
            Assert.Equal(all.OrderBy(id => id), all);

            // In first mode category 0 does not filter; the project comes back with its Arabic
            // title and category.
            Assert.Contains(api.GetProjects(0, 0, "first"), p => p.Id == tower && p.TitleAr == "Api Main Tower ar" && p.ProjectCategoryId == category);
            Assert.Contains(api.SyncProjects("first"), p => p.Id == tower);
            // A cutoff five minutes back includes the new project; one five minutes ahead leaves
            // it out.
            Assert.Contains(api.SyncProjects(DateTime.UtcNow.AddMinutes(-5).ToString("o")), p => p.Id == tower);
            Assert.DoesNotContain(api.SyncProjects(DateTime.UtcNow.AddMinutes(5).ToString("o")), p => p.Id == tower);

            Assert.Equal("Api Main Tower", api.GetContent(tower).Title);
            Assert.Null(api.GetContent(999999));
        }

        [Fact]
        public void RoutesAnswerJsonOverHttp()
        {
            var project = AddProject("Api Http Project", AddProjectCategory("Api Http Category"));
            using (var site = new Site())
            {
                var all = JArray.Parse(site.Get("/en/api/news/first/getall").Text);
                Assert.Contains(all, n => (int)n["Id"] == 24 && (string)n["Title"] == "Quality Products");
                Assert.Equal("Welcome", (string)JObject.Parse(site.Get("/en/api/news/45/newsdetail").Text)["Title"]);
                // With a date in place of the mode, news 13 must not be among the rows updated
                // after it.
                Assert.DoesNotContain(JArray.Parse(site.Get("/en/api/news/2026-01-10/getall").Text), n => (int)n["Id"] == 13);

                Assert.Contains(JArray.Parse(site.Get("/en/api/project/first/getall").Text), p => (int)p["Id"] == project);
                // Without a categoryId the web mode lists every category.
                Assert.NotEmpty(JArray.Parse(site.Get("/en/api/project/web/getall").Text));
                Assert.Equal("Api Http Project", (string)JObject.Parse(site.Get("/en/api/project/" + project + "/projectdetail").Text)["Title"]);
                Assert.Contains(JArray.Parse(site.Get("/en/api/project/2026-01-01/syncprojects").Text), p => (int)p["Id"] == project);
            }
        }
    }
}
