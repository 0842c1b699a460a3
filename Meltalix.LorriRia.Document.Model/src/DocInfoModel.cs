/*
 * Describes one document or folder entry: identifiers, name, description, URLs, parent, visit
 * count, size, creator, favourite flag, folder count, type, a permission value and the site,
 * library and item identifiers. Tenant, user and app key come from CommonModel.
 */
using System;

namespace Meltalix.LorriRia.Document.Model
{
    [Serializable()]
    public class DocInfoModel : CommonModel
    {
        /// <summary>
        /// A long here, while the upload and deleted models carry YGDocID as a string.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public long YGDocID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocLibID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocDesc { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocURL { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGParentID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public int YGVisitsTotal { get; set; }
        /// <summary>
        /// IsDelete is a bool kept separately from RecycleBinItemID below; this class does not tie
        /// the two together.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool IsDelete { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocSize { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocFolderUrl { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string CreatBy { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime Created { get; set; }
        /// <summary>
        /// An int rather than a bool, and this class places no limit on its values.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int isFavorites { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string CreatByUserName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int FolderNum { get; set; }
        /// <summary>
        /// An int here, while DocFavorites stores FileDataType as a string.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int FileDataType { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int CompetenceID { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string YGDocSPGUID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string RecycleBinItemID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGLibSPGUID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string SiteURL { get; set; }

    }
}
