/*
 * Two actions that each render the view named after the action, with no model.
 */
using System.Web;
using System.Web.Mvc;

namespace myZone.Controllers
{
    public class FormalController : Controller
    {
        public ViewResult ego()
        {
            return View();
        }

        public ViewResult label()
        {
            return View();
        }

    }
}
