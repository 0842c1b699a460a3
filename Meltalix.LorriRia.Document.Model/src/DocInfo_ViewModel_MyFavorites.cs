/*
 * Builds "my favourites" list items from DocFavorites records: GetListByFavoritesModelList walks
 * the input in order and calls GetByFavriteInfoModel on each record, which copies the name, URL,
 * identifiers, site and total and marks the item as followed.
 */
using System;
using System.Collections.Generic;

namespace Meltalix.LorriRia.Document.Model
{
    /// <summary>
    /// 列表 Dto
    /// </summary>
    public class DocInfo_ViewModel_MyFavorites
    {
        [System.Runtime.Serialization.DataMember]
        public string UniqueId { get; set; }
        [System.Runtime.Serialization.DataMember]
        public bool IsFollow { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocURL { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime OperationTime { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGDocSPGUID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string SiteURL { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string YGLibSPGUID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public int TotalNum { get; set; }

        /// <summary>
        /// Copies the fields one by one; a null dbModel throws NullReferenceException on the first
        /// read.
        /// </summary>
        public static DocInfo_ViewModel_MyFavorites GetByFavriteInfoModel(DocFavorites dbModel)
        {
            var info = new DocInfo_ViewModel_MyFavorites();
            // UniqueId never comes out null: a record whose YGDocSPGUID is null gives UniqueId ""
            // while YGDocSPGUID stays null.
            info.UniqueId = dbModel.YGDocSPGUID == null ? "" : dbModel.YGDocSPGUID;
            info.YGDocSPGUID = dbModel.YGDocSPGUID;
            info.YGDocName = dbModel.YGDocName;
            info.YGDocURL = dbModel.YGDocURL;
            // OperationTime is taken from Created, not from the record's own OperationTime.
            info.OperationTime = dbModel.Created;
            info.IsFollow = true;
            info.YGLibSPGUID = dbModel.YGLibSPGUID;
            info.SiteURL = dbModel.SiteURL;
            info.TotalNum = dbModel.TotalNum;
            return info;
        }

        /// <summary>
        /// Keeps the input order and returns an empty list for an empty input; a null list or a
        /// null element throws NullReferenceException.
        /// </summary>
        public static List<DocInfo_ViewModel_MyFavorites> GetListByFavoritesModelList(List<DocFavorites> dbModelList)
        {
            var rtnList = new List<DocInfo_ViewModel_MyFavorites>();
            dbModelList.ForEach(item =>
            {
                rtnList.Add(GetByFavriteInfoModel(item));

            });
            return rtnList;
        }
    }
}
