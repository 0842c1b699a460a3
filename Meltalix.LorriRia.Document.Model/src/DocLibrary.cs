/*
 * Describes a document library: name, description, property type id, creator and modifier with
 * times, image, manager, path, type, GUID, capacity, file size setting, static name, icon flag and
 * owners. Tenant, user and app key come from CommonModel; the owners use Library_owner_ViewModel,
 * declared next to DocLibrary_GetByPage.
 */
using System;
using System.Collections.Generic;

namespace Meltalix.LorriRia.Document.Model
{
    [Serializable()]
    public class DocLibrary : CommonModel
    {
        [System.Runtime.Serialization.DataMember]
        public long YGDocLibID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocLibName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocLibDesc { get; set; }
        /// <summary>
        /// A long here, while DocLibrary_GetByPage carries YGDocPropID as a string.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public long YGDocPropID { get; set; }
        /// <summary>
        /// Creator and modifier are long ids here, unlike the string CreatBy on the document
        /// models.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public long CreatBy { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime Created { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long ModifyBy { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime Modified { get; set; }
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
        /// <summary>
        /// Capacity and file size setting are kept as strings; this class does no numeric parsing.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string YGDocLibCapacity { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocLibFileSizeControl { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocLibStaticName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public int IsIcon { get; set; }

        /// <summary>
        /// Not initialised, so it is null until assigned.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public List<Library_owner_ViewModel> libOwners { get; set; }
    }
}
