using System;

namespace Meltalix.LorriRia.Document.Model.Enum
{
    /// <summary>
    /// Codes carried in service replies; values are fixed and must not be renumbered, since clients
    /// compare the numbers.
    /// </summary>
    public enum ResponseStatusCodeEnum
    {
        /// <summary>
        /// 成功
        /// </summary>
        [System.ComponentModel.Description("成功")]
        Sucess = 0,
        /// <summary>
        /// 系统错误
        /// </summary>
        [System.ComponentModel.Description("系统错误")]
        ServerError = 1,
        /// <summary>
        /// 不存在
        /// </summary>
        [System.ComponentModel.Description("不存在")]
        NotFound = 2,
        /// <summary>
        /// 错误的请求
        /// </summary>
        [System.ComponentModel.Description("请求参数不合法")]
        InvalidRequest = 4,
        /// <summary>
        /// 商户不存在
        /// </summary>
        [System.ComponentModel.Description("商户不存在")]
        TenantNotExist = 100,
        /// <summary>
        /// 禁止访问
        /// </summary>
        [System.ComponentModel.Description("Access Denied")]
        AccessDenied = 401,
        /// <summary>
        /// Toeken无效
        /// </summary>
        [System.ComponentModel.Description("Invalid Token")]
        InvalidToken = 402,
        /// <summary>
        /// 已存在
        /// </summary>
        [System.ComponentModel.Description("已存在")]
        IsExist = 10020
    }
}
