/*
 * Tests of behaviour common to the routes: which user a token signs in as, refusal of admin
 * actions, how exceptions are reported, and the Swagger description. Where a non-zero Status is
 * expected, the raw code and body are read through Post instead of Ok. The database is checked
 * directly to show that a refused action wrote nothing.
 */
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Meltalix.LorriRia.Document.Tests
{
    /// <summary>Sign-in, the admin check, errors and the API description.</summary>
    public class WebTests : Api
    {
        [Fact]
        public void SignIn_NoTokenActsAsTheDefaultUser_AKnownTokenAsItsUser_AnUnknownTokenGets401()
        {
            AddDocument("g-default", "default.docx");
            AddDocument("g-bob", "bob.docx", Bob);

            // With no token, the upload is made as the default user, whose name shows as CreateBy.
            // Bob's page shows only his own upload.
            Assert.Equal("Alice Admin", (string)Page("YunGalaxyDocInfo/MyUpLoad", 1, 10).Single()["CreateBy"]);
            Assert.Equal("Bob User", (string)Page("YunGalaxyDocInfo/MyUpLoad", 1, 10, Bob).Single()["CreateBy"]);
            // An unknown token gets HTTP 401, while the body's Status is 402, so the two codes
            // differ.
            var (code, reply) = Post("YunGalaxyDocInfo/MyUpLoad", new { CurrentIndex = 1, PageSize = 10 }, "no-such-token");
            Assert.Equal(HttpStatusCode.Unauthorized, code);
            Assert.Equal(402, (int)reply["Status"]);
        }

        [Fact]
        public void AdminActions_RefuseAUserWithoutAdminOrModuleRight_AndDoNotRun()
        {
            // Bob has neither admin rights nor the module right, so the library add is refused
            // with HTTP 401 and a message.
            var (code, reply) = Post("YunGalaxyDocLibrary/Item/Add", new { YGDocLibName = "Refused" }, Bob);
            Assert.Equal(HttpStatusCode.Unauthorized, code);
            Assert.Equal("no admin access", (string)reply["Message"]);
            Assert.Equal(401, (int)Post("YunGalaxyDocPropType/Item", new { YGPropName = "Refused" }, Bob).Body["Status"]);

            // Carol is expected to hold the module right, so her library add goes through.
            Ok("YunGalaxyDocLibrary/Item/Add", new { YGDocLibName = "By module right" }, Carol);

            // Only Carol's library exists and no type was written, so the refused actions left no
            // rows.
            Assert.Equal("By module right", (string)Scalar("SELECT GROUP_CONCAT(YGDocLibName) FROM LorriRia_Document_DocLibrary"));
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM LorriRia_Document_DocProptype"));
        }

        [Fact]
        public void Errors_AnExceptionInAnActionAnswersHttp200WithStatus1AndItsMessage()
        {
            // A non-numeric ID makes number parsing throw. The exception comes back as HTTP 200
            // with Status 1 and a message that mentions format.
            var (code, reply) = Post("YunGalaxyDocLibrary/Item/Delete", new { YGDocLibID = "not-a-number" });

            Assert.Equal(HttpStatusCode.OK, code);
            Assert.Equal(1, (int)reply["Status"]);
            Assert.Contains("format", (string)reply["Message"]);
        }

        [Fact]
        public void Swagger_DescribesEveryRoute_AndItsPageListsThem()
        {
            string[] routes =
            {
                "YunGalaxyDocInfo/Item", "YunGalaxyDocInfo/MyUpLoad", "YunGalaxyDocInfo/RenameItem", "YunGalaxyDocInfo/DeleteGUIDS",
                "YunGalaxyDocInfo/MyDeleted", "YunGalaxyDocInfo/RestoreRecycleItems", "YunGalaxyDocInfo/DeleteRecycleItems",
                "YunGalaxyDocInfo/EmptyRecycle", "YunGalaxyDocLibrary/Item/Add", "YunGalaxyDocLibrary/Item/Update",
                "YunGalaxyDocLibrary/Item/Delete", "YunGalaxyDocLibrary/Items", "YunGalaxyDocLibrary/Item", "YunGalaxyDocPropType/Item",
                "YunGalaxyDocPropType/Item({ID})/Update", "YunGalaxyDocPropType/Item/Delete", "YunGalaxyDocPropType/CheckDocLibrary",
                "YunGalaxyDocPropType/Items", "YunGalaxyDocFavorites/Item", "YunGalaxyDocInfo/DeleteFavourite",
                "YunGalaxyDocInfo/GetFavouriteStatusByYGDocSPGUIDS", "YunGalaxyDocInfo/GetMyFavourite"
            };

            JObject paths = (JObject)JObject.Parse(Get("swagger/docs/v1"))["paths"];
            string page = Get("swagger/ui/index");

            // The described paths must match this list exactly, so adding or removing a route on
            // the server fails this test until the list is updated.
            Assert.Equal(routes.Select(r => "/_api/ver(1.0)/YunGalaxyDocument/" + r).OrderBy(p => p), paths.Properties().Select(p => p.Name).OrderBy(p => p));
            // Every path must be described with a POST operation.
            Assert.All(paths.Properties(), p => Assert.NotNull(p.Value["post"]));
            // Each route is HTML-encoded before the search, because the page text holds the routes
            // encoded.
            Assert.All(routes, r => Assert.Contains("/YunGalaxyDocument/" + WebUtility.HtmlEncode(r), page));
        }
    }
}
