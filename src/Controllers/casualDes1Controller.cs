/*
 * Two actions that each render the view named after the action, with no model.
 */
using System.Web;
using System.Web.Mvc;

namespace myZone.Controllers
{
    public class casualDes1Controller : Controller
    {
        public ViewResult des1()
        {
            return View();
        }

        public ViewResult mariab()
        {
            return View();
        }

    }
}
