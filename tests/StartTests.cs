/*
 * Checks the running site through fresh Site sessions. The public home page and the Arabic layout
 * are requested, admin pages must redirect to login while signed out, and a wrong password must
 * leave the session signed out. A signed-in admin must see a dashboard whose counts equal those
 * read straight from the database.
 */
using System;
using Xunit;

namespace RaldaDor.Tests
{
    /// <summary>
    /// The started site: its pages, the admin sign-in and what it guards.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void RootAndLayoutsAnswer()
        {
            using (var site = new Site())
            {
                var home = site.Get("/");
                Assert.Equal(200, home.Status);
                Assert.Contains("Uploads/Setting/logo.png", home.Text);
                Assert.Contains("-About-Us", home.Text);
                // Arabic-area pages must render right to left.
                Assert.Contains("dir=\"rtl\"", site.Get("/ar/Home/Inner").Text);
            }
        }

        [Fact]
        public void AdminPagesNeedSignIn()
        {
            using (var site = new Site())
            {
                var page = site.Get("/admin/DashBoard/Index");
                // The redirect is followed, so FinalUrl is the login path carrying the return URL.
                Assert.StartsWith("/Account/Login?ReturnUrl=", page.FinalUrl);
            }
        }

        [Fact]
        public void WrongPasswordShowsTheFormAgain()
        {
            using (var site = new Site())
            {
                var page = site.Post("/Account/Login", "email", "superadmin@admin.com", "password", "wrong");
                Assert.Contains("Invalid e-mail or password.", page.Text);
                // A failed sign-in sets no auth cookie, so another admin page still redirects to
                // login.
                Assert.StartsWith("/Account/Login?ReturnUrl=", site.Get("/admin/Setting/Index").FinalUrl);
            }
        }

        [Fact]
        public void SignInReachesTheDashboardWithTheDatabaseCounts()
        {
            using (var site = Site.Admin())
            {
                var page = site.Get("/admin/DashBoard/Index");
                Assert.Equal("/admin/DashBoard/Index", page.FinalUrl);
                // Scalar returns the COUNT as an object whose text is joined into the expected
                // table cell, so the page must show the same number the database holds.
                Assert.Contains("<th>News</th><td>" + Site.Scalar("SELECT COUNT(*) FROM News") + "</td>", page.Text);
                Assert.Contains("<th>Projects</th><td>" + Site.Scalar("SELECT COUNT(*) FROM Projects") + "</td>", page.Text);
                // BaseController.AdminSetting gives the seeded super admin the settings link.
                Assert.Contains("/admin/Setting", page.Text);
            }
        }
    }
}
