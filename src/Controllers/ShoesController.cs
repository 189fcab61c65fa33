/*
 * Two actions that each render the view named after the action, with no model.
 */
using System.Web;
using System.Web.Mvc;

namespace myZone.Controllers
{
    public class ShoesController : Controller
    {
        public ViewResult flat()
        {
            return View();
        }

        public ViewResult heel()
        {
            return View();
        }
    }
}
