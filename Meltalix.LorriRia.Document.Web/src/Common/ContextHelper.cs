/*
 * Resolves users and organizations by ID through the identity service and memoizes them in
 * per-instance dictionaries, so one helper instance fetches each ID that is found only once. It
 * also holds the app key that AdminAuthFilterAttribute uses for module-authority checks. A static
 * accessor returns the app context held by LocalContext. A private lookup reads a named value from
 * the request headers or, failing that, from the query string.
 */
using Meltalix.LorriRia.CommonDal.Entity.Tenant;
using Meltalix.LorriRia.Context;
using Meltalix.LorriRia.Identity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace Meltalix.LorriRia.Document.Web.Common
{
    /// <summary>
    /// ContextHelper
    /// </summary>
    public class ContextHelper
    {
        private static LogHelper log = LogHelper.GetLogger(typeof(ContextHelper));
        /// <summary>
        /// AppKey
        /// </summary>
        public const string AppKey = "LorriRiaSettings";
        /// <summary>
        /// Context passed to every identity-service call; it is set once in the constructor.
        /// </summary>
        IAppContext _context = null;
        /// <summary>
        /// The caches hold only non-null results, so a missing user or organization is fetched
        /// again on every call.
        /// </summary>
        Dictionary<long, UserInfo> _userDict = new Dictionary<long, UserInfo>();
        Dictionary<long, Organization> _organizationDict = new Dictionary<long, Organization>();
        
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="context"><see cref="IAppContext"/> The app context.</param>
        public ContextHelper(IAppContext context)
        {
            _context = context;

        }
        
        /// <summary>
        /// 根据组织id获取组织
        /// </summary>
        /// <param name="organizationID"></param>
        /// <returns></returns>
        public Organization GetOrganizationByOrganizationID(long organizationID)
        {
            // ID 0 is treated as no organization and returns null without any service call.
            if (organizationID == 0)
            {
                return null;
            }

            if (_organizationDict.ContainsKey(organizationID))
            {
                return _organizationDict[organizationID];
            }
            else
            {
                Organization organization = DefaultContext.GetIdentityService(_context).GetOrganizationByID(organizationID, true);

                if (organization != null)
                {
                    _organizationDict.Add(organizationID, organization);
                }

                return organization;
            }
        }

        /// <summary>
        /// 根据userid获取用户信息
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public UserInfo GetUserByUserID(long userID)
        {
            // ID 0 returns null without querying the identity service, the same rule as for
            // organizations.
            if (userID == 0)
            {
                return null;
            }

            if (_userDict.ContainsKey(userID))
            {
                return _userDict[userID];
            }
            else
            {
                UserInfo userInfo = DefaultContext.GetIdentityService(_context).GetUserInfoByID(userID, true);

                if (userInfo != null)
                {
                    _userDict.Add(userID, userInfo);
                }

                return userInfo;
            }
        }

        /// <summary>
        /// Retrieve 相关数据 from request header/context
        /// </summary>
        /// <param name="request"><see cref="request"/>Http request message .</param>
        /// <returns></returns>
        public static IAppContext GetAppContext(HttpRequestMessage request)
        {
            // The request argument is not read; the context comes from LocalContext, which
            // AuthFilterAttribute fills through SetAppContext.
            return LocalContext.GetAppContext();           
        }


        static string GetHeaderByKey(HttpRequestMessage request, string SecretName)
        {
            string target = null;
            IEnumerable<string> values = null;
            if (request.Headers.TryGetValues(SecretName, out values))
            {
                target = values == null ? null : values.FirstOrDefault();
            }
            // A missing, empty or whitespace header falls back to the query string, where keys
            // match case-insensitively. For example, with no header and the query ?token=abc, the
            // name "Token" yields "abc"; when nothing matches, null is returned.
            if (string.IsNullOrWhiteSpace(target))
            {
                var query = request.GetQueryNameValuePairs();
                if (query != null && query.Count() > 0)
                {
                    target = query.Where(q => string.Compare(q.Key, SecretName, true) == 0).Select(q => q.Value).FirstOrDefault();
                }
            }
            return target;

        }
    }
}
