namespace Meltalix.LorriRia.Document.Web.Common
{
	/// <summary>
	/// 定义Attribute路由使用到的常量
	/// </summary>
	public class ApiConstants
	{
		/// <summary>
		/// 定义 Web api route prefix
		/// </summary>
		public const string PrefixApi = "_api/ver(1.0)/";
	}
}
