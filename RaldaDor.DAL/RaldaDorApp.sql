-- Creates the RaldaDorApp database (SQLite) and seeds what a fresh site needs.
-- The start and test scripts run it when the database file is missing:  sqlite3 RaldaDorApp.db < RaldaDorApp.sql

CREATE TABLE "__MigrationHistory" (
    "MigrationId" TEXT NOT NULL,
    "ContextKey" TEXT NOT NULL,
    PRIMARY KEY ("MigrationId", "ContextKey")
);

CREATE TABLE "AspNetRoles" (
    "Id" TEXT NOT NULL,
    PRIMARY KEY ("Id")
);

CREATE TABLE "AspNetUserClaims" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE "AspNetUserLogins" (
    "LoginProvider" TEXT NOT NULL,
    "ProviderKey" TEXT NOT NULL,
    "UserId" TEXT NOT NULL,
    PRIMARY KEY ("LoginProvider", "ProviderKey", "UserId")
);

CREATE TABLE "AspNetUsers" (
    "Id" TEXT NOT NULL,
    "Email" TEXT,
    "PasswordHash" TEXT,
    "UserName" TEXT,
    PRIMARY KEY ("Id")
);

CREATE TABLE "Careers" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Name" TEXT,
    "Position" TEXT,
    "Gender" TEXT,
    "Department" TEXT,
    "Email" TEXT,
    "Comment" TEXT,
    "cvpath" TEXT,
    "JobId" INTEGER
);

CREATE TABLE "DaySettings" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "DayName" TEXT,
    "working" BIT,
    "OpenAt" TEXT,
    "CloseAt" TEXT,
    "UpdatedDate" DATETIME
);

CREATE TABLE "Events" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Title" TEXT,
    "TitleAr" TEXT,
    "Date" DATETIME,
    "Image" TEXT,
    "PhotoGalleryId" INTEGER,
    "Description" TEXT,
    "DescriptionAr" TEXT,
    "EventCategoryId" INTEGER,
    "UpdatedDate" DATETIME,
    FOREIGN KEY ("EventCategoryId") REFERENCES "EventCategories" ("Id"),
    FOREIGN KEY ("PhotoGalleryId") REFERENCES "PhotoGalleries" ("Id")
);

CREATE TABLE "EventCategories" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Title" TEXT,
    "TitleAr" TEXT,
    "Color" TEXT
);

CREATE TABLE "Jobs" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "TitleNl" TEXT,
    "TitleFr" TEXT,
    "TitleAr" TEXT,
    "DescriptionNl" TEXT,
    "DescriptionFr" TEXT,
    "DescriptionAr" TEXT,
    "TitleEn" TEXT,
    "DescriptionEn" TEXT,
    "CreatedOn" DATETIME
);

CREATE TABLE "Materials" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Title" TEXT,
    "TitleAr" TEXT,
    "Description" TEXT,
    "DescriptionAr" TEXT,
    "Image" TEXT,
    "PhotoGallery" TEXT,
    "Color" TEXT,
    "Type" TEXT,
    "ProductId" INTEGER,
    FOREIGN KEY ("ProductId") REFERENCES "Products" ("Id")
);

CREATE TABLE "MobileSettings" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE "News" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Title" TEXT,
    "TitleAr" TEXT,
    "TitleNl" TEXT,
    "TitleFr" TEXT,
    "Date" DATETIME NOT NULL,
    "Image" TEXT,
    "PhotoGalleryId" INTEGER,
    "Description" TEXT,
    "DescriptionAr" TEXT,
    "DescriptionNl" TEXT,
    "DescriptionFr" TEXT,
    "Featured" BIT,
    "UpdatedDate" DATETIME,
    "PageTitle" TEXT,
    FOREIGN KEY ("PhotoGalleryId") REFERENCES "PhotoGalleries" ("Id")
);

CREATE TABLE "Pages" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Title" TEXT,
    "TitleAr" TEXT,
    "Order" INTEGER,
    "OnMenu" BIT NOT NULL,
    "Content" TEXT,
    "ContentAr" TEXT,
    "ParentId" INTEGER,
    "MetaTitle" TEXT,
    "MetaDescription" TEXT,
    "MetaKeyword" TEXT,
    "Deleted" BIT NOT NULL,
    "UpdatedDate" DATETIME,
    FOREIGN KEY ("ParentId") REFERENCES "Pages" ("Id")
);

CREATE TABLE "PhotoGalleries" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Title" TEXT,
    "TitleAr" TEXT,
    "Featured" BIT NOT NULL,
    "Photo" TEXT
);

