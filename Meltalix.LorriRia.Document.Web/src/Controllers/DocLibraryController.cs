/*
 * Web API endpoints that add, update, delete, list and fetch document libraries through
 * SocketClient calls, using the inherited TenantID, UserID and AppKey. Add, Update and Delete
 * carry AdminAuthFilter, which answers non-admin callers with 401 before the action body runs.
 * Each action blocks on the socket task with .Result and wraps the reply through GetResult. The
 * read actions parse the data into DocLibrarySelectResponse lists.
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
using Meltalix.LorriRia.Document.ServiceClient;
using Meltalix.Core.SocketModel;

namespace Meltalix.LorriRia.Document.Web.Controllers
{
    /// <summary>
    /// 说明：文档库处理类
    /// </summary>
    [RoutePrefix(ApiConstants.PrefixApi + "YunGalaxyDocument/YunGalaxyDocLibrary")]
    public class DocLibraryController : BaseController
    {
        /// <summary>
        /// 文档库新增
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("Item/Add")]
        [AdminAuthFilter]
        public ResponseMessageDocumentOperation Add(DocLibraryRequest request)
        {
            // Add and Update send the same DocLibraryRequest fields in the same order and differ
            // only in the socket method, so a new field has to be added to both calls.
            SocketResponse socketResponse = SocketClient.DocLibraryInsertAsync(
                TenantID,
                UserID,
                AppKey,
                request.IsIcon,
                request.YGDocLibCapacity,
                request.YGDocLibDesc,
                request.YGDocLibFileSizeControl,
                request.YGDocLibGUID,
                request.YGDocLibID,
                request.YGDocLibImage,
                request.YGDocLibManager,
                request.YGDocLibName,
                request.YGDocLibPath,
                request.YGDocLibStaticName,
                request.YGDocLibType,
                request.YGDocPropID,
                request.libOwners
                ).Result;
            return this.GetResult(socketResponse.Message, socketResponse.IsSuccess);
        }

        /// <summary>
        /// 文档库更新
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("Item/Update")]
        [AdminAuthFilter]
        public ResponseMessageDocumentOperation Update(DocLibraryRequest request)
        {
            SocketResponse socketResponse = SocketClient.DocLibraryUpdateAsync(
                     TenantID,
                     UserID,
                     AppKey,
                     request.IsIcon,
                     request.YGDocLibCapacity,
                     request.YGDocLibDesc,
                     request.YGDocLibFileSizeControl,
                     request.YGDocLibGUID,
                     request.YGDocLibID,
                     request.YGDocLibImage,
                     request.YGDocLibManager,
                     request.YGDocLibName,
                     request.YGDocLibPath,
                     request.YGDocLibStaticName,
                     request.YGDocLibType,
                     request.YGDocPropID,
                     request.libOwners
                 ).Result;
            return this.GetResult(socketResponse.Message, socketResponse.IsSuccess);
        }

        /// <summary>
        /// 删除文档库
        /// </summary>
        /// <param name="docLibraryDeleteRequest"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("Item/Delete")]
        [AdminAuthFilter]
        public ResponseMessageDocumentOperation Delete(DocLibraryDeleteRequest docLibraryDeleteRequest)
        {
            // YGDocLibID arrives as a string. long.Parse throws FormatException on empty or
            // non-numeric input and OverflowException beyond the long range, and ErrorHandler
            // reports either one as ServerError.
            SocketResponse socketResponse = SocketClient.DocLibraryDeleteAsync(
                   TenantID,
                   UserID,
                   AppKey,
                   long.Parse(docLibraryDeleteRequest.YGDocLibID)
                 ).Result;
            return this.GetResult(socketResponse.Message, socketResponse.IsSuccess);
        }

        /// <summary>
        /// 获取文档库列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("Items")]
        public ResponseMessageDocumentList<List<DocLibrarySelectResponse>> GetItems(DocLibraryGetItemsRequest request)
        {
            // A missing body is replaced by a default request, so the query-string merge below
            // always has an object to fill.
            DocLibraryGetItemsRequest _docLibraryGetItemsRequest = request ?? new DocLibraryGetItemsRequest();
            // Every filter value is read from the query string; a key the query lacks keeps the
            // posted value, and a filter given in neither is empty.
            _docLibraryGetItemsRequest.CurrentIndex = Convert.ToInt32(HttpContext.Current.Request.QueryString["CurrentIndex"] ?? _docLibraryGetItemsRequest.CurrentIndex.ToString());

            // Example: ?CurrentIndex=2 with a posted PageSize of 20 and no PageSize key gives
            // CurrentIndex 2 and PageSize 20. A non-numeric value makes Convert.ToInt32 throw.
            _docLibraryGetItemsRequest.PageSize = Convert.ToInt32(HttpContext.Current.Request.QueryString["PageSize"] ?? _docLibraryGetItemsRequest.PageSize.ToString());

            _docLibraryGetItemsRequest.YGDocPropID = HttpContext.Current.Request.QueryString["YGDocPropID"] ?? _docLibraryGetItemsRequest.YGDocPropID ?? string.Empty;

            _docLibraryGetItemsRequest.YGDocLibName = HttpContext.Current.Request.QueryString["YGDocLibName"] ?? _docLibraryGetItemsRequest.YGDocLibName ?? string.Empty;

            // The merged request, not the raw body, supplies all four paging and filter arguments.
            SocketResponse socketResponse = SocketClient.DocLibraryGetItemsAsync(
                     TenantID,
                     UserID,
                     AppKey,
                     _docLibraryGetItemsRequest.CurrentIndex,
                     _docLibraryGetItemsRequest.PageSize,
                     _docLibraryGetItemsRequest.YGDocPropID,
                     _docLibraryGetItemsRequest.YGDocLibName
                    ).Result;

            // The first row's TotalNum is used as the overall count, and an empty result reports
            // "0".
            return this.GetResult(
                socketResponse.ParseData<List<DocLibrarySelectResponse>>(),
                socketResponse.ParseData<List<DocLibrarySelectResponse>>().Count() > 0 ? socketResponse.ParseData<List<DocLibrarySelectResponse>>()[0].TotalNum : "0",
                socketResponse.Message,
                socketResponse.IsSuccess
                );
        }

        /// <summary>
        /// 根据ID获取文档库
        /// </summary>
        /// <param name="docuLibraryItemRequest"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("Item")]
        public ResponseMessageDocumentList<List<DocLibrarySelectResponse>> GetItem(DocuLibraryItemRequest docuLibraryItemRequest)
        {
            // Id is parsed with long.Parse as in Delete, so it must be a numeric string.
            SocketResponse socketResponse = SocketClient.DocLibraryGetItemAsync(
                     TenantID,
                     UserID,
                     AppKey,
                     long.Parse(docuLibraryItemRequest.Id)
                 ).Result;
            // A single-item fetch still returns a list, and the count argument is fixed at "0".
            return this.GetResult(socketResponse.ParseData<List<DocLibrarySelectResponse>>(), "0", socketResponse.Message, socketResponse.IsSuccess);
        }
    }
}
