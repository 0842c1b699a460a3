/*
 * Holds one favourited document record: the owning user, the document's name, URLs, size and site,
 * library and item identifiers, plus a TotalNum count. DocInfo_ViewModel_MyFavorites copies a
 * subset of these fields into its list items. Tenant, user and app key come from CommonModel.
 */
using System;

namespace Meltalix.LorriRia.Document.Model
{
    [Serializable()]
    public class DocFavorites : CommonModel
    {
        [System.Runtime.Serialization.DataMember]
        public long ID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string UserName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string AccountID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime OperationTime { get; set; }
        //关注文档
        public long YGDocID { get; set; }
        public string YGDocLibGUID { get; set; }
        public string YGDocName { get; set; }
        public string YGDocDesc { get; set; }
        public string YGDocURL { get; set; }
        public string YGDocFolderUrl { get; set; }
        public string DocImage { get; set; }
        /// <summary>
        /// FileDataType is a string here, while DocInfoModel types it as an int.
        /// </summary>
        public string FileDataType { get; set; }
        public string YGDocSize { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string CreatBy { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime Created { get; set; }
        public string CreatByUserName { get; set; }
        public string CreatBySPUserName { get; set; }
        public string YGDocSPGUID { get; set; }
        public string YGLibSPGUID { get; set; }
        public string SiteURL { get; set; }
        /// <summary>
        /// TotalNum is copied unchanged into each favourites list item.
        /// </summary>
        public int TotalNum { get; set; }
    }
}