CREATE TABLE "PhotoGalleryItems" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Image" TEXT,
    "Description" TEXT,
    "DescriptionAr" TEXT,
    "PhotoGalleryId" INTEGER,
    FOREIGN KEY ("PhotoGalleryId") REFERENCES "PhotoGalleries" ("Id")
);

CREATE TABLE "Products" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Title" TEXT,
    "TitleAr" TEXT,
    "TitleNl" TEXT,
    "TitleFr" TEXT,
    "MainImage" TEXT,
    "PhotoGallery" TEXT,
    "Description" TEXT,
    "DescriptionAr" TEXT,
    "DescriptionNl" TEXT,
    "DescriptionFr" TEXT,
    "ShortDescription" TEXT,
    "ShortDescriptionAr" TEXT,
    "ShortDescriptionNl" TEXT,
    "ShortDescriptionFr" TEXT,
    "CategoryId" INTEGER,
    "Featured" BIT NOT NULL,
    "UpdatedDate" DATETIME,
    FOREIGN KEY ("CategoryId") REFERENCES "ProductCategories" ("Id")
);

CREATE TABLE "ProductCategories" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Title" TEXT,
    "TitleAr" TEXT,
    "TitleFr" TEXT,
    "TitleNl" TEXT,
    "Image" TEXT,
    "Description" TEXT,
    "DescriptionAr" TEXT,
    "DescriptionNl" TEXT,
    "DescriptionFr" TEXT,
    "ParentId" INTEGER,
    "ChildList" TEXT,
    "Featured" BIT
);

CREATE TABLE "Projects" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Title" TEXT,
    "TitleAr" TEXT,
    "ShortDescription" TEXT,
    "ShortDescriptionAr" TEXT,
    "Description" TEXT,
    "DescriptionAr" TEXT,
    "MainImage" TEXT,
    "PhotoGallery" TEXT,
    "YoutubeLink" TEXT,
    "Featured" BIT NOT NULL,
    "CategoryId" INTEGER,
    "UpdatedDate" DATETIME,
    FOREIGN KEY ("CategoryId") REFERENCES "ProjectCategories" ("Id")
);

CREATE TABLE "ProjectCategories" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Title" TEXT,
    "TitleAr" TEXT
);

CREATE TABLE "Rotators" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Title" TEXT,
    "TitleAr" TEXT,
    "TitleNl" TEXT,
    "TitleFr" TEXT,
    "DescriptionNl" TEXT,
    "DescriptionFr" TEXT,
    "Photo" TEXT,
    "YoutubeLink" TEXT,
    "Description" TEXT,
    "Order" INTEGER,
    "Link" TEXT,
    "UpdatedDate" DATETIME
);

CREATE TABLE "Settings" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "SMTP" TEXT,
    "UserName" TEXT,
    "Email" TEXT,
    "Password" TEXT,
    "Image" TEXT,
    "GoogleAnalytic" TEXT,
    "Authentication" BIT,
    "Protal_URL" TEXT,
    "Header_Photo" TEXT,
    "FaceBookURL" TEXT,
    "TwitterURL" TEXT,
    "GoogleURL" TEXT,
    "Project_Footer" TEXT,
    "Product_Footer" TEXT,
    "Gallery_Footer" TEXT,
    "Event_Footer" TEXT,
    "Material_Footer" TEXT,
    "Welcome_Footer" TEXT,
    "Address" TEXT,
    "ShowProject" BIT,
    "ShowProduct" BIT,
    "ShowSlider" BIT,
    "ShowAboutUs" BIT,
    "ShowMission" BIT,
    "ShowNews" BIT,
    "ShowShowRooms" BIT,
    "ShowContactUs" BIT,
    "ShowEvents" BIT,
    "ProjectMenu" BIT,
    "ProductMenu" BIT,
    "GalleryMenu" BIT,
    "NewsMenu" BIT,
    "MaterialMenu" BIT,
    "EventMenu" BIT,
    "ShowRoomsMenu" BIT,
    "ArAddress" TEXT,
    "EnCompanyName" TEXT,
    "ArCompanyName" TEXT,
    "CompanyPhone" INTEGER,
    "Latitude" TEXT,
    "Longitude" TEXT,
    "UpdatedDate" DATETIME,
    "AdminProject" BIT,
    "AdminProduct" BIT,
    "AdminPhotoGallery" BIT,
    "AdminNews" BIT,
    "AdminEvents" BIT,
    "AdminShowRooms" BIT,
    "AdminMaterials" BIT,
    "ArabicLanguage" BIT,
    "EnglishLanguage" BIT,
    "AdminMobileSetting" BIT,
    "ShowFooterImages" BIT,
    "ShowHeaderImages" BIT,
    "YouTubeURL" TEXT,
    "LinkedInURL" TEXT
);

