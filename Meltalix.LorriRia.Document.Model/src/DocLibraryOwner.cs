/*
 * Links one library to one owner by id, with creation and modification fields, three extension
 * strings and the owner's account id.
 */
using System;

namespace Meltalix.LorriRia.Document.Model
{
    [Serializable()]
    public class DocLibraryOwner : CommonModel
    {
        [System.Runtime.Serialization.DataMember]
        public long ID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long YGDocLibID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long YGDocLibOwner { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime Created { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long CreatBy { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime Modified { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long ModifyBy { get; set; }
        /// <summary>
        /// Extends1 to Extends3 are plain strings whose meaning this class does not define.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Extends1 { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Extends2 { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Extends3 { get; set; }
        /// <summary>
        /// Declares its own TenantID, which hides the one inherited from CommonModel; code holding
        /// the object as CommonModel reads and writes the base property, a separate value.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public long TenantID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string SPAccoutID { get; set; }


    }
}
