/*
 * Lets MVC build controllers through a StructureMap container. The factory keeps the container it
 * was given and asks it for each requested controller type, so the container supplies the
 * constructor dependencies.
 */
using System;
using StructureMap;
using System.Web.Mvc;
using System.Web.Routing;

namespace Bhv.Api.Infrastructure
{
    public class StructureMapControllerFactory : DefaultControllerFactory
    {
        private readonly IContainer _container;
        public StructureMapControllerFactory(IContainer container)
        {
            // Rejects a null container at construction, so each later resolution can use the field
            // directly.
            if (container == null)
            {
                throw new ArgumentException("Container is null when creating controller factory.");
            }
            _container = container;
        }
        protected override IController GetControllerInstance(RequestContext requestContext, Type controllerType)
        {
            // A null type means no controller matched; the base factory handles that case.
            if (controllerType == null)
            {
                return base.GetControllerInstance(requestContext, controllerType);
            }
            return (IController)_container.GetInstance(controllerType);
        }
    }
}
