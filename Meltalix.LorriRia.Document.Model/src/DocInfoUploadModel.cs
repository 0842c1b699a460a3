/*
 * Describes an uploaded document with its name, URL, size, creator, deletion fields, recycle bin
 * item and site, library and item identifiers, plus a DataCount total. Its properties closely
 * follow DocInfoDeletdModel, with CreateBy in place of CreatedBy and YGDocSize added.
 */
using System;

namespace Meltalix.LorriRia.Document.Model
{
    [Serializable()]
    public class DocInfoUploadModel : CommonModel
    {
        [System.Runtime.Serialization.DataMember]
        public string YGDocID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocURL { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string CreatBy { get; set; }
        /// <summary>
        /// CreatBy and CreateBy are two distinct properties that this class does not keep in step.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string CreateBy { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime Created { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string DeletedBy { get; set; }
        /// <summary>
        /// Nullable, so an upload record can carry no deletion time.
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
        [System.Runtime.Serialization.DataMember]
        public string YGDocSize { get; set; }
    }
}
