// Stand-in for Kendo.Mvc.UI, the server side of Telerik UI for ASP.NET Core, which no registry here
// serves. The view imports this namespace and calls none of its members; the grid is built in the
// browser by Kendo UI for jQuery.
namespace Kendo.Mvc.UI
{
}
