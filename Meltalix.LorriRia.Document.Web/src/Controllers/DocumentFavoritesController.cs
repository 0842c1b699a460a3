/*
 * Web API endpoints for document favorites: adding one, removing one, checking the status of many
 * documents, and paging the caller's favorites. Each action calls SocketClient with the inherited
 * TenantID, UserID and AppKey, blocks on .Result and wraps the reply through GetResult. Routes use
 * both the YunGalaxyDocFavorites and YunGalaxyDocInfo segments under one prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Meltalix.LorriRia.Document.Web.Common;
using Meltalix.LorriRia.Document.Web.Models.Response;
using Meltalix.LorriRia.Document.Web.Output;
using Meltalix.LorriRia.Document.Web.Models.Request;
using Meltalix.LorriRia.Document.ServiceClient;
using Meltalix.Core.SocketModel;
using System.Web;



namespace Meltalix.LorriRia.Document.Web.Controllers
{
    [RoutePrefix(ApiConstants.PrefixApi + "YunGalaxyDocument")]
    public class DocumentFavoritesController : BaseController
    {
        /// <summary>
        /// 收藏文档项目
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("YunGalaxyDocFavorites/Item")]
        public ResponseMessageDocumentOperation DocFavoritesInsert(DocumentFavoritesRequest request)
        {
            // The document to favorite is identified only by its YGDocSPGUID.
            SocketResponse socketResponse = SocketClient.DocFavoritesInsert(
                TenantID,
                UserID,
                AppKey,
                request.YGDocSPGUID
                ).Result;
            return this.GetResult(socketResponse.Message, socketResponse.IsSuccess);
        }

        /// <summary>
        /// 删除文档收藏
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("YunGalaxyDocInfo/DeleteFavourite")]
        public ResponseMessageDocumentOperation DocFavoritesDelete(DocumentFavoritesRequest request)
        {
            // The posted body is not read here. The GUID comes from the YGDocSPGUID query key, and
            // a missing key sends an empty string.
            string YGDocSPGUID = HttpContext.Current.Request.QueryString["YGDocSPGUID"] ?? string.Empty;

            SocketResponse socketResponse = SocketClient.DocFavoritesDelete(
                TenantID,
                UserID,
                AppKey,
                YGDocSPGUID
                ).Result;
            return this.GetResult(socketResponse.Message, socketResponse.IsSuccess);
        }

        /// <summary>
        /// 获取文档收藏状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("YunGalaxyDocInfo/GetFavouriteStatusByYGDocSPGUIDS")]
        public ResponseMessageDocumentList<DocFavouriteStatusListReponse> DocGetFavouriteStatusByYGDocSPGUIDS(GetFavouriteStatusByYGDocSPGUIDSRequest request)
        {
            string YGDocSPGUIDS = string.Empty;
            // Example: GUIDs a and b become "a,b" once the trailing comma is cut. An empty list
            // sends an empty string, and a null list throws NullReferenceException.
            if (request.YGDocSPGUIDS.Count > 0)
            {
                request.YGDocSPGUIDS.ForEach(o =>
                {
                    YGDocSPGUIDS += o.YGDocSPGUID + ",";
                });
                if (YGDocSPGUIDS.Length > 0)
                    YGDocSPGUIDS = YGDocSPGUIDS.Substring(0, YGDocSPGUIDS.Length - 1);//删除末尾逗号
            }
            SocketResponse socketResponse = SocketClient.DocGetFavouriteStatusByYGDocSPGUIDS(
                TenantID,
                UserID,
                AppKey,
                YGDocSPGUIDS
                ).Result;
            // The reply is parsed into a single DocFavouriteStatusListReponse rather than a list,
            // and the count is fixed at "0".
            return this.GetResult(socketResponse.ParseData<DocFavouriteStatusListReponse>(), "0", socketResponse.Message, socketResponse.IsSuccess);
        }

        /// <summary>
        /// 获取我收藏的
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("YunGalaxyDocInfo/GetMyFavourite")]
        public ResponseMessageDocumentList<List<DocInfo_ViewModel_MyFavorites>> GetMyFavourite(MyFavRequest request)
        {
            // A missing body becomes a default MyFavRequest, so the query-string values can be
            // merged into it.
            MyFavRequest _myFavRequest = request ?? new MyFavRequest();
            // The paging values come from the query string; a key the query lacks keeps the posted
            // value. A non-numeric value makes Convert throw a FormatException.
            _myFavRequest.CurrentIndex = Convert.ToInt32(HttpContext.Current.Request.QueryString["CurrentIndex"] ?? _myFavRequest.CurrentIndex.ToString());

            // Example: ?PageSize=10 with a posted CurrentIndex of 3 sends CurrentIndex 3 and
            // PageSize 10.
            _myFavRequest.PageSize = Convert.ToInt32(HttpContext.Current.Request.QueryString["PageSize"] ?? _myFavRequest.PageSize.ToString());

            SocketResponse socketResponse = SocketClient.DocFavGetMyFav(
                TenantID,
                UserID,
                AppKey,
                _myFavRequest.CurrentIndex,
                _myFavRequest.PageSize
                ).Result;
            // The total count is the first row's TotalNum, or "0" when the page is empty.
            return this.GetResult(socketResponse.ParseData<List<DocInfo_ViewModel_MyFavorites>>(), socketResponse.ParseData<List<DocInfo_ViewModel_MyFavorites>>().Count() > 0 ? socketResponse.ParseData<List<DocInfo_ViewModel_MyFavorites>>()[0].TotalNum : "0", socketResponse.Message, socketResponse.IsSuccess);
        }
    }
}
