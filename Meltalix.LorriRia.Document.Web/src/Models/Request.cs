/*
 * Shapes that the document API binds its JSON request bodies to: paging, renaming, recycle-bin
 * restore and delete, document insert, library save, delete and listing, property types and
 * favourites.
 */
using System.Collections.Generic;

namespace Meltalix.LorriRia.Document.Web.Models.Request
{
    /// <summary>A page: CurrentIndex is the 1-based page number.</summary>
    public class DocInfoDeletedSelectRequest
    {
        public int CurrentIndex { get; set; }
        public int PageSize { get; set; }
    }

    /// <summary>
    /// Adds no fields: the upload list and MyFavRequest below page exactly like the recycle bin, by
    /// the inherited CurrentIndex and PageSize.
    /// </summary>
    public class DocInfoUploadSelectRequest : DocInfoDeletedSelectRequest
    {
    }

    public class MyFavRequest : DocInfoDeletedSelectRequest
    {
    }

    public class DocInfoRenameRequest
    {
        public string YGDocSPGUID { get; set; }
        public string YGDocName { get; set; }
    }

    /// <summary>A recycle-bin item chosen by its document ID.</summary>
    public class DocInfoSelectItem
    {
        public string YGDocID { get; set; }
    }

    public class DocInfoRestoreRecycleRequest
    {
        /// <summary>
        /// Restore and DocDeleteRecycle both pick items by YGDocID, while rename, delete-by-GUID
        /// and favourites use YGDocSPGUID or a GUID list.
        /// </summary>
        public List<DocInfoSelectItem> selectItems { get; set; }
    }

    public class DocDeleteRecycle
    {
        public List<DocInfoSelectItem> selectItems { get; set; }
    }

    public class DocDeleteByGUIDSRequest
    {
        public List<string> GUIDS { get; set; }
        public string RecycleBinItemID { get; set; }
    }

    public class DocInfoInsertRequest
    {
        public string YGDocDesc { get; set; }
        public string YGDocURL { get; set; }
        public string YGDocSize { get; set; }
        public string YGDocFolderUrl { get; set; }
        public string YGDocSPGUID { get; set; }
        public string YGDocName { get; set; }
        public string RecycleBinItemID { get; set; }
        public string YGLibSPGUID { get; set; }
        public string YGDocLibID { get; set; }
        public string SiteURL { get; set; }
    }

    public class DocLibraryOwnerItem
    {
        public string SPAccountID { get; set; }
    }

    public class DocLibraryRequest
    {
        public int IsIcon { get; set; }
        public string YGDocLibCapacity { get; set; }
        public string YGDocLibDesc { get; set; }
        public string YGDocLibFileSizeControl { get; set; }
        public string YGDocLibGUID { get; set; }
        /// <summary>
        /// Here YGDocLibID and YGDocPropID are numbers, while DocLibraryDeleteRequest and
        /// DocLibraryGetItemsRequest carry them as text.
        /// </summary>
        public long YGDocLibID { get; set; }
        public string YGDocLibImage { get; set; }
        public string YGDocLibManager { get; set; }
        public string YGDocLibName { get; set; }
        public string YGDocLibPath { get; set; }
        public string YGDocLibStaticName { get; set; }
        public string YGDocLibType { get; set; }
        public long YGDocPropID { get; set; }
        /// <summary>
        /// Each owner is an object holding only SPAccountID, so the JSON lists objects, not bare
        /// account strings.
        /// </summary>
        public List<DocLibraryOwnerItem> libOwners { get; set; }
    }

    public class DocLibraryDeleteRequest
    {
        public string YGDocLibID { get; set; }
    }

    public class DocLibraryGetItemsRequest
    {
        /// <summary>
        /// This listing pages with long values, unlike the int CurrentIndex and PageSize of
        /// DocInfoDeletedSelectRequest.
        /// </summary>
        public long CurrentIndex { get; set; }
        public long PageSize { get; set; }
        public string YGDocPropID { get; set; }
        public string YGDocLibName { get; set; }
    }

    public class DocuLibraryItemRequest
    {
        public string Id { get; set; }
    }

    public class DocProptypeRequest
    {
        public long YGDocPropID { get; set; }
        public long DocPropParentID { get; set; }
        public long DocPropTypeID { get; set; }
        public string YGPropName { get; set; }
    }

    public class DocumentFavoritesRequest
    {
        public string YGDocSPGUID { get; set; }
    }

    public class GetFavouriteStatusByYGDocSPGUIDSRequest
    {
        /// <summary>
        /// Each item wraps one GUID, so the body is a list of objects, each with a YGDocSPGUID
        /// property, rather than a list of strings.
        /// </summary>
        public List<DocumentFavoritesRequest> YGDocSPGUIDS { get; set; }
    }
}
