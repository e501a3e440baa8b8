/*
 * Starts the web API. It binds the PushSetting configuration section to options, registers MVC
 * controllers, maps their attribute routes and then runs the host.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace Shop.Push.WebApi
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            // The tests override PushSetting:AppKey through this same section path.
            builder.Services.Configure<PushSetting>(builder.Configuration.GetSection("PushSetting"));
            builder.Services.AddControllers();
            var app = builder.Build();
            app.MapControllers();
            app.Run();
        }
    }
}
