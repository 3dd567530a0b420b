/*
 * Holds a mail sender and SMTP settings, either set directly or read from appSettings under a name
 * prefix. Two factories fix the prefix for the named notification accounts.
 */
using System.Configuration;

namespace MileLio.Common.Utils
{
    /// <summary>
    /// Sender account and SMTP server of a mail. The named configurations read appSettings
    /// MAIL_{name}_ADDRESS, _DISPLAYNAME, _HOST, _PORT, _USER, _PASSWORD and _SSL.
    /// </summary>
    public class MailConfig
    {
        public string Address { get; set; }
        public string FromDisplayName { get; set; }
        public string Host { get; set; }
        /// <summary>
        /// Port 25 is the default when the object is built directly rather than read from settings.
        /// </summary>
        public int Port { get; set; } = 25;
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool EnableSsl { get; set; }

        public static MailConfig CreateIPointNotificationsConfig()
        {
            return FromAppSettings("IPOINT_NOTIFICACIONES");
        }

        public static MailConfig CreateMileLioNotificationsConfig()
        {
            return FromAppSettings("MILELIO_NOTIFICACIONES");
        }

        public static MailConfig FromAppSettings(string name)
        {
            var s = ConfigurationManager.AppSettings;
            // For example, the name MILELIO_NOTIFICACIONES makes the host key
            // MAIL_MILELIO_NOTIFICACIONES_HOST.
            string key = "MAIL_" + name + "_";
            // A missing or non-numeric port falls back to 25. SSL is on only for the text "true"
            // in any case. A missing text key leaves its property null.
            int port;
            return new MailConfig
            {
                Address = s[key + "ADDRESS"],
                FromDisplayName = s[key + "DISPLAYNAME"],
                Host = s[key + "HOST"],
                Port = int.TryParse(s[key + "PORT"], out port) ? port : 25,
                UserName = s[key + "USER"],
                Password = s[key + "PASSWORD"],
                EnableSsl = "true".Equals(s[key + "SSL"], System.StringComparison.OrdinalIgnoreCase)
            };
        }
    }
}
