// Stand-in for the service framework's helpers: JSON text (one line, as the socket wire needs it)
// and the running program's settings.
using System.Configuration;
using Newtonsoft.Json;

namespace Meltalix.Core.Utilities
{
    public static class JsonHelper
    {
        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value, Formatting.None);
        }

        public static T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}

namespace Meltalix.Core.CommonHelper
{
    public static class ConfigHelper
    {
        /// <summary>The app setting of that name; throws when the program's settings lack it.</summary>
        public static string GetAppSetting(string name)
        {
            return ConfigurationManager.AppSettings[name]
                ?? throw new ConfigurationErrorsException($"The setting '{name}' is missing.");
        }
    }
}
