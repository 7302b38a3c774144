/*
 * OWIN startup type for the self-hosted Web API. It routes requests by controller and action
 * segments and attaches an exception filter that logs errors and answers with 500.
 */
using System.Web.Http;
using System.Web.Http.Filters;
using Microsoft.Owin;
using Microsoft.Owin.Hosting;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Owin;

namespace ParkingClient
{
    public class Startup
    {
        public void Configuration(IAppBuilder appBuilder)
        {
            HttpConfiguration config = new HttpConfiguration();
            // Example: a path such as /Foo/Bar selects the Bar action on a controller named Foo,
            // and id may be left off.
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "{controller}/{action}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );

            appBuilder.UseWebApi(config);

            config.Filters.Add(new WebApiExceptionFilterAttribute());
        }
    }
}
