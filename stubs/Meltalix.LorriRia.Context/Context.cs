// Stand-in for the platform's sign-in, tenant and identity services. Users, their tokens and module
// rights, tenants and organisations come from identity.json beside this assembly; an unknown token
// gives no context. A tenant's database is the connection string that the app key names in the
// running program's settings.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using Meltalix.LorriRia.CommonDal.Entity.Core;
using Meltalix.LorriRia.CommonDal.Entity.Tenant;
using Newtonsoft.Json;
using SecretModel = Meltalix.LorriRia.CommonDal.Entity.System.SecretModel;

namespace Meltalix.LorriRia.Context
{
    public interface IAppContext
    {
        UserInfo CurrentUserInfo { get; }
        TenantInfo Tenant { get; }
    }

    public class AppContext : IAppContext
    {
        public AppContext(SecretModel model)
        {
            Tenant = IdentityStore.Data.Tenants.FirstOrDefault(t => t.MerchantKey == model.TenantID);
            CurrentUserInfo = IdentityStore.Data.Users.FirstOrDefault(u => u.TenantID == model.TenantID && u.AccountID == model.UserID);
        }

        public UserInfo CurrentUserInfo { get; }
        public TenantInfo Tenant { get; }
    }

    public class ContextFactory
    {
        public IAppContext CreateAppContext(long tenantID, long userID)
        {
            return new AppContext(new SecretModel { TenantID = tenantID, UserID = userID });
        }

        /// <summary>The context of the user whose token this is; null for an unknown token.</summary>
        public IAppContext CreateAppContext(string secret, string appKey)
        {
            UserInfo user = IdentityStore.Data.Users.FirstOrDefault(u => u.Token == secret);
            return user == null ? null : CreateAppContext(user.TenantID, user.AccountID);
        }
    }

    internal class IdentityStore
    {
        public List<TenantInfo> Tenants { get; set; }
        public List<UserInfo> Users { get; set; }
        public List<Organization> Organizations { get; set; }

        private static readonly Lazy<IdentityStore> data = new Lazy<IdentityStore>(() =>
        {
            string folder = Path.GetDirectoryName(new Uri(typeof(IdentityStore).Assembly.CodeBase).LocalPath);
            return JsonConvert.DeserializeObject<IdentityStore>(File.ReadAllText(Path.Combine(folder, "identity.json")));
        });

        public static IdentityStore Data => data.Value;
    }
}

namespace Meltalix.LorriRia.Identity
{
    using Meltalix.LorriRia.Context;

    public static class DefaultContext
    {
        public static IdentityService GetIdentityService(IAppContext context)
        {
            return new IdentityService(context);
        }

        public static TenantService GetTenantService(IAppContext context)
        {
            return new TenantService();
        }
    }

    /// <summary>Users and organisations of the context's tenant.</summary>
    public class IdentityService
    {
        private readonly long tenantID;

        public IdentityService(IAppContext context)
        {
            tenantID = context?.Tenant?.MerchantKey ?? 0;
        }

        public UserInfo GetUserInfoByID(long userID, bool useCache)
        {
            return IdentityStore.Data.Users.FirstOrDefault(u => u.TenantID == tenantID && u.AccountID == userID);
        }

        public Organization GetOrganizationByID(long organizationID, bool useCache)
        {
            return IdentityStore.Data.Organizations.FirstOrDefault(o => o.TenantID == tenantID && o.OrganizationID == organizationID);
        }

        public bool HasModuleAuthority(long accountID, string appKey, bool useCache)
        {
            UserInfo user = GetUserInfoByID(accountID, useCache);
            return user != null && user.Modules.Contains(appKey);
        }
    }

    public class TenantService
    {
        public TenantDBInfo GetDbMappingByAppKey(string appKey)
        {
            string connection = ConfigurationManager.ConnectionStrings[appKey]?.ConnectionString
                ?? throw new ConfigurationErrorsException($"No connection string is named '{appKey}'.");
            return new TenantDBInfo { ReadDBConn = connection, WriteDBConn = connection };
        }
    }
}
