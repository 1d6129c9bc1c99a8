using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RaldaDor.Tests
{
    /// <summary>
    /// The admin pages for settings, career applications, product categories, products and
    /// projects, used over HTTP by the signed-in admin.
    /// </summary>
    public class AdminPart1Tests
    {
        /// <summary>The name/value pairs a browser posts for the text, hidden and checked inputs of a page.</summary>
        static string[] FormFields(string html, params string[] changes)
        {
            // The result alternates name and value, the same pairs the Site post helpers take.
            var fields = new List<string>();
            // Only input tags are read, so select and textarea values are not posted.
            foreach (Match input in Regex.Matches(html, "<input [^>]*>"))
            {
                var name = Regex.Match(input.Value, "name=\"([^\"]*)\"");
                var value = Regex.Match(input.Value, "value=\"([^\"]*)\"");
                // An input without a name or without a value attribute is dropped, although a
                // browser would post it with an empty value.
                if (!name.Success || !value.Success) continue;
                // The match is on the text "checked" anywhere in the tag, so any unchecked
                // checkbox is left out, as a browser leaves it out.
                if (input.Value.Contains("type=\"checkbox\"") && !input.Value.Contains("checked")) continue;
                // A name found at an even index of changes is one of its keys, so the page value
                // is skipped and the change below takes its place. A name not in changes gives -1,
                // and -1 % 2 is -1 in C#, so it is kept. For example, with changes
                // {"GoogleAnalytic", "UA-1"}, the page's GoogleAnalytic input is dropped and
                // "UA-1" is posted instead.
                if (Array.IndexOf(changes, name.Groups[1].Value) % 2 == 0) continue;
                fields.Add(name.Groups[1].Value);
                // The value is decoded so the post carries the text shown in the box, not its HTML
                // entities.
                fields.Add(WebUtility.HtmlDecode(value.Groups[1].Value));
            }
            // The changes go last and must come in name/value pairs.
            fields.AddRange(changes);
            return fields.ToArray();
        }

        static string Upload(string folder, string name)
        {
            return Path.Combine(Site.Root, "Uploads", folder, name);
        }

        static long Id(string table, string title)
        {
            // Unboxing to long needs the scalar to be a boxed Int64; any other type throws
            // InvalidCastException.
            return (long)Site.Scalar("SELECT Id FROM " + table + " WHERE Title = @p0", title);
        }

        static long Category(string table, string title)
        {
            // Only product categories take a ParentId; project categories have a title alone.
            Site.Execute(table == "ProductCategories" ? "INSERT INTO ProductCategories (Title, ParentId) VALUES (@p0, 0)"
                : "INSERT INTO ProjectCategories (Title) VALUES (@p0)", title);
            return Id(table, title);
        }

        /// <summary>
        /// The parameters follow the column order of SettingsImages, so the two lists must change
        /// together.
        /// </summary>
        const string RestoreSettings =
            "UPDATE Settings SET Image = @p0, Header_Photo = @p1, Welcome_Footer = @p2, Event_Footer = @p3, GoogleAnalytic = @p4 WHERE Id = 1";

        static object[] SettingsImages()
        {
            return new[] { "Image", "Header_Photo", "Welcome_Footer", "Event_Footer", "GoogleAnalytic" }
                .Select(c => Site.Scalar("SELECT " + c + " FROM Settings WHERE Id = 1")).ToArray();
        }

        [Fact]
        public void SettingsSaveTheFieldsAndTheImages()
        {
            var before = SettingsImages();
            // The upper-case .PNG extension checks that the image test ignores case.
            string mark = Site.Unique("UA-"), main = Site.Unique("main-") + ".png", header = Site.Unique("head-") + ".png", footer = Site.Unique("wf-") + ".PNG";
            try
            {
                using (var site = Site.Admin())
                {
                    var page = site.Get("/admin/Setting/Index");
                    // The form is filled from the stored row, shown here by its SMTP value.
                    Assert.Contains("value=\"" + Site.Scalar("SELECT SMTP FROM Settings WHERE Id = 1") + "\"", page.Text);
                    var saved = site.PostFiles("/admin/Setting/Index", FormFields(page.Text, "GoogleAnalytic", mark),
                        Site.File("MainImage", main), Site.File("files", header), Site.File("WFooter", footer));
                    Assert.Contains("Settings Added Successfully", saved.Text);
                }
                Assert.Equal(mark, Site.Scalar("SELECT GoogleAnalytic FROM Settings WHERE Id = 1"));
                Assert.Equal(main, Site.Scalar("SELECT Image FROM Settings WHERE Id = 1"));
                Assert.Equal(header, Site.Scalar("SELECT Header_Photo FROM Settings WHERE Id = 1"));
                Assert.Equal(footer, Site.Scalar("SELECT Welcome_Footer FROM Settings WHERE Id = 1"));
                Assert.True(File.Exists(Upload("Setting", main)) && File.Exists(Upload("Setting", header)) && File.Exists(Upload("Setting", footer)));
            }
            finally
            {
                // Settings is a single shared row, so it is put back even when an assertion fails.
                Site.Execute(RestoreSettings, before);
            }
        }

        [Fact]
        public void SettingsRefuseANonImageAMissingMainImageAndAPhoneThatIsNoNumber()
        {
            var before = SettingsImages();
            string mark = Site.Unique("UA-"), text = Site.Unique("notes-") + ".txt", main = Site.Unique("main-") + ".png";
            try
            {
                using (var site = Site.Admin())
                {
                    var form = site.Get("/admin/Setting/Index").Text;
                    var page = site.PostFiles("/admin/Setting/Index", FormFields(form, "GoogleAnalytic", mark),
                        Site.File("MainImage", main), Site.File("EFooter", text));
                    Assert.Contains("Only image files can be uploaded", page.Text);
                    Assert.False(File.Exists(Upload("Setting", text)) || File.Exists(Upload("Setting", main)));

                    // Clearing the hidden Photo with no MainImage upload leaves the settings
                    // without a main image.
                    page = site.PostFiles("/admin/Setting/Index", FormFields(form, "GoogleAnalytic", mark, "Photo", ""));
                    Assert.Contains("Image are required", page.Text);

                    // A dash and a space make the phone text no number.
                    page = site.PostFiles("/admin/Setting/Index", FormFields(form, "GoogleAnalytic", mark, "CompanyPhone", "04-123 4567"));
                    Assert.Contains("The company phone must be a number", page.Text);
                }
                // None of the three refused posts changed the stored images.
                Assert.Equal(before, SettingsImages());
            }
            finally
            {
                Site.Execute(RestoreSettings, before);
            }
        }

        [Fact]
        public void MarkupIsStoredFromTheSettingsAndADescription()
        {
            var before = SettingsImages();
            // Script and HTML are expected back exactly as sent, not encoded.
            string snippet = "<script>var " + Site.Unique("a") + " = 1;</script>", description = "<p>بلاط <b>" + Site.Unique() + "</b></p>";
            int id = Site.Insert("INSERT INTO Products (Title, Featured) VALUES (@p0, 0)", Site.Unique("Product "));
            try
            {
                using (var site = Site.Admin())
                {
                    var form = site.Get("/admin/Setting/Index").Text;
                    Assert.Contains("Settings Added Successfully", site.PostFiles("/admin/Setting/Index", FormFields(form, "GoogleAnalytic", snippet)).Text);
                    site.Post("/admin/ProductMangement/AddEditAr", "Id", id.ToString(), "TitleAr", "منتج", "DescriptionAr", description);
                }
                Assert.Equal(snippet, Site.Scalar("SELECT GoogleAnalytic FROM Settings WHERE Id = 1"));
                Assert.Equal(description, Site.Scalar("SELECT DescriptionAr FROM Products WHERE Id = @p0", id));
            }
            finally
            {
                Site.Execute(RestoreSettings, before);
            }
        }

        static long Application(string name, string job, string cv)
        {
            Site.Execute("INSERT INTO Jobs (TitleEn, DescriptionEn) VALUES (@p0, 'Work')", job);
            // JobId is found by the job title, so each job title must be unique.
            Site.Execute("INSERT INTO Careers (Name, Position, Email, cvpath, JobId) VALUES (@p0, 'Welder', 'a@b.example', @p1, " +
                "(SELECT Id FROM Jobs WHERE TitleEn = @p2))", name, cv, job);
            return (long)Site.Scalar("SELECT Id FROM Careers WHERE Name = @p0", name);
        }

        [Fact]
        public void CareerApplicationShowsItsJobAndCvAndIsEditedAndDeleted()
        {
            string name = Site.Unique("Applicant "), job = Site.Unique("Job "), cv = Site.Unique("cv-") + ".pdf";
            File.WriteAllText(Upload("CV", cv), "%PDF " + cv);
            var id = Application(name, job, cv);
            // The second application has an empty cvpath and shares the job.
            Application(name + " B", job, "");
            using (var site = Site.Admin())
            {
                // The upper-case name checks a case-insensitive match. With a page size of 1, one
                // record comes back, but the total counts both.
                var found = site.Search("Career", "Name", name.ToUpperInvariant(), "jtSorting", "Title DESC", "jtPageSize", "1");
                Assert.Equal(2, (int)found["TotalRecordCount"]);
                Assert.Equal(name + " B|" + job, found["Records"][0]["Name"] + "|" + found["Records"][0]["JobTitle"]);
                var page = site.Get("/admin/Career/AddEdit/" + id);
                Assert.Contains(job, page.Text);
                Assert.Contains("/admin/Career/Downloadpdf?file=" + cv, page.Text);
                Assert.Equal("%PDF " + cv, site.Get("/admin/Career/Downloadpdf?file=" + cv).Text);

                // The edit form does not post cvpath, yet the query below expects it to keep the
                // stored file.
                site.Post("/admin/Career/AddEdit/" + id, FormFields(page.Text, "Name", name + " C", "Mobile", "0100", "Department", "Works"));
                Assert.Equal("Works", Site.Scalar("SELECT Department FROM Careers WHERE Name = @p0 AND cvpath = @p1", name + " C", cv));

                // Deletes need a post carrying the form token; see the last test.
                site.PostWithToken("/admin/Career/Delete/" + id);
                Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM Careers WHERE Id = @p0", id));
            }
        }

        [Fact]
        public void CareerRequiresItsFieldsAndKeepsDownloadsInTheCvFolder()
        {
            string name = Site.Unique("Applicant ");
            var id = Application(name, Site.Unique("Job "), "cv.pdf");
            using (var site = Site.Admin())
            {
                // Position and Mobile are missing, so the row must keep its old name.
                var page = site.Post("/admin/Career/AddEdit/" + id, "Id", id.ToString(), "Name", "Changed", "Email", "x@y.example");
                Assert.Contains("Position Empty", page.Text);
                Assert.Contains("Mobile Empty", page.Text);
                Assert.Equal(name, Site.Scalar("SELECT Name FROM Careers WHERE Id = @p0", id));

                // The file is known to exist, so the 404s below come from the path rule, not from
                // a missing file.
                Assert.True(File.Exists(Upload("Setting", "logo.png")));
                // Relative paths that climb out of the CV folder, and absolute paths, are refused.
                Assert.Equal(404, site.Get("/admin/Career/Downloadpdf?file=..%2FSetting%2Flogo.png").Status);
                Assert.Equal(404, site.Get("/admin/Career/Downloadpdf?file=..%2F..%2FWeb.config").Status);
                Assert.Equal(404, site.Get("/admin/Career/Downloadpdf?file=%2Fetc%2Fhostname").Status);
            }
        }

        static Page SaveCategory(Site site, long id, string title, long parent, string image = null, string photo = "")
        {
            // MainPhoto is the hidden field that keeps the stored image on an edit made without an
            // upload.
            var fields = new[] { "Id", id.ToString(), "MainPhoto", photo, "Title", title, "Description", "About " + title, "ParentId", parent.ToString() };
            return image == null ? site.PostFiles("/admin/ProductCategoryMangement/AddEdit", fields)
                : site.PostFiles("/admin/ProductCategoryMangement/AddEdit", fields, Site.File("MainImage", image));
        }

        [Fact]
        public void ProductCategoryIsAddedFoundEditedAndDeleted()
        {
            string title = Site.Unique("Category "), image = Site.Unique("cat-") + ".png";
            using (var site = Site.Admin())
            {
                Assert.EndsWith("/ProductCategoryMangement/Index", SaveCategory(site, 0, title, -1, image).FinalUrl);
                Assert.True(File.Exists(Upload("ProductCategory", image)));
                // The same file name is uploaded for a second category.
                SaveCategory(site, 0, title + " B", -1, image);
                // The second upload of the same file name is kept beside the first.
                var second = (string)Site.Scalar("SELECT Image FROM ProductCategories WHERE Title = @p0", title + " B");
                Assert.NotEqual(image, second);
                Assert.True(File.Exists(Upload("ProductCategory", second)));
                // The two matches sort as title, then title B; start index 1 with page size 1
                // gives only title B.
                var found = site.Search("ProductCategoryMangement", "Title", title, "jtSorting", "Title ASC", "jtPageSize", "1", "jtStartIndex", "1");
                Assert.Equal(2, (int)found["TotalRecordCount"]);
                Assert.Equal(new[] { title + " B" }, Site.Titles(found));

                var id = Id("ProductCategories", title);
                Assert.Contains("value=\"" + image + "\"", site.Get("/admin/ProductCategoryMangement/AddEdit/" + id).Text);
                SaveCategory(site, id, title + " C", -1, null, image);
                site.Post("/admin/ProductCategoryMangement/AddEditAr", "Id", id.ToString(), "TitleAr", "فئة", "DescriptionAr", "وصف");
                // In SQLite, || gives NULL when any part is NULL, so a missing TitleAr or Image
                // fails the comparison.
                Assert.Equal(title + " C|فئة|" + image, Site.Scalar("SELECT Title || '|' || TitleAr || '|' || Image FROM ProductCategories WHERE Id = @p0", id));

                site.PostWithToken("/admin/ProductCategoryMangement/Delete/" + id);
                Assert.Equal(new[] { title + " B" }, Site.Titles(site.Search("ProductCategoryMangement", "Title", title)));
            }
        }

        [Fact]
        public void ProductCategoryNeedsAnImageAndListsItsChildrenOnItsParent()
        {
            string parent = Site.Unique("Parent "), child = Site.Unique("Child "), text = Site.Unique("cat-") + ".txt";
            using (var site = Site.Admin())
            {
                // Each refused post must leave no row and no file.
                Assert.Contains("Image file type is not supported", SaveCategory(site, 0, child, -1, text).Text);
                Assert.Contains("Image are required", SaveCategory(site, 0, child, -1).Text);
                Assert.False(File.Exists(Upload("ProductCategory", text)));
                Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM ProductCategories WHERE Title = @p0", child));

                SaveCategory(site, 0, parent, -1, "p.png");
                var parentId = Id("ProductCategories", parent);
                SaveCategory(site, 0, child, parentId, "c.png");
                SaveCategory(site, 0, child + " 2", parentId, "c.png");
                // Saving a child again under the same parent must not list it twice in ChildList.
                SaveCategory(site, Id("ProductCategories", child), child, parentId, null, "c.png");
                Assert.Equal(child + "," + child + " 2", Site.Scalar("SELECT ChildList FROM ProductCategories WHERE Id = @p0", parentId));
                Assert.Equal(parentId, (long)Site.Scalar("SELECT ParentId FROM ProductCategories WHERE Title = @p0", child));

                // A category inserted with no ParentId must still open in the editor.
                var orphan = Site.Insert("INSERT INTO ProductCategories (Title) VALUES (@p0)", child + " without parent");
                Assert.Contains("value=\"" + child + " without parent\"", site.Get("/admin/ProductCategoryMangement/AddEdit/" + orphan).Text);
            }
        }

        static Page SaveProduct(Site site, long id, string title, long category, string image = null, string photo = "")
        {
            var fields = new[] { "Id", id.ToString(), "MainPhoto", photo, "Title", title, "ShortDescription", "Short", "Description", "Long",
                "ProductCategoryId", category.ToString(), "Featured", "true", "Featured", "false" };
            return image == null ? site.PostFiles("/admin/ProductMangement/AddEdit", fields)
                : site.PostFiles("/admin/ProductMangement/AddEdit", fields, Site.File("MainImage", image));
        }

        [Fact]
        public void ProductIsAddedFoundEditedAndDeleted()
        {
            string title = Site.Unique("Product "), image = Site.Unique("prod-") + ".jpg";
            var first = Category("ProductCategories", Site.Unique("A "));
            var second = Category("ProductCategories", Site.Unique("B "));
            using (var site = Site.Admin())
            {
                // The product goes in the second category so that the category sort below has an
                // order to show.
                var added = SaveProduct(site, 0, title, second, image);
                var id = Id("Products", title);
                Assert.Equal("/admin/ProductMangement/AddEdit/" + id, added.FinalUrl);
                Assert.True(File.Exists(Upload("Product", image)));
                SaveProduct(site, 0, title + " 2", first, image);
                // The "B " category sorts after "A " by name, so the product in B comes first when
                // sorting descending.
                var found = site.Search("ProductMangement", "Title", title, "jtSorting", "ProductCategory DESC");
                Assert.Equal(new[] { title, title + " 2" }, Site.Titles(found));

                // No upload, so the image must survive through MainPhoto.
                SaveProduct(site, id, title + " C", first, null, image);
                site.Post("/admin/ProductMangement/AddEditAr", "Id", id.ToString(), "TitleAr", "منتج", "DescriptionAr", "و", "ShortDescriptionAr", "ق");
                Assert.Equal(title + " C|منتج|ق|" + image + "|" + first,
                    Site.Scalar("SELECT Title || '|' || TitleAr || '|' || ShortDescriptionAr || '|' || MainImage || '|' || CategoryId FROM Products WHERE Id = @p0", id));

                site.PostWithToken("/admin/ProductMangement/Delete/" + id);
                Assert.Equal(new[] { title + " 2" }, Site.Titles(site.Search("ProductMangement", "Title", title)));
            }
        }

        [Fact]
        public void ProductNeedsAnImageAndItsGalleryTakesImagesAndLosesOneByIndex()
        {
            string title = Site.Unique("Product ");
            var category = Category("ProductCategories", Site.Unique("C "));
            // The .txt at index 1 must be skipped while the images around it are kept.
            string[] photos = { Site.Unique("g0-") + ".png", Site.Unique("g1-") + ".txt", Site.Unique("g2-") + ".gif", Site.Unique("g3-") + ".png" };
            using (var site = Site.Admin())
            {
                Assert.Contains("Only image files are allowed", SaveProduct(site, 0, title, category, title + ".txt").Text);
                Assert.Contains("Image are required", SaveProduct(site, 0, title, category).Text);
                Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM Products WHERE Title = @p0", title));

                SaveProduct(site, 0, title, category, "p.png");
                var id = Id("Products", title);
                site.PostFiles("/admin/ProductMangement/EditPhotoGallary", new[] { "Id", id.ToString() },
                    photos.Select(p => Site.File("files", p)).ToArray());
                // The stored gallery holds only the three images, in upload order.
                Assert.Equal(photos[0] + "," + photos[2] + "," + photos[3], Site.Scalar("SELECT PhotoGallery FROM Products WHERE Id = @p0", id));
                Assert.False(File.Exists(Upload("Product", photos[1])));
                // A gallery form sent with its file input left empty changes nothing.
                Assert.Equal(200, site.PostFiles("/admin/ProductMangement/EditPhotoGallary", new[] { "Id", id.ToString() }, Site.File("files", "")).Status);
                Assert.Equal(photos[0] + "," + photos[2] + "," + photos[3], Site.Scalar("SELECT PhotoGallery FROM Products WHERE Id = @p0", id));

                // Index counts in the stored list, so 1 removes photos[2]. For example, "g0,g2,g3"
                // becomes "g0,g3".
                var page = site.PostWithToken("/admin/ProductMangement/DeletePhoto?Id=" + id + "&Index=1");
                Assert.Equal("/admin/ProductMangement/AddEdit/" + id, page.FinalUrl);
                Assert.Equal(photos[0] + "," + photos[3], Site.Scalar("SELECT PhotoGallery FROM Products WHERE Id = @p0", id));
                // The page's remove links are renumbered, so only indexes 0 and 1 remain.
                Assert.Contains("Index=1", page.Text);
                Assert.DoesNotContain("Index=2", page.Text);
            }
        }

        static Page SaveProject(Site site, long id, string title, long category, string image = null, string photo = "")
        {
            var fields = new[] { "Id", id.ToString(), "MainPhoto", photo, "Title", title, "ShortDescription", "Short", "Description", "Long",
                "YouTubeLink", "https://youtube.example/" + title, "ProjectCategoryId", category.ToString(), "Featured", "true", "Featured", "false" };
            return image == null ? site.PostFiles("/admin/ProjectMangement/AddEdit", fields)
                : site.PostFiles("/admin/ProjectMangement/AddEdit", fields, Site.File("MainImage", image));
        }

        [Fact]
        public void ProjectIsAddedFilteredEditedGivenPhotosAndDeleted()
        {
            string title = Site.Unique("Project "), image = Site.Unique("proj-") + ".png", p0 = Site.Unique("p0-") + ".png", p1 = Site.Unique("p1-") + ".png";
            var ports = Category("ProjectCategories", Site.Unique("Ports "));
            var roads = Category("ProjectCategories", Site.Unique("Roads "));
            using (var site = Site.Admin())
            {
                Assert.Contains("Image are required", SaveProject(site, 0, title, ports).Text);
                var added = SaveProject(site, 0, title, ports, image);
                var id = Id("Projects", title);
                Assert.Equal("/admin/ProjectMangement/AddEdit/" + id, added.FinalUrl);
                SaveProject(site, 0, title + " R", roads, image);
                // The category filter keeps the project in Ports and leaves out the one in Roads.
                Assert.Equal(new[] { title }, Site.Titles(site.Search("ProjectMangement", "Title", title, "ProjectCategoryId", ports.ToString())));
                Assert.Equal(new[] { title + " R", title }, Site.Titles(site.Search("ProjectMangement", "Title", title, "jtSorting", "Title DESC")));

                SaveProject(site, id, title + " C", roads, null, image);
                site.Post("/admin/ProjectMangement/AddEditAr", "Id", id.ToString(), "TitleAr", "مشروع", "DescriptionAr", "و", "ShortDescriptionAr", "ق");
                site.PostFiles("/admin/ProjectMangement/EditPhotoGallary", new[] { "Id", id.ToString() }, Site.File("files", p0), Site.File("files", p1));
                Assert.True(File.Exists(Upload("Project", p0)) && File.Exists(Upload("Project", p1)));
                // Index 0 removes p0, so the gallery ends with p1 alone.
                site.PostWithToken("/admin/ProjectMangement/DeletePhoto?Id=" + id + "&Index=0");
                Assert.Equal(title + " C|مشروع|https://youtube.example/" + title + " C|1|" + roads + "|" + image + "|" + p1,
                    Site.Scalar("SELECT Title || '|' || TitleAr || '|' || YoutubeLink || '|' || Featured || '|' || CategoryId || '|' || MainImage || '|' || PhotoGallery FROM Projects WHERE Id = @p0", id));

                site.PostWithToken("/admin/ProjectMangement/Delete/" + id);
                Assert.Equal(new[] { title + " R" }, Site.Titles(site.Search("ProjectMangement", "Title", title)));
            }
        }

        [Fact]
        public void ProjectTakesOnlyImagesAndAnEmptyGalleryFormChangesNothing()
        {
            string title = Site.Unique("Project "), text = Site.Unique("proj-") + ".txt", photo = Site.Unique("p-") + ".png";
            var category = Category("ProjectCategories", Site.Unique("C "));
            using (var site = Site.Admin())
            {
                Assert.Contains("Only image files are allowed", SaveProject(site, 0, title, category, text).Text);
                Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM Projects WHERE Title = @p0", title));

                SaveProject(site, 0, title, category, "p.png");
                var id = Id("Projects", title);
                // The photo and the text file come in one post; only the photo is kept.
                site.PostFiles("/admin/ProjectMangement/EditPhotoGallary", new[] { "Id", id.ToString() }, Site.File("files", photo), Site.File("files", text));
                Assert.Equal(200, site.PostFiles("/admin/ProjectMangement/EditPhotoGallary", new[] { "Id", id.ToString() }, Site.File("files", "")).Status);
                Assert.Equal(photo, Site.Scalar("SELECT PhotoGallery FROM Projects WHERE Id = @p0", id));
                Assert.False(File.Exists(Upload("Project", text)));
            }
        }

        [Fact]
        public void DeletesAndPhotoRemovalsTakeOnlyAPostWithTheToken()
        {
            var rows = new[]
            {
                Tuple.Create("Career", "Careers", Site.Insert("INSERT INTO Careers (Name) VALUES ('kept')")),
                Tuple.Create("ProductCategoryMangement", "ProductCategories", Site.Insert("INSERT INTO ProductCategories (Title) VALUES ('kept')")),
                Tuple.Create("ProductMangement", "Products", Site.Insert("INSERT INTO Products (Title, Featured, PhotoGallery) VALUES ('kept', 0, 'a.png,b.png')")),
                Tuple.Create("ProjectMangement", "Projects", Site.Insert("INSERT INTO Projects (Title, Featured, PhotoGallery) VALUES ('kept', 0, 'a.png,b.png')")),
                Tuple.Create("MaterialMangement", "Materials", Site.Insert("INSERT INTO Materials (Title, PhotoGallery) VALUES ('kept', 'a.png,b.png')")),
                Tuple.Create("EventCategoryMangement", "EventCategories", Site.Insert("INSERT INTO EventCategories (Title) VALUES ('kept')")),
                Tuple.Create("EventMangement", "Events", Site.Insert("INSERT INTO Events (Title) VALUES ('kept')")),
                Tuple.Create("NewsMangement", "News", Site.Insert("INSERT INTO News (Title, Date) VALUES ('kept', '2026-01-01 00:00:00')")),
                Tuple.Create("PhotoGalleryManagement", "PhotoGalleries", Site.Insert("INSERT INTO PhotoGalleries (Title, Featured) VALUES ('kept', 0)")),
            };
            using (var site = Site.Admin())
            {
                foreach (var row in rows)
                {
                    // Neither a GET nor a post without the token may delete the row.
                    site.Get("/admin/" + row.Item1 + "/Delete/" + row.Item3);
                    site.Post("/admin/" + row.Item1 + "/Delete/" + row.Item3);
                    Assert.Equal(1L, Site.Scalar("SELECT COUNT(*) FROM " + row.Item2 + " WHERE Id = @p0", row.Item3));
                    // Only these three tables have a photo gallery with a DeletePhoto action.
                    if (row.Item2 != "Products" && row.Item2 != "Projects" && row.Item2 != "Materials") continue;
                    site.Get("/admin/" + row.Item1 + "/DeletePhoto?Id=" + row.Item3 + "&Index=0");
                    site.Post("/admin/" + row.Item1 + "/DeletePhoto?Id=" + row.Item3 + "&Index=0");
                    Assert.Equal("a.png,b.png", Site.Scalar("SELECT PhotoGallery FROM " + row.Item2 + " WHERE Id = @p0", row.Item3));
                }
            }
        }
    }
}
