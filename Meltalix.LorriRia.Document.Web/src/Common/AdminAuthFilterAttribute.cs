/*
 * Web API action filter that admits a request only when the current user is an administrator or
 * holds module authority under ContextHelper.AppKey. Any other caller gets a 401 response with
 * AccessDenied status, and setting that response stops the action from running.
 */
using Meltalix.LorriRia.Document.Model.Enum;
using Meltalix.LorriRia.Document.Web.Output;
using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace Meltalix.LorriRia.Document.Web.Common
{
	/// <summary>
	/// AdminAuthFilterAttribute
	/// </summary>
	public class AdminAuthFilterAttribute : ActionFilterAttribute
	{
		/// <summary>
		/// OnActionExecuting
		/// </summary>
		/// <param name="actionContext"><see cref="HttpActionContext"/>http context.</param>
		public override void OnActionExecuting(HttpActionContext actionContext)
		{
			try
			{
				var context = ContextHelper.GetAppContext(actionContext.Request);
				// The IsAdmin test is evaluated first, so the identity service is queried only for
				// users who are not administrators.
				if (!context.CurrentUserInfo.IsAdmin && !Meltalix.LorriRia.Identity.DefaultContext.GetIdentityService(context).HasModuleAuthority(context.CurrentUserInfo.AccountID, ContextHelper.AppKey, true))
				{
					actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Unauthorized, new ResponseMessage<string> { Status = (int)ResponseStatusCodeEnum.AccessDenied, Message = "no admin access" });
				}
			}
			catch (AuthorizeException ex)
			{
				// An AuthorizeException raised while the context is read produces the same 401
				// with the exception's own message. Any other exception propagates.
				actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Unauthorized, new ResponseMessage<string> { Status = (int)ResponseStatusCodeEnum.AccessDenied, Message = ex.Message });
			}
		}
	}
}
