/*
 * Thin business layer over DocInfoDal for deleting documents and recording new ones. Deletes pass
 * straight through. Insertion builds a fresh record stamped with a generated ID, the current time
 * and the acting user.
 */
using System;
using Meltalix.LorriRia.Document.Model;
using Meltalix.LorriRia.Document.Service.Persistence.Dal;
using Meltalix.SocketClient;

namespace Meltalix.LorriRia.Document.Service.Repository
{
    /// <summary>
    /// 文档信息
    /// </summary>
    public class DocInfoBLL
    {

        /// <summary>
        /// 删除文档.
        /// </summary>
        /// <param name="TenantID">租户ID</param>
        /// <param name="UserID">操作用户ID</param>
        /// <param name="YGDocSPGUID">文档SPguids,多个guid以逗号隔开</param>
        /// <param name="RecycleBinItemID">通过Office365 remote API获取的回收站中的ID,多个GUID以逗号隔开</param>
        /// <returns>删除成功返回true</returns>
        public static bool DocDeleteGUIDS(long TenantID, long UserID, string YGDocSPGUID, string RecycleBinItemID)
        {
            // The DAL takes the same values in a different order (GUIDs, tenant, recycle-bin IDs,
            // user), so check the positions whenever either signature changes.
            return DocInfoDal.DocDeleteGUIDS(YGDocSPGUID, TenantID, RecycleBinItemID, UserID);
        }

        /// <summary>
        /// 删除回收站文档.
        /// </summary>
        /// <param name="TenantID">租户ID</param>
        /// <param name="YGDocIDList">文档ID集合,多个文档ID以逗号隔开</param>
        /// <returns>删除成功返回true</returns>
        public static bool DocDeleteRecycle(long TenantID, string YGDocIDList)
        {
            // Here the order is also swapped: the ID list comes first and the tenant second.
            return DocInfoDal.DocDeleteRecycle(YGDocIDList, TenantID);
        }


        /// <summary>
        /// 插入文档基本信息
        /// </summary>
        public static bool Insert(long TenantID, long UserID, DocInfoModel Model)
        {
            // Only the listed fields are copied from the caller's Model. YGDocID, TenantID,
            // Created and CreatBy are replaced, and any other fields stay at their defaults.
            // Created uses local time.
            DocInfoModel model = new DocInfoModel()
            {
                Created = DateTime.Now,
                CreatBy = UserID.ToString(),
                YGDocDesc = Model.YGDocDesc,
                YGDocURL = Model.YGDocURL,
                YGDocSize = Model.YGDocSize,
              
                YGDocFolderUrl = Model.YGDocFolderUrl,
                YGDocID = IdWorkClient.GetID(),
                TenantID = TenantID,
                YGDocSPGUID=Model.YGDocSPGUID,
                YGDocName=Model.YGDocName,
                RecycleBinItemID=Model.RecycleBinItemID,
               YGLibSPGUID=Model.YGLibSPGUID,
               YGDocLibID=Model.YGDocLibID,
               SiteURL=Model.SiteURL,
            };

            return DocInfoDal.Insert(model);
        }

    }
}
