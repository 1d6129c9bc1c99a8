/*
 * Checks the English area of the site and the rules its pages share. Each test adds rows through
 * Site.Insert or Site.Execute and then requests pages with a Site client. Several checks read
 * fixed rows (News 24, 27, 31, 36 and 42, Welcomes 4 to 6, Settings row 1) from the database
 * instead of hard-coding their texts, so they follow whatever those rows hold. Details pages are
 * reached by slugs made from titles with spaces as hyphens. Two tests change shared rows (section
 * flags in Settings, News ids) and restore them in a finally block.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RaldaDor.Tests
{
    /// <summary>
    /// The English site (area en): each public page on the records the test adds, then the rules
    /// the pages rest on (slugs, section flags, the popups' placeholder, the category switch).
    /// </summary>
    public class EnglishSiteTests
    {
        /// <summary>
        /// Adds a product category whose TitleAr is the title plus " ar", and returns its id.
        /// </summary>
        static int AddCategory(string title)
        {
            return Site.Insert("INSERT INTO ProductCategories (Title, TitleAr) VALUES (@p0, @p1)", title, title + " ar");
        }

        /// <summary>
        /// Adds a non-featured product and returns its id. TitleAr is "عربي " plus the title, which
        /// is the prefix the Arabic checks look for, and both descriptions are short HTML
        /// paragraphs. categoryId is an object so callers can pass DBNull.Value for a product
        /// without a category; a null image or gallery is stored as NULL.
        /// </summary>
        static int AddProduct(string title, object categoryId, string image = null, string gallery = null)
        {
            return Site.Insert("INSERT INTO Products (Title, TitleAr, MainImage, PhotoGallery, Description, DescriptionAr, CategoryId, Featured) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 0)", title, "عربي " + title, (object)image ?? DBNull.Value,
                (object)gallery ?? DBNull.Value, "<p>About " + title + "</p>", "<p>عن " + title + "</p>", categoryId);
        }

        /// <summary>
        /// Reads one column of Settings row 1 as a string. The column name is pasted into the SQL,
        /// so callers pass only fixed column names.
        /// </summary>
        static string Setting(string column)
        {
            return Site.Scalar("SELECT " + column + " FROM Settings WHERE Id = 1").ToString();
        }

        /// <summary>
        /// Fetches a page with a new HttpClient that sends the given Accept-Language header,
        /// outside any Site client. It blocks on the result, and GetStringAsync throws for a
        /// non-success status, so a failing page fails the test.
        /// </summary>
        static string GetIn(string language, string path)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("Accept-Language", language);
                return client.GetStringAsync(Site.Url + path).Result;
            }
        }

        /// <summary>
        /// Asserts that every part occurs in text and that their first occurrences rise in the
        /// order given. Positions 10, 40, 25 sort to 10, 25, 40 and fail; a missing part gives -1
        /// and fails the first check.
        /// </summary>
        static void InOrder(string text, params string[] parts)
        {
            var positions = parts.Select(p => text.IndexOf(p, StringComparison.Ordinal)).ToList();
            Assert.DoesNotContain(-1, positions);
            Assert.Equal(positions.OrderBy(p => p), positions);
        }

        [Fact]
        public void HomePageShowsTheTextsContactDetailsAndSections()
        {
            var u = Site.Unique();
            // Dated 2999, this featured row sorts first among featured news, so it has to appear
            // on the home page.
            Site.Insert("INSERT INTO News (Title, Date, Description, Featured) VALUES (@p0, '2999-01-01 00:00:00', 'x', 1)", "Home News " + u);
            Site.Insert("INSERT INTO ProjectCategories (Title) VALUES (@p0)", "Home Projects " + u);
            using (var site = new Site())
            {
                var home = site.Get("/").Text;
                // The titles of News rows 24, 27, 31 and 36 must appear in that order; row 36 also
                // supplies a description that must be shown.
                var texts = new[] { 24, 27, 31, 36 }.Select(id => Site.Scalar("SELECT Title FROM News WHERE Id = @p0", id).ToString()).ToArray();
                InOrder(home, texts);
                Assert.Contains(Site.Scalar("SELECT Description FROM News WHERE Id = 36").ToString(), home);
                Assert.Contains(Setting("Address"), home);
                Assert.Contains("mailto:" + Setting("Email"), home);
                Assert.Contains(Site.Scalar("SELECT Title FROM Welcomes WHERE Id = 4").ToString(), home);
                Assert.Contains("Home News " + u, home);
                // The new project category must appear as a list item exactly three times on the
                // home page.
                Assert.Equal(3, Regex.Matches(home, "<li>Home Projects " + u + "</li>").Count);
                Assert.Contains("action=\"/en/Home/SendMail\"", home);
                // The home page holds two forms, one posting to SendMail and one to sendToEmail.
                Assert.Contains("action=\"/en/Home/sendToEmail\"", home);
                // The success page shows the company name from Settings as its h1 heading.
                Assert.Contains(">" + Setting("EnCompanyName") + "</h1>", site.Get("/en/Home/Success").Text);
                Assert.Contains(Setting("Address"), site.Get("/en/Home/Inner").Text);
            }
        }

        [Fact]
        public void MenuListsPagesWithChildrenAndContentOpensBySlug()
        {
            var u = Site.Unique();
            // The parameters are title, menu order, menu flag, content, parent id (DBNull for a
            // top-level page) and deleted flag.
            const string page = "INSERT INTO Pages (Title, \"Order\", OnMenu, Content, ParentId, Deleted) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)";
            var parent = Site.Insert(page, "Menu Page " + u, 50, 1, "<p>Parent " + u + "</p>", DBNull.Value, 0);
            Site.Insert(page, "Child Page " + u, 1, 1, "<p>Child</p>", parent, 0);
            // A deleted page and a page kept off the menu must not appear anywhere in the menu.
            Site.Insert(page, "Gone Page " + u, 51, 1, "x", DBNull.Value, 1);
            Site.Insert(page, "Hidden Page " + u, 52, 0, "x", DBNull.Value, 0);
            using (var site = new Site())
            {
                // The slug is the title with a leading dash and hyphens for spaces; the page shows
                // the title as h1 and the stored HTML content.
                var text = site.Get("/en/Home/Content?Title=-Menu-Page-" + u).Text;
                Assert.Contains("<h1>Menu Page " + u + "</h1>", text);
                Assert.Contains("<p>Parent " + u + "</p>", text);
                // The menu puts the About-Us link before the page with order 50, and the child
                // after its parent.
                InOrder(text, "Content?Title=-About-Us", "Content?Title=-Menu-Page-" + u, "Content?Title=-Child-Page-" + u);
                Assert.DoesNotContain("Gone Page " + u, text);
                Assert.DoesNotContain("Hidden Page " + u, text);
            }
        }

        [Fact]
        public void CatalogueShowsCategoriesProductsListAndDetails()
        {
            var u = Site.Unique();
            // Index shows the products of category 2.
            Site.Execute("INSERT OR IGNORE INTO ProductCategories (Id, Title, TitleAr) VALUES (2, @p0, @p0)", "Catalogue " + u);
            // INSERT OR IGNORE leaves an existing row 2 unchanged, so the category's actual title
            // is read back rather than assumed.
            var category = Site.Scalar("SELECT Title FROM ProductCategories WHERE Id = 2").ToString();
            AddProduct("Catalogue Bar " + u, 2, "bar" + u + ".jpg", "g1" + u + ".jpg,g2" + u + ".jpg");
            using (var site = new Site())
            {
                var index = site.Get("/en/Products/Index").Text;
                Assert.Contains("<html", index);
                Assert.Contains(">" + category + "</button>", index);
                // The index carries a CateoryId field with value 2, spelled as the category switch
                // posts it.
                Assert.Contains("name=\"CateoryId\" value=\"2\"", index);
                Assert.Contains(">Catalogue Bar " + u + "</a>", index);
                Assert.Contains("/Uploads/Product/bar" + u + ".jpg", index);
                Assert.Contains("name=\"Applicationen\"", index);
                Assert.Contains(">Catalogue Bar " + u + "</a>", site.Get("/en/Products/_Productitem?id=2").Text);
                var arabic = site.Get("/en/Products/_ProductitemAr?id=2").Text;
                // The Arabic fragment is right to left and names the product by its TitleAr.
                Assert.Contains("dir=\"rtl\"", arabic);
                Assert.Contains(">عربي Catalogue Bar " + u + "</a>", arabic);
                // On the list page the "Select Category" option comes before the categories.
                InOrder(site.Get("/en/Products/List").Text, ">Select Category</option>", ">" + category + "</option>");
                var details = site.Get("/en/Products/Details?Title=Catalogue-Bar-" + u).Text;
                Assert.Contains("<h1>Catalogue Bar " + u + "</h1>", details);
                // The details page shows the category name, and the second gallery image shows
                // that the comma-separated list is split.
                Assert.Contains(">" + category + "</p>", details);
                Assert.Contains("/Uploads/Product/g2" + u + ".jpg", details);
            }
        }

        [Fact]
        public void ProductPagesShowListDetailsAndHomePage()
        {
            var u = Site.Unique();
            AddCategory("Product Cat " + u);
            AddProduct("Product Item " + u, AddCategory("Item Cat " + u), "p" + u + ".jpg", "pg" + u + ".jpg");
            Site.Insert("INSERT INTO ProjectCategories (Title) VALUES (@p0)", "Project Cat " + u);
            using (var site = new Site())
            {
                // The singular Product controller has its own List, Details and HomePage pages; a
                // category with no products still appears among the list's options.
                Assert.Contains(">Product Cat " + u + "</option>", site.Get("/en/Product/List").Text);
                var details = site.Get("/en/Product/Details?Title=Product-Item-" + u).Text;
                Assert.Contains("<h1>Product Item " + u + "</h1>", details);
                Assert.Contains(">Item Cat " + u + "</p>", details);
                Assert.Contains("/Uploads/Product/pg" + u + ".jpg", details);
                Assert.Contains("<li>Project Cat " + u + "</li>", site.Get("/en/Product/HomePage").Text);
            }
        }

        [Fact]
        public void PopupsListTheProductsAfterThePlaceholderWithTheActionsFields()
        {
            var u = Site.Unique();
            AddProduct("Popup " + u, DBNull.Value);
            // The name attributes each form must hold, space-separated in the exact order they
            // appear in the HTML.
            var registration = "CompanyName Adress countryen Telephone Website Companyactivity Personname Title Prointerested other Email Mobile";
            var inquiry = "CompanyNameh Companyactivity Adressh countryen Telephoneh Website Namehen Title Telephonemobile Quantityrequired Destination Shipmentterms Packingen Applicationen Email";
            // Each tuple holds the popup path, the placeholder option's text, the product's label
            // in that language, and the expected field names; the "ar" popups list TitleAr.
            var popups = new[]
            {
                Tuple.Create("/en/Home/_PopRegistration", "Application of this product", "Popup " + u, registration),
                Tuple.Create("/en/Home/_PopRegistrationar", "تطبيق هذا المنتج", "عربي Popup " + u, registration),
                Tuple.Create("/en/Products/_PopInquiry", "Application of this product", "Popup " + u, inquiry),
                Tuple.Create("/en/Products/_PopInquiryar", "تطبيق هذا المنتج", "عربي Popup " + u, inquiry),
            };
            using (var site = new Site())
            {
                foreach (var popup in popups)
                {
                    var text = site.Get(popup.Item1).Text;
                    // Collects option values in document order; the first must be the placeholder.
                    var options = Regex.Matches(text, "<option value=\"([^\"]*)\">").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
                    Assert.Equal(popup.Item2, options[0]);
                    Assert.Contains(popup.Item3, options);
                    // The leading space limits matches to name attributes. The joined names must
                    // equal the expected string exactly, so no field may be added, dropped or
                    // moved.
                    var fields = Regex.Matches(text, " name=\"(\\w+)\"").Cast<Match>().Select(m => m.Groups[1].Value);
                    Assert.Equal(popup.Item4, string.Join(" ", fields));
                }
                var english = site.Get("/en/Home/_PopRegistration").Text;
                // In the English registration popup the product's option comes before the "other"
                // option.
                InOrder(english, "<option value=\"Popup " + u + "\">", "<option value=\"other\">");
            }
        }

        [Fact]
        public void MaterialPagesShowTheMaterialItsProductAndPhotos()
        {
            var u = Site.Unique();
            var product = AddProduct("Material Product " + u, DBNull.Value);
            Site.Insert("INSERT INTO Materials (Title, Description, Image, PhotoGallery, Color, Type, ProductId) VALUES (@p0, 'x', @p1, @p2, 'Deep Red', 'Hardwood', @p3)",
                "Material " + u, "m" + u + ".jpg", "m1" + u + ".jpg,m2" + u + ".jpg", product);
            using (var site = new Site())
            {
                // The material index only has to render with the company name.
                Assert.Contains(Setting("EnCompanyName"), site.Get("/en/Material/Index").Text);
                var list = site.Get("/en/Material/List").Text;
                Assert.Contains(">Material " + u + "</a>", list);
                Assert.Contains("/Uploads/Material/m" + u + ".jpg", list);
                var details = site.Get("/en/Material/Details?Title=Material-" + u).Text;
                Assert.Contains("Deep Red", details);
                // The details page links to the product by the product's slug, with its title as
                // the link text.
                Assert.Contains("Details?Title=Material-Product-" + u + "\">Material Product " + u + "</a>", details);
                Assert.Contains("/Uploads/Material/m2" + u + ".jpg", details);
            }
        }

        [Fact]
        public void NewsPagesListNewestFirstAndShowTheGallery()
        {
            var u = Site.Unique();
            var gallery = Site.Insert("INSERT INTO PhotoGalleries (Title, Featured, Photo) VALUES (@p0, 0, 'c.jpg')", "News Gallery " + u);
            Site.Insert("INSERT INTO PhotoGalleryItems (Image, Description, PhotoGalleryId) VALUES (@p0, @p1, @p2)", "n" + u + ".jpg", "Hall " + u, gallery);
            const string news = "INSERT INTO News (Title, Date, Description, Featured, PhotoGalleryId) VALUES (@p0, @p1, 'x', 0, @p2)";
            Site.Insert(news, "Older News " + u, "2001-01-01 00:00:00", DBNull.Value);
            // The newer row is one day later and is the only one with a gallery.
            Site.Insert(news, "Newer News " + u, "2001-01-02 00:00:00", gallery);
            using (var site = new Site())
            {
                Assert.Equal(200, site.Get("/en/News/Index").Status);
                // The list sorts news by date, newest first.
                InOrder(site.Get("/en/News/List").Text, ">Newer News " + u + "</a>", ">Older News " + u + "</a>");
                var details = site.Get("/en/News/Details?Title=Newer-News-" + u).Text;
                Assert.Contains("/Uploads/PhotoGallery/n" + u + ".jpg", details);
                Assert.Contains("Hall " + u, details);
                var featured = site.Get("/en/News/HomePage").Text;
                // Builds the expected featured list from the database: the three newest featured
                // rows joined with "|" and split back into titles. The fragment must hold exactly
                // three list items, so the table needs at least three featured rows.
                var expected = Site.Scalar("SELECT group_concat(Title, '|') FROM (SELECT Title FROM News WHERE Featured = 1 ORDER BY Date DESC LIMIT 3)").ToString();
                Assert.Equal(3, Regex.Matches(featured, "<li>").Count);
                InOrder(featured, expected.Split('|').Select(t => ">" + t + "</a>").ToArray());
            }
        }

        [Fact]
        public void GalleryShowsEveryGalleryWithItsCoverAndPhotos()
        {
            var u = Site.Unique();
            var gallery = Site.Insert("INSERT INTO PhotoGalleries (Title, Featured, Photo) VALUES (@p0, 0, @p1)", "Gallery " + u, "cover" + u + ".jpg");
            Site.Execute("INSERT INTO PhotoGalleryItems (Image, Description, PhotoGalleryId) VALUES (@p0, 'item', @p1)", "item" + u + ".jpg", gallery);
            using (var site = new Site())
            {
                Assert.Equal(200, site.Get("/en/PhotoGallery/Index").Status);
                var text = site.Get("/en/PhotoGallery/Gallery").Text;
                Assert.Contains("<h3>Gallery " + u + "</h3>", text);
                Assert.Contains("/Uploads/PhotoGallery/cover" + u + ".jpg", text);
                Assert.Contains("/Uploads/PhotoGallery/item" + u + ".jpg", text);
                // Every gallery in the table must get exactly one h3 heading, so the heading count
                // equals the row count.
                Assert.Equal(Convert.ToInt32(Site.Scalar("SELECT COUNT(*) FROM PhotoGalleries")), Regex.Matches(text, "<h3>").Count);
            }
        }

        [Fact]
        public void MissionShowsWelcomeRowsFourToSixAndTheLogo()
        {
            using (var site = new Site())
            {
                var text = site.Get("/en/OurMission/Index").Text;
                // Welcome rows 4, 5 and 6 appear as h2 headings in id order, and row 6's content
                // is shown too.
                var rows = new[] { 4, 5, 6 }.Select(id => Site.Scalar("SELECT Title FROM Welcomes WHERE Id = @p0", id).ToString());
                InOrder(text, rows.Select(t => "<h2>" + t + "</h2>").ToArray());
                Assert.Contains(Site.Scalar("SELECT Content FROM Welcomes WHERE Id = 6").ToString(), text);
                // The HomePage fragment shows the logo file named in Settings.Image under
                // /Uploads/Setting.
                Assert.Contains("/Uploads/Setting/" + Setting("Image"), site.Get("/en/OurMission/HomePage").Text);
            }
        }

        [Fact]
        public void SupportsFollowTheVisitorsLanguage()
        {
            var u = Site.Unique();
            Site.Insert("INSERT INTO Supports (TitleEn, TitleFr, TitleNl, Description, DescriptionFr, DescriptionNl) VALUES (@p0, @p1, @p2, 'a', 'b', 'c')",
                "Help " + u, "Aide " + u, "Hulp " + u);
            Site.Insert("INSERT INTO Jobs (TitleEn, TitleFr, TitleNl, DescriptionEn, DescriptionFr, DescriptionNl) VALUES (@p0, @p1, @p2, 'a', 'b', 'c')",
                "Welder " + u, "Soudeur " + u, "Lasser " + u);
            // Each tuple holds the Accept-Language header, the News column expected as the
            // heading, and the prefixes of the support and job titles. "fr-FR,fr" gets the French
            // columns and a German visitor gets the Nl columns.
            foreach (var visitor in new[] { Tuple.Create("en-GB", "Title", "Help ", "Welder "), Tuple.Create("fr-FR,fr", "TitleFr", "Aide ", "Soudeur "), Tuple.Create("de-DE", "TitleNl", "Hulp ", "Lasser ") })
            {
                var text = GetIn(visitor.Item1, "/en/Supports/Index");
                // News row 42 supplies the page heading in the visitor's language.
                Assert.Contains("<h1>" + Site.Scalar("SELECT " + visitor.Item2 + " FROM News WHERE Id = 42") + "</h1>", text);
                Assert.Contains("<h2>" + visitor.Item3 + u + "</h2>", text);
                Assert.Contains("<h2>" + visitor.Item4 + u + "</h2>", text);
            }
            using (var site = new Site())
            {
                // The supports list only has to render with the company name.
                Assert.Contains(Setting("EnCompanyName"), site.Get("/en/Supports/List").Text);
                var title = Site.Scalar("SELECT Title FROM News WHERE Id = 42").ToString();
                // Support details are found by the slug of News row 42's English title.
                Assert.Contains("<h1>" + title + "</h1>", site.Get("/en/Supports/Details?Title=" + title.Replace(" ", "-")).Text);
            }
        }

        [Fact]
        public void ProductCategoryIndexRendersInTheLayout()
        {
            using (var site = new Site())
            {
                var page = site.Get("/en/ProductCategory/Index");
                Assert.Equal(200, page.Status);
                // The page renders inside the layout, which shows the logo.
                Assert.Contains("/Uploads/Setting/" + Setting("Image"), page.Text);
            }
        }

        [Fact]
        public void SlugsTakeHyphensForSpacesAndContentADashFirst()
        {
            var u = Site.Unique();
            AddProduct("Slug Bar " + u, AddCategory("Slug Cat " + u));
            Site.Insert("INSERT INTO Pages (Title, \"Order\", OnMenu, Content, Deleted) VALUES (@p0, 60, 1, 'x', 0)", "Slug Page " + u);
            using (var site = new Site())
            {
                // Menu links to content pages put a dash before the hyphenated title.
                Assert.Contains("href=\"/en/Home/Content?Title=-Slug-Page-" + u + "\"", site.Get("/").Text);
                // Without the leading dash, or with encoded spaces instead of hyphens, the lookup
                // matches no row and answers 404.
                Assert.Equal(404, site.Get("/en/Home/Content?Title=Slug-Page-" + u).Status);
                Assert.Equal(404, site.Get("/en/Products/Details?Title=Slug%20Bar%20" + u).Status);
                Assert.Equal(200, site.Get("/en/Products/Details?Title=Slug-Bar-" + u).Status);
            }
        }

        [Fact]
        public void SectionFlagsTurnedOffHideTheirSections()
        {
            var flags = new[] { "ShowMission", "ShowNews", "ShowProject", "ShowProduct", "ShowContactUs" };
            var markers = new[] { "class=\"mission\"", "class=\"news-home\"", "class=\"projects-home\"", "class=\"products-home\"", "id=\"contact-form\"" };
            // The current flag values are kept so the finally block can restore them whatever the
            // assertions do.
            var before = flags.Select(f => Site.Scalar("SELECT " + f + " FROM Settings WHERE Id = 1")).ToList();
            using (var site = new Site())
            {
                try
                {
                    // Setting every flag to 1 first makes the check independent of the stored
                    // values. The same Site client sees each change on its next request, so the
                    // flags must be read for each request.
                    foreach (var flag in flags)
                        Site.Execute("UPDATE Settings SET " + flag + " = 1 WHERE Id = 1");
                    var on = site.Get("/").Text;
                    foreach (var marker in markers)
                        Assert.Contains(marker, on);
                    foreach (var flag in flags)
                        Site.Execute("UPDATE Settings SET " + flag + " = 0 WHERE Id = 1");
                    var off = site.Get("/").Text;
                    foreach (var marker in markers)
                        Assert.DoesNotContain(marker, off);
                    // The address stays on the home page with all sections turned off.
                    Assert.Contains(Setting("Address"), off);
                }
                finally
                {
                    // Restores each flag from its saved value, even when an assertion failed.
                    for (int i = 0; i < flags.Length; i++)
                        Site.Execute("UPDATE Settings SET " + flags[i] + " = @p0 WHERE Id = 1", before[i]);
                }
            }
        }

        [Fact]
        public void ChangingCategoryReturnsThatCategorysItems()
        {
            var u = Site.Unique();
            var first = AddCategory("Switch A " + u);
            var second = AddCategory("Switch B " + u);
            AddProduct("Switch Bar " + u, first);
            AddProduct("Switch Board " + u, second);
            using (var site = new Site())
            {
                // ChangeCategory answers JSON with a success flag and the items' HTML in Message,
                // which holds only the posted category's products.
                var english = JObject.Parse(site.Post("/en/Products/ChangeCategory", "CateoryId", first.ToString()).Text);
                Assert.True((bool)english["success"]);
                Assert.Contains(">Switch Bar " + u + "</a>", (string)english["Message"]);
                Assert.DoesNotContain("Switch Board " + u, (string)english["Message"]);
                // The Arabic variant returns right-to-left HTML that names products by TitleAr.
                var arabic = (string)JObject.Parse(site.Post("/en/Products/ChangeCategoryAr", "CateoryId", second.ToString()).Text)["Message"];
                Assert.Contains("dir=\"rtl\"", arabic);
                Assert.Contains(">عربي Switch Board " + u + "</a>", arabic);
                Assert.DoesNotContain("Switch Bar " + u, arabic);
            }
        }

        [Fact]
        public void UnknownSlugsAreNotFoundAndAProductWithoutCategoryOpens()
        {
            var u = Site.Unique();
            AddProduct("Uncategorised " + u, DBNull.Value);
            using (var site = new Site())
            {
                // Each details route and the content route answer 404 for a slug that matches no
                // row; the suffix u keeps these slugs away from existing titles.
                foreach (var path in new[] { "/en/Home/Content?Title=-Missing-", "/en/Product/Details?Title=Missing-", "/en/Products/Details?Title=Missing-",
                    "/en/Material/Details?Title=Missing-", "/en/News/Details?Title=Missing-", "/en/Supports/Details?Title=Missing-" })
                    Assert.Equal(404, site.Get(path + u).Status);
                // A product without a category must still open in both the Product and Products
                // details pages.
                foreach (var controller in new[] { "Product", "Products" })
                    Assert.Contains("<h1>Uncategorised " + u + "</h1>", site.Get("/en/" + controller + "/Details?Title=Uncategorised-" + u).Text);
            }
        }

        [Fact]
        public void PagesOpenWithoutTheFixedNewsRowsTheyRead()
        {
            // Rows 24 (a home and contact text) and 42 (the support text) are moved away for the test.
            Site.Execute("UPDATE News SET Id = -Id WHERE Id IN (24, 42)");
            try
            {
                using (var site = new Site())
                {
                    // Each page must still answer 200 without the rows it reads by id, and the
                    // home page still shows row 27.
                    foreach (var path in new[] { "/", "/en/Supports/Index", "/ar/Home/Index", "/ar/ContactUs" })
                        Assert.Equal(200, site.Get(path).Status);
                    Assert.Contains(Site.Scalar("SELECT Title FROM News WHERE Id = 27").ToString(), site.Get("/").Text);
                }
            }
            finally
            {
                // Negating again restores the ids, turning -24 back into 24 and -42 into 42,
                // whether or not the assertions passed.
                Site.Execute("UPDATE News SET Id = -Id WHERE Id IN (-24, -42)");
            }
        }
    }
}
