/*
 * Serves the grid page view and, at fetchStates, returns the list from StateData serialized as
 * JSON.
 */
using Microsoft.AspNetCore.Mvc;
using ProcessData;

namespace GridTest.Controllers
{
    public class HomeController : Controller
    {
        public IActionResult KendoEdit()
        {
            return View();
        }

        public IActionResult fetchStates()
        {
            return Json(new StateData().GetStates());
        }
    }
}
