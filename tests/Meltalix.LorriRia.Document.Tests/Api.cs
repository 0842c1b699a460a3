/*
 * Base class for the integration tests. Its constructor empties the five document tables through
 * MySQL before every test. Its static helpers reach the running web site over HTTP, the service
 * over the socket client, and the database directly. Post builds the JSON request, Ok adds the
 * success checks on top of Post, and AddDocument and Page add a route and body on top of Ok. Test
 * parallelization is turned off for the assembly because all tests share and wipe the same tables.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using Meltalix.Core.SocketModel;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Meltalix.LorriRia.Document.Tests
{
    /// <summary>
    /// The started programs as a client sees them; each test starts from empty tables.
    /// Addresses come from test.sh, which reads them from the settings.
    /// </summary>
    public abstract class Api
    {
        /// <summary>
        /// Values sent in the MeltalixSecret header. The tests expect each token to sign in as a
        /// different user, and sending no token acts as the default user.
        /// </summary>
        public const string Alice = "token-alice", Bob = "token-bob", Carol = "token-carol", Dave = "token-dave";
        static readonly string WebUrl = Environment.GetEnvironmentVariable("LORRIRIA_WEB_URL");
        static readonly string ServiceAddress = Environment.GetEnvironmentVariable("LORRIRIA_SERVICE");
        static readonly string Database = Environment.GetEnvironmentVariable("LORRIRIA_DB");
        /// <summary>
        /// One client shared by every request in the assembly. Calls block on .Result, so a request
        /// that hangs fails its test only after 120 seconds.
        /// </summary>
        static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(120) };

        /// <summary>
        /// xUnit builds a fresh instance for every test, so the truncation runs before each test
        /// and no rows carry over between tests.
        /// </summary>
        protected Api()
        {
            Sql("TRUNCATE LorriRia_Document_DocInfo; TRUNCATE LorriRia_Document_DocLibrary; TRUNCATE LorriRia_Document_DocLibraryOwner; " +
                "TRUNCATE LorriRia_Document_DocProptype; TRUNCATE LorriRia_Document_DocFavorites;");
        }

        /// <summary>POSTs to a route under _api/ver(1.0)/YunGalaxyDocument/ as the token's user (none: the default user).</summary>
        protected static (HttpStatusCode Code, JObject Body) Post(string route, object body = null, string token = null)
        {
            // The route is appended to WebUrl unchanged, so WebUrl must end with a slash, and a
            // route may carry its own query string, as the favourite and library tests do. A null
            // body is sent as an empty JSON object.
            var request = new HttpRequestMessage(HttpMethod.Post, WebUrl + "_api/ver(1.0)/YunGalaxyDocument/" + route)
            {
                Content = new StringContent(JsonConvert.SerializeObject(body ?? new { }), Encoding.UTF8, "application/json")
            };
            // Without the header the web side uses its default user. WebTests expects an unknown
            // token to get HTTP 401.
            if (token != null)
            {
                request.Headers.Add("MeltalixSecret", token);
            }
            HttpResponseMessage response = Http.SendAsync(request).Result;
            // Every reply, error replies included, is parsed as a JSON object. A non-JSON body
            // throws here instead of failing an assertion.
            return (response.StatusCode, JObject.Parse(response.Content.ReadAsStringAsync().Result));
        }

        /// <summary>POSTs and asserts HTTP 200 with Status 0.</summary>
        protected static JObject Ok(string route, object body = null, string token = null)
        {
            var (code, reply) = Post(route, body, token);
            Assert.Equal(HttpStatusCode.OK, code);
            // Passing the reply text as the message shows the server's full answer when Status is
            // non-zero.
            Assert.True((int)reply["Status"] == 0, reply.ToString());
            return reply;
        }

        protected static string Get(string path)
        {
            return Http.GetStringAsync(WebUrl + path).Result;
        }

        protected static SocketResponse Socket(string method, object data)
        {
            var request = new SocketRequest { Method = method };
            request.SetData(data);
            // A new socket client is made for each call and waited on synchronously. The caller
            // checks IsSuccess itself.
            return new Meltalix.ServiceCenter.SocketClient.SocketClient(ServiceAddress).RequestAsync(request).Result;
        }

        protected static object Scalar(string sql, params object[] values)
        {
            using (var connection = new MySqlConnection(Database))
            using (var command = new MySqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        protected static void Sql(string sql, params object[] values)
        {
            // Runs a statement through Scalar and discards the result.
            Scalar(sql, values);
        }

        /// <summary>Records a document through the web and returns its GUID.</summary>
        protected static string AddDocument(string guid, string name, string token = null, string size = "2048", string libraryID = null, string folder = null)
        {
            // The URL is the site docs path plus the name, and YGLibSPGUID is "lib-" plus the
            // GUID. FavouriteTests rebuilds both patterns to check joined rows.
            Ok("YunGalaxyDocInfo/Item", new
            {
                YGDocSPGUID = guid, YGDocName = name, YGDocURL = "https://site.test/docs/" + name, YGDocSize = size,
                YGLibSPGUID = "lib-" + guid, SiteURL = "https://site.test", YGDocLibID = libraryID, YGDocFolderUrl = folder
            }, token);
            return guid;
        }

        protected static JArray Page(string route, int index, int size, string token = null)
        {
            // Sends the paging fields in the body and returns only the Data array.
            return (JArray)Ok(route, new { CurrentIndex = index, PageSize = size }, token)["Data"];
        }
    }
}
