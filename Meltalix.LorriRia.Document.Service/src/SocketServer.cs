/*
 * Static handlers for socket requests about favourites, the recycle bin, documents, document
 * libraries, library owners and property types. Each one parses request.Data, calls
 * SocketInitContext to set the thread-local ManageContext, then calls a BLL or DAL method and
 * wraps the result with SocketResponse.SuccessResponse. Every handler catches all exceptions, logs
 * the raw request data, and returns ErrorResponse with the exception message. A missing key or a
 * failed conversion therefore reaches the client as an error message, not a thrown exception. Some
 * handlers take TenantID from the context and others read it from the payload again.
 */
using Meltalix.Core.SocketModel;
using Meltalix.LorriRia.CommonDal.Entity.Core;
using Meltalix.LorriRia.Document.Model;
using Meltalix.LorriRia.Document.Service.Persistence.Dal;
using Meltalix.LorriRia.Document.Service.Repository;
using Meltalix.LorriRia.Identity;
using System;
using System.Collections.Generic;
using System.Linq;
using static Meltalix.LorriRia.Document.Model.DocInfoModel;

namespace Meltalix.LorriRia.Document.Service
{
    public class SocketServer
    {
        /// <summary>
        /// One logger shared by all handlers.
        /// </summary>
        static LogHelper log = LogHelper.GetLogger(typeof(SocketServer));
        #region 文档收藏
        /// <summary>
        /// 文档收藏插入
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocFavoritesInsert(SocketRequest request)
        {
            try
            {

                DocFavorites paramData = request.ParseData<DocFavorites>();
                // TenantID and UserID for the insert come from the returned context, not from
                // fields read directly.
                var context = SocketInitContext(paramData);
                // The BLL looks up the user profile again for the creator fields. Only the
                // document GUID is taken from the payload.
                return SocketResponse.SuccessResponse(DocFavoritesBLL.Insert(context.TenantID, context.UserID, paramData.YGDocSPGUID));
            }
            catch (Exception ex)
            {
                log.Error($"调用HolidayBalanceInsert报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 删除收藏
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocFavoritesDelete(SocketRequest request)
        {
            try
            {
                DocFavorites paramData = request.ParseData<DocFavorites>();
                var context = SocketInitContext(paramData);
                
                // The delete is keyed by document GUID and the context's tenant. No user ID is
                // passed to the DAL.
                return SocketResponse.SuccessResponse(DocFavoritesDal.Delete(paramData.YGDocSPGUID, context.TenantID));
            }
            catch (Exception ex)
            {
                log.Error($"调用HolidayBalanceInsert报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 获取指定文档是否已被收藏
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocGetFavouriteStatusByYGDocSPGUIDS(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<Dictionary<string, object>>();
                // This TenantID is read straight from the payload and is the one passed to the
                // BLL.
                var TenantID = ObjectBase.Convert2Int64(paramData.GetValueByKey("TenantID"));
                // GetValueByKey returns null for a missing key, so ToString throws here. The catch
                // turns that into an error response.
                var YGDocSPGUIDS = paramData.GetValueByKey("YGDocSPGUIDS").ToString();
                // The returned context is discarded; the call only sets the thread-local context.
                // It still requires the UserID and AppKey keys.
                SocketInitContext(paramData);
                
                return SocketResponse.SuccessResponse(DocFavoritesBLL.FavStatusBySPID(TenantID, YGDocSPGUIDS));
            }
            catch (Exception ex)
            {
                log.Error($"调用HolidayBalanceInsert报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 文档收藏_我的收藏列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocFavGetMyFav(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<Dictionary<string, object>>();
                var TenantID = ObjectBase.Convert2Int64(paramData.GetValueByKey("TenantID"));
                // The keys here are lowercase currentIndex and pageSize, unlike the CurrentIndex
                // and PageSize used by the recycle bin handlers.
                var currentIndex = ObjectBase.Convert2Int32(paramData.GetValueByKey("currentIndex"));
                var pageSize = ObjectBase.Convert2Int32(paramData.GetValueByKey("pageSize"));
                var context = SocketInitContext(paramData);
                // The tenant comes from the payload, the user from the context.
                return SocketResponse.SuccessResponse(DocFavoritesBLL.DocFavGetMyFav(TenantID, context.UserID, currentIndex, pageSize));
            }
            catch (Exception ex)
            {
                log.Error($"调用HolidayBalanceInsert报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        #endregion

        #region 回收站
        /// <summary>
        /// 回收站列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocInfo_GetByPage_MyDeleted(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<Dictionary<string, object>>();
                // The context is set first. TenantID and UserID are then read from the same
                // payload keys and passed to the DAL separately.
                SocketInitContext(paramData);
                var tenantID = ObjectBase.Convert2Int64(paramData.GetValueByKey("TenantID"));
                var userID = ObjectBase.Convert2Int64(paramData.GetValueByKey("UserID"));
                var CurrentIndex = ObjectBase.Convert2Int32(paramData.GetValueByKey("CurrentIndex"));
                var PageSize = ObjectBase.Convert2Int32(paramData.GetValueByKey("PageSize"));
                // The paging values go to DocInfoDeletedDal unchanged. A missing key is handled by
                // Convert2Int32.
                return SocketResponse.SuccessResponse(DocInfoDeletedDal.Select(tenantID, userID, CurrentIndex, PageSize));
            }
            catch (Exception ex)
            {
                log.Error($"调用DocInfo_GetByPage_MyDeleted报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 我上传的
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocInfo_GetByPageMyUpLoad(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<Dictionary<string, object>>();
                SocketInitContext(paramData);
                var tenantID = ObjectBase.Convert2Int64(paramData.GetValueByKey("TenantID"));
                var userID = ObjectBase.Convert2Int64(paramData.GetValueByKey("UserID"));
                var CurrentIndex = ObjectBase.Convert2Int32(paramData.GetValueByKey("CurrentIndex"));
                var PageSize = ObjectBase.Convert2Int32(paramData.GetValueByKey("PageSize"));
                // Same request shape as the recycle bin list, but the query runs against
                // DocInfoUploadDal.
                return SocketResponse.SuccessResponse(DocInfoUploadDal.Select(tenantID, userID, CurrentIndex, PageSize));
            }
            catch (Exception ex)
            {
                log.Error($"调用DocInfo_GetByPage_MyUpload报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 文档重命名
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocInfo_RenameItem(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<Dictionary<string, object>>();
                SocketInitContext(paramData);
                var tenantID = ObjectBase.Convert2Int64(paramData.GetValueByKey("TenantID"));
                // The payload key is "Guid", while the DAL parameter is the document's
                // YGDocSPGUID.
                var YGDocSPGUID = paramData.GetValueByKey("Guid").ToString();
                // DocName goes to the DAL as received, with no trimming or empty check here.
                var DocName = paramData.GetValueByKey("DocName").ToString();
                return SocketResponse.SuccessResponse(DocInfoDal.DocInfoRename(tenantID, YGDocSPGUID, DocName));
            }
            catch (Exception ex)
            {
                log.Error($"调用DocInfo_RenameItem报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 还原文档回收站
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocInfo_RestoreRecycleItems(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<Dictionary<string, object>>();
                SocketInitContext(paramData);
                var tenantID = ObjectBase.Convert2Int64(paramData.GetValueByKey("TenantID"));
                // The selected items arrive as one string. The DAL interprets its format.
                var restoreSelectItems = paramData.GetValueByKey("restoreSelectItems").ToString();
                return SocketResponse.SuccessResponse(DocInfoDal.RestoreRecycleItems(tenantID, restoreSelectItems));
            }
            catch (Exception ex)
            {
                log.Error($"调用DocInfo_RenameItem报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        #endregion

        #region 文档
        /// <summary>
        ///删除文档到回收站
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocDeleteGUIDS(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<Dictionary<string, object>>();
                var context = SocketInitContext(paramData);
                // Both keys are required. If either is absent, ToString fails before the BLL runs.
                var RecycleBinItemID = paramData.GetValueByKey("RecycleBinItemID").ToString();
                var YGDocSPGUID = paramData.GetValueByKey("YGDocSPGUID").ToString();
                // The tenant and user come from the context. The GUID and recycle bin item ID come
                // from the payload.
                return SocketResponse.SuccessResponse(DocInfoBLL.DocDeleteGUIDS(context.TenantID, context.UserID, YGDocSPGUID, RecycleBinItemID));
            }
            catch (Exception ex)
            {
                log.Error($"调用DocDeleteGUIDS报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 删除文档到回收站
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocDeleteRecycle(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<Dictionary<string, object>>();
                var context = SocketInitContext(paramData);
                // YGDocIDList is a single string handed to the BLL as is.
                var YGDocIDList = paramData.GetValueByKey("YGDocIDList").ToString();
                return SocketResponse.SuccessResponse(DocInfoBLL.DocDeleteRecycle(context.TenantID, YGDocIDList));
            }
            catch (Exception ex)
            {
                log.Error($"调用DocDeleteRecycle报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 清空回收站
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocEmptyRecycle(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<Dictionary<string, object>>();
                var context = SocketInitContext(paramData);
                // DocEmptyRecycle takes the user ID before the tenant ID, which is the reverse of
                // most calls here. Keep this order when editing.
                return SocketResponse.SuccessResponse(DocInfoDal.DocEmptyRecycle(context.UserID, context.TenantID));
            }
            catch (Exception ex)
            {
                log.Error($"调用DocEmptyRecycle报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 文档创建
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocInfoInsert(SocketRequest request)
        {
            try
            {
                // The payload is parsed as a dictionary only to build the context.
                var paramData = request.ParseData<Dictionary<string, object>>();
                var context = SocketInitContext(paramData);
                // The same payload is parsed a second time as the document model, so both shapes
                // have to fit one JSON body.
                var DocInfo = request.ParseData<DocInfoModel>();
                return SocketResponse.SuccessResponse(DocInfoBLL.Insert(context.TenantID, context.UserID, DocInfo));
            }
            catch (Exception ex)
            {
                log.Error($"调用DocInfoInsert报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        #endregion

        #region 文档库
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocLibraryInsert(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<DocLibrary>();
                // The library model itself supplies the tenant, user and app key for the context.
                var context = SocketInitContext(paramData);
                // The BLL takes the model, then the user ID, then the tenant ID.
                return SocketResponse.SuccessResponse(DocLibraryBLL.Insert(paramData, context.UserID, context.TenantID));
            }
            catch (Exception ex)
            {
                log.Error($"调用DocLibraryInsert报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocLibraryUpdate(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<DocLibrary>();
                var context = SocketInitContext(paramData);
                return SocketResponse.SuccessResponse(DocLibraryBLL.Update(paramData, context.UserID, context.TenantID));
            }
            catch (Exception ex)
            {
                log.Error($"调用DocLibraryUpdate报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocLibraryDelete(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<Dictionary<string, object>>();
                SocketInitContext(paramData);
                // Only the library ID is passed to the BLL. The tenant is present only in the
                // thread-local context.
                var YGDocLibID = ObjectBase.Convert2Int64(paramData.GetValueByKey("YGDocLibID"));
                return SocketResponse.SuccessResponse(DocLibraryBLL.Delete(YGDocLibID));
            }
            catch (Exception ex)
            {
                log.Error($"调用DocLibraryDelete报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocLibraryGetItems(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<Dictionary<string, object>>();
                SocketInitContext(paramData);
                // Paging values are converted to Int64 here, while other list handlers use Int32.
                var CurrentIndex = ObjectBase.Convert2Int64(paramData.GetValueByKey("CurrentIndex"));
                var PageSize = ObjectBase.Convert2Int64(paramData.GetValueByKey("PageSize"));
                // YGDocPropID stays a string, and YGDocLibName is required because ToString is
                // called on it.
                var YGDocPropID = paramData.GetValueByKey("YGDocPropID").ToString();
                var YGDocLibName = paramData.GetValueByKey("YGDocLibName").ToString();
                var TenantID = ObjectBase.Convert2Int64(paramData.GetValueByKey("TenantID"));
                return SocketResponse.SuccessResponse(DocLibraryBLL.GetItems(CurrentIndex, PageSize,YGDocPropID, YGDocLibName,TenantID));
            }
            catch (Exception ex)
            {
                log.Error($"调用DocLibraryDelete报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocLibraryGetItem(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<Dictionary<string, object>>();
                SocketInitContext(paramData);
                var YGDocLibID = ObjectBase.Convert2Int64(paramData.GetValueByKey("YGDocLibID"));
                // The lookup is by library ID only. The payload's tenant sets the context but is
                // not passed on.
                return SocketResponse.SuccessResponse(DocLibraryBLL.GetItem(YGDocLibID));
            }
            catch (Exception ex)
            {
                log.Error($"调用DocLibraryDelete报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        #endregion

        #region 文档库用户授权
        /// <summary>
        /// 文档库用户授权创建
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocLibraryOwnerInsert(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<DocLibraryOwner>();
                SocketInitContext(paramData);
                // The owner record goes straight to the DAL without a BLL layer.
                return SocketResponse.SuccessResponse(DocLibraryOwnerDal.Insert(paramData));
            }
            catch (Exception ex)
            {
                log.Error($"调用HolidayBalanceInsert报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 文档库用户授权删除
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocLibraryOwnerDelete(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<DocLibraryOwner>();
                SocketInitContext(paramData);
                // The delete uses the owner's YGDocLibID, not an owner record ID.
                return SocketResponse.SuccessResponse(DocLibraryOwnerDal.Delete(paramData.YGDocLibID));
            }
            catch (Exception ex)
            {
                log.Error($"调用HolidayBalanceInsert报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocProptypeInsert(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<DocProptype>();
                var context = SocketInitContext(paramData);
                // Same argument order as DocLibraryInsert: model, user, tenant.
                return SocketResponse.SuccessResponse(DocProptypeBLL.Insert(paramData, context.UserID, context.TenantID));
            }
            catch (Exception ex)
            {
                log.Error($"调用DocLibraryInsert报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocProptypeUpdate(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<DocProptype>();
                var context = SocketInitContext(paramData);
                return SocketResponse.SuccessResponse(DocProptypeBLL.Update(paramData, context.UserID, context.TenantID));
            }
            catch (Exception ex)
            {
                log.Error($"调用DocLibraryUpdate报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocProptypeDelete(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<Dictionary<string, object>>();
                SocketInitContext(paramData);
                // Only the numeric property type ID reaches the BLL.
                var YGDocPropID = ObjectBase.Convert2Int64(paramData.GetValueByKey("YGDocPropID"));
                return SocketResponse.SuccessResponse(DocProptypeBLL.Delete(YGDocPropID));
            }
            catch (Exception ex)
            {
                log.Error($"调用DocLibraryDelete报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocProptypeGetItem(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<Dictionary<string, object>>();
                SocketInitContext(paramData);
                var YGDocPropID = ObjectBase.Convert2Int64(paramData.GetValueByKey("YGDocPropID"));
                // The BLL's SocketResponse is returned unchanged, without SuccessResponse around
                // it.
                return DocProptypeBLL.GetItem(YGDocPropID);
            }
            catch (Exception ex)
            {
                log.Error($"调用DocLibraryDelete报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }
        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static SocketResponse DocProptypeGetItems(SocketRequest request)
        {
            try
            {
                var paramData = request.ParseData<Dictionary<string, object>>();
                SocketInitContext(paramData);
                var TenantID = ObjectBase.Convert2Int64(paramData.GetValueByKey("TenantID"));
                // The list is filtered by the payload's TenantID.
                return SocketResponse.SuccessResponse(DocProptypeBLL.GetItems(TenantID));
            }
            catch (Exception ex)
            {
                log.Error($"调用DocLibraryDelete报错!请求内容{request.Data}", ex);
                return SocketResponse.ErrorResponse(ex.Message);
            }
        }

        /// <summary>
        /// SocketServer初始化上下文
        /// </summary>
        /// <param name="paramData"></param>
        /// <returns></returns>
        public static ManageContext SocketInitContext(Dictionary<string, object> paramData)
        {
            // The indexer throws KeyNotFoundException for a missing TenantID, UserID or AppKey,
            // unlike GetValueByKey, which returns null. Every dictionary handler fails here if one
            // of them is absent.
            long tenantID = ObjectBase.Convert2Int64(paramData["TenantID"]);
            long userID = ObjectBase.Convert2Int64(paramData["UserID"]);
            // Concatenating with "" turns a null AppKey into an empty string.
            string AppKey = paramData["AppKey"] + "";
            LocalContext.SetManageContext(tenantID, userID, AppKey);
            // The context is read back on the same thread it was just set on, so the
            // IsValueCreated check in GetManageContext passes.
            return LocalContext.GetManageContext();
        }
        /// <summary>
        /// SocketServer初始化上下文
        /// </summary>
        /// <param name="paramData"></param>
        /// <returns></returns>
        public static ManageContext SocketInitContext(CommonModel paramData)
        {
            // The model's own TenantID, UserID and AppKey build the context. No values are checked
            // or defaulted.
            LocalContext.SetManageContext(paramData.TenantID, paramData.UserID, paramData.AppKey);
            return LocalContext.GetManageContext();
        }

    }
}
