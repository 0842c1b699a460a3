using System;

namespace Meltalix.LorriRia.Document.Web.Common
{
	/// <summary>
	/// AuthorizeException
	/// </summary>
	public class AuthorizeException : Exception
	{
		/// <summary>
		/// default ctor
		/// </summary>
		public AuthorizeException() : base("Access denied， please login")
		{ }

		/// <summary>
		/// default ctor
		/// </summary>
		/// <param name="message">message</param>
		public AuthorizeException(string message) : base(message)
		{ }
	}
}
