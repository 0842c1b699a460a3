/*
 * Global Web API exception handler that turns an unhandled exception into a ResponseMessage body.
 * Authorization failures become HTTP 401 with InvalidToken status, and every other exception
 * becomes HTTP 200 with a ServerError status.
 */
using Meltalix.LorriRia.Document.Model.Enum;
using Meltalix.LorriRia.Document.Web.Output;
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http.ExceptionHandling;
using System.Web.Http.Results;

namespace Meltalix.LorriRia.Document.Web.Common
{

	/// <summary>
	/// ErrorHandler
	/// </summary>
	public class ErrorHandler : ExceptionHandler
	{
		///<inheritdoc/>
		public override void Handle(ExceptionHandlerContext context)
		{
			if (context.Exception is AuthorizeException)
			{
				context.Result = new ResponseMessageResult(context.Request.CreateResponse(HttpStatusCode.Unauthorized, new ResponseMessage<string> { Status = (int)ResponseStatusCodeEnum.InvalidToken, Message = context.Exception.Message }));
			}
			else if (context.Exception is InvalidOperationException && context.Exception.InnerException != null && context.Exception.InnerException is AuthorizeException)
			{
				// An AuthorizeException wrapped as the inner exception of an
				// InvalidOperationException is unwrapped, so its message reaches the client.
				context.Result = new ResponseMessageResult(context.Request.CreateResponse(HttpStatusCode.Unauthorized, new ResponseMessage<string> { Status = (int)ResponseStatusCodeEnum.InvalidToken, Message = context.Exception.InnerException.Message }));
			}
			else
			{
				// The HTTP status stays 200 here, so clients must read the Status field to detect
				// the failure.
				context.Result = new ResponseMessageResult(context.Request.CreateResponse(HttpStatusCode.OK, new ResponseMessage<string> { Status = (int)ResponseStatusCodeEnum.ServerError, Message = context.Exception.Message }));
			}
		}
	}
}