CREATE TABLE "ShowRooms" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE "Supports" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "TitleNl" TEXT,
    "TitleFr" TEXT,
    "TitleEn" TEXT,
    "Description" TEXT,
    "DescriptionFr" TEXT,
    "DescriptionNl" TEXT,
    "CreatedOn" DATETIME
);

CREATE TABLE "UserRolesTBs" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "UserId" TEXT,
    "Add" BIT,
    "Edit" BIT,
    "Delete" BIT,
    FOREIGN KEY ("UserId") REFERENCES "AspNetUsers" ("Id")
);

CREATE TABLE "Welcomes" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Title" TEXT,
    "Content" TEXT
);

-- The news and project APIs return the rows updated after a given time, so the database keeps
-- UpdatedDate of those rows current on every insert and update.
CREATE TRIGGER "News_Inserted" AFTER INSERT ON "News" WHEN NEW."UpdatedDate" IS NULL
BEGIN UPDATE "News" SET "UpdatedDate" = CURRENT_TIMESTAMP WHERE "Id" = NEW."Id"; END;
CREATE TRIGGER "News_Updated" AFTER UPDATE ON "News"
BEGIN UPDATE "News" SET "UpdatedDate" = CURRENT_TIMESTAMP WHERE "Id" = NEW."Id"; END;
CREATE TRIGGER "Projects_Inserted" AFTER INSERT ON "Projects" WHEN NEW."UpdatedDate" IS NULL
BEGIN UPDATE "Projects" SET "UpdatedDate" = CURRENT_TIMESTAMP WHERE "Id" = NEW."Id"; END;
CREATE TRIGGER "Projects_Updated" AFTER UPDATE ON "Projects"
BEGIN UPDATE "Projects" SET "UpdatedDate" = CURRENT_TIMESTAMP WHERE "Id" = NEW."Id"; END;

-- Settings row 1: every page reads it. SMTP names the mail host: localhost, where the stand-in
-- SMTP server of stubs/ listens.
INSERT INTO "Settings" ("Id", "SMTP", "UserName", "Email", "Password", "Image", "GoogleAnalytic", "Authentication",
  "Protal_URL", "Header_Photo", "FaceBookURL", "TwitterURL", "GoogleURL", "Address", "ArAddress", "EnCompanyName", "ArCompanyName",
  "CompanyPhone", "Latitude", "Longitude", "UpdatedDate",
  "ShowProject", "ShowProduct", "ShowSlider", "ShowAboutUs", "ShowMission", "ShowNews", "ShowShowRooms", "ShowContactUs", "ShowEvents",
  "ProjectMenu", "ProductMenu", "GalleryMenu", "NewsMenu", "MaterialMenu", "EventMenu", "ShowRoomsMenu",
  "AdminProject", "AdminProduct", "AdminPhotoGallery", "AdminNews", "AdminEvents", "AdminShowRooms", "AdminMaterials",
  "ArabicLanguage", "EnglishLanguage", "AdminMobileSetting", "ShowFooterImages", "ShowHeaderImages", "YouTubeURL", "LinkedInURL")
VALUES (1, 'localhost', 'RaldaDor', 'info@raldador.example', 'mail-password', 'logo.png', '', 1,
  '', 'logo.png', 'https://facebook.example/raldador', 'https://twitter.example/raldador', 'https://google.example/raldador',
  '12 Harbour Road, Alexandria', '١٢ طريق الميناء، الإسكندرية', 'RaldaDor', 'رالدادور',
  31234567, '31.2001', '29.9187', '2026-01-01 09:00:00',
  1, 1, 1, 1, 1, 1, 1, 1, 1,
  1, 1, 1, 1, 1, 1, 1,
  1, 1, 1, 1, 1, 1, 1,
  1, 1, 1, 1, 1, 'https://youtube.example/raldador', 'https://linkedin.example/raldador');

-- The news rows that pages read by fixed id.
INSERT INTO "News" ("Id", "Title", "TitleAr", "TitleNl", "TitleFr", "Date", "Description", "DescriptionAr", "DescriptionNl",
  "DescriptionFr", "Featured", "UpdatedDate", "PageTitle") VALUES
