using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Application-wide settings: which application runs, where its folders are, and whether this
    /// is a development or testing machine (appSettings ENTORNO = DESARROLLO or TESTING).
    /// </summary>
    public static class ApplicationHelper
    {
        public static bool EsPCDesarrollo()
        {
            return Debugger.IsAttached || "DESARROLLO".Equals(ConfigurationManager.AppSettings["ENTORNO"], StringComparison.OrdinalIgnoreCase);
        }

        public static bool EsPCDesarrolloOTesting()
        {
            return EsPCDesarrollo() || "TESTING".Equals(ConfigurationManager.AppSettings["ENTORNO"], StringComparison.OrdinalIgnoreCase);
        }

        public static ApplicationID GetCurrentApplication()
        {
            ApplicationID id;
            var name = Path.GetFileNameWithoutExtension((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location);
            return Enum.TryParse(name, out id) ? id : ApplicationID.Unknown;
        }

        public static string GetApplicationClickOnceVersion()
        {
            return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString();
        }

        public static string GetLogsFolder()
        {
            return GetFolder("LogsFolder", "Logs");
        }

        public static string GetMailsToSendFolder()
        {
            return GetFolder("MailsToSendFolder", "MailsToSend");
        }

        private static string GetFolder(string setting, string defaultName)
        {
            var folder = ConfigurationManager.AppSettings[setting] ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, defaultName);
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
