/*
 * Holds one ManageContext per thread. SetManageContext builds the context from a tenant, user and
 * app key, looks up the tenant's database mapping, and stores the result in a ThreadLocal.
 * GetManageContext reads it back on the same thread. A thread that never called SetManageContext
 * gets an exception, so every caller must set the context first on its own thread.
 */
using Meltalix.LorriRia.CommonDal.Entity.Core;
using Meltalix.LorriRia.CommonDal.Entity.System;
using Meltalix.LorriRia.Context;
using Meltalix.LorriRia.Identity;
using System;

namespace Meltalix.LorriRia.Document.Service
{
    /// <summary>
    /// 本地线程上下文
    /// </summary>
    public class LocalContext
    {
        /// <summary>
        /// The factory returns null. IsValueCreated becomes true only after this thread assigns or
        /// reads Value.
        /// </summary>
        private static System.Threading.ThreadLocal<ManageContext> AppContext { get; set; } = new System.Threading.ThreadLocal<ManageContext>(() =>
        {
            return null;
        });

        public static ManageContext GetManageContext()
        {
            if (!AppContext.IsValueCreated)
            {
                throw new Exception("Thread local FlowcraftContext has not been initializaed!");
            }
            return AppContext.Value;
        }

        public static void SetManageContext(long tenantID, long userID, string appKey)
        {
            ManageContext _ManageContext = new ManageContext()
            {
                AppContext = new ContextFactory().CreateAppContext(tenantID, userID),
                TenantID = tenantID, UserID = userID, AppKey = appKey
            };
            // This lookup needs the AppContext built just above, so it has to come after the
            // object initializer.
            _ManageContext.DBInfo = DefaultContext.GetTenantService(_ManageContext.AppContext).GetDbMappingByAppKey(appKey);
            // The value is stored only after the database lookup succeeds. If the lookup throws,
            // the thread keeps its earlier context.
            AppContext.Value = _ManageContext;
        }
    }

    /// <summary>
    /// 上下文对象. 包括 TenantKey 信息
    /// </summary>
    public class ManageContext
    {
        /// <summary>
        /// Built by ContextFactory from the tenant and user IDs. It is also used to resolve DBInfo.
        /// </summary>
        public IAppContext AppContext { get; set; }
        /// <summary>
        /// TenantKey, 租户标识
        /// </summary>
        public long TenantID { get; set; }
        
        /// <summary>
        /// userKey, 用户标识
        /// </summary>
        public long UserID { get; set; }
        /// <summary>
        /// 应用AppKey信息
        /// </summary>
        public string AppKey { get; set; }

        /// <summary>
        /// The tenant's database mapping for AppKey, as returned by the tenant service.
        /// </summary>
        public TenantDBInfo DBInfo { get; set; }

        
    }
}
