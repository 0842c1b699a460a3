/*
 * Web API endpoints for document lists, renaming, recycle-bin operations, deletion and insertion.
 * Each action passes request fields, together with the inherited TenantID, UserID and AppKey, to a
 * SocketClient call. It blocks on the returned task with .Result and wraps the socket message and
 * success flag through GetResult. The two list actions replace user IDs in each row with display
 * names through Helper's GetUserByUserID. Actions that take several items join their IDs into one
 * comma-separated string with no trailing comma.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Web;
using Meltalix.LorriRia.Document.Web.Common;
using Meltalix.LorriRia.Document.Web.Output;
using System.Net.Http;
using Meltalix.LorriRia.Document.Web.Models.Response;
using Meltalix.LorriRia.Document.Web.Models.Request;
using Meltalix.LorriRia.CommonDal.Entity.Tenant;
using Meltalix.LorriRia.Document.ServiceClient;
using Meltalix.Core.SocketModel;

namespace Meltalix.LorriRia.Document.Web.Controllers
{
    /// <summary>
    /// Routes resolve under the shared prefix, for example
    /// _api/ver(1.0)/YunGalaxyDocument/YunGalaxyDocInfo/MyDeleted.
    /// </summary>
    [RoutePrefix(ApiConstants.PrefixApi + "YunGalaxyDocument/YunGalaxyDocInfo")]
    public class DocInfoController : BaseController
    {
        /// <summary>
        /// 获取我最近删除的文档信息
        /// </summary>
        [HttpPost]
        [Route("MyDeleted")]
        public ResponseMessageDocumentList<List<DocInfoDeletedSelectResponse>> DocInfo_GetByPage_MyDeleted(DocInfoDeletedSelectRequest request)
        {
            // .Result blocks the request thread until the socket call finishes. A faulted task
            // surfaces as an AggregateException, which ErrorHandler reports with ServerError
            // status.
            SocketResponse socketResponse = SocketClient.DocInfo_GetByPage_MyDeleted(
                TenantID,
                UserID,
                AppKey,
                request.CurrentIndex,
                request.PageSize
                ).Result;

            // Rows in this parsed list are edited in place, so the list passed to GetResult
            // carries names instead of IDs.
            List<DocInfoDeletedSelectResponse> docInfoDeletedSelectResultList = socketResponse.ParseData<List<DocInfoDeletedSelectResponse>>();
            foreach (DocInfoDeletedSelectResponse item in docInfoDeletedSelectResultList)
            {
                // CreatedBy must hold a numeric ID, because long.Parse throws on anything else.
                // When the lookup returns null, the raw ID string is left in the row.
                UserInfo userInfoItem = Helper.GetUserByUserID(long.Parse(item.CreatedBy)); //根据YGCreatedBy获取用户信息
                if (userInfoItem != null)
                {
                    item.CreatedBy = userInfoItem.YGUIName_CN;
                }

                UserInfo userInfo = Helper.GetUserByUserID(long.Parse(item.DeletedBy));
                if (userInfo != null)
                {
                    item.DeletedBy = userInfo.YGUIName_CN;
                }
            }

            // The total count is read from the first row's DataCount, taken from a separate
            // ParseData call, and an empty page reports "0".
            return GetResult(
                docInfoDeletedSelectResultList,
                socketResponse.ParseData<List<DocInfoDeletedSelectResponse>>().Count() > 0 ? socketResponse.ParseData<List<DocInfoDeletedSelectResponse>>()[0].DataCount : "0",
                socketResponse.Message,
                socketResponse.IsSuccess
                );
        }

        /// <summary>
        /// 获取我最近上传的文档信息
        /// </summary>
        [HttpPost]
        [Route("MyUpLoad")]
        public ResponseMessageDocumentList<List<DocInfoUpLoadSelectResponse>> DocInfo_GetByPage_MyUpLoad(DocInfoUploadSelectRequest request)
        {
            SocketResponse socketResponse = SocketClient.DocInfo_GetByPage_MyUpLoad(
                 TenantID,
                 UserID,
                 AppKey,
                 request.CurrentIndex,
                 request.PageSize
                 ).Result;
            List<DocInfoUpLoadSelectResponse> docInfoUploadSelectResultList = socketResponse.ParseData<List<DocInfoUpLoadSelectResponse>>();
            foreach (DocInfoUpLoadSelectResponse item in docInfoUploadSelectResultList)
            {
                // Upload rows have only CreateBy, which is resolved the same way as in MyDeleted,
                // so it must also be numeric.
                UserInfo userInfo = Helper.GetUserByUserID(long.Parse(item.CreateBy)); //根据YGCreatedBy获取用户信息
                if (userInfo != null)
                {
                item.CreateBy = userInfo.YGUIName_CN;
                }
            }
            return GetResult(
            docInfoUploadSelectResultList,
             socketResponse.ParseData<List<DocInfoUpLoadSelectResponse>>().Count() > 0 ? socketResponse.ParseData<List<DocInfoUpLoadSelectResponse>>()[0].DataCount : "0",
             socketResponse.Message,
             socketResponse.IsSuccess
             );
        }

        /// <summary>
        /// 重命名文档
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("RenameItem")]
        public ResponseMessageDocumentOperation DocInfo_RenameItem(DocInfoRenameRequest request)
        {
            // The document is identified by its YGDocSPGUID, and YGDocName carries the new name.
            SocketResponse socketResponse = SocketClient.DocInfo_RenameItem(
                 TenantID,
                 UserID,
                 AppKey,
                 request.YGDocSPGUID,
                 request.YGDocName
                 ).Result;
            // The two-argument GetResult turns the socket message and success flag into the
            // operation response used by every action here that does not return a list.
            return this.GetResult(socketResponse.Message, socketResponse.IsSuccess);
        }

        /// <summary>
        /// 还原回收站里面的项目
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("RestoreRecycleItems")]
        public ResponseMessageDocumentOperation DocInfo_RestoreRecycleItems(DocInfoRestoreRecycleRequest request)
        {
            // Example: items with YGDocID 5 and 9 build "5,9,", and the trailing comma is cut to
            // give "5,9". An empty list sends an empty string, and selectItems must not be null.
            string restoreSelectItems = string.Empty;
            request.selectItems.ForEach(o =>
            {
                restoreSelectItems += o.YGDocID + ",";
            });

            SocketResponse socketResponse = SocketClient.DocInfo_RestoreRecycleItems(
                 TenantID,
                 UserID,
                 AppKey,
                 restoreSelectItems.Length > 0 ? restoreSelectItems.Substring(0, restoreSelectItems.Length - 1) : restoreSelectItems//删除末尾逗号
                 ).Result;
            return this.GetResult(socketResponse.Message, socketResponse.IsSuccess);
        }

        /// <summary>
        /// 根据GUIDS删除文档
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("DeleteGUIDS")]
        public ResponseMessageDocumentOperation DocDeleteGUIDS(DocDeleteByGUIDSRequest request)
        {
            string YGDocSPGUIDList = string.Empty;
            // GUIDS are joined the same way. When there are none, an empty string is sent along
            // with RecycleBinItemID.
            if (request.GUIDS.Count > 0)
            {
                request.GUIDS.ForEach(o =>
                {
                    YGDocSPGUIDList += o + ",";
                });

                if (YGDocSPGUIDList.Length > 0)
                    YGDocSPGUIDList = YGDocSPGUIDList.Substring(0, YGDocSPGUIDList.Length - 1);//删除末尾逗号
            }

            SocketResponse socketResponse = SocketClient.DocDeleteGUIDS(
                 TenantID,
                UserID,
                AppKey,
                request.RecycleBinItemID,
                YGDocSPGUIDList
                 ).Result;
            return this.GetResult(socketResponse.Message, socketResponse.IsSuccess);
        }

        /// <summary>
        /// 彻底删除回收站文档项目
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("DeleteRecycleItems")]
        public ResponseMessageDocumentOperation DocDeleteRecycle(DocDeleteRecycle request)
        {
            string YGDocIDList = string.Empty;
            // YGDocID values are joined as in RestoreRecycleItems, so 3 and 4 become "3,4", and an
            // empty selection sends an empty string.
            if (request.selectItems.Count > 0)
            {
                request.selectItems.ForEach(item =>
                {
                    YGDocIDList += item.YGDocID + ",";
                });

                if (YGDocIDList.Length > 0)
                    YGDocIDList = YGDocIDList.Substring(0, YGDocIDList.Length - 1);//删除末尾逗号
            }

            SocketResponse socketResponse = SocketClient.DocDeleteRecycle(
                 TenantID,
                UserID,
                AppKey,
                YGDocIDList
                 ).Result;
            return this.GetResult(socketResponse.Message, socketResponse.IsSuccess);
        }

        /// <summary>
        /// 清空回收站
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("EmptyRecycle")]
        public ResponseMessageDocumentOperation DocEmptyRecycle()
        {
            // The action takes no request body; tenant, user and app key are its only inputs.
            SocketResponse socketResponse = SocketClient.DocEmptyRecycle(
                TenantID,
                UserID,
                AppKey                 
                 ).Result;
            return this.GetResult(socketResponse.Message, socketResponse.IsSuccess);
        }

        /// <summary>
        /// 文档信息新增
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("Item")]
        public ResponseMessageDocumentOperation DocInfoInsert(DocInfoInsertRequest request)
        {
            // Every DocInfoInsertRequest field is passed by position, so the order must match the
            // parameter list of SocketClient.DocInfoInsert.
            SocketResponse socketResponse = SocketClient.DocInfoInsert(
                TenantID,
                UserID,
                AppKey,
                request.YGDocDesc,
                request.YGDocURL,
                request.YGDocSize,
                request.YGDocFolderUrl,
                request.YGDocSPGUID,
                request.YGDocName,
                request.RecycleBinItemID,
                request.YGLibSPGUID,
                request.YGDocLibID,
                request.SiteURL
                 ).Result;
            return this.GetResult(socketResponse.Message, socketResponse.IsSuccess);
        }
    }
}