(13, 'Our Vision', 'رؤيتنا', 'Our Vision (NL)', 'Our Vision (FR)', '2026-01-01 09:00:00', 'Our Vision of our company.', 'نص رؤيتنا.', 'Our Vision of our company (NL).', 'Our Vision of our company (FR).', 0, '2026-01-01 09:00:00', 'Our Vision'),
(14, 'Our Mission', 'مهمتنا', 'Our Mission (NL)', 'Our Mission (FR)', '2026-01-02 09:00:00', 'Our Mission of our company.', 'نص مهمتنا.', 'Our Mission of our company (NL).', 'Our Mission of our company (FR).', 0, '2026-01-02 09:00:00', 'Our Mission'),
(15, 'About Us', 'من نحن', 'About Us (NL)', 'About Us (FR)', '2026-01-03 09:00:00', 'About Us of our company.', 'نص من نحن.', 'About Us of our company (NL).', 'About Us of our company (FR).', 0, '2026-01-03 09:00:00', 'About Us'),
(16, 'Logistics', 'الخدمات اللوجستية', 'Logistics (NL)', 'Logistics (FR)', '2026-01-04 09:00:00', 'Logistics of our company.', 'نص الخدمات اللوجستية.', 'Logistics of our company (NL).', 'Logistics of our company (FR).', 0, '2026-01-04 09:00:00', 'Logistics'),
(22, 'Join Our Team', 'انضم إلى فريقنا', 'Join Our Team (NL)', 'Join Our Team (FR)', '2026-01-05 09:00:00', 'Join Our Team of our company.', 'نص انضم إلى فريقنا.', 'Join Our Team of our company (NL).', 'Join Our Team of our company (FR).', 0, '2026-01-05 09:00:00', 'Join Our Team'),
(23, 'Working With Us', 'العمل معنا', 'Working With Us (NL)', 'Working With Us (FR)', '2026-01-06 09:00:00', 'Working With Us of our company.', 'نص العمل معنا.', 'Working With Us of our company (NL).', 'Working With Us of our company (FR).', 0, '2026-01-06 09:00:00', 'Working With Us'),
(24, 'Quality Products', 'منتجات عالية الجودة', 'Quality Products (NL)', 'Quality Products (FR)', '2026-01-07 09:00:00', 'Quality Products of our company.', 'نص منتجات عالية الجودة.', 'Quality Products of our company (NL).', 'Quality Products of our company (FR).', 1, '2026-01-07 09:00:00', 'Quality Products'),
(27, 'Wide Network', 'شبكة واسعة', 'Wide Network (NL)', 'Wide Network (FR)', '2026-01-08 09:00:00', 'Wide Network of our company.', 'نص شبكة واسعة.', 'Wide Network of our company (NL).', 'Wide Network of our company (FR).', 1, '2026-01-08 09:00:00', 'Wide Network'),
(31, 'Expert Team', 'فريق من الخبراء', 'Expert Team (NL)', 'Expert Team (FR)', '2026-01-09 09:00:00', 'Expert Team of our company.', 'نص فريق من الخبراء.', 'Expert Team of our company (NL).', 'Expert Team of our company (FR).', 1, '2026-01-09 09:00:00', 'Expert Team'),
(36, 'Customer Care', 'خدمة العملاء', 'Customer Care (NL)', 'Customer Care (FR)', '2026-01-10 09:00:00', 'Customer Care of our company.', 'نص خدمة العملاء.', 'Customer Care of our company (NL).', 'Customer Care of our company (FR).', 0, '2026-01-10 09:00:00', 'Customer Care'),
(37, 'Risk Management', 'إدارة المخاطر', 'Risk Management (NL)', 'Risk Management (FR)', '2026-01-11 09:00:00', 'Risk Management of our company.', 'نص إدارة المخاطر.', 'Risk Management of our company (NL).', 'Risk Management of our company (FR).', 0, '2026-01-11 09:00:00', 'Risk Management'),
(38, 'Quality Policy', 'سياسة الجودة', 'Quality Policy (NL)', 'Quality Policy (FR)', '2026-01-12 09:00:00', 'Quality Policy of our company.', 'نص سياسة الجودة.', 'Quality Policy of our company (NL).', 'Quality Policy of our company (FR).', 0, '2026-01-12 09:00:00', 'Quality Policy'),
(39, 'Quality Control', 'مراقبة الجودة', 'Quality Control (NL)', 'Quality Control (FR)', '2026-01-13 09:00:00', 'Quality Control of our company.', 'نص مراقبة الجودة.', 'Quality Control of our company (NL).', 'Quality Control of our company (FR).', 0, '2026-01-13 09:00:00', 'Quality Control'),
(40, 'Quality Assurance', 'ضمان الجودة', 'Quality Assurance (NL)', 'Quality Assurance (FR)', '2026-01-14 09:00:00', 'Quality Assurance of our company.', 'نص ضمان الجودة.', 'Quality Assurance of our company (NL).', 'Quality Assurance of our company (FR).', 0, '2026-01-14 09:00:00', 'Quality Assurance'),
(41, 'Certifications', 'الشهادات', 'Certifications (NL)', 'Certifications (FR)', '2026-01-15 09:00:00', 'Certifications of our company.', 'نص الشهادات.', 'Certifications of our company (NL).', 'Certifications of our company (FR).', 0, '2026-01-15 09:00:00', 'Certifications'),
(42, 'Support', 'الدعم', 'Support (NL)', 'Support (FR)', '2026-01-16 09:00:00', 'Support of our company.', 'نص الدعم.', 'Support of our company (NL).', 'Support of our company (FR).', 0, '2026-01-16 09:00:00', 'Support'),
(45, 'Welcome', 'مرحبا بكم', 'Welcome (NL)', 'Welcome (FR)', '2026-01-17 09:00:00', 'Welcome of our company.', 'نص مرحبا بكم.', 'Welcome of our company (NL).', 'Welcome of our company (FR).', 0, '2026-01-17 09:00:00', 'Welcome');

