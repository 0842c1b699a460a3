/*
 * Two static helpers: a dictionary lookup that yields null for a missing key, and a byte count
 * formatter that scales by 1024 and appends a unit.
 */
using System;
using System.Collections.Generic;

namespace Meltalix.LorriRia.Document.Service
{
    public static class Common
    {
        public static object GetValueByKey(this Dictionary<string, object> dic, string key)
        {
            object value = null;
            // TryGetValue sets value to null when the key is absent, so a missing key and a key
            // stored with null both return null.
            dic.TryGetValue(key, out value);
            return value;
        }
        /// <summary>
        /// 文件大小友好显示
        /// </summary>
        /// <param name="size">文件大小，字节数(Byte)</param>
        /// <returns>返回文件大小显示字符串，如：1.05M</returns>
        public static string HumanReadableFilesize(double size)
        {
            string[] units = new string[] { "B", "KB", "MB", "GB", "TB", "PB" };
            double mod = 1024.0;
            int i = 0;
            // Each pass divides by 1024 and moves one unit up. For example, 1600 bytes becomes
            // 1.5625, and Math.Round turns that into "2KB".
            while (size >= mod)
            {
                size /= mod;
                i++;
            }
            return Math.Round(size) + units[i];
        }
    }
}
