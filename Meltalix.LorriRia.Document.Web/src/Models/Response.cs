/*
 * Shapes of the rows that the document API returns as a reply's Data: document pages, libraries,
 * property types, per-document favourite status and favourites. A page's total comes as text in
 * every row, as DataCount or TotalNum, rather than once per reply. A client therefore reads it
 * from any row, and an empty page carries none.
 */
using System;
using System.Collections.Generic;

namespace Meltalix.LorriRia.Document.Web.Models.Response
{
    /// <summary>A document row of a page, with the page's total in DataCount.</summary>
    public class DocInfoPageRowResponse
    {
        public string YGDocID { get; set; }
        public string YGDocName { get; set; }
        public string YGDocURL { get; set; }
        public string CreatBy { get; set; }
        /// <summary>
        /// Created is not nullable, so a row with no value serialises the DateTime default, while
        /// Deleted is nullable and may be null.
        /// </summary>
        public DateTime Created { get; set; }
        public string DeletedBy { get; set; }
        public DateTime? Deleted { get; set; }
        public string RecycleBinItemID { get; set; }
        public string YGDocSPGUID { get; set; }
        public string SiteURL { get; set; }
        public string YGLibSPGUID { get; set; }
        public string DataCount { get; set; }
    }

    /// <summary>A recycle-bin row; CreatedBy and DeletedBy come as user IDs and are shown by name.</summary>
    public class DocInfoDeletedSelectResponse : DocInfoPageRowResponse
    {
        /// <summary>
        /// This sits beside the inherited CreatBy, and both are serialised, so the JSON carries two
        /// creator fields.
        /// </summary>
        public string CreatedBy { get; set; }
    }

    /// <summary>An uploaded document; CreateBy comes as a user ID and is shown by name.</summary>
    public class DocInfoUpLoadSelectResponse : DocInfoPageRowResponse
    {
        /// <summary>
        /// Likewise sits beside the inherited CreatBy, and YGDocSize stays text, as in
        /// DocInfoInsertRequest.
        /// </summary>
        public string CreateBy { get; set; }
        public string YGDocSize { get; set; }
    }

    public class DocLibraryOwnerResponse
    {
        public string SPAccountID { get; set; }
    }

    public class DocLibrarySelectResponse
    {
        public string TotalNum { get; set; }
        public long YGDocLibID { get; set; }
        public string YGDocLibName { get; set; }
        public string YGDocLibDesc { get; set; }
        /// <summary>
        /// YGDocPropID is text here but a number in DocProptypeSelectResponse and
        /// DocLibraryRequest.
        /// </summary>
        public string YGDocPropID { get; set; }
        /// <summary>
        /// CreatBy and ModifyBy are numeric here, unlike the text CreatBy of the document rows
        /// above.
        /// </summary>
        public long CreatBy { get; set; }
        public DateTime Created { get; set; }
        public long ModifyBy { get; set; }
        public DateTime Modified { get; set; }
        public string YGPropName { get; set; }
        public string YGDocLibImage { get; set; }
        public string YGDocLibManager { get; set; }
        public string YGDocLibPath { get; set; }
        public string YGDocLibType { get; set; }
        public string YGDocLibGUID { get; set; }
        public string YGDocLibCapacity { get; set; }
        public string YGDocLibFileSizeControl { get; set; }
        public string YGDocLibStaticName { get; set; }
        public int DocNum { get; set; }
        public int FolderNum { get; set; }
        public int CompetenceID { get; set; }
        public int IsIcon { get; set; }
        public List<DocLibraryOwnerResponse> libOwners { get; set; }
    }

    public class DocProptypeSelectResponse
    {
        public string TotalNum { get; set; }
        public long YGDocPropID { get; set; }
        public string YGPropName { get; set; }
        public int YGPropertyTypeOrder { get; set; }
        public long CreatBy { get; set; }
        public DateTime Created { get; set; }
        public long ModifyBy { get; set; }
        public DateTime Modified { get; set; }
        public string YGDocCategoryContent { get; set; }
        public long DocPropParentID { get; set; }
        public long TenantID { get; set; }
    }

    public class DocFavouriteStatusResponse
    {
        public string YGDocSPGUID { get; set; }
        public bool Status { get; set; }
    }

    public class DocFavouriteStatusListReponse
    {
        /// <summary>
        /// Mirrors the request's YGDocSPGUIDS list, pairing each GUID with a Status.
        /// </summary>
        public List<DocFavouriteStatusResponse> YGDocSPGUIDS { get; set; }
    }

    /// <summary>A favourite with its document.</summary>
    public class DocInfo_ViewModel_MyFavorites
    {
        public string UniqueId { get; set; }
        public bool IsFollow { get; set; }
        public string YGDocURL { get; set; }
        public DateTime OperationTime { get; set; }
        public string YGDocName { get; set; }
        public string YGDocSPGUID { get; set; }
        public string SiteURL { get; set; }
        public string YGLibSPGUID { get; set; }
        public string TotalNum { get; set; }
    }
}
