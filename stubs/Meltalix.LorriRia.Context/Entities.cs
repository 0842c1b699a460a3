// Stand-in for the platform's shared entities (tenants, users, organisations, the database of a
// tenant), as the sign-in stand-in reads them from identity.json.
using System.Collections.Generic;

namespace Meltalix.LorriRia.CommonDal.Entity.Tenant
{
    public class TenantInfo
    {
        public long MerchantKey { get; set; }
        public string Name { get; set; }
    }

    public class UserInfo
    {
        public long AccountID { get; set; }
        public long TenantID { get; set; }
        public string Token { get; set; }
        public string YGUIName_CN { get; set; }
        public string YGUISPAccount { get; set; }
        public bool IsAdmin { get; set; }
        /// <summary>App keys of the modules the user holds the right to administer.</summary>
        public List<string> Modules { get; set; }
    }

    public class Organization
    {
        public long OrganizationID { get; set; }
        public long TenantID { get; set; }
        public string Name { get; set; }
    }
}

namespace Meltalix.LorriRia.CommonDal.Entity.System
{
    public class SecretModel
    {
        public long TenantID { get; set; }
        public long UserID { get; set; }
    }
}

namespace Meltalix.LorriRia.CommonDal.Entity.Core
{
    public class TenantDBInfo
    {
        public string ReadDBConn { get; set; }
        public string WriteDBConn { get; set; }
    }
}
