/*
 * Pairs one document identifier with a boolean favourite flag, gathered in
 * DocGetFavouriteStatusList.
 */
using System;

namespace Meltalix.LorriRia.Document.Model
{
    [Serializable()]
    public class DocGetFavouriteStatus
    {
        [System.Runtime.Serialization.DataMember]
        public string YGDocSPGUID { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool Status { get; set; }
    }
}
