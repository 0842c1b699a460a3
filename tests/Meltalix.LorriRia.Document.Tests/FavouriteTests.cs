/*
 * Tests of favourites: adding one, removing one, checking status per GUID, and paging the user's
 * favourites with joined document fields. Documents are recorded first through AddDocument, and
 * the list test checks its derived URL and library GUID. Favour posts one GUID. Statuses wraps
 * each GUID in an object, as the route expects, and returns the echoed list from Data.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Meltalix.LorriRia.Document.Tests
{
    /// <summary>Favourites.</summary>
    public class FavouriteTests : Api
    {
        static void Favour(string guid, string token = null) => Ok("YunGalaxyDocFavorites/Item", new { YGDocSPGUID = guid }, token);

        static JArray Statuses(params string[] guids) =>
            (JArray)Ok("YunGalaxyDocInfo/GetFavouriteStatusByYGDocSPGUIDS", new { YGDocSPGUIDS = guids.Select(g => new { YGDocSPGUID = g }) })["Data"]["YGDocSPGUIDS"];

        static bool StatusOf(JArray statuses, string guid) => (bool)statuses.Single(s => (string)s["YGDocSPGUID"] == guid)["Status"];

        [Fact]
        public void FavoritesItem_AddsTheDocumentOnce_StampedWithTheUsersAccountAndNames()
        {
            AddDocument("g-a", "a.docx");
            AddDocument("g-b", "b.docx");

            Favour("g-a", Bob);
            // Adding the same GUID twice for the same user is expected to keep one row, so three
            // calls give two rows.
            Favour("g-a", Bob);
            Favour("g-b", Bob);

            Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM LorriRia_Document_DocFavorites"));
            // CONCAT_WS joins the stamp columns with bars in this order: account, user name,
            // creator, creator name, SharePoint login and tenant.
            Assert.Equal("1002|Bob User|1002|Bob User|i:0#.f|membership|bob@one.test|1",
                Scalar("SELECT CONCAT_WS('|', AccountID, UserName, CreatBy, CreatByUserName, CreatBySPUserName, TenantID) FROM LorriRia_Document_DocFavorites WHERE YGDocSPGUID = 'g-a'"));
        }

        [Fact]
        public void DeleteFavourite_RemovesTheFavourite()
        {
            AddDocument("g-a", "a.docx");
            AddDocument("g-b", "b.docx");
            Favour("g-a");
            Favour("g-b");

            // The GUID travels in the query string. No body is given, so Post sends an empty
            // object.
            Ok("YunGalaxyDocInfo/DeleteFavourite?YGDocSPGUID=g-a");

            // Favourite rows report the document GUID under UniqueId.
            Assert.Equal(new[] { "g-b" }, Page("YunGalaxyDocInfo/GetMyFavourite?CurrentIndex=1&PageSize=10", 1, 10).Select(f => (string)f["UniqueId"]).ToArray());
        }

        [Fact]
        public void GetFavouriteStatus_AnswersEachAskedGuid_IgnoringCase()
        {
            AddDocument("G-A", "a.docx");
            AddDocument("g-b", "b.docx");
            Favour("G-A");

            // The stored favourite is G-A, but it is asked for as g-a. It still counts, and its
            // entry comes back with the stored spelling, which is why the lookup below uses G-A.
            JArray statuses = Statuses("g-a", "g-b", "never-favoured");

            Assert.Equal(3, statuses.Count);
            Assert.True(StatusOf(statuses, "G-A"));
            Assert.False(StatusOf(statuses, "g-b"));
            Assert.False(StatusOf(statuses, "never-favoured"));
        }

        [Fact]
        public void GetMyFavourite_PagesTheUsersFavouritesWithTheirDocuments()
        {
            AddDocument("g-a", "a.docx");
            AddDocument("g-b", "b.docx");
            AddDocument("g-c", "c.docx");
            Favour("g-a");
            Favour("g-b");
            Favour("g-c", Bob);

            JObject reply = Ok("YunGalaxyDocInfo/GetMyFavourite?CurrentIndex=1&PageSize=1");
            Assert.Equal("2", (string)reply["Total"]);
            JToken row = Assert.Single((JArray)reply["Data"]);
            string guid = (string)row["UniqueId"];
            // With page size 1 either favourite may come first, so the row is checked against its
            // own GUID. For g-a, dropping the first two characters and adding .docx gives a.docx.
            Assert.Equal(guid.Substring(2) + ".docx", (string)row["YGDocName"]);
            Assert.Equal("https://site.test/docs/" + (string)row["YGDocName"], (string)row["YGDocURL"]);
            Assert.Equal("lib-" + guid, (string)row["YGLibSPGUID"]);
            Assert.Equal("https://site.test", (string)row["SiteURL"]);
            // IsFollow is true for every row of the user's own favourites.
            Assert.True((bool)row["IsFollow"]);
            // A default DateTime serializes as 0001-01-01T00:00:00, so this assertion shows
            // OperationTime was filled in.
            Assert.NotEqual("0001-01-01T00:00:00", (string)row["OperationTime"]);
            Assert.Equal(new[] { "g-a", "g-b" }, Page("YunGalaxyDocInfo/GetMyFavourite?CurrentIndex=1&PageSize=10", 1, 10).Select(f => (string)f["UniqueId"]).OrderBy(g => g).ToArray());
        }

        [Fact]
        public void GetMyFavourite_TakesThePageSizeTheQueryLacksFromThePostedRequest()
        {
            AddDocument("g-a", "a.docx");
            Favour("g-a");

            // The query lacks PageSize, so the 10 posted in the body must supply it for the single
            // favourite to come back.
            JArray page = Page("YunGalaxyDocInfo/GetMyFavourite?CurrentIndex=1", 1, 10);

            Assert.Equal("g-a", (string)Assert.Single(page)["UniqueId"]);
        }
    }
}
