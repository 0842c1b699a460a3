/*
 * Web API endpoints for document property types. Add, update and delete are admin-only. Other
 * endpoints check whether a type belongs to a library and list all types. Each action calls
 * SocketClient with the inherited TenantID, UserID and AppKey, blocks on .Result and wraps the
 * reply through GetResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Meltalix.LorriRia.Document.Web.Common;
using Meltalix.LorriRia.Document.Web.Output;
using System.Net.Http;
using Meltalix.Core.SocketModel;
using Meltalix.LorriRia.Document.ServiceClient;
using Meltalix.LorriRia.Document.Web.Models.Request;
using Meltalix.LorriRia.Document.Web.Models.Response;

namespace Meltalix.LorriRia.Document.Web.Controllers
{
    /// <summary>
    /// 说明：文档类型处理器
    /// </summary>
    [RoutePrefix(ApiConstants.PrefixApi + "YunGalaxyDocument/YunGalaxyDocPropType")]
    public class DocProptypeController : BaseController
    {
        /// <summary>
        /// 新增文档属性
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("Item")]
        [AdminAuthFilter]
        public ResponseMessageDocumentOperation Add(DocProptypeRequest request)
        {
            // Only DocPropParentID and YGPropName are sent for a new type.
            SocketResponse socketResponse = SocketClient.DocProptypeInsertAsync(
                TenantID,
                UserID,
                AppKey,
                request.DocPropParentID,
                request.YGPropName).Result;
            return this.GetResult(socketResponse.Message, socketResponse.IsSuccess);
        }
        
        /// <summary>
        /// 修改文档属性(为了shell脚本更新相关中文值为英文值，新增一个方法)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("Item({ID})/Update")]
        [AdminAuthFilter]
        public ResponseMessageDocumentOperation Update(DocProptypeRequest request)
        {
            // The {ID} route segment is not bound to any parameter; the type that is updated is
            // the one named by the body's YGDocPropID.
            SocketResponse socketResponse = SocketClient.DocProptypeUpdateAsync(
                TenantID,
                UserID,
                AppKey,
                request.YGDocPropID,
                request.YGPropName).Result;
            return this.GetResult(socketResponse.Message, socketResponse.IsSuccess);
        }

        /// <summary>
        /// 删除文档属性
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("Item/Delete")]
        [AdminAuthFilter]
        public ResponseMessageDocumentOperation Delete(DocProptypeRequest request)
        {
            // Only YGDocPropID from the body is sent.
            SocketResponse socketResponse = SocketClient.DocProptypeDeleteAsync(
                TenantID,
                UserID,
                AppKey,
                request.YGDocPropID).Result;
            return this.GetResult(socketResponse.Message, socketResponse.IsSuccess);
        }

        /// <summary>
        /// 检查文档类型是否属于库目录
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("CheckDocLibrary")]
        public ResponseMessageDocumentOperation CheckDocLibrary(DocProptypeRequest request)
        {
            // This check sends DocPropTypeID, not YGDocPropID.
            SocketResponse socketResponse = SocketClient.DocProptypeGetItemAsync(
                TenantID,
                UserID,
                AppKey,
                request.DocPropTypeID).Result;
            // Success comes from Data, not IsSuccess. Only the exact string "false" yields false;
            // "true", any other text or null yields true.
            return this.GetResult(socketResponse.Message, socketResponse.Data == "false" ? false : true);
        }

        /// <summary>
        /// 获取文档类型列表
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("Items")]
        public ResponseMessageDocumentList<List<DocProptypeSelectResponse>> GetItems()
        {
            // No filter or paging arguments are sent.
            SocketResponse socketResponse = SocketClient.DocProptypeGetItemsAsync(
                TenantID,
                UserID,
                AppKey).Result;

            // The count comes from the first row's TotalNum, or "0" for an empty list.
            return this.GetResult(
                socketResponse.ParseData<List<DocProptypeSelectResponse>>(),
                socketResponse.ParseData<List<DocProptypeSelectResponse>>().Count() > 0 ? socketResponse.ParseData<List<DocProptypeSelectResponse>>()[0].TotalNum : "0",
                socketResponse.Message, 
                socketResponse.IsSuccess);
        }
    }
}
