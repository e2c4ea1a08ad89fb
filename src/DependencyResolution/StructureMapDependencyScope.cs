/*
 * Adapts a StructureMap container to Web API's IDependencyScope, so the framework resolves
 * controllers and services through the container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http.Dependencies;
using StructureMap;

namespace Bhv.Api.DependencyResolution
{
    public class StructureMapDependencyScope : IDependencyScope
    {
        private readonly IContainer _container;

        public StructureMapDependencyScope(IContainer container)
        {
            _container = container;
        }

        public object GetService(Type serviceType)
        {
            // TryGetInstance returns null for abstractions that are not registered, which lets Web
            // API fall back to its own defaults. Concrete types such as controllers are built with
            // GetInstance.
            if (serviceType.IsInterface || serviceType.IsAbstract)
            {
                return _container.TryGetInstance(serviceType);
            }
            return _container.GetInstance(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            return _container.GetAllInstances(serviceType).Cast<object>();
        }

        public void Dispose()
        {
            // Disposes the wrapped container itself, so the container passed in ends with this
            // scope.
            _container.Dispose();
        }
    }
}
