using System.Web.Http;
using System.Web.Http.ExceptionHandling;
using Meltalix.LorriRia.Document.Web.Common;

namespace Meltalix.LorriRia.Document.Web
{
    /// <summary>
    /// Attribute routes, the exception handler, and the sign-in filter on every controller.
    /// </summary>
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.MapHttpAttributeRoutes();
            config.Services.Replace(typeof(IExceptionHandler), new ErrorHandler());
            config.Filters.Add(new AuthFilterAttribute());
        }
    }
}
