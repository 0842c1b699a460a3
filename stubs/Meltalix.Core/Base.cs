// Stand-in for the service framework's logger and value conversions.
using System;

namespace Meltalix
{
    public class LogHelper
    {
        private readonly string name;

        private LogHelper(string name)
        {
            this.name = name;
        }

        public static LogHelper GetLogger(Type type)
        {
            return new LogHelper(type.FullName);
        }

        public void Error(string message, Exception ex)
        {
            Console.Error.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} ERROR {name} {message} {ex}");
        }

        public void ErrorFormat(Exception ex, string message)
        {
            Error(message, ex);
        }
    }

    public static class ObjectBase
    {
        /// <summary>A number or numeric text as an int; null gives 0.</summary>
        public static int Convert2Int32(object value)
        {
            return value == null ? 0 : Convert.ToInt32(value);
        }

        /// <summary>A number or numeric text as a long; null gives 0.</summary>
        public static long Convert2Int64(object value)
        {
            return value == null ? 0 : Convert.ToInt64(value);
        }
    }
}
