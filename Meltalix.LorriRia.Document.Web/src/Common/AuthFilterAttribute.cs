/*
 * Action filter that can be applied several times on classes and methods. Before the action
 * executes, it hands each request to LocalContext.SetAppContext, and ContextHelper.GetAppContext
 * reads from LocalContext.
 */
using System;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace Meltalix.LorriRia.Document.Web.Common
{
	/// <summary>
	/// AuthFilterAttribute
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
	public class AuthFilterAttribute : ActionFilterAttribute
	{
		///<inheritdoc/>
		public override void OnActionExecuting(HttpActionContext actionContext)
		{
			LocalContext.SetAppContext(actionContext.Request);
		}
	}
}
