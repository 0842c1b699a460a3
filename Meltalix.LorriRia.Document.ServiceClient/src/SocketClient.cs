/*
 * Static facade that sends each document-service operation as a SocketRequest through a shared
 * socket client. Every method takes the same path: it builds a fresh string-keyed dictionary
 * holding the tenant, user and app key plus its own values, passes it to SetData, sets Method to
 * the server-side operation name, and returns the Task from RequestAsync without awaiting it. The
 * client is looked up by the ServiceName constant through simpleClient on each call, so this class
 * keeps no connection state of its own. The operations cover paged document listings, recycle-bin
 * actions, document and library records, property types and favourites.
 */
using Meltalix.Core.SocketModel;
using System;
using Meltalix.ServiceCenterClient;
using Meltalix.ServiceCenter.SocketClient;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Meltalix.LorriRia.Document.ServiceClient
{
    /// <summary>
    /// All members are static, so callers use the class without creating it. Each call builds its
    /// own request and dictionary, so concurrent calls share nothing here except the client
    /// returned by the lookup.
    /// </summary>
    public class SocketClient
    {
        /// <summary>
        /// Key passed to ServiceClient.Instance to choose the socket client. Changing it sends
        /// every request in this class to whatever service is registered under the new key.
        /// </summary>
        private const string ServiceName = "SocketServer-LorriRiaDocument-1.0";

        /// <summary>
        /// Expression-bodied getter, so the indexer lookup runs on every access rather than once,
        /// and a client registered or replaced later is used by the next call. It is internal, so
        /// other classes in this assembly can send their own requests through the same service.
        /// </summary>
        internal static Meltalix.ServiceCenter.SocketClient.SocketClient simpleClient { get => Meltalix.ServiceCenterClient.ServiceClient.Instance[ServiceName]; }


         /// <summary>
         /// Pages through the caller's deleted documents. currentIndex and pageSize are not
         /// range-checked, so a zero or negative page size reaches the server unchanged, and the
         /// server decides how the index is counted.
         /// </summary>
         public static Task<SocketResponse> DocInfo_GetByPage_MyDeleted( Int64 TenantID , Int64 UserID , String AppKey, Int32 currentIndex , Int32 pageSize )
        {
            SocketRequest socketRequest = new SocketRequest();
            // A new dictionary per call keeps requests independent. The keys below are the wire
            // field names and use the default case-sensitive string comparer, so their exact
            // spelling is what gets sent.
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            // TenantID, UserID and AppKey open every request in this class. AppKey may be null,
            // because Dictionary accepts null values and nothing here checks for it.
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            // The parameters are camel-case, but the keys are sent with a capital first letter as
            // CurrentIndex and PageSize.
            dic.Add("CurrentIndex", currentIndex);
            dic.Add("PageSize", pageSize);
            

            // SetData receives the whole dictionary. Add throws ArgumentException on a repeated
            // key, so each key may appear only once per method when fields are added.
            socketRequest.SetData(dic);
			socketRequest.Method = "DocInfo_GetByPage_MyDeleted";

            // The task is handed straight back. This method adds no error handling, retry or
            // timeout, so whatever RequestAsync produces reaches the caller unchanged.
            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// Same paging fields as the deleted-documents listing, but it lists the caller's uploads.
         /// </summary>
         public static Task<SocketResponse> DocInfo_GetByPage_MyUpLoad( Int64 TenantID , Int64 UserID , String AppKey, Int32 currentIndex , Int32 pageSize )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("CurrentIndex", currentIndex);
            dic.Add("PageSize", pageSize);
            

            socketRequest.SetData(dic);
			// The operation string is DocInfo_GetByPageMyUpLoad, without the underscore that the
			// C# method name has. Search for this string, not the method name, when tracing the
			// server handler.
			socketRequest.Method = "DocInfo_GetByPageMyUpLoad";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// Renames one document identified by a string. Inside this method the parameter named
         /// Guid hides the System.Guid type, so Guid refers to the string argument.
         /// </summary>
         public static Task<SocketResponse> DocInfo_RenameItem( Int64 TenantID , Int64 UserID , String AppKey, String Guid , String DocName )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("Guid", Guid);
            dic.Add("DocName", DocName);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocInfo_RenameItem";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// restoreSelectItems is sent as one string under a lower-camel key. The caller must
         /// already have packed any list of items into that string, because nothing here splits or
         /// checks it.
         /// </summary>
         public static Task<SocketResponse> DocInfo_RestoreRecycleItems( Int64 TenantID , Int64 UserID , String AppKey, String restoreSelectItems )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("restoreSelectItems", restoreSelectItems);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocInfo_RestoreRecycleItems";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// Sends a recycle-bin item id and a document GUID together, both as strings, with no
         /// check that either is present.
         /// </summary>
         public static Task<SocketResponse> DocDeleteGUIDS( Int64 TenantID , Int64 UserID , String AppKey, String RecycleBinItemID , String YGDocSPGUID )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("RecycleBinItemID", RecycleBinItemID);
            dic.Add("YGDocSPGUID", YGDocSPGUID);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocDeleteGUIDS";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// YGDocIDList travels as a single string, so the caller must build whatever list format
         /// the server expects.
         /// </summary>
         public static Task<SocketResponse> DocDeleteRecycle( Int64 TenantID , Int64 UserID , String AppKey, String YGDocIDList )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("YGDocIDList", YGDocIDList);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocDeleteRecycle";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// Carries only the three common fields, so nothing in the request narrows the operation
         /// beyond tenant, user and app key.
         /// </summary>
         public static Task<SocketResponse> DocEmptyRecycle( Int64 TenantID , Int64 UserID , String AppKey )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocEmptyRecycle";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// Sends thirteen values in one request. YGDocSize and YGDocLibID are strings here, while
         /// the library methods below send YGDocLibID as Int64, so the same key travels with
         /// different types depending on the call.
         /// </summary>
         public static Task<SocketResponse> DocInfoInsert( Int64 TenantID , Int64 UserID , String AppKey, String YGDocDesc , String YGDocURL , String YGDocSize , String YGDocFolderUrl , String YGDocSPGUID , String YGDocName , String RecycleBinItemID , String YGLibSPGUID , String YGDocLibID , String SiteURL )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("YGDocDesc", YGDocDesc);
            dic.Add("YGDocURL", YGDocURL);
            dic.Add("YGDocSize", YGDocSize);
            dic.Add("YGDocFolderUrl", YGDocFolderUrl);
            dic.Add("YGDocSPGUID", YGDocSPGUID);
            dic.Add("YGDocName", YGDocName);
            dic.Add("RecycleBinItemID", RecycleBinItemID);
            dic.Add("YGLibSPGUID", YGLibSPGUID);
            dic.Add("YGDocLibID", YGDocLibID);
            dic.Add("SiteURL", SiteURL);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocInfoInsert";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// libOwners is typed object and goes to SetData without conversion, so its shape is
         /// whatever the caller passes. The other sixteen fields are fixed scalar types.
         /// </summary>
         public static Task<SocketResponse> DocLibraryInsertAsync( Int64 TenantID , Int64 UserID , String AppKey, Int32 IsIcon , String YGDocLibCapacity , String YGDocLibDesc , String YGDocLibFileSizeControl , String YGDocLibGUID , Int64 YGDocLibID , String YGDocLibImage , String YGDocLibManager , String YGDocLibName , String YGDocLibPath , String YGDocLibStaticName , String YGDocLibType , Int64 YGDocPropID , object libOwners )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("IsIcon", IsIcon);
            dic.Add("YGDocLibCapacity", YGDocLibCapacity);
            dic.Add("YGDocLibDesc", YGDocLibDesc);
            dic.Add("YGDocLibFileSizeControl", YGDocLibFileSizeControl);
            dic.Add("YGDocLibGUID", YGDocLibGUID);
            dic.Add("YGDocLibID", YGDocLibID);
            dic.Add("YGDocLibImage", YGDocLibImage);
            dic.Add("YGDocLibManager", YGDocLibManager);
            dic.Add("YGDocLibName", YGDocLibName);
            dic.Add("YGDocLibPath", YGDocLibPath);
            dic.Add("YGDocLibStaticName", YGDocLibStaticName);
            dic.Add("YGDocLibType", YGDocLibType);
            dic.Add("YGDocPropID", YGDocPropID);
            dic.Add("libOwners", libOwners);
            

            socketRequest.SetData(dic);
			// The wire name drops the Async suffix of the C# method. The other library and
			// property-type calls drop it too.
			socketRequest.Method = "DocLibraryInsert";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// Sends exactly the same field set as DocLibraryInsertAsync. The two differ only in the
         /// method name, so a field added to one should normally be added to the other.
         /// </summary>
         public static Task<SocketResponse> DocLibraryUpdateAsync( Int64 TenantID , Int64 UserID , String AppKey, Int32 IsIcon , String YGDocLibCapacity , String YGDocLibDesc , String YGDocLibFileSizeControl , String YGDocLibGUID , Int64 YGDocLibID , String YGDocLibImage , String YGDocLibManager , String YGDocLibName , String YGDocLibPath , String YGDocLibStaticName , String YGDocLibType , Int64 YGDocPropID , object libOwners )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("IsIcon", IsIcon);
            dic.Add("YGDocLibCapacity", YGDocLibCapacity);
            dic.Add("YGDocLibDesc", YGDocLibDesc);
            dic.Add("YGDocLibFileSizeControl", YGDocLibFileSizeControl);
            dic.Add("YGDocLibGUID", YGDocLibGUID);
            dic.Add("YGDocLibID", YGDocLibID);
            dic.Add("YGDocLibImage", YGDocLibImage);
            dic.Add("YGDocLibManager", YGDocLibManager);
            dic.Add("YGDocLibName", YGDocLibName);
            dic.Add("YGDocLibPath", YGDocLibPath);
            dic.Add("YGDocLibStaticName", YGDocLibStaticName);
            dic.Add("YGDocLibType", YGDocLibType);
            dic.Add("YGDocPropID", YGDocPropID);
            dic.Add("libOwners", libOwners);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocLibraryUpdate";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// Deletes by numeric library id. The other library fields are not sent.
         /// </summary>
         public static Task<SocketResponse> DocLibraryDeleteAsync( Int64 TenantID , Int64 UserID , String AppKey, Int64 YGDocLibID )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("YGDocLibID", YGDocLibID);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocLibraryDelete";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// Here CurrentIndex and PageSize are Int64 and YGDocPropID is a string, whereas the
         /// property-type methods below send YGDocPropID as Int64. A null or empty YGDocLibName is
         /// forwarded unchanged.
         /// </summary>
         public static Task<SocketResponse> DocLibraryGetItemsAsync( Int64 TenantID , Int64 UserID , String AppKey, Int64 CurrentIndex , Int64 PageSize , String YGDocPropID , String YGDocLibName )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("CurrentIndex", CurrentIndex);
            dic.Add("PageSize", PageSize);
            dic.Add("YGDocPropID", YGDocPropID);
            dic.Add("YGDocLibName", YGDocLibName);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocLibraryGetItems";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// Fetches a single library by the same Int64 id that the delete call uses.
         /// </summary>
         public static Task<SocketResponse> DocLibraryGetItemAsync( Int64 TenantID , Int64 UserID , String AppKey, Int64 YGDocLibID )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("YGDocLibID", YGDocLibID);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocLibraryGetItem";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// DocPropParentID links the new property type to a parent. No value is treated specially
         /// here, so whatever the caller passes, including zero, is sent as is.
         /// </summary>
         public static Task<SocketResponse> DocProptypeInsertAsync( Int64 TenantID , Int64 UserID , String AppKey, Int64 DocPropParentID , String YGPropName )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("DocPropParentID", DocPropParentID);
            dic.Add("YGPropName", YGPropName);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocProptypeInsert";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// Identifies the property type by YGDocPropID and sends only the new name, so no other
         /// attribute can change through this call.
         /// </summary>
         public static Task<SocketResponse> DocProptypeUpdateAsync( Int64 TenantID , Int64 UserID , String AppKey, Int64 YGDocPropID , String YGPropName )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("YGDocPropID", YGDocPropID);
            dic.Add("YGPropName", YGPropName);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocProptypeUpdate";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// Same three common fields plus the id as the single-item fetch below; only the Method
         /// string differs.
         /// </summary>
         public static Task<SocketResponse> DocProptypeDeleteAsync( Int64 TenantID , Int64 UserID , String AppKey, Int64 YGDocPropID )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("YGDocPropID", YGDocPropID);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocProptypeDelete";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         public static Task<SocketResponse> DocProptypeGetItemAsync( Int64 TenantID , Int64 UserID , String AppKey, Int64 YGDocPropID )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("YGDocPropID", YGDocPropID);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocProptypeGetItem";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// Sends no filter or paging fields, only the three common ones, so any narrowing of the
         /// result happens on the server.
         /// </summary>
         public static Task<SocketResponse> DocProptypeGetItemsAsync( Int64 TenantID , Int64 UserID , String AppKey)
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocProptypeGetItems";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// Adds a favourite keyed by the document GUID string. DocFavoritesDelete below sends the
         /// same fields and differs only in Method.
         /// </summary>
         public static Task<SocketResponse> DocFavoritesInsert( Int64 TenantID , Int64 UserID , String AppKey, String YGDocSPGUID )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("YGDocSPGUID", YGDocSPGUID);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocFavoritesInsert";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// Removes the favourite for the same YGDocSPGUID key that the insert call uses.
         /// </summary>
         public static Task<SocketResponse> DocFavoritesDelete( Int64 TenantID , Int64 UserID , String AppKey, String YGDocSPGUID )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("YGDocSPGUID", YGDocSPGUID);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocFavoritesDelete";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// YGDocSPGUIDS is one string that carries several GUIDs. The caller and the server must
         /// agree on how they are joined, since nothing here splits the string.
         /// </summary>
         public static Task<SocketResponse> DocGetFavouriteStatusByYGDocSPGUIDS( Int64 TenantID , Int64 UserID , String AppKey, String YGDocSPGUIDS )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            dic.Add("YGDocSPGUIDS", YGDocSPGUIDS);
            

            socketRequest.SetData(dic);
			socketRequest.Method = "DocGetFavouriteStatusByYGDocSPGUIDS";

            return simpleClient.RequestAsync(socketRequest);
        }
 
         /// <summary>
         /// Pages through the caller's favourites with Int32 paging values, like the document
         /// listings above.
         /// </summary>
         public static Task<SocketResponse> DocFavGetMyFav( Int64 TenantID , Int64 UserID , String AppKey, Int32 currentIndex , Int32 pageSize )
        {
            SocketRequest socketRequest = new SocketRequest();
            Dictionary<string, object> dic = new Dictionary<string, object>();
			
            dic.Add("TenantID", TenantID);
            dic.Add("UserID", UserID);
            dic.Add("AppKey", AppKey);
            // Unlike the other paging calls, these keys are sent in lower case as currentIndex and
            // pageSize. With a case-sensitive dictionary, the spelling written here is exactly
            // what the server receives.
            dic.Add("currentIndex", currentIndex);
            dic.Add("pageSize", pageSize);
            

            socketRequest.SetData(dic);
			// The wire name matches the C# method name exactly, so searching for either one finds
			// the server handler.
			socketRequest.Method = "DocFavGetMyFav";

            return simpleClient.RequestAsync(socketRequest);
        }
 
    }
}
