/*
 * Describes a document together with who deleted it, when, and its recycle bin item, plus site,
 * library and item identifiers and a DataCount total. Tenant, user and app key come from
 * CommonModel.
 */
using System;

namespace Meltalix.LorriRia.Document.Model
{
    [Serializable()]
    public class DocInfoDeletdModel : CommonModel
    {
        /// <summary>
        /// YGDocID is a string here, whereas DocInfoModel holds it as a long.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string YGDocID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string CreatBy { get; set; }
        /// <summary>
        /// CreatBy and CreatedBy are separate properties, and nothing in this class keeps them in
        /// step.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string CreatedBy { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime Created { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocURL { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string DeletedBy { get; set; }
        /// <summary>
        /// Nullable, so a record can leave the deletion time unset; Created is not nullable and
        /// defaults to DateTime.MinValue.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime? Deleted { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string RecycleBinItemID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocSPGUID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string SiteURL { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGLibSPGUID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public int DataCount { get; set; }
    }
}
