/*
 * Drives the admin pages for event categories, events, news, materials and photo galleries through
 * a signed-in Site session. Each test posts forms or multipart uploads, then reads the outcome
 * back with Site.Scalar queries and with File.Exists checks under Uploads. The helpers share one
 * pattern: IdOf finds a row by its Title, Column reads one value by Id, and AddGallery inserts a
 * gallery row directly so events, news and uploads have one to point at. Each Fact runs its add,
 * edit, Arabic edit and delete steps in order, because the later asserts use the Id looked up
 * after the add.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RaldaDor.Tests
{
    /// <summary>
    /// The admin pages of event categories, events, news, materials and photo galleries, used
    /// signed in over HTTP, with the database and Uploads checked afterwards.
    /// </summary>
    public class AdminPart2Tests
    {
        /// <summary>
        /// Returns an upload part for the field whose content is a short plain text rather than
        /// image data; only the .png, .jpg or .gif name sets it apart from the .txt parts that the
        /// tests expect to be refused.
        /// </summary>
        static Tuple<string, string, byte[]> Image(string field, string fileName)
        {
            return Site.File(field, fileName, "not really a png");
        }

        // The table names below are constants of these tests; values are parameters.
        static int IdOf(string table, string title)
        {
            // The scalar comes back as an object, and integer columns arrive as long (see the
            // casts in the asserts), so Convert.ToInt32 narrows it; callers pass titles built from
            // Site.Unique so that one row matches.
            return Convert.ToInt32(Site.Scalar("SELECT Id FROM " + table + " WHERE Title = @p0", title));
        }

        static object Column(string table, string column, int id)
        {
            // Returns the raw database value, so callers compare against long for integer columns,
            // bool for Featured, DateTime for Date and DBNull.Value for a null column.
            return Site.Scalar("SELECT " + column + " FROM " + table + " WHERE Id = @p0", id);
        }

        static bool Uploaded(string folder, string fileName)
        {
            // The folder argument is one of Event, News, Material or PhotoGallery, the subfolders
            // where the tests expect each admin page to store its files.
            return File.Exists(Path.Combine(Site.Root, "Uploads", folder, fileName));
        }

        static int AddGallery(string title)
        {
            // The gallery row is written straight to the table with Featured 0 and a cover file
            // name, so no admin upload is needed before an event or news item can refer to it.
            Site.Execute("INSERT INTO PhotoGalleries (Title, Featured, Photo) VALUES (@p0, 0, 'cover.png')", title);
            return IdOf("PhotoGalleries", title);
        }

        [Fact]
        public void EventCategoriesAreAddedSearchedSortedPagedEditedAndDeleted()
        {
            // The signed-in admin session lives inside using, so it is disposed when the test
            // ends.
            using (var site = Site.Admin())
            {
                // The unique prefix keeps the search count and order below limited to the three
                // categories added here.
                var prefix = Site.Unique("Cat");
                // The index page must point its grid at the Search action through the data-search
                // attribute.
                Assert.Contains("data-search=\"/admin/EventCategoryMangement/Search\"", site.Get("/admin/EventCategoryMangement/Index").Text);
                foreach (var letter in new[] { "a", "b", "c" })
                    site.Post("/admin/EventCategoryMangement/AddEdit", "Id", "0", "Title", prefix + letter, "Color", "#00000" + letter);
                // Searching the prefix with Title DESC and a page size of 2 must still report all
                // 3 rows in TotalRecordCount, while the first page holds c then b.
                var page = site.Search("EventCategoryMangement", "jtSorting", "Title DESC", "Title", prefix, "jtPageSize", "2");
                Assert.Equal(3, (int)page["TotalRecordCount"]);
                Assert.Equal(new[] { prefix + "c", prefix + "b" }, Site.Titles(page).Take(2));

                var id = IdOf("EventCategories", prefix + "a");
                // The edit form must show the stored colour of category a, which is posted as
                // #00000a in the loop above.
                Assert.Contains("value=\"#00000a\"", site.Get("/admin/EventCategoryMangement/AddEdit/" + id).Text);
                var saved = site.Post("/admin/EventCategoryMangement/AddEdit", "Id", id.ToString(), "Title", prefix + "z", "Color", "red");
                Assert.Contains("Event Category Edited Successfully", saved.Text);
                // The Arabic title goes through the separate AddEditAr action; the Color check
                // after it shows the English edit was not undone by it.
                site.Post("/admin/EventCategoryMangement/AddEditAr", "Id", id.ToString(), "TitleAr", "فئة " + prefix);
                Assert.Equal("red", Column("EventCategories", "Color", id));
                Assert.Equal("فئة " + prefix, Column("EventCategories", "TitleAr", id));

                // Delete is posted with a token; of the three prefixed rows, a was renamed to z
                // and is now deleted, so b and c leave a count of 2.
                site.PostWithToken("/admin/EventCategoryMangement/Delete/" + id);
                Assert.Equal(2L, Site.Scalar("SELECT COUNT(*) FROM EventCategories WHERE Title LIKE @p0", prefix + "%"));
            }
        }

        [Fact]
        public void EventsAreFilteredByCategoryAddedEditedAndDeleted()
        {
            using (var site = Site.Admin())
            {
                var title = Site.Unique("Event");
                // Both categories are inserted directly so the filter below has one category that
                // matches and one that does not.
                Site.Execute("INSERT INTO EventCategories (Title) VALUES (@p0), (@p1)", title + "A", title + "B");
                int catA = IdOf("EventCategories", title + "A"), catB = IdOf("EventCategories", title + "B");
                var gallery = AddGallery(title + "G");
                // The index page's category drop-down must already list the new category A as an
                // option.
                Assert.Contains(title + "A</option>", site.Get("/admin/EventMangement/Index").Text);
                // The add posts Id 0, an empty MainPhoto and a real MainImage part, so the stored
                // image name must come from the upload.
                site.PostFiles("/admin/EventMangement/AddEdit", new[] { "Id", "0", "Title", title, "Date", "2026-03-04",
                    "EventCategoryId", catA.ToString(), "PhotoGalleryId", gallery.ToString(), "MainPhoto", "" }, Image("MainImage", title + ".png"));
                var id = IdOf("Events", title);
                Assert.True(Uploaded("Event", title + ".png"));
                Assert.Equal(gallery.ToString(), Column("Events", "PhotoGalleryId", id).ToString());
                // Search filters by EventCategoryId as well as Title: the event is found under A
                // and not under B.
                Assert.Equal(1, (int)site.Search("EventMangement", "jtSorting", "Id DESC", "Title", title, "EventCategoryId", catA.ToString())["TotalRecordCount"]);
                Assert.Equal(0, (int)site.Search("EventMangement", "jtSorting", "Id DESC", "Title", title, "EventCategoryId", catB.ToString())["TotalRecordCount"]);

                // An edit without a new upload keeps the stored image through the hidden MainPhoto.
                Assert.Contains("value=\"" + title + ".png\"", site.Get("/admin/EventMangement/AddEdit/" + id).Text);
                // The edit moves the event to category B and a new day, passing the stored file
                // name in MainPhoto instead of a file part.
                site.PostFiles("/admin/EventMangement/AddEdit", new[] { "Id", id.ToString(), "Title", title, "Date", "2026-05-06",
                    "EventCategoryId", catB.ToString(), "MainPhoto", title + ".png" });
                site.Post("/admin/EventMangement/AddEditAr", "Id", id.ToString(), "TitleAr", "حدث", "DescriptionAr", "وصف");
                Assert.Equal(title + ".png", Column("Events", "Image", id));
                Assert.Equal((long)catB, Column("Events", "EventCategoryId", id));
                // Date comes back as a DateTime at midnight of the posted day.
                Assert.Equal(new DateTime(2026, 5, 6), Column("Events", "Date", id));
                Assert.Equal("حدث", Column("Events", "TitleAr", id));

                site.PostWithToken("/admin/EventMangement/Delete/" + id);
                Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM Events WHERE Id = @p0", id));
            }
        }

        [Fact]
        public void NewsAreAddedSortedEditedAndDeleted()
        {
            using (var site = Site.Admin())
            {
                var prefix = Site.Unique("News");
                var gallery = AddGallery(prefix + "G");
                // b is added before a, so Id order is b then a; only a is Featured.
                foreach (var letter in new[] { "b", "a" })
                    site.PostFiles("/admin/NewsMangement/AddEdit", new[] { "Id", "0", "Title", prefix + letter, "Featured", letter == "a" ? "true" : "false",
                        "PhotoGalleryId", gallery.ToString() }, Image("MainImage", prefix + letter + ".jpg"));
                // Three sortings of the same two rows: Title ASC gives a, b; Id ASC gives b, a by
                // insertion order; Date DESC puts a, added second, first.
                Assert.Equal(new[] { prefix + "a", prefix + "b" }, Site.Titles(site.Search("NewsMangement", "jtSorting", "Title ASC", "Title", prefix)));
                Assert.Equal(new[] { prefix + "b", prefix + "a" }, Site.Titles(site.Search("NewsMangement", "jtSorting", "Id ASC", "Title", prefix)));
                Assert.Equal(new[] { prefix + "a", prefix + "b" }, Site.Titles(site.Search("NewsMangement", "jtSorting", "Date DESC", "Title", prefix)));

                var id = IdOf("News", prefix + "a");
                Assert.True(Uploaded("News", prefix + "a.jpg"));
                Assert.Equal(true, Column("News", "Featured", id));
                Assert.Equal((long)gallery, Column("News", "PhotoGalleryId", id));
                // The edit form of the featured item renders its Featured checkbox as checked.
                Assert.Contains("checked=\"checked\"", site.Get("/admin/NewsMangement/AddEdit/" + id).Text);
                // The edit renames a to c, clears Featured and keeps the image by posting its name
                // in MainPhoto without a file part.
                site.PostFiles("/admin/NewsMangement/AddEdit", new[] { "Id", id.ToString(), "Title", prefix + "c", "Featured", "false", "MainPhoto", prefix + "a.jpg" });
                site.Post("/admin/NewsMangement/AddEditAr", "Id", id.ToString(), "TitleAr", "خبر", "DescriptionAr", "نص");
                Assert.Equal(prefix + "c", Column("News", "Title", id));
                Assert.Equal(false, Column("News", "Featured", id));
                Assert.Equal(prefix + "a.jpg", Column("News", "Image", id));
                Assert.Equal("خبر", Column("News", "TitleAr", id));

                site.PostWithToken("/admin/NewsMangement/Delete/" + id);
                Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM News WHERE Id = @p0", id));
            }
        }

        [Fact]
        public void MaterialsAreAddedEditedGivenPhotosAndDeleted()
        {
            using (var site = Site.Admin())
            {
                var title = Site.Unique("Material");
                Site.Execute("INSERT INTO Products (Title, Featured) VALUES (@p0, 0)", title + "P");
                var product = IdOf("Products", title + "P");
                // Unlike the other adds, no Id field is posted for the new material.
                var added = site.PostFiles("/admin/MaterialMangement/AddEdit", new[] { "Title", title, "ProductId", product.ToString(),
                    "Color", "red", "Type", "wood", "MainPhoto", "" }, Image("MainImage", title + ".png"));
                var id = IdOf("Materials", title);
                // After the add, the response ends on the new material's edit page, which already
                // shows the chosen product selected and the colour and type values.
                Assert.Equal("/admin/MaterialMangement/AddEdit/" + id, added.FinalUrl);
                Assert.Contains("<option selected=\"selected\" value=\"" + product + "\">", added.Text);
                Assert.Contains("value=\"red\"", added.Text);
                Assert.Contains("value=\"wood\"", added.Text);
                Assert.Equal(new[] { title }, Site.Titles(site.Search("MaterialMangement", "jtSorting", "Title ASC", "Title", title)));
                Assert.Equal((long)product, Column("Materials", "ProductId", id));
                Assert.Equal("wood", Column("Materials", "Type", id));

                // "Select Product" (-1) leaves the material without a product.
                site.PostFiles("/admin/MaterialMangement/AddEdit", new[] { "Id", id.ToString(), "Title", title, "ProductId", "-1", "Color", "blue", "Type", "stone", "MainPhoto", title + ".png" });
                // After the -1 choice the column holds a database NULL.
                Assert.Equal(DBNull.Value, Column("Materials", "ProductId", id));
                site.Post("/admin/MaterialMangement/AddEditAr", "Id", id.ToString(), "TitleAr", "مادة", "DescriptionAr", "نص");
                Assert.Equal("blue", Column("Materials", "Color", id));
                Assert.Equal(title + ".png", Column("Materials", "Image", id));
                Assert.Equal("مادة", Column("Materials", "TitleAr", id));

                // Gallery photos: the text file is skipped.
                site.PostFiles("/admin/MaterialMangement/EditPhotoGallary", new[] { "Id", id.ToString() },
                    Image("files", title + "1.png"), Site.File("files", title + ".txt"), Image("files", title + "2.gif"));
                // PhotoGallery stores the accepted file names joined by commas in upload order,
                // 1.png then 2.gif; the .txt part is left out of both the list and Uploads.
                Assert.Equal(title + "1.png," + title + "2.gif", Column("Materials", "PhotoGallery", id));
                Assert.True(Uploaded("Material", title + "2.gif"));
                Assert.False(Uploaded("Material", title + ".txt"));
                // The edit page links each gallery entry to DeletePhoto by zero-based Index, so
                // Index=1 is the second file.
                Assert.Contains("DeletePhoto/" + id + "?Index=1", site.Get("/admin/MaterialMangement/AddEdit/" + id).Text);

                site.PostWithToken("/admin/MaterialMangement/Delete/" + id);
                Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM Materials WHERE Id = @p0", id));
            }
        }

        [Fact]
        public void PhotoGalleriesAreAddedEditedCountedAndDeleted()
        {
            using (var site = Site.Admin())
            {
                var title = Site.Unique("Gallery");
                // The gallery add posts an empty Photo with a MainImage part, the gallery page's
                // equivalent of MainPhoto.
                var added = site.PostFiles("/admin/PhotoGalleryManagement/AddEdit", new[] { "Id", "0", "Title", title, "Featured", "true", "Photo", "" },
                    Image("MainImage", title + ".png"));
                var id = IdOf("PhotoGalleries", title);
                // The add redirects to the edit page of the new gallery's Id.
                Assert.Equal("/admin/PhotoGalleryManagement/AddEdit/" + id, added.FinalUrl);
                Assert.True(Uploaded("PhotoGallery", title + ".png"));

                // Posting the stored name in Photo without a file keeps the cover image through
                // the edit.
                site.PostFiles("/admin/PhotoGalleryManagement/AddEdit", new[] { "Id", id.ToString(), "Title", title + "b", "Featured", "false", "Photo", title + ".png" });
                site.Post("/admin/PhotoGalleryManagement/AddEditAr", "Id", id.ToString(), "TitleAr", "معرض");
                Assert.Equal(title + ".png", Column("PhotoGalleries", "Photo", id));
                Assert.Equal("معرض", Column("PhotoGalleries", "TitleAr", id));

                // The items editor: a new row comes from GetItemEditor; two new items are saved.
                Assert.Contains("name=\"Items[0].ItemImage\"", site.Get("/admin/PhotoGalleryManagement/GetItemEditor").Text);
                // Items with an empty Id are new; each ItemImage part is tied to its item by the
                // same Items[n] index as the Description.
                site.PostFiles("/admin/PhotoGalleryManagement/EditPhotoGallary",
                    new[] { "Id", id.ToString(), "Items[0].Id", "", "Items[0].Description", "one", "Items[1].Id", "", "Items[1].Description", "two" },
                    Image("Items[0].ItemImage", title + "1.png"), Image("Items[1].ItemImage", title + "2.png"));
                // Upload/{id} adds one more item from the file in field Filedata.
                Assert.Equal("/Uploads/PhotoGallery/" + title + "3.png", site.PostFiles("/admin/PhotoGalleryManagement/Upload/" + id,
                    new string[0], Image("Filedata", title + "3.png")).Text);
                Assert.True(Uploaded("PhotoGallery", title + "3.png"));
                // ImagesNo counts the gallery's items: two saved by EditPhotoGallary plus one from
                // Upload make 3.
                var found = site.Search("PhotoGalleryManagement", "jtSorting", "Title DESC", "Title", title);
                Assert.Equal(3, (int)found["Records"].Single()["ImagesNo"]);
                // The edit form lists each item's stored image name as a field value.
                Assert.Contains("value=\"" + title + "2.png\"", site.Get("/admin/PhotoGalleryManagement/AddEdit/" + id).Text);

                // Delete redirects to the Index page; deleting the same Id again answers with a
                // page carrying the could-not-be-removed text.
                var back = site.PostWithToken("/admin/PhotoGalleryManagement/Delete/" + id);
                Assert.Equal("/admin/PhotoGalleryManagement/Index", back.FinalUrl);
                Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM PhotoGalleries WHERE Id = @p0", id));
                Assert.Contains("gallery could not be removed", site.PostWithToken("/admin/PhotoGalleryManagement/Delete/" + id).Text);
            }
        }

        [Fact]
        public void ImagesAreRequiredAndNonImagesRefused()
        {
            using (var site = Site.Admin())
            {
                var title = Site.Unique("NoImage");
                // Each case holds the controller, its table, extra fields that carry no image, and
                // the expected error text.
                var cases = new[]
                {
                    Tuple.Create("EventMangement", "Events", new[] { "Date", "2026-01-02", "MainPhoto", "" }, "Image are required"),
                    Tuple.Create("NewsMangement", "News", new[] { "MainPhoto", "" }, "Image are required"),
                    Tuple.Create("PhotoGalleryManagement", "PhotoGalleries", new[] { "Photo", "" }, "Image are required"),
                    Tuple.Create("MaterialMangement", "Materials", new[] { "MainPhoto", "" }, "Image are required"),
                };
                foreach (var c in cases)
                {
                    // No file part is sent and MainPhoto or Photo is empty, so neither an upload
                    // nor a stored name can supply the image.
                    var page = site.PostFiles("/admin/" + c.Item1 + "/AddEdit", new[] { "Title", title }.Concat(c.Item3).ToArray());
                    Assert.Contains(c.Item4, page.Text);
                    // The refused add must leave no row with that title in the case's table.
                    Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM " + c.Item2 + " WHERE Title = @p0", title));
                }

                // News and materials refuse a .txt upload with different messages, so each is
                // checked for its own text.
                var news = site.PostFiles("/admin/NewsMangement/AddEdit", new[] { "Title", title }, Site.File("MainImage", title + ".txt"));
                Assert.Contains("Image file type is not supported", news.Text);
                var material = site.PostFiles("/admin/MaterialMangement/AddEdit", new[] { "Title", title }, Site.File("MainImage", title + ".txt"));
                Assert.Contains("Only image files are allowed", material.Text);
                // Both tables are counted in one query; any saved row would make the sum non-zero.
                Assert.Equal(0L, Site.Scalar("SELECT (SELECT COUNT(*) FROM News WHERE Title = @p0) + (SELECT COUNT(*) FROM Materials WHERE Title = @p0)", title));
                Assert.False(Uploaded("News", title + ".txt"));
                Assert.False(Uploaded("Material", title + ".txt"));

                // Events and galleries take only images too, the quick upload included.
                var eventPage = site.PostFiles("/admin/EventMangement/AddEdit", new[] { "Title", title, "Date", "2026-01-02" }, Site.File("MainImage", title + ".txt"));
                Assert.Contains("Only image files are allowed", eventPage.Text);
                var galleryPage = site.PostFiles("/admin/PhotoGalleryManagement/AddEdit", new[] { "Title", title }, Site.File("MainImage", title + ".txt"));
                Assert.Contains("Only image files are allowed", galleryPage.Text);
                var gallery = AddGallery(title + "G");
                // The quick upload reports a refused .txt as status 400 rather than as an error
                // page.
                Assert.Equal(400, site.PostFiles("/admin/PhotoGalleryManagement/Upload/" + gallery, new string[0], Site.File("Filedata", title + ".txt")).Status);
                // Events, galleries and the helper gallery's items are summed so that any saved
                // row fails the check.
                Assert.Equal(0L, Site.Scalar("SELECT (SELECT COUNT(*) FROM Events WHERE Title = @p0) + (SELECT COUNT(*) FROM PhotoGalleries WHERE Title = @p0) " +
                    "+ (SELECT COUNT(*) FROM PhotoGalleryItems WHERE PhotoGalleryId = @p1)", title, gallery));
                Assert.False(Uploaded("Event", title + ".txt") || Uploaded("PhotoGallery", title + ".txt"));
            }
        }

        [Fact]
        public void MaterialDeleteAndPhotoRemovalLeaveTheProductWithTheSameId()
        {
            using (var site = Site.Admin())
            {
                var title = Site.Unique("Twin");
                // Picks one Id above every existing or already issued Id of both tables, reading
                // the AUTOINCREMENT counters from sqlite_sequence, so that number is free in
                // Products and Materials alike; for example maxima of 40 and 12 with counters 41
                // and 12 give 42.
                var id = Convert.ToInt32(Site.Scalar("SELECT MAX(n) + 1 FROM (SELECT IFNULL(MAX(Id), 0) AS n FROM Products UNION ALL SELECT IFNULL(MAX(Id), 0) FROM Materials " +
                    "UNION ALL SELECT seq FROM sqlite_sequence WHERE name IN ('Products', 'Materials'))"));
                // Both rows share the Id but carry different PhotoGallery lists, so any change to
                // the product's list would show up.
                Site.Execute("INSERT INTO Products (Id, Title, Featured, PhotoGallery) VALUES (@p0, @p1, 0, 'p0.png,p1.png')", id, title);
                Site.Execute("INSERT INTO Materials (Id, Title, Image, PhotoGallery) VALUES (@p0, @p1, 'm.png', 'a.png,b.png,c.png')", id, title);

                // Removing Index 1 from a, b, c leaves a, c and redirects to the material's edit
                // page, while the product with the same Id keeps p0.png, p1.png.
                var page = site.PostWithToken("/admin/MaterialMangement/DeletePhoto?Id=" + id + "&Index=1");
                Assert.Equal("/admin/MaterialMangement/AddEdit/" + id, page.FinalUrl);
                Assert.Equal("a.png,c.png", Column("Materials", "PhotoGallery", id));
                Assert.Equal("p0.png,p1.png", Column("Products", "PhotoGallery", id));

                site.PostWithToken("/admin/MaterialMangement/Delete/" + id);
                Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM Materials WHERE Id = @p0", id));
                // Deleting the material leaves the product row with the same Id and its title in
                // place.
                Assert.Equal(title, Column("Products", "Title", id));
            }
        }

        [Fact]
        public void GalleryItemsAreAddedKeptAndRemovedInOneSave()
        {
            using (var site = Site.Admin())
            {
                var title = Site.Unique("Items");
                var gallery = AddGallery(title);
                // Two existing items: kept.png is posted again in the save below, dropped.png is
                // left out of it.
                Site.Execute("INSERT INTO PhotoGalleryItems (Image, Description, PhotoGalleryId) VALUES ('kept.png', 'old', @p0), ('dropped.png', 'gone', @p0)", gallery);
                var kept = Convert.ToInt32(Site.Scalar("SELECT Id FROM PhotoGalleryItems WHERE PhotoGalleryId = @p0 AND Image = 'kept.png'", gallery));

                // One save posts the kept item with its Id and new descriptions plus a new item
                // with an empty Id and a file, and posts nothing for dropped.png.
                site.PostFiles("/admin/PhotoGalleryManagement/EditPhotoGallary",
                    new[] { "Id", gallery.ToString(),
                        "Items[0].Id", kept.ToString(), "Items[0].Photo", "kept.png", "Items[0].Description", "new", "Items[0].DescriptionAr", "جديد",
                        "Items[1].Id", "", "Items[1].Photo", "", "Items[1].Description", "added" },
                    Image("Items[1].ItemImage", title + ".png"));

                // Rows are joined in Id order as Image|Description|DescriptionAr, with IFNULL
                // turning a missing Arabic description into an empty part; dropped.png is gone and
                // the new upload follows kept.png.
                Assert.Equal("kept.png|new|جديد;" + title + ".png|added|", Site.Scalar(
                    "SELECT group_concat(Image || '|' || Description || '|' || IFNULL(DescriptionAr, ''), ';') FROM (SELECT * FROM PhotoGalleryItems WHERE PhotoGalleryId = @p0 ORDER BY Id)", gallery));
                // The kept item still has the smallest Id, so it was updated in place rather than
                // deleted and re-added.
                Assert.Equal((long)kept, Site.Scalar("SELECT MIN(Id) FROM PhotoGalleryItems WHERE PhotoGalleryId = @p0", gallery));
                Assert.True(Uploaded("PhotoGallery", title + ".png"));

                // With every item row removed the form posts no items, and the gallery is emptied.
                site.PostFiles("/admin/PhotoGalleryManagement/EditPhotoGallary", new[] { "Id", gallery.ToString() });
                // Nothing remains for the gallery after the save with no items.
                Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM PhotoGalleryItems WHERE PhotoGalleryId = @p0", gallery));
            }
        }

        [Fact]
        public void SearchesWithoutOrWithAnUnknownSortingListTheRecords()
        {
            // Rows are inserted before the session opens so the listed tables have at least one
            // record; Careers is given a Name, the others a Title, and three tables also get
            // Featured 0.
            Site.Execute("INSERT INTO Careers (Name) VALUES ('listed')");
            foreach (var table in new[] { "EventCategories", "Events", "Materials", "ProductCategories" })
                Site.Execute("INSERT INTO " + table + " (Title) VALUES ('listed')");
            foreach (var table in new[] { "PhotoGalleries", "Products", "Projects" })
                Site.Execute("INSERT INTO " + table + " (Title, Featured) VALUES ('listed', 0)");
            using (var site = Site.Admin())
            {
                foreach (var controller in new[] { "Career", "EventCategoryMangement", "EventMangement", "MaterialMangement", "NewsMangement",
                    "PhotoGalleryManagement", "ProductCategoryMangement", "ProductMangement", "ProjectMangement" })
                {
                    // Each controller is searched once without jtSorting and once with a sort on a
                    // column that does not exist.
                    foreach (var sorting in new[] { new string[0], new[] { "jtSorting", "Unknown ASC" } })
                    {
                        var result = JObject.Parse(site.Post("/admin/" + controller + "/Search", new[] { "jtPageSize", "3" }.Concat(sorting).ToArray()).Text);
                        Assert.True((int)result["TotalRecordCount"] > 0, controller);
                        // With jtPageSize 3 the page holds min(3, total) records, e.g. 3 when the
                        // total is 10 and 1 when it is 1.
                        Assert.Equal(Math.Min(3, (int)result["TotalRecordCount"]), result["Records"].Count());
                    }
                }
            }
        }
    }
}
