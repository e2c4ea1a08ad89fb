// Stand-in for the web server's sign-in (IIS Windows authentication), which is not rebuilt here:
// it makes the user name of an HTTP Basic Authorization header the request's User, with no password check.
using System;
using System.Security.Principal;
using System.Text;
using System.Web;

namespace Bhv.Api.Stubs
{
    public class SignInModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            context.AuthenticateRequest += (sender, e) =>
            {
                string header = context.Request.Headers["Authorization"];
                if (header != null && header.StartsWith("Basic "))
                {
                    string userName = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))).Split(':')[0];
                    context.Context.User = new GenericPrincipal(new GenericIdentity(userName), new string[0]);
                }
            };
        }

        public void Dispose()
        {
        }
    }
}
