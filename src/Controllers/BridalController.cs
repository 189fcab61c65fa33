using System.Web;
using System.Web.Mvc;

namespace myZone.Controllers
{
    /// <summary>
    /// Each action renders the view named after itself.
    /// </summary>
    public class BridalController : Controller
    {
        public ViewResult hsybridal()
        {
            return View();
        }

        public ViewResult sanasafina()
        {
            return View();
        }

    }
}
