/*
 * Tests of document libraries, their owner rows and the tree of property types, through the web
 * routes and through the service's socket methods. AddType and AddLibrary create a row through the
 * web, then find its ID by name in the listing, so names within a test must be unique. Libraries
 * puts every filter in the query string, and an empty type or name means no filter. OwnerRows
 * counts owner rows directly in the table, independent of what the listing returns.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Meltalix.LorriRia.Document.Tests
{
    /// <summary>Libraries, their owners and property types.</summary>
    public class LibraryTests : Api
    {
        static long AddType(string name, long parent = 0, string token = null)
        {
            Ok("YunGalaxyDocPropType/Item", new { DocPropParentID = parent, YGPropName = name }, token);
            // The ID is read back from Types rather than from the reply. A type made with another
            // tenant's token is therefore looked up with that same token.
            return (long)Types(token).Single(t => (string)t["YGPropName"] == name)["YGDocPropID"];
        }

        static JArray Types(string token = null) => (JArray)Ok("YunGalaxyDocPropType/Items", null, token)["Data"];

        static long AddLibrary(string name, long type = 0, object owners = null)
        {
            // The library GUID is "guid-" plus the name, which LibraryItem checks.
            Ok("YunGalaxyDocLibrary/Item/Add", new { YGDocLibName = name, YGDocPropID = type, YGDocLibGUID = "guid-" + name, libOwners = owners });
            return (long)Libraries().Single(l => (string)l["YGDocLibName"] == name)["YGDocLibID"];
        }

        /// <summary>
        /// Called with no arguments, this asks for page 1 of 50 with no type and no name filter.
        /// </summary>
        static JArray Libraries(string type = "", string name = "", int index = 1, int size = 50) =>
            (JArray)Ok($"YunGalaxyDocLibrary/Items?CurrentIndex={index}&PageSize={size}&YGDocPropID={type}&YGDocLibName={name}")["Data"];

        static string[] Owners(JToken library) => library["libOwners"].Select(o => (string)o["SPAccountID"]).OrderBy(o => o).ToArray();

        static string[] Names(JArray libraries) => libraries.Select(l => (string)l["YGDocLibName"]).OrderBy(n => n).ToArray();

        static long OwnerRows(long library) => (long)Scalar("SELECT COUNT(*) FROM LorriRia_Document_DocLibraryOwner WHERE YGDocLibID = @p0", library);

        [Fact]
        public void LibraryAdd_CreatesTheLibraryWithANewID_DefaultLimits_AndOneOwnerRowPerOwner()
        {
            long type = AddType("Contracts");
            long first = AddLibrary("Legal", type, new[] { new { SPAccountID = "ann@one.test" }, new { SPAccountID = "ben@one.test" } });
            // Sales sends its own limits as strings, while Legal leaves both out.
            Ok("YunGalaxyDocLibrary/Item/Add", new { YGDocLibName = "Sales", YGDocLibCapacity = "20", YGDocLibFileSizeControl = "2" });

            JToken legal = Libraries().Single(l => (long)l["YGDocLibID"] == first);
            Assert.NotEqual(0, first);
            // An omitted capacity and an omitted file size limit both default to 5. Sales keeps
            // the 20 it sent.
            Assert.Equal("5", (string)legal["YGDocLibCapacity"]);
            Assert.Equal("5", (string)legal["YGDocLibFileSizeControl"]);
            // YGPropName is joined in from the property type table by the library's type ID.
            Assert.Equal("Contracts", (string)legal["YGPropName"]);
            Assert.Equal(new[] { "ann@one.test", "ben@one.test" }, Owners(legal));
            // Two owners sent give exactly two owner rows.
            Assert.Equal(2L, OwnerRows(first));
            Assert.Equal("20", (string)Libraries(name: "Sales").Single()["YGDocLibCapacity"]);
        }

        [Fact]
        public void LibraryUpdate_ChangesTheLibraryAndReplacesItsOwners()
        {
            long id = AddLibrary("Legal", 0, new[] { new { SPAccountID = "ann@one.test" }, new { SPAccountID = "ben@one.test" } });
            long other = AddLibrary("Sales", 0, new[] { new { SPAccountID = "sam@one.test" } });
            string created = (string)Libraries().Single(l => (long)l["YGDocLibID"] == id)["Created"];

            // An update replaces the owner list rather than adding to it: the two old owners give
            // way to the single one sent.
            Ok("YunGalaxyDocLibrary/Item/Update", new { YGDocLibID = id, YGDocLibName = "Law", YGDocLibCapacity = "9", libOwners = new[] { new { SPAccountID = "cy@one.test" } } });
            JToken law = Libraries().Single(l => (long)l["YGDocLibID"] == id);
            Assert.Equal("Law", (string)law["YGDocLibName"]);
            Assert.Equal("9", (string)law["YGDocLibCapacity"]);
            // Created is not in the update body, and it must survive the update unchanged.
            Assert.Equal(created, (string)law["Created"]);
            Assert.Equal(new[] { "cy@one.test" }, Owners(law));

            // An update without libOwners clears every owner of this library, and other libraries
            // keep theirs.
            Ok("YunGalaxyDocLibrary/Item/Update", new { YGDocLibID = id, YGDocLibName = "Law" });
            Assert.Empty(Owners(Libraries().Single(l => (long)l["YGDocLibID"] == id)));
            Assert.Equal(new[] { "sam@one.test" }, Owners(Libraries().Single(l => (long)l["YGDocLibID"] == other)));
        }

        [Fact]
        public void LibraryDelete_RemovesTheLibraryAndItsOwners()
        {
            long id = AddLibrary("Legal", 0, new[] { new { SPAccountID = "ann@one.test" } });
            long kept = AddLibrary("Sales", 0, new[] { new { SPAccountID = "sam@one.test" } });

            // The ID is posted as a string. WebTests posts a non-number here to cause a format
            // error.
            Ok("YunGalaxyDocLibrary/Item/Delete", new { YGDocLibID = id.ToString() });

            Assert.Equal(new[] { "Sales" }, Names(Libraries()));
            Assert.Equal(0L, OwnerRows(id));
            Assert.Equal(1L, OwnerRows(kept));
        }

        [Fact]
        public void LibraryItems_PagesTheTenantsLibraries_FilteredByATypeWithItsDescendants_AndByName()
        {
            // The tree built here: Root has the children Child and Sibling, and Child has
            // Grandchild.
            long root = AddType("Root");
            long child = AddType("Child", root);
            long grandchild = AddType("Grandchild", child);
            long sibling = AddType("Sibling", root);
            long inChild = AddLibrary("Child shelf", child);
            AddLibrary("Grandchild shelf", grandchild);
            AddLibrary("Sibling shelf", sibling);
            AddLibrary("Loose", 0);
            // Made with the Dave token, which the test treats as another tenant, so none of the
            // counts below include this library.
            Ok("YunGalaxyDocLibrary/Item/Add", new { YGDocLibName = "Elsewhere shelf" }, Dave);
            AddDocument("g-a", "a.docx", libraryID: inChild.ToString(), folder: "/one");
            AddDocument("g-b", "b.docx", libraryID: inChild.ToString(), folder: "/one");
            AddDocument("g-c", "c.docx", libraryID: inChild.ToString(), folder: "/two");

            // Filtering by Child returns the Child and Grandchild shelves but not Sibling shelf,
            // so a type matches together with all its descendants.
            Assert.Equal(new[] { "Child shelf", "Grandchild shelf" }, Names(Libraries(child.ToString())));
            // Type 0 and an empty type both mean no type filter. Both give this tenant's four
            // libraries.
            Assert.Equal(4, Libraries("0").Count);
            Assert.Equal(4, Libraries("").Count);
            // The name filter matches a substring: "shelf" selects three libraries and leaves out
            // Loose.
            Assert.Equal(new[] { "Child shelf", "Grandchild shelf", "Sibling shelf" }, Names(Libraries(name: "shelf")));
            // Both filters together: under Root, only Sibling shelf contains "Sib".
            Assert.Equal(new[] { "Sibling shelf" }, Names(Libraries(root.ToString(), "Sib")));

            // Page 2 of size 2 over four libraries holds two rows, while Total still counts all
            // four.
            JObject page = Ok("YunGalaxyDocLibrary/Items?CurrentIndex=2&PageSize=2&YGDocPropID=0&YGDocLibName=");
            Assert.Equal("4", (string)page["Total"]);
            Assert.Equal(2, ((JArray)page["Data"]).Count);
            JToken shelf = Libraries(child.ToString()).Single(l => (long)l["YGDocLibID"] == inChild);
            // Three documents in two distinct folder URLs give DocNum 3 and FolderNum 2.
            Assert.Equal(3, (int)shelf["DocNum"]);
            Assert.Equal(2, (int)shelf["FolderNum"]);
        }

        [Fact]
        public void LibraryItems_TakesAFilterTheQueryLacksFromThePostedRequest()
        {
            AddLibrary("Legal");
            AddLibrary("Sales");

            // YGDocPropID is missing from this query, and the empty name means no filter, so both
            // libraries return.
            Assert.Equal(new[] { "Legal", "Sales" }, Names((JArray)Ok("YunGalaxyDocLibrary/Items?CurrentIndex=1&PageSize=10&YGDocLibName=")["Data"]));
            // With no query string at all, paging and the name filter come from the body. "Leg"
            // keeps Legal only.
            Assert.Equal(new[] { "Legal" }, Names((JArray)Ok("YunGalaxyDocLibrary/Items", new { CurrentIndex = 1, PageSize = 10, YGDocLibName = "Leg" })["Data"]));
        }

        [Fact]
        public void LibraryItem_ReturnsOneLibraryByID()
        {
            long id = AddLibrary("Legal");
            AddLibrary("Sales");

            // Id is posted as a string, and the reply is still an array, holding one row.
            JToken library = Assert.Single((JArray)Ok("YunGalaxyDocLibrary/Item", new { Id = id.ToString() })["Data"]);

            Assert.Equal("Legal", (string)library["YGDocLibName"]);
            Assert.Equal("guid-Legal", (string)library["YGDocLibGUID"]);
        }

        [Fact]
        public void PropTypeItem_AddsATypeUnderItsParentWithANewID()
        {
            long parent = AddType("Parent");
            long child = AddType("Child", parent);

            JToken row = Types().Single(t => (long)t["YGDocPropID"] == child);
            Assert.NotEqual(parent, child);
            Assert.Equal(parent, (long)row["DocPropParentID"]);
            // A type created with no token has 1001 in CreatBy.
            Assert.Equal(1001L, (long)row["CreatBy"]);
        }

        [Fact]
        public void PropTypeUpdate_RenamesTheType_KeepingItsParentAndCreationStamp()
        {
            long parent = AddType("Parent");
            long id = AddType("Child", parent);
            JToken before = Types().Single(t => (long)t["YGDocPropID"] == id);

            // The ID appears in both the route and the body. The update runs with the Carol token,
            // so ModifyBy becomes 1003 while CreatBy stays 1001.
            Ok($"YunGalaxyDocPropType/Item({id})/Update", new { YGDocPropID = id, YGPropName = "Renamed" }, Carol);

            JToken after = Types().Single(t => (long)t["YGDocPropID"] == id);
            Assert.Equal("Renamed", (string)after["YGPropName"]);
            Assert.Equal(parent, (long)after["DocPropParentID"]);
            Assert.Equal((string)before["Created"], (string)after["Created"]);
            Assert.Equal(1001L, (long)after["CreatBy"]);
            Assert.Equal(1003L, (long)after["ModifyBy"]);
            // Renaming the child leaves the parent's name unchanged.
            Assert.Equal("Parent", (string)Types().Single(t => (long)t["YGDocPropID"] == parent)["YGPropName"]);
        }

        [Fact]
        public void PropTypeDelete_RemovesTheType()
        {
            long gone = AddType("Gone");
            AddType("Kept");

            Ok("YunGalaxyDocPropType/Item/Delete", new { YGDocPropID = gone });

            Assert.Equal(new[] { "Kept" }, Types().Select(t => (string)t["YGPropName"]).ToArray());
        }

        [Fact]
        public void PropTypeCheckDocLibrary_AnswersStatus0ForATypeThatExists_And1ForOneThatDoesNot()
        {
            long id = AddType("Real");
            AddType("Other");

            // Status is read through Post rather than Ok, because a non-zero Status is an expected
            // answer here.
            Assert.Equal(0, (int)Post("YunGalaxyDocPropType/CheckDocLibrary", new { DocPropTypeID = id }).Body["Status"]);
            Assert.Equal(1, (int)Post("YunGalaxyDocPropType/CheckDocLibrary", new { DocPropTypeID = id + 1 }).Body["Status"]);
        }

        [Fact]
        public void PropTypeItems_ListsTheTenantsTypesWithTheTotal()
        {
            AddType("One");
            AddType("Two");
            // Dave's type is created and looked up with his token. It is left out of the default
            // tenant's list and out of its Total.
            AddType("Theirs", 0, Dave);

            JObject reply = Ok("YunGalaxyDocPropType/Items");

            Assert.Equal("2", (string)reply["Total"]);
            Assert.Equal(new[] { "One", "Two" }, reply["Data"].Select(t => (string)t["YGPropName"]).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void ServiceDocLibraryOwnerInsert_AddsOneOwnerRow()
        {
            long library = AddLibrary("Legal");

            // Socket methods write owner rows without going through the web routes. The payload
            // field is SPAccoutID, and the listing returns the same account under SPAccountID.
            Assert.True(Socket("DocLibraryOwnerInsert", new { ID = 71, YGDocLibID = library, YGDocLibOwner = 1001, TenantID = 1, SPAccoutID = "ann@one.test", AppKey = "LorriRiaSettings" }).IsSuccess);
            Assert.True(Socket("DocLibraryOwnerInsert", new { ID = 72, YGDocLibID = library, YGDocLibOwner = 1001, TenantID = 1, SPAccoutID = "ben@one.test", AppKey = "LorriRiaSettings" }).IsSuccess);

            Assert.Equal(new[] { "ann@one.test", "ben@one.test" }, Owners(Libraries().Single()));
        }

        [Fact]
        public void ServiceDocLibraryOwnerDelete_RemovesEveryOwnerOfTheLibrary()
        {
            long library = AddLibrary("Legal", 0, new[] { new { SPAccountID = "ann@one.test" }, new { SPAccountID = "ben@one.test" } });
            long other = AddLibrary("Sales", 0, new[] { new { SPAccountID = "sam@one.test" } });

            // Deletion is keyed by library ID and tenant. It removes every owner row of that
            // library and leaves the other library's row.
            Assert.True(Socket("DocLibraryOwnerDelete", new { YGDocLibID = library, TenantID = 1, AppKey = "LorriRiaSettings" }).IsSuccess);

            Assert.Equal(0L, OwnerRows(library));
            Assert.Equal(1L, OwnerRows(other));
        }
    }
}
