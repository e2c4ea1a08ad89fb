/*
 * Connects ASP.NET Web API to a StructureMap container as both the dependency resolver and the
 * controller activator. The constructor registers this instance as the container's
 * IHttpControllerActivator, so controllers are built by Create. Each request gets its own nested
 * container, which is disposed together with the request.
 */
using System;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dependencies;
using System.Web.Http.Dispatcher;
using Bhv.Api.DependencyResolution;
using StructureMap;
namespace Bhv.Api.Infrastructure
{
    public class StructureMapResolver : StructureMapDependencyScope, IDependencyResolver, IHttpControllerActivator
    {
        private readonly IContainer container;

        public StructureMapResolver(IContainer container)
            : base(container)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            this.container = container;
            this.container.Inject(typeof(IHttpControllerActivator), this);
        }

        public IDependencyScope BeginScope()
        {
            return new StructureMapDependencyScope(container.GetNestedContainer());
        }
        public IHttpController Create(HttpRequestMessage request,
                   HttpControllerDescriptor controllerDescriptor,
                   Type controllerType)
        {
            IContainer nestedContainer = this.container.GetNestedContainer();
            // Without this registration, the nested container and the objects it created would not
            // be disposed when the request ends.
            request.RegisterForDispose(nestedContainer);
            // The as cast yields null when the resolved object is not an IHttpController.
            return nestedContainer.GetInstance(controllerType) as IHttpController;
        }

    }
}
