/*
 * An authorization filter that admits a request only when the base check passes and the caller's
 * account name belongs to a known person.
 */
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Controllers;
using JALRIRIO.BHV.Core.Services;

namespace Bhv.Api.Authentication
{
    public class ValidateSubscriberAttribute : AuthorizeAttribute
    {
        protected override bool IsAuthorized(HttpActionContext actionContext)
        {
            // Attributes are not built by the container, so the service is fetched from the
            // request's dependency scope.
            IPersonService personService = (IPersonService)actionContext.Request.GetDependencyScope().GetService(typeof(IPersonService));
            // The && short-circuits, so the person lookup runs only after the base check succeeds.
            return base.IsAuthorized(actionContext) && personService.GetPersonByAccountName(actionContext.RequestContext.Principal.Identity.Name) != null;
        }
    }
}
