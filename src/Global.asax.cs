/*
 * Application startup. It builds one container and hands it to both Web API and MVC's controller
 * factory, so both kinds of controller resolve from the same registrations.
 */
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using Bhv.Api.DependencyResolution;
using Bhv.Api.Infrastructure;
using StructureMap;

namespace Bhv.Api
{
    public class WebApiApplication : HttpApplication
    {
        protected void Application_Start()
        {
            IContainer container = IoC.Initialize();
            GlobalConfiguration.Configure(config => WebApiConfig.Register(config, container));
            ControllerBuilder.Current.SetControllerFactory(new StructureMapControllerFactory(container));
        }
    }
}
