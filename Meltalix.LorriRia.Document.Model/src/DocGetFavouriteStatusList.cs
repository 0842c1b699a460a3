/*
 * Wraps a list of per-document favourite status entries; the list is not initialised, so it starts
 * out null.
 */
using System;
using System.Collections.Generic;

namespace Meltalix.LorriRia.Document.Model
{
    [Serializable()]
    public class DocGetFavouriteStatusList
    {
        [System.Runtime.Serialization.DataMember]
        public List<DocGetFavouriteStatus> YGDocSPGUIDS { get; set; }
    }
}