-- The three mission texts of the English home page.
INSERT INTO "Welcomes" ("Id", "Title", "Content") VALUES
(4, 'Our Goal', 'To supply materials our customers can rely on.'),
(5, 'Our Values', 'Honesty, quality and care in every order.'),
(6, 'Our Promise', 'Delivery on time, every time.');

-- One menu page with one child page.
INSERT INTO "Pages" ("Id", "Title", "TitleAr", "Order", "OnMenu", "Content", "ContentAr", "ParentId", "Deleted", "UpdatedDate") VALUES
(1, 'About Us', 'من نحن', 1, 1, '<p>About our company.</p>', '<p>عن شركتنا.</p>', NULL, 0, '2026-01-01 09:00:00'),
(2, 'Our History', 'تاريخنا', 2, 1, '<p>Our history since 1990.</p>', '<p>تاريخنا منذ 1990.</p>', 1, 0, '2026-01-01 09:00:00');

-- Rows no admin page creates: the jobs to apply for, the project categories, the Arabic slider
-- (its photos are in Uploads/Setting) and the English supports list.
INSERT INTO "Jobs" ("Id", "TitleEn", "TitleAr", "DescriptionEn", "DescriptionAr", "CreatedOn") VALUES
(1, 'Sales Engineer', 'مهندس مبيعات', 'Visits customers and prepares offers.', 'يزور العملاء ويعد العروض.', '2026-01-01 09:00:00'),
(2, 'Warehouse Keeper', 'أمين مستودع', 'Keeps the stock and the deliveries in order.', 'ينظم المخزون والتسليمات.', '2026-01-02 09:00:00');
INSERT INTO "ProjectCategories" ("Id", "Title", "TitleAr") VALUES
(1, 'Residential', 'سكني'),
(2, 'Commercial', 'تجاري');
INSERT INTO "Rotators" ("Id", "Title", "TitleAr", "Photo", "Description", "Order", "Link", "UpdatedDate") VALUES
(1, 'Quality materials', 'مواد عالية الجودة', 'logo.png', 'Materials for every project.', 1, '/ar/Products', '2026-01-01 09:00:00'),
(2, 'Our projects', 'مشاريعنا', 'logo.png', 'Projects we have finished.', 2, '/ar/Project', '2026-01-01 09:00:00');
INSERT INTO "Supports" ("Id", "TitleEn", "Description", "CreatedOn") VALUES
(1, 'Installation', 'Our team installs what you order.', '2026-01-01 09:00:00'),
(2, 'Maintenance', 'We service your materials after delivery.', '2026-01-01 09:00:00');

-- The admin account (password in README.md), in ASP.NET Identity 2's hash format.
INSERT INTO "AspNetUsers" ("Id", "Email", "PasswordHash", "UserName") VALUES
('5b1f7a0e-3c4d-4e8a-9f21-6d0c2b7e9a11', 'superadmin@admin.com', 'ACFrOfNMJHEkJtEmWAxR9K3zuoevltrX1nEl45TswJcoxSvf24wEbfhXz0KI20C0Hg==', 'superadmin@admin.com');
