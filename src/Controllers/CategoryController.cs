/*
 * Admin-only controller that creates and lists categories through the injected ICategory
 * repository.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using myZone.Models;

namespace myZone.Controllers
{
    [Authorize]
    public class CategoryController : Controller
    {
        private ICategory cat;
        public CategoryController(ICategory c)
        {
            cat = c;
        }

        #region adding new category
        public ViewResult addCat()
        {
            return View();
        }

        [HttpPost]
        public ActionResult savecategory(category c)
        {
            // After saving, it redirects to addCat rather than returning a view, so refreshing the
            // browser does not post the form again.
            cat.savecategory(c);
            return RedirectToAction("addCat");
        }
        #endregion

        #region show categories...
        public ViewResult viewc()
        {
            return View(cat.show());
        }
        public ActionResult Index()
        {
            return View();
        }
        #endregion

    }
}
