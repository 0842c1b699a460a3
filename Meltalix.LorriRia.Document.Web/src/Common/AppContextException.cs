using System;
using System.Net.Http;
using Meltalix.LorriRia.Context;
using Meltalix.LorriRia.Identity;

namespace Meltalix.LorriRia.Document.Web.Common
{
	/// <summary>
	/// AppContextException
	/// </summary>
	public class AppContextException : Exception
	{
		/// <summary>
		/// default ctor
		/// </summary>
		/// <param name="message">message</param>
		/// <param name="actionResultType">ActionResultType</param>
		public AppContextException(string message, int actionResultType) : base(message)
		{
			// ActionResultType is expected to be 1 or 2, but the constructor doesn't enforce it.
			ActionResultType = actionResultType;
		}
		/// <summary>
		/// possible values, 1 and 2
		/// </summary>
		public int ActionResultType { get; set; }
	}

}
