/*
 * Holds one library row for paged listing: the library's own fields plus its property type name,
 * document and folder counts, a permission value and TotalNum. Library_owner_ViewModel carries
 * only an owner account id and is also the element type of DocLibrary.libOwners.
 */
using System;
using System.Collections.Generic;

namespace Meltalix.LorriRia.Document.Model
{
    /// <summary>
    /// Reduced owner view with only the account id; the full owner record is DocLibraryOwner.
    /// </summary>
    public class Library_owner_ViewModel
    {
        [System.Runtime.Serialization.DataMember]
        public string SPAccountID { get; set; }
    }

    public class DocLibrary_GetByPage : CommonModel
    {
        /// <summary>
        /// The total is carried on each row, since this class has no separate page wrapper.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int TotalNum { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long YGDocLibID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocLibName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocLibDesc { get; set; }
        /// <summary>
        /// A string here, whereas DocLibrary and DocProptype hold YGDocPropID as a long, so copying
        /// between them needs a conversion.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string YGDocPropID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long CreatBy { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime Created { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long ModifyBy { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime Modified { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGPropName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocLibImage { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocLibManager { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocLibPath { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocLibType { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocLibGUID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocLibCapacity { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocLibFileSizeControl { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocLibStaticName { get; set; }
        /// <summary>
        /// DocNum, FolderNum and CompetenceID have no counterpart in DocLibrary.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int DocNum { get; set; }
        [System.Runtime.Serialization.DataMember]
        public int FolderNum { get; set; }
        [System.Runtime.Serialization.DataMember]
        public int CompetenceID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public int IsIcon { get; set; }

        /// <summary>
        /// Not initialised, so it is null until set.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public List<Library_owner_ViewModel> libOwners { get; set; }
    }
}
