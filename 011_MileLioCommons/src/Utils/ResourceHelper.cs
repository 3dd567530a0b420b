using MileLio.Commons.Properties;
using System.Linq;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Texts of the exception messages (ExceptionsMsgs) and the display names of entities and
    /// their properties (EntitiesFields: key "Entity" or "Entity_Property"); a missing key shows
    /// as the key itself.
    /// </summary>
    public static class ResourceHelper
    {
        public static string GetExceptionMsg(string key)
        {
            return ExceptionsMsgs.ResourceManager.GetString(key, ExceptionsMsgs.Culture) ?? key;
        }

        /// <summary>
        /// Formats only when arguments are given; callers without them format the text later.
        /// </summary>
        public static string GetExceptionMsg(string key, params object[] args)
        {
            return args.Length > 0 ? FormatMessage(key, args) : GetExceptionMsg(key);
        }

        public static string FormatMessage(string key, params object[] args)
        {
            return StringUtils.FormatString(GetExceptionMsg(key), args);
        }

        public static string GetEntytyDisplayName(object entity)
        {
            var name = entity as string ?? (entity as System.Type)?.Name ?? entity?.GetType().Name;
            return EntitiesFields.ResourceManager.GetString(name ?? "", EntitiesFields.Culture) ?? name;
        }

        public static string GetPropertyDisplayName(string entityName, string property)
        {
            return EntitiesFields.ResourceManager.GetString(entityName + "_" + property, EntitiesFields.Culture) ?? property;
        }

        public static string GetPropertiesDisplayName(string entityName, string[] properties)
        {
            return string.Join(", ", properties.Select(x => GetPropertyDisplayName(entityName, x)));
        }
    }
}
