/*
 * Business logic for document favourites. Insert builds a favourite record from the user's profile
 * and passes it to DocFavoritesDal. The two read methods pass tenant and user filters to the DAL
 * and reshape the rows into view models: a wrapped status list, or a favourites list page.
 */
using Meltalix.LorriRia.CommonDal.Entity.System;
using Meltalix.LorriRia.Context;
using Meltalix.LorriRia.Document.Model;
using Meltalix.LorriRia.Document.Service.Persistence.Dal;
using Meltalix.LorriRia.Identity;
using System;
using System.Collections.Generic;

namespace Meltalix.LorriRia.Document.Service.Repository
{
    /// <summary>
    /// 文档收藏
    /// </summary>
    public class DocFavoritesBLL
    {
        /// <summary>
        /// 收藏业务方法
        /// </summary>
        /// <param name="TenantID"></param>
        /// <param name="UserID"></param>
        /// <param name="YGDocSPGUID"></param>
        /// <returns></returns>
        public static bool Insert(long TenantID, long UserID, string YGDocSPGUID)
        {
            // The AppContext is created straight from a SecretModel that holds the tenant and
            // user. It does not go through the thread-local ManageContext, so it works without
            // SetManageContext.
            var model = new SecretModel() { TenantID = TenantID, UserID = UserID };
            var AppContext = new Meltalix.LorriRia.Context.AppContext(model);
            // The ID comes from the remote ID service. The account, display name and account name
            // come from the resolved current user. CreatBy keeps the raw numeric user ID as text.
            DocFavorites docFavorites = new DocFavorites()
            {
                ID = Meltalix.SocketClient.IdWorkClient.GetID(),
                Created = DateTime.Now,
                AccountID = AppContext.CurrentUserInfo.AccountID.ToString(),
                UserName = AppContext.CurrentUserInfo.YGUIName_CN,
                CreatBy = UserID.ToString(),
                CreatByUserName = AppContext.CurrentUserInfo.YGUIName_CN,
                CreatBySPUserName = AppContext.CurrentUserInfo.YGUISPAccount,
                YGDocSPGUID = YGDocSPGUID
            };
            // The stored TenantID is the tenant's MerchantKey, not the numeric TenantID passed in.
            docFavorites.TenantID = AppContext.Tenant.MerchantKey;
            return DocFavoritesDal.Insert(docFavorites);
        }
        /// <summary>
        /// 获取指定文档是否已被收藏
        /// </summary>
        /// <param name="YGDocSPGUIDS"></param>
        /// <returns></returns>
        public static DocGetFavouriteStatusList FavStatusBySPID(long TenantID, string YGDocSPGUIDS)
        {
            DocGetFavouriteStatusList docGetFavouriteStatus = new DocGetFavouriteStatusList();
            docGetFavouriteStatus.YGDocSPGUIDS = new List<DocGetFavouriteStatus>();
            // The DAL receives YGDocSPGUIDS as one string. Whatever it returns is copied into a
            // fresh list, so the wrapper never holds a null list.
            docGetFavouriteStatus.YGDocSPGUIDS.AddRange(DocFavoritesDal.DocGetFavouriteStatusByYGDocSPGUIDS(TenantID, YGDocSPGUIDS));
            return docGetFavouriteStatus;
        }
        /// <summary>
        /// 文档收藏我的收藏列表
        /// </summary>
        /// <param name="tenantID"></param>
        /// <param name="userID"></param>
        /// <param name="currentIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static List<DocInfo_ViewModel_MyFavorites> DocFavGetMyFav(long tenantID, long userID, int currentIndex, int pageSize)
        {
            // The DAL returns one page of the user's favourites. GetListByFavoritesModelList
            // converts each row into the view model.
            return DocInfo_ViewModel_MyFavorites.GetListByFavoritesModelList(DocFavoritesDal.DocFavGetMyFav(tenantID, userID, currentIndex, pageSize));
        }
    }
}
