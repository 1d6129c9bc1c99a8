using System.Linq;
using System.Web.Mvc;
using System.Web.Security;
using Microsoft.AspNet.Identity;
using RaldaDor.DAL;

namespace RaldaDor.Web.Controllers
{
    /// <summary>
    /// Sign-in for the admin area: the e-mail and password of a row in AspNetUsers, checked
    /// against its Identity password hash; a forms-authentication cookie then carries the e-mail
    /// as the user name.
    /// </summary>
    public class AccountController : Controller
    {
        public ActionResult Login(string returnUrl)
        {
            ViewBag.ReturnUrl = returnUrl;
            return View();
        }

        [HttpPost]
        public ActionResult Login(string email, string password, string returnUrl)
        {
            using (var context = new RaldaDorAppEntities())
            {
                var user = context.AspNetUsers.FirstOrDefault(u => u.Email == email);
                if (user != null && new PasswordHasher().VerifyHashedPassword(user.PasswordHash, password) == PasswordVerificationResult.Success)
                {
                    FormsAuthentication.SetAuthCookie(user.Email, false);
                    if (Url.IsLocalUrl(returnUrl))
                        return Redirect(returnUrl);
                    return RedirectToAction("Index", "DashBoard", new { area = "Admin" });
                }
            }
            ModelState.AddModelError("", "Invalid e-mail or password.");
            ViewBag.ReturnUrl = returnUrl;
            return View();
        }
    }
}
