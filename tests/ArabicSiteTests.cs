/*
 * Drives the Arabic area of the site over HTTP and checks the HTML it returns against rows that
 * each test writes into the SQLite database first. Most tests insert rows with Site.Insert or
 * Site.Execute, open a Site client, request pages under /ar, and assert on three kinds of content:
 * fixed texts that must already be in the database, the inserted titles, and links, form fields
 * and upload paths. Filter requests must answer a fragment without "<html". One test posts a CV,
 * then checks the stored row, the file under Site.Root and the admin search and download of both.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RaldaDor.Tests
{
    /// <summary>
    /// The Arabic site (ar area): each page its routes reach, with the rows it shows added here.
    /// </summary>
    public class ArabicSiteTests
    {
        /// <summary>
        /// Adds a photo gallery with one item and returns the gallery's id. The gallery's Title and
        /// TitleAr share one generated text. The item's image is named after that id, so for id 7
        /// it is "7-photo.jpg", and callers look for "/Uploads/PhotoGallery/7-photo.jpg" on detail
        /// pages. Both item descriptions take the given text, which callers also expect on the
        /// page.
        /// </summary>
        static int AddGallery(string photoDescriptionAr)
        {
            int gallery = Site.Insert("INSERT INTO PhotoGalleries (Title, TitleAr, Featured, Photo) VALUES (@p0, @p0, 0, 'cover.jpg')", Site.Unique("gallery" + " "));
            Site.Execute("INSERT INTO PhotoGalleryItems (Image, Description, DescriptionAr, PhotoGalleryId) VALUES (@p0, @p1, @p1, @p2)",
                gallery + "-photo.jpg", photoDescriptionAr, gallery);
            return gallery;
        }

        /// <summary>
        /// Asserts that first occurs in text and that second occurs after the end of that first
        /// occurrence, using ordinal search. If second is missing, IndexOf gives -1 and the check
        /// fails. For text "ab", first "a" and second "b": i is 0, the search for "b" starts at 1
        /// and finds 1, so it passes.
        /// </summary>
        static void Before(string text, string first, string second)
        {
            int i = text.IndexOf(first, StringComparison.Ordinal);
            Assert.True(i >= 0 && i < text.IndexOf(second, i + first.Length, StringComparison.Ordinal), first + " before " + second);
        }

        [Fact]
        public void HomePageShowsTheTextsTheSectionsAndTheForms()
        {
            // The assertions find these rows by their texts, so each text comes from Site.Unique
            // and must not match anything else already on the page.
            string slide = Site.Unique("شريحة" + " "), category = Site.Unique("فئة مشاريع" + " "), product = Site.Unique("منتج" + " ");
            Site.Execute("INSERT INTO Rotators (Title, TitleAr, Photo, \"Order\") VALUES ('slide', @p0, 'slide.jpg', 1)", slide);
            Site.Execute("INSERT INTO ProjectCategories (Title, TitleAr) VALUES ('category', @p0)", category);
            // Title and TitleAr get the same text, so the product shows up whichever column a page
            // lists; both the Arabic form and the English popup below depend on this.
            Site.Execute("INSERT INTO Products (Title, TitleAr, Featured) VALUES (@p0, @p0, 0)", product);
            using (var site = new Site())
            {
                // The strings checked below that this test does not insert (section texts, the
                // welcome text and the address) have to be in the database already.
                var page = site.Get("/ar/Home/Index");
                Assert.Equal(200, page.Status);
                // The Arabic pages declare right-to-left direction on their markup.
                Assert.Contains("dir=\"rtl\"", page.Text);
                foreach (var text in new[] { "منتجات عالية الجودة", "نص شبكة واسعة.", "فريق من الخبراء", "نص خدمة العملاء.", "مرحبا بكم", slide, category, "12 Harbour Road, Alexandria" })
                    Assert.Contains(text, page.Text);
                // Home page news links carry the id, a path segment and a Title query, the same
                // shape the news test follows from the list page.
                Assert.Matches("href=\"/ar/News/Details/\\d+/[^\"]+\\?Title=[^\"]+\"", page.Text);
                Assert.Contains("action=\"/ar/Home/SendMail\"", page.Text);
                // The inquiry form: every parameter of sendToEmail, the placeholder before the products.
                foreach (var name in new[] { "CompanyNameh", "Companyactivity", "Adressh", "countryen", "Telephoneh", "Website", "Namehen", "Title", "Telephonemobile", "Quantityrequired", "Destination", "Shipmentterms", "Packingen", "Applicationen", "Email" })
                    Assert.Contains("name=\"" + name + "\"", page.Text);
                // In the Arabic inquiry form the placeholder option comes before the product's
                // option; the English popup keeps the same order with an English placeholder.
                Before(page.Text, ">تطبيق هذا المنتج</option>", ">" + product + "</option>");
                Before(site.Get("/ar/Home/_PopRegistration").Text, ">Application of this product</option>", ">" + product + "</option>");

                // Content pages are addressed by a slug that starts with a dash, and the page's
                // stored HTML is emitted unescaped.
                Assert.Contains("<p>About our company.</p>", site.Get("/ar/Home/Content?Title=-About-Us").Text);
                Assert.Contains("شكرا لك", site.Get("/ar/Home/Success").Text);
            }
        }

        [Fact]
        public void ContactPageShowsTheTextsAndTheForm()
        {
            using (var site = new Site())
            {
                // The contact page needs no inserted rows; its texts must already be in the
                // database.
                var page = site.Get("/ar/ContactUs");
                Assert.Equal(200, page.Status);
                foreach (var text in new[] { "منتجات عالية الجودة", "نص شبكة واسعة.", "نص فريق من الخبراء.", "خدمة العملاء", "action=\"/ar/ContactUs\"" })
                    Assert.Contains(text, page.Text);
                // Each listed field must appear as a name attribute of the contact form, which
                // posts back to /ar/ContactUs.
                foreach (var name in new[] { "Address", "country", "name", "Phone", "email", "Message", "budget" })
                    Assert.Contains("name=\"" + name + "\"", page.Text);
            }
        }

        [Fact]
        public void CareersListTheJobsAndShowTheApplicationForm()
        {
            string title = Site.Unique("وظيفة" + " "), description = Site.Unique("وصف الوظيفة" + " ");
            // Only TitleAr and DescriptionAr carry the unique texts; the English columns hold
            // fixed values, so the Arabic ones are what identify the job on the page.
            int job = Site.Insert("INSERT INTO Jobs (TitleEn, TitleAr, DescriptionEn, DescriptionAr) VALUES ('job', @p0, 'text', @p1)", title, description);
            using (var site = new Site())
            {
                var page = site.Get("/ar/Careers");
                // Besides the job's texts, the list must link to the application form by the job's
                // id.
                foreach (var text in new[] { "انضم إلى فريقنا", "نص انضم إلى فريقنا.", "العمل معنا", "نص العمل معنا.", title, description, "href=\"/ar/Careers/ApplyOnJob/" + job + "\"" })
                    Assert.Contains(text, page.Text);
                // The application form posts multipart data to SendCVcareerar with an antiforgery
                // token and carries the job id in a JobId field.
                var form = site.Get("/ar/Careers/ApplyOnJob/" + job).Text;
                Assert.Contains("action=\"/ar/Careers/SendCVcareerar/\"", form);
                Assert.Contains("enctype=\"multipart/form-data\"", form);
                Assert.Contains("name=\"__RequestVerificationToken\"", form);
                Assert.Contains("name=\"JobId\" value=\"" + job + "\"", form);
                foreach (var name in new[] { "filew", "Gender", "Name", "Email", "Department", "Position", "comment" })
                    Assert.Contains("name=\"" + name + "\"", form);
            }
        }

        [Fact]
        public void CareerApplicationIsStoredWithItsFile()
        {
            // The applicant's name becomes the stored CV's file name, as the cvpath check below
            // shows; its spaces are replaced by hyphens.
            string jobTitle = Site.Unique("Engineer" + " "), name = Site.Unique("Applicant" + " ").Replace(" ", "-");
            int job = Site.Insert("INSERT INTO Jobs (TitleEn, TitleAr, DescriptionEn) VALUES (@p0, @p0, 'text')", jobTitle);
            using (var site = new Site())
            {
                var form = site.Get("/ar/Careers/ApplyOnJob/" + job).Text;
                // Reads the antiforgery token from the hidden input. The pattern needs the
                // attributes in the order name, type, value; if it does not match, the token is an
                // empty string.
                string token = Regex.Match(form, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
                // Field names and values alternate in this array, and the same array is posted
                // again further down.
                var fields = new[] { "__RequestVerificationToken", token, "JobId", job.ToString(), "Gender", "ذكر", "Name", name,
                    "Email", "applicant@example.com", "Department", "المالية", "Position", "محاسب", "comment", "تعليق" };
                // A successful post ends at the careers list once the redirect has been followed.
                var done = site.PostFiles("/ar/Careers/SendCVcareerar/", fields, Site.File("filew", "cv.pdf", "%PDF cv of " + name));
                Assert.Equal("/ar/Careers", done.FinalUrl);
                // The row is found by name, job and position; its cvpath is the applicant's name
                // plus the uploaded file's ".pdf" extension.
                Assert.Equal(name + ".pdf", Site.Scalar("SELECT cvpath FROM Careers WHERE Name = @p0 AND JobId = @p1 AND Position = 'محاسب'", name, job));
                // The upload is written under Site.Root/Uploads/CV with the posted content
                // unchanged.
                Assert.Equal("%PDF cv of " + name, System.IO.File.ReadAllText(System.IO.Path.Combine(Site.Root, "Uploads", "CV", name + ".pdf")));
                // Without the form's token the post is refused and nothing is stored.
                site.PostFiles("/ar/Careers/SendCVcareerar/", new[] { "JobId", job.ToString(), "Name", name + "-x" }, Site.File("filew", "cv.pdf"));
                Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM Careers WHERE Name = @p0", name + "-x"));
                // A second applicant of the same name keeps the first one's CV; a CV that is no PDF
                // or Word file is refused, with a message on the form.
                site.PostFiles("/ar/Careers/SendCVcareerar/", fields, Site.File("filew", "cv.pdf", "%PDF second"));
                Assert.Equal("%PDF cv of " + name, System.IO.File.ReadAllText(System.IO.Path.Combine(Site.Root, "Uploads", "CV", name + ".pdf")));
                // Two distinct cvpath values for this name show that the second application was
                // stored under another path, not over the first file.
                Assert.Equal(2L, Site.Scalar("SELECT COUNT(DISTINCT cvpath) FROM Careers WHERE Name = @p0", name));
                var refused = site.PostFiles("/ar/Careers/SendCVcareerar/", fields, Site.File("filew", "cv.html", "<p>cv</p>"));
                Assert.Contains("السيرة الذاتية ملف PDF أو Word فقط", refused.Text);
                Assert.Equal(2L, Site.Scalar("SELECT COUNT(*) FROM Careers WHERE Name = @p0", name));
                // The refused upload must leave no file behind under its own extension either.
                Assert.False(System.IO.File.Exists(System.IO.Path.Combine(Site.Root, "Uploads", "CV", name + ".html")));
            }
            using (var admin = Site.Admin())
            {
                // The admin search takes sorting and page-size fields and answers JSON whose
                // Records array holds the career rows. With 100 rows sorted by Id descending, this
                // applicant is found only while among the newest hundred.
                var list = JObject.Parse(admin.Post("/admin/Career/Search", "jtSorting", "Id DESC", "jtPageSize", "100").Text);
                var row = (JObject)((JArray)list["Records"]).First(r => (string)r["Name"] == name);
                // JobTitle comes from the job row; TitleEn and TitleAr both hold jobTitle, so
                // either column meets the check.
                Assert.Equal(jobTitle, (string)row["JobTitle"]);
                // The download takes the stored file name as an escaped query value and returns
                // the content written by the upload.
                Assert.Equal("%PDF cv of " + name, admin.Get("/admin/Career/Downloadpdf?file=" + Uri.EscapeDataString(name + ".pdf")).Text);
            }
        }

        [Fact]
        public void AboutMissionAndVisionPagesShowTheirTexts()
        {
            using (var site = new Site())
            {
                // The about page must show texts from several sections, including the mission and
                // support texts; none are inserted here.
                var about = site.Get("/ar/AboutUs").Text;
                foreach (var text in new[] { "dir=\"rtl\"", "نص من نحن.", "رؤيتنا", "نص مهمتنا.", "الخدمات اللوجستية", "إدارة المخاطر", "نص الدعم." })
                    Assert.Contains(text, about);
                var mission = site.Get("/ar/Mission").Text;
                foreach (var text in new[] { "مهمتنا", "نص مهمتنا.", "نص الخدمات اللوجستية.", "سياسة الجودة", "نص الشهادات." })
                    Assert.Contains(text, mission);
                // The vision page only has its own text checked.
                Assert.Contains("نص رؤيتنا.", site.Get("/ar/Vision").Text);
            }
        }

        [Fact]
        public void EventsPageAndDetailsShowTheEventWithItsGallery()
        {
            string category = Site.Unique("فئة فعاليات" + " "), title = Site.Unique("فعالية" + " "), photo = Site.Unique("صورة الفعالية" + " ");
            int categoryId = Site.Insert("INSERT INTO EventCategories (Title, TitleAr) VALUES ('category', @p0)", category);
            int gallery = AddGallery(photo);
            // An event dated 2026-04-10 in its own new category, linked to a fresh gallery through
            // PhotoGalleryId.
            int id = Site.Insert("INSERT INTO Events (Title, TitleAr, Date, Image, DescriptionAr, EventCategoryId, PhotoGalleryId) VALUES ('event', @p0, '2026-04-10 10:00:00', 'event.jpg', 'وصف الفعالية', @p1, @p2)",
                title, categoryId, gallery);
            using (var site = new Site())
            {
                var page = site.Get("/ar/Event").Text;
                // The events page offers each category as an option whose value is the category
                // text itself, month range fields, and details links that begin with the id.
                foreach (var text in new[] { "dir=\"rtl\"", title, "<option value=\"" + category + "\">", "name=\"dateFrom\"", "name=\"dateTo\"", "/ar/Event/Details/" + id + "/" })
                    Assert.Contains(text, page);
                // The details slug is the escaped Arabic title. The page shows the event image
                // under /Uploads/Event and the linked gallery's item with its description.
                var details = site.Get("/ar/Event/Details/" + id + "/" + Uri.EscapeDataString(title)).Text;
                foreach (var text in new[] { title, "وصف الفعالية", "/Uploads/Event/event.jpg", "/Uploads/PhotoGallery/" + gallery + "-photo.jpg", photo })
                    Assert.Contains(text, details);
            }
        }

        [Fact]
        public void EventFiltersAnswerTheListPartial()
        {
            // inCategory is dated February and belongs to the new category; other is dated
            // November with no category. Each filter below has one row to keep and one to drop.
            string category = Site.Unique("فئة" + " "), inCategory = Site.Unique("فعالية الفئة" + " "), other = Site.Unique("فعالية أخرى" + " ");
            int categoryId = Site.Insert("INSERT INTO EventCategories (Title, TitleAr) VALUES ('category', @p0)", category);
            Site.Execute("INSERT INTO Events (Title, TitleAr, Date, EventCategoryId) VALUES ('event', @p0, '2026-02-10 10:00:00', @p1)", inCategory, categoryId);
            Site.Execute("INSERT INTO Events (Title, TitleAr, Date) VALUES ('event', @p0, '2026-11-10 10:00:00')", other);
            using (var site = new Site())
            {
                // A Category query makes the page answer only the list fragment, without the
                // "<html" of a whole page.
                var byCategory = site.Get("/ar/Event?Category=" + Uri.EscapeDataString(category)).Text;
                Assert.DoesNotContain("<html", byCategory);
                Assert.Contains(inCategory, byCategory);
                Assert.DoesNotContain(other, byCategory);
                // dateFrom and dateTo act as a month range: February (2) lies within 1 to 3 and
                // November (11) does not, while 10 to 12 brings the November event back.
                var byMonths = site.Get("/ar/Event?dateFrom=1&dateTo=3").Text;
                Assert.DoesNotContain("<html", byMonths);
                Assert.Contains(inCategory, byMonths);
                Assert.DoesNotContain(other, byMonths);
                Assert.Contains(other, site.Get("/ar/Event?dateFrom=10&dateTo=12").Text);
            }
        }

        [Fact]
        public void ProjectsPageFilterAndDetails()
        {
            string category = Site.Unique("فئة مشروع" + " "), title = Site.Unique("مشروع" + " "), shortText = Site.Unique("وصف قصير" + " ");
            int categoryId = Site.Insert("INSERT INTO ProjectCategories (Title, TitleAr) VALUES ('category', @p0)", category);
            // PhotoGallery holds comma-separated file names, and the details page shows each one
            // under /Uploads/Project.
            int id = Site.Insert("INSERT INTO Projects (Title, TitleAr, ShortDescriptionAr, DescriptionAr, MainImage, PhotoGallery, YoutubeLink, Featured, CategoryId) VALUES ('project', @p0, @p1, 'وصف المشروع الكامل', 'main.jpg', 'one.jpg,two.jpg', 'https://youtube.example/project', 0, @p2)",
                title, shortText, categoryId);
            using (var site = new Site())
            {
                var page = site.Get("/ar/Project").Text;
                // The list shows the short description, the category as an option, and a details
                // link starting with the id.
                foreach (var text in new[] { "dir=\"rtl\"", shortText, "<option value=\"" + category + "\">", "/ar/Project/Details/" + id + "/" })
                    Assert.Contains(text, page);
                // Filtering by category answers the fragment and lists the project by its Arabic
                // title.
                var filtered = site.Get("/ar/Project?Category=" + Uri.EscapeDataString(category)).Text;
                Assert.DoesNotContain("<html", filtered);
                Assert.Contains(title, filtered);
                var details = site.Get("/ar/Project/Details/" + id + "/" + Uri.EscapeDataString(title)).Text;
                // The YoutubeLink value must be emitted as a link's href.
                foreach (var text in new[] { title, "وصف المشروع الكامل", "/Uploads/Project/main.jpg", "/Uploads/Project/one.jpg", "/Uploads/Project/two.jpg", "href=\"https://youtube.example/project\"" })
                    Assert.Contains(text, details);
            }
        }

        [Fact]
        public void MaterialsPageAndDetails()
        {
            string title = Site.Unique("خامة" + " "), product = Site.Unique("منتج الخامة" + " ");
            int productId = Site.Insert("INSERT INTO Products (Title, TitleAr, Featured) VALUES ('product', @p0, 0)", product);
            // The material points at a product, whose Arabic title the details page shows next to
            // colour and type.
            int id = Site.Insert("INSERT INTO Materials (Title, TitleAr, DescriptionAr, Image, PhotoGallery, Color, Type, ProductId) VALUES ('material', @p0, 'وصف الخامة', 'material.jpg', 'm1.jpg,m2.jpg', 'أزرق', 'معدن', @p1)",
                title, productId);
            using (var site = new Site())
            {
                // The list shows the material's Arabic title and a details link that starts with
                // its id.
                var page = site.Get("/ar/Material").Text;
                foreach (var text in new[] { "dir=\"rtl\"", title, "/ar/Material/Details/" + id + "/" })
                    Assert.Contains(text, page);
                var details = site.Get("/ar/Material/Details/" + id + "/" + Uri.EscapeDataString(title)).Text;
                // Finding m2.jpg shows that the whole PhotoGallery list is split, not just its
                // first name shown.
                foreach (var text in new[] { title, "وصف الخامة", "أزرق", "معدن", product, "/Uploads/Material/material.jpg", "/Uploads/Material/m2.jpg" })
                    Assert.Contains(text, details);
            }
        }

        [Fact]
        public void UnknownPagesAreNotFound()
        {
            // sqlite_sequence keeps the highest id handed out for each AUTOINCREMENT table. Its
            // maximum plus 1000 (57 gives 1057) is an id that none of those tables has issued yet.
            int missing = Convert.ToInt32(Site.Scalar("SELECT MAX(seq) + 1000 FROM sqlite_sequence"));
            using (var site = new Site())
            {
                // Each details route and a content slug that matches no row must answer 404.
                foreach (var path in new[] { "/ar/Material/Details/" + missing + "/x", "/ar/Project/Details/" + missing + "/x",
                    "/ar/News/Details/" + missing + "/x?Title=Missing", "/ar/Home/Content?Title=-Missing" })
                    Assert.Equal(404, site.Get(path).Status);
            }
        }

        [Fact]
        public void NewsPageLinksToDetailsByTheEnglishTitle()
        {
            string english = Site.Unique("Arabic Site News" + " "), title = Site.Unique("خبر" + " "), photo = Site.Unique("صورة الخبر" + " ");
            int gallery = AddGallery(photo);
            // The date is a random minute between 2001-01-01 00:00 and 2001-12-14 05:19, because
            // Next(500000) returns 0 to 499999 minutes.
            int id = Site.Insert("INSERT INTO News (Title, TitleAr, Date, DescriptionAr, Image, Featured, PhotoGalleryId) VALUES (@p0, @p1, @p2, 'نص الخبر', 'news.jpg', 0, @p3)",
                english, title, new DateTime(2001, 1, 1).AddMinutes(new Random().Next(500000)).ToString("yyyy-MM-dd HH:mm:ss"), gallery);
            // Arabic news links use the English Title as the slug, with spaces turned into
            // hyphens: "News A" becomes "News-A".
            string slug = english.Replace(" ", "-");
            using (var site = new Site())
            {
                var page = site.Get("/ar/News").Text;
                Assert.Contains(title, page);
                // Takes the list page's link to this id and follows it as written, so the details
                // route must accept whatever path segment and query the list produces.
                var link = Regex.Match(page, "href=\"(/ar/News/Details/" + id + "/[^\"]+)\"").Groups[1].Value;
                Assert.EndsWith("?Title=" + slug, link);
                var details = site.Get(link).Text;
                foreach (var text in new[] { title, "نص الخبر", "/Uploads/News/news.jpg", "/Uploads/PhotoGallery/" + gallery + "-photo.jpg", photo })
                    Assert.Contains(text, details);
            }
        }

        [Fact]
        public void PhotoGalleryPageShowsTheGalleries()
        {
            string title = Site.Unique("معرض صور" + " ");
            // The gallery list shows the cover from the Photo column under /Uploads/PhotoGallery.
            Site.Execute("INSERT INTO PhotoGalleries (Title, TitleAr, Featured, Photo) VALUES ('gallery', @p0, 0, 'gallery-cover.jpg')", title);
            using (var site = new Site())
            {
                var page = site.Get("/ar/PhotoGallery").Text;
                Assert.Contains(title, page);
                Assert.Contains("/Uploads/PhotoGallery/gallery-cover.jpg", page);
            }
        }

        [Fact]
        public void ProductsPageAndCategoryItems()
        {
            string category = Site.Unique("فئة منتجات" + " "), inCategory = Site.Unique("منتج الفئة" + " "), other = Site.Unique("منتج آخر" + " ");
            int categoryId = Site.Insert("INSERT INTO ProductCategories (Title, TitleAr, Image) VALUES ('category', @p0, 'category.jpg')", category);
            Site.Execute("INSERT INTO Products (Title, TitleAr, DescriptionAr, MainImage, CategoryId, Featured) VALUES ('product', @p0, 'وصف المنتج', 'product.jpg', @p1, 0)", inCategory, categoryId);
            // A second product with no category, so the category fragment can be checked to leave
            // it out.
            Site.Execute("INSERT INTO Products (Title, TitleAr, Featured) VALUES ('product', @p0, 0)", other);
            using (var site = new Site())
            {
                var page = site.Get("/ar/Products").Text;
                // The full page lists every product, inside and outside the category, and refers
                // to the /ar/_ProductitemAr fragment by URL.
                foreach (var text in new[] { "dir=\"rtl\"", category, "/Uploads/ProductCategory/category.jpg", inCategory, other, "/ar/_ProductitemAr" })
                    Assert.Contains(text, page);
                // The fragment for a category id holds only that category's products, each with
                // its description and main image.
                var items = site.Get("/ar/_ProductitemAr?id=" + categoryId).Text;
                Assert.DoesNotContain("<html", items);
                foreach (var text in new[] { inCategory, "وصف المنتج", "/Uploads/Product/product.jpg" })
                    Assert.Contains(text, items);
                Assert.DoesNotContain(other, items);
            }
        }

        [Fact]
        public void SliderShowsTheSlidesByOrder()
        {
            string second = Site.Unique("الشريحة الثانية" + " "), first = Site.Unique("الشريحة الأولى" + " ");
            // The rows are inserted in reverse order, so the page order has to come from the
            // "Order" column: 1000000 before 1000001.
            Site.Execute("INSERT INTO Rotators (Title, TitleAr, Photo, \"Order\") VALUES ('slide', @p0, 'second.jpg', 1000001)", second);
            Site.Execute("INSERT INTO Rotators (Title, TitleAr, Photo, \"Order\") VALUES ('slide', @p0, 'first.jpg', 1000000)", first);
            using (var site = new Site())
            {
                var page = site.Get("/ar/Rotator").Text;
                Before(page, first, second);
                // Slide photos are served from /Uploads/Setting.
                Assert.Contains("/Uploads/Setting/first.jpg", page);
            }
        }
    }
}
