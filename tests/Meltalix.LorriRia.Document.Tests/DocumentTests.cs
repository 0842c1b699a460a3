/*
 * Tests of the document routes: recording uploads, renaming, moving documents to and out of the
 * recycle bin, and emptying it. Each result is checked by reading back the MyUpLoad and MyDeleted
 * pages. The helpers fetch page 1 with size 50, which is enough to return every row these tests
 * create. Guids sorts the GUIDs so assertions do not depend on the order the server returns.
 * Delete always sends the same RecycleBinItemID, and the bin rows are then expected to carry it.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Meltalix.LorriRia.Document.Tests
{
    /// <summary>Documents and the recycle bin.</summary>
    public class DocumentTests : Api
    {
        static string[] Guids(JArray rows) => rows.Select(r => (string)r["YGDocSPGUID"]).OrderBy(g => g).ToArray();

        static JArray Uploads(string token = null) => Page("YunGalaxyDocInfo/MyUpLoad", 1, 50, token);

        static JArray Deleted(string token = null) => Page("YunGalaxyDocInfo/MyDeleted", 1, 50, token);

        static void Delete(string token, params string[] guids) =>
            Ok("YunGalaxyDocInfo/DeleteGUIDS", new { GUIDS = guids, RecycleBinItemID = "bin-item-7" }, token);

        [Fact]
        public void Item_RecordsDocumentsInTheirCreatorsUploads()
        {
            AddDocument("g-a", "a.docx");
            AddDocument("g-b", "b.docx");

            JArray mine = Uploads();
            Assert.Equal(new[] { "g-a", "g-b" }, Guids(mine));
            Assert.Equal("https://site.test/docs/a.docx", (string)mine.Single(r => (string)r["YGDocSPGUID"] == "g-a")["YGDocURL"]);
            // Uploads are listed per creator, so the Bob token sees none of the default user's
            // documents.
            Assert.Empty(Uploads(Bob));
        }

        [Fact]
        public void MyUpLoad_PagesUploadsOutsideTheRecycleBin_WithSizeTotalAndCreatorName()
        {
            AddDocument("g-a", "a.docx", Bob, "2048");
            AddDocument("g-b", "b.docx", Bob, "2048");
            AddDocument("g-c", "c.docx", Bob, "1048576");
            // With no size argument, AddDocument sends the default of 2048.
            AddDocument("g-d", "d.docx", Bob);
            Delete(Bob, "g-d");

            // Four uploads with one deleted leave three. Page 2 of size 2 therefore holds only the
            // third row.
            JObject reply = Ok("YunGalaxyDocInfo/MyUpLoad", new { CurrentIndex = 2, PageSize = 2 }, Bob);
            JArray rows = (JArray)reply["Data"];
            // Total and the row's DataCount both count the three documents outside the bin, not
            // just the one on this page.
            Assert.Equal("3", (string)reply["Total"]);
            JObject row = (JObject)Assert.Single(rows);
            Assert.Equal("3", (string)row["DataCount"]);
            Assert.Equal("Bob User", (string)row["CreateBy"]);
            // The stored 2048 comes back as 2KB and 1048576 as 1MB, so the size is formatted on
            // the way out.
            Assert.Equal("2KB", (string)row["YGDocSize"]);
            Assert.Equal(new[] { "g-a", "g-b", "g-c" }, Guids(Uploads(Bob)));
            Assert.Equal("1MB", (string)Uploads(Bob).Single(r => (string)r["YGDocSPGUID"] == "g-c")["YGDocSize"]);
        }

        [Fact]
        public void RenameItem_RenamesByGuid_OnlyInTheUsersTenant()
        {
            AddDocument("g-a", "a.docx");
            AddDocument("g-b", "b.docx");

            Ok("YunGalaxyDocInfo/RenameItem", new { YGDocSPGUID = "g-a", YGDocName = "renamed.docx" });
            // The test expects the Dave token to belong to another tenant. The call still
            // succeeds, but g-b keeps its name.
            Ok("YunGalaxyDocInfo/RenameItem", new { YGDocSPGUID = "g-b", YGDocName = "stolen.docx" }, Dave);

            JArray rows = Uploads();
            Assert.Equal("renamed.docx", (string)rows.Single(r => (string)r["YGDocSPGUID"] == "g-a")["YGDocName"]);
            Assert.Equal("b.docx", (string)rows.Single(r => (string)r["YGDocSPGUID"] == "g-b")["YGDocName"]);
        }

        [Fact]
        public void DeleteGUIDS_MovesTheListedDocumentsToTheRecycleBin_AndAnEmptyListNone()
        {
            AddDocument("g-a", "a.docx");
            AddDocument("g-b", "b.docx");
            AddDocument("g-c", "c.docx");

            // An empty GUID list is accepted and moves nothing: all three documents stay in
            // Uploads.
            Delete(null);
            Assert.Equal(3, Uploads().Count);

            Delete(null, "g-a", "g-c");
            Assert.Equal(new[] { "g-b" }, Guids(Uploads()));
            JArray bin = Deleted();
            Assert.Equal(new[] { "g-a", "g-c" }, Guids(bin));
            Assert.All(bin, r =>
            {
                Assert.Equal("bin-item-7", (string)r["RecycleBinItemID"]);
                // Delete(null) runs as the default user, so DeletedBy carries that user's name.
                Assert.Equal("Alice Admin", (string)r["DeletedBy"]);
                Assert.NotNull((string)r["Deleted"]);
            });
        }

        [Fact]
        public void MyDeleted_PagesTheUsersRecycleBin_WithCreatorAndDeleterByName()
        {
            AddDocument("g-a", "a.docx", Bob);
            AddDocument("g-b", "b.docx", Bob);
            AddDocument("g-c", "c.docx", Bob);
            AddDocument("g-x", "x.docx");
            // The default user deletes two of Bob's documents and its own g-x.
            Delete(null, "g-a", "g-b", "g-x");

            JObject reply = Ok("YunGalaxyDocInfo/MyDeleted", new { CurrentIndex = 1, PageSize = 1 }, Bob);
            // Bob's bin holds his two documents even though another user deleted them, and g-x is
            // not there. So MyDeleted lists by creator, not by deleter.
            Assert.Equal("2", (string)reply["Total"]);
            JObject row = (JObject)Assert.Single((JArray)reply["Data"]);
            Assert.Equal("Bob User", (string)row["CreatedBy"]);
            Assert.Equal("Alice Admin", (string)row["DeletedBy"]);
            Assert.Equal(new[] { "g-a", "g-b" }, Guids(Deleted(Bob)));
        }

        [Fact]
        public void RestoreRecycleItems_PutsTheSelectedItemsBack()
        {
            AddDocument("g-a", "a.docx");
            AddDocument("g-b", "b.docx");
            AddDocument("g-c", "c.docx");
            Delete(null, "g-a", "g-b", "g-c");
            // Restore and permanent delete take the numeric YGDocID, not the GUID, so the IDs are
            // first read back from the bin.
            var chosen = Deleted().Where(r => (string)r["YGDocSPGUID"] != "g-b").Select(r => new { YGDocID = (string)r["YGDocID"] });

            Ok("YunGalaxyDocInfo/RestoreRecycleItems", new { selectItems = chosen });

            Assert.Equal(new[] { "g-a", "g-c" }, Guids(Uploads()));
            Assert.Equal(new[] { "g-b" }, Guids(Deleted()));
        }

        [Fact]
        public void DeleteRecycleItems_RemovesTheSelectedItemsForGood()
        {
            AddDocument("g-a", "a.docx");
            AddDocument("g-b", "b.docx");
            AddDocument("g-c", "c.docx");
            Delete(null, "g-a", "g-b");
            var chosen = Deleted().Where(r => (string)r["YGDocSPGUID"] == "g-a").Select(r => new { YGDocID = (string)r["YGDocID"] });

            Ok("YunGalaxyDocInfo/DeleteRecycleItems", new { selectItems = chosen });

            Assert.Equal(new[] { "g-b" }, Guids(Deleted()));
            Assert.Equal(new[] { "g-c" }, Guids(Uploads()));
            // Queries the table itself to show the row is gone, not merely hidden from the bin
            // listing.
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM LorriRia_Document_DocInfo WHERE YGDocSPGUID = 'g-a'"));
        }

        [Fact]
        public void EmptyRecycle_EmptiesTheUsersRecycleBin_AndNobodyElses()
        {
            AddDocument("g-a", "a.docx");
            AddDocument("g-b", "b.docx");
            AddDocument("g-c", "c.docx");
            AddDocument("g-bob", "bob.docx", Bob);
            Delete(null, "g-a", "g-b", "g-bob");

            // With no body and no token, only the default user's bin is emptied. Bob's deleted
            // document stays, and the undeleted g-c is untouched.
            Ok("YunGalaxyDocInfo/EmptyRecycle");

            Assert.Empty(Deleted());
            Assert.Equal(new[] { "g-c" }, Guids(Uploads()));
            Assert.Equal(new[] { "g-bob" }, Guids(Deleted(Bob)));
        }
    }
}
