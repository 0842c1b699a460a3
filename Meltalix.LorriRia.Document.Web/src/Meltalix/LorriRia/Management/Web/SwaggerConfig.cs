/*
 * Registers Swagger document generation on the global Web API configuration under the single
 * version "v1", and enables the Swagger UI with its default options.
 */
using System.Web.Http;
using Swashbuckle.Application;
using Meltalix.LorriRia.Management.Web;
using System.Reflection;


namespace Meltalix.LorriRia.Management.Web
{
    public class SwaggerConfig
    {
        public static void Register()
        {
            var thisAssembly = typeof(SwaggerConfig).Assembly;
            GlobalConfiguration.Configuration
                .EnableSwagger(
                c =>
                {
                    c.SingleApiVersion("v1", "Meltalix.LorriRia.Document.Web");
                })
                .EnableSwaggerUi(c =>
                {
                });
        }
    }
}
