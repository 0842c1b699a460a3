/*
 * Gives derived controllers the request's tenant and user, read afresh from the request's app
 * context on every access. It also holds one ContextHelper, made on first use and then reused, and
 * builds the two reply shapes: an operation result, and a page of data with its query's total.
 */
using System.Web.Http;
using Meltalix.LorriRia.Context;
using Meltalix.LorriRia.Document.Model.Enum;
using Meltalix.LorriRia.Document.Web.Common;
using Meltalix.LorriRia.Document.Web.Output;

namespace Meltalix.LorriRia.Document.Web.Controllers
{
    /// <summary>
    /// The user of the request, from the app context that AuthFilterAttribute set, and the replies.
    /// </summary>
    public class BaseController : ApiController
    {
        private ContextHelper helper;

        protected IAppContext AppContext => ContextHelper.GetAppContext(Request);

        protected long TenantID => AppContext.Tenant.MerchantKey;

        protected long UserID => AppContext.CurrentUserInfo.AccountID;

        protected string AppKey => ContextHelper.AppKey;

        protected ContextHelper Helper => helper ?? (helper = new ContextHelper(AppContext));

        protected ResponseMessageDocumentOperation GetResult(string message, bool isSuccess)
        {
            // Only two codes come out, so any failure is reported as ServerError, whatever its
            // cause.
            return new ResponseMessageDocumentOperation { Status = isSuccess ? (int)ResponseStatusCodeEnum.Sucess : (int)ResponseStatusCodeEnum.ServerError, Message = message };
        }

        protected ResponseMessageDocumentList<T> GetResult<T>(T data, string total, string message, bool isSuccess)
        {
            return new ResponseMessageDocumentList<T> { Status = isSuccess ? (int)ResponseStatusCodeEnum.Sucess : (int)ResponseStatusCodeEnum.ServerError, Message = message, Data = data, Total = total };
        }
    }
}
