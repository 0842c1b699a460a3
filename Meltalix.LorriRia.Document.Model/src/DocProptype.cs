/*
 * Describes a document property type with its name, ordering value, parent id, category content
 * and creator and modifier fields, plus TotalNum. Tenant, user and app key come from CommonModel.
 */
using System;

namespace Meltalix.LorriRia.Document.Model
{
    [Serializable()]
    public class DocProptype : CommonModel
    {
        [System.Runtime.Serialization.DataMember]
        public int TotalNum { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long YGDocPropID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGPropName { get; set; }
        /// <summary>
        /// An int ordering value; this class does no sorting itself.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int YGPropertyTypeOrder { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long CreatBy { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime Created { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long ModifyBy { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime Modified { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocCategoryContent { get; set; }
        /// <summary>
        /// A long parent id, which is 0 when left unset.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public long DocPropParentID { get; set; }
    }
}
