/*
 * Admin-only controller for adding, listing, updating, deleting and price-filtering products, so
 * every action needs an authenticated user. Most actions delegate to the injected IProduct
 * repository. AddProduct writes through the controller's own context instead. After a change, each
 * action redirects to the add, list or admin view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Mvc;
using myZone.Models;

namespace myZone.Controllers
{
    [Authorize]
    public class AdminHomeController : Controller
    {

        private IProduct pro;
        public AdminHomeController(IProduct p)
        {
            pro = p;
        }
        /// <summary>
        /// This context is separate from the repository's, so entities loaded here are not tracked
        /// by it.
        /// </summary>
        Database1Entities8 cx = new Database1Entities8();

        #region methods Saving Product and Reading

        [HttpPost]
        public ActionResult AddProduct(product p)
        {
            // Only the first posted file is used: its name goes into image and its bytes into img.
            HttpPostedFileBase image = Request.Files[0];
            p.image = image.FileName;
            //upload file db m as image array...! 
            p.img = new byte[image.ContentLength];
            image.InputStream.Read(p.img, 0, image.ContentLength);
            cx.products.Add(p);
            cx.SaveChanges();
            return RedirectToAction("addItem");
        }

        public ViewResult admin()
        {
            return View();
        }

        public ViewResult addItem()
        {
            return View();
        }

        #endregion

        #region methods for update/delete/viewAll
        public ActionResult update(int id)
        {
            return View(pro.update(id));
        }
        public ActionResult updateconfirm(product p)
        {
            // Category and brand names come from raw form fields, not from the bound product.
            string c = Request["category"];
            string b = Request["sub_category"];
            pro.updatecon(p,c,b);
            return RedirectToAction("admin");
        }
        public ViewResult ViewAll()
        {
            return View(pro.show());
        }
        public ViewResult ad()
        {
            return View();
        }

        public ActionResult delete(int id)
        {
            pro.delete(id);
            return RedirectToAction("ViewAll");
        }
        #endregion

        #region methods For Dropdown in add item...!

        [HttpPost]
        public ActionResult save(product p)
        {
            string b = Request["Bid"];
            string c = Request["Cid"];
            HttpPostedFileBase image=null;
            string fileName = null;
            // Each posted file is saved under ~/Files. An extension outside the list ends the
            // request with a redirect to addItem, and files saved before it stay on disk.
            for (int i = 0; i < Request.Files.Count; i++)
            {
                 image = Request.Files[i];
                 fileName = Path.GetFileName(image.FileName);
                 if (Array.IndexOf(new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" }, Path.GetExtension(fileName).ToLower()) < 0)
                     return RedirectToAction("addItem");
                 image.SaveAs(Server.MapPath("~/Files/" + fileName));
            }
            // Only the last file's path is stored. With no files, image stays null and the path is
            // just the folder prefix.
            string file = "\\Files\\" + Path.GetFileName(image?.FileName);
            pro.save(p,b,c,file);
            return RedirectToAction("admin");
        }

        #endregion

        #region Functions For Matching..! ajax functions...!!

        public ActionResult search(int PriceRange)
        {
            ViewBag.Range = PriceRange;
            return View();
        }

        public JsonResult CheckproductRange(int Range)
        {
            // Returns the products priced at most Range. AllowGet lets a GET request receive the
            // JSON.
            return Json(pro.getList(Range), JsonRequestBehavior.AllowGet);
        }
        #endregion
    }
}
