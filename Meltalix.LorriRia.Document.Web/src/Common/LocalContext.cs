/*
 * Builds an application context for each Web API request and keeps it per thread for later code on
 * that thread. SetAppContext must run first. It reads a secret from the request header or query
 * string, trying "MeltalixSecret" and then "LoginToken". A found secret is resolved through
 * ContextFactory; otherwise the context uses the default tenant and user IDs from app settings.
 */
using Meltalix.LorriRia.Context;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Linq;
using System.Collections.Specialized;
using System.Configuration;
using System.Threading;
namespace Meltalix.LorriRia.Document.Web.Common
{
    class LocalContext
    {
        /// <summary>
        /// The factory yields null, but IsValueCreated stays false until Value is assigned, and
        /// GetAppContext relies on that flag.
        /// </summary>
        private static ThreadLocal<IAppContext> AppContext { get; set; } = new ThreadLocal<IAppContext>(() => null);
        public static IAppContext GetAppContext()
        {
            // A thread that never called SetAppContext fails here instead of receiving null, and a
            // value once set stays until that thread sets it again.
            if (!AppContext.IsValueCreated)
            {
                throw new Exception("Thread local appcontext has not been initialized!");
            }
            return AppContext.Value;
        }
        //外网访问控制
        public static void SetAppContext(HttpRequestMessage request)
        {
            AppContext.Value = CreateAppContext(request);
        }
        private static IAppContext CreateAppContext(HttpRequestMessage request)
        {
            string SecretParamater = GetHeaderByKey(request,"MeltalixSecret");
            if (string.IsNullOrWhiteSpace(SecretParamater))
            {
                //执行登录接口
                SecretParamater = GetHeaderByKey(request, "LoginToken");
            }
            IAppContext appContext;
            try
            {
                // Reached when neither key appears in the headers or the query, so the request
                // runs as the configured default tenant and user.
                if (string.IsNullOrEmpty(SecretParamater))
                {
                    NameValueCollection configAppSetting = ConfigurationManager.AppSettings;
                    appContext = new ContextFactory().CreateAppContext(ObjectBase.Convert2Int64(configAppSetting["DefaultTenantID"]), ObjectBase.Convert2Int64(configAppSetting["DefaultUserID"]));
                }
                else
                {
                    appContext = new ContextFactory().CreateAppContext(SecretParamater, @"LorriRiaSettings");
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the context surfaces as an AuthorizeException
                // carrying only the original message.
                throw new AuthorizeException(ex.Message);
            }
            if (appContext == null || appContext.CurrentUserInfo == null)
            {
                throw new AuthorizeException();
            }
            return appContext;
        }
        /// <summary>
        /// 从Header 或者Query 中 获取相应key
        /// </summary>
        /// <param name="request"></param>
        /// <param name="SecretName"></param>
        /// <returns></returns>
        private static string GetHeaderByKey(HttpRequestMessage request, string SecretName)
        {
            string SecretParamater = null;
            IEnumerable<string> values;
            //从Header中尝试获取值
            if (request.Headers.TryGetValues(SecretName, out values))
            {
                SecretParamater = values != null ?
                    values.FirstOrDefault() : null;
            }

            //如果获取不到则从Query中获取值
            if (string.IsNullOrWhiteSpace(SecretParamater))
            {
                IEnumerable<KeyValuePair<string, string>> paramterLists = request.GetQueryNameValuePairs();
                if (paramterLists != null)
                {
                    if (paramterLists.Count() > 0)
                    {
                        // Query keys match ignoring case, and the first matching pair's value
                        // wins; with no match the result stays null.
                        var SecretResult = paramterLists.Where(q =>
                        (string.Compare(q.Key, SecretName, true) == 0));
                        SecretParamater = SecretResult.Select(q => q.Value).FirstOrDefault();

                    }
                }

            }
            return SecretParamater;
        }
    }
}
