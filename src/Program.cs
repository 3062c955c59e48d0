/*
 * Starts the web app with MVC controllers and views. It serves files from the content root's
 * node_modules folder under the /lib path. Requests without a controller or action go to
 * Home/KendoEdit.
 */
using Microsoft.Extensions.FileProviders;

namespace GridTest
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.AddControllersWithViews();

            var app = builder.Build();
            app.UseStaticFiles(new StaticFileOptions
            {
                FileProvider = new PhysicalFileProvider(Path.Combine(builder.Environment.ContentRootPath, "node_modules")),
                RequestPath = "/lib"
            });
            // With these defaults, "/" reaches HomeController.KendoEdit and "/Home/fetchStates"
            // reaches the JSON endpoint.
            app.MapControllerRoute("default", "{controller=Home}/{action=KendoEdit}/{id?}");
            app.Run();
        }
    }
}
