/*
 * Sets up Web API routing and hands the StructureMap container to Web API as its dependency
 * resolver, both at startup and in the tests.
 */
using System.Web.Http;
using Bhv.Api.Infrastructure;
using StructureMap;

namespace Bhv.Api
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config, IContainer container)
        {
            // The id segment may be omitted, so both api/buildings and api/persons/1 match this
            // route.
            config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{id}", new { id = RouteParameter.Optional });
            config.DependencyResolver = new StructureMapResolver(container);
        }
    }
}
