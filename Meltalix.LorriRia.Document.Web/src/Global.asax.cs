using System.Web.Http;
using Meltalix.LorriRia.Management.Web;

namespace Meltalix.LorriRia.Document.Web
{
    /// <summary>
    /// The web application: registers Web API and the API description at start.
    /// </summary>
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            SwaggerConfig.Register();
            GlobalConfiguration.Configure(WebApiConfig.Register);
        }
    }
}
