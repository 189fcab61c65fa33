/*
 * Two actions that each render the view named after the action, with no model.
 */
using System.Web;
using System.Web.Mvc;

namespace myZone.Controllers
{
    public class AccessoriesController : Controller
    {
        public ViewResult earrings()
        {
            return View();
        }

        public ViewResult rings()
        {
            return View();
        }

    }
}
