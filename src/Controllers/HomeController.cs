/*
 * Public site controller for static pages, admin login against the users table and customer
 * registration. Passwords are checked and created with Crypto hashing, and a successful login sets
 * a forms-auth cookie. Reads go through the controller's own context, while new customers are
 * saved through the injected Iuser repository.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.Security;
using System.Data.Entity.Core;
using System.Web.UI;
using myZone.Models;
using System.Net.Mail;

namespace myZone.Controllers
{
    public class HomeController : Controller
    {

        private Iuser members;
        private IProduct pro;
        public HomeController(Iuser u, IProduct p)
        {
            members = u;
            pro = p;

        }

        Database1Entities8 cx = new Database1Entities8();

        public ViewResult Index()
        {
            return View();
        }

        public ViewResult aboutus()
        {
            return View();
        }

        public ViewResult contact()
        {
            return View();
        }



        public ViewResult login()
        {
            return View();
        }
        
        public ViewResult register()
        {
            return View();
        }

        public ViewResult p1()
        {
            return View();
        }
        
        public ActionResult loginUser(user u)
        {
            if (ModelState.IsValid)
            {
                // The login counts if any user row with this name has a stored hash that verifies
                // against the entered password. AsEnumerable moves that check into memory, because
                // VerifyHashedPassword cannot be translated to SQL.
                bool isValid = cx.users.Where(x => x.name == u.name).AsEnumerable().Any(x => Crypto.VerifyHashedPassword(x.paswd, u.paswd));
                if (isValid)
                {
                    // Passing false makes the cookie non-persistent, so it ends with the browser
                    // session.
                    FormsAuthentication.SetAuthCookie(u.name, false);
                    return RedirectToAction("Index");
                }
            }
            return RedirectToAction("login");
        }

        #region methods for getting the data for cards...
        public JsonResult CheckUserName()
        {
            string userName = Request["n"];
            // Returns true when a customer already has the username given in the n request value.
            bool result = cx.custmers.Any(x => x.username.Equals(userName));
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public ActionResult addMember(custmer u)
        {
            if (ModelState.IsValid)
            {
                // The password is replaced by its salted hash before saving, so the plain text is
                // not stored.
                u.pswd = Crypto.HashPassword(u.pswd);
                members.save(u);
                return RedirectToAction("Index");
            }
            return RedirectToAction("register");
        }


        public ActionResult getData()
        {
            return View(cx.products);
        }

        #endregion

    }

}
