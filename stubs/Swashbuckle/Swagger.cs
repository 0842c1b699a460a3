// Replacement for Swagger on Web API 2: swagger/docs/{apiVersion} answers a Swagger 2.0 document
// built from the configuration's ApiExplorer, and swagger/ui/index a plain page listing its
// operations.
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Newtonsoft.Json.Linq;

namespace Swashbuckle.Application
{
    public static class HttpConfigurationExtensions
    {
        public static SwaggerEnabledConfiguration EnableSwagger(this HttpConfiguration config, Action<SwaggerDocsConfig> configure)
        {
            var docs = new SwaggerDocsConfig();
            configure(docs);
            config.Routes.MapHttpRoute("swagger_docs", "swagger/docs/{apiVersion}", null, null, new SwaggerHandler(request => docs.Docs(config, request)));
            return new SwaggerEnabledConfiguration(config, docs);
        }
    }

    public class SwaggerDocsConfig
    {
        public string Version { get; private set; }
        public string Title { get; private set; }

        public void SingleApiVersion(string version, string title)
        {
            Version = version;
            Title = title;
        }

        /// <summary>The Swagger 2.0 document of every action the ApiExplorer describes.</summary>
        private JObject Build(HttpConfiguration config, HttpRequestMessage request)
        {
            var paths = new JObject();
            foreach (ApiDescription api in config.Services.GetApiExplorer().ApiDescriptions)
            {
                string path = "/" + api.RelativePath.Split('?')[0];
                var item = (JObject)(paths[path] ?? (paths[path] = new JObject()));
                item[api.HttpMethod.Method.ToLowerInvariant()] = new JObject
                {
                    ["tags"] = new JArray(api.ActionDescriptor.ControllerDescriptor.ControllerName),
                    ["operationId"] = api.ActionDescriptor.ControllerDescriptor.ControllerName + "_" + api.ActionDescriptor.ActionName,
                    ["summary"] = api.Documentation ?? string.Empty,
                    ["parameters"] = new JArray(api.ParameterDescriptions.Select(Parameter)),
                    ["responses"] = new JObject { ["200"] = new JObject { ["description"] = "OK" } }
                };
            }
            return new JObject
            {
                ["swagger"] = "2.0",
                ["info"] = new JObject { ["version"] = Version, ["title"] = Title },
                ["host"] = request.RequestUri.Authority,
                ["basePath"] = "/",
                ["schemes"] = new JArray(request.RequestUri.Scheme),
                ["paths"] = paths
            };
        }

        /// <summary>The document, for the version this configuration describes.</summary>
        public HttpResponseMessage Docs(HttpConfiguration config, HttpRequestMessage request)
        {
            if (!string.Equals(request.GetRouteData().Values["apiVersion"] as string, Version, StringComparison.Ordinal))
            {
                return request.CreateResponse(HttpStatusCode.NotFound);
            }
            return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Build(config, request).ToString(), Encoding.UTF8, "application/json") };
        }

        /// <summary>A plain page listing the document's operations.</summary>
        public HttpResponseMessage Ui(HttpConfiguration config, HttpRequestMessage request)
        {
            var html = new StringBuilder();
            html.Append("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>").Append(WebUtility.HtmlEncode(Title)).Append("</title></head><body>");
            html.Append("<h1>").Append(WebUtility.HtmlEncode(Title)).Append(" ").Append(WebUtility.HtmlEncode(Version)).Append("</h1>");
            html.Append("<p><a href=\"../docs/").Append(WebUtility.HtmlEncode(Version)).Append("\">Swagger 2.0 document</a></p><ul>");
            foreach (JProperty path in ((JObject)Build(config, request)["paths"]).Properties())
            {
                foreach (JProperty operation in ((JObject)path.Value).Properties())
                {
                    html.Append("<li><b>").Append(operation.Name.ToUpperInvariant()).Append("</b> ").Append(WebUtility.HtmlEncode(path.Name)).Append("</li>");
                }
            }
            html.Append("</ul></body></html>");
            return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(html.ToString(), Encoding.UTF8, "text/html") };
        }

        private static JObject Parameter(ApiParameterDescription parameter)
        {
            if (parameter.Source == ApiParameterSource.FromBody)
            {
                // Every body parameter gets a bare object schema in this stub, unlike Swashbuckle,
                // which builds the schema from the parameter's type.
                return new JObject { ["name"] = parameter.Name, ["in"] = "body", ["required"] = false, ["schema"] = new JObject { ["type"] = "object" } };
            }
            bool inPath = parameter.ParameterDescriptor != null && !parameter.ParameterDescriptor.IsOptional && parameter.Source == ApiParameterSource.FromUri;
            return new JObject { ["name"] = parameter.Name, ["in"] = inPath ? "path" : "query", ["required"] = inPath, ["type"] = "string" };
        }
    }

    /// <summary>
    /// Empty in this stub, so options given to EnableSwaggerUi take no effect. Swashbuckle's
    /// SwaggerUiConfig carries the UI's settings.
    /// </summary>
    public class SwaggerUiConfig
    {
    }

    public class SwaggerEnabledConfiguration
    {
        private readonly HttpConfiguration config;
        private readonly SwaggerDocsConfig docs;

        public SwaggerEnabledConfiguration(HttpConfiguration config, SwaggerDocsConfig docs)
        {
            this.config = config;
            this.docs = docs;
        }

        public void EnableSwaggerUi(Action<SwaggerUiConfig> configure)
        {
            configure(new SwaggerUiConfig());
            // Only swagger/ui/index is mapped, and it serves a plain list of operations.
            // Swashbuckle instead serves the swagger-ui page and its assets under
            // swagger/ui/{*assetPath}.
            config.Routes.MapHttpRoute("swagger_ui", "swagger/ui/index", null, null, new SwaggerHandler(request => docs.Ui(config, request)));
        }
    }

    /// <summary>Answers a swagger route with the reply its function makes.</summary>
    internal class SwaggerHandler : HttpMessageHandler
    {
        private readonly Func<HttpRequestMessage, HttpResponseMessage> respond;

        public SwaggerHandler(Func<HttpRequestMessage, HttpResponseMessage> respond)
        {
            this.respond = respond;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            return Task.FromResult(respond(request));
        }
    }
}
