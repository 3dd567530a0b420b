using System.Configuration;
using System.Net.Mail;

namespace MileLio.Common.Utils
{
    /// <summary>
    /// Sends mail through the SMTP server of the configuration (system.net/mailSettings); reports
    /// go to the support address of appSettings MAIL_SOPORTE.
    /// </summary>
    public static class MailUtils
    {
        public delegate void AsyncMailSendCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

        /// <summary>
        /// InfoMessageHTML is the subject line: the error's summary or an "INFO:" line.
        /// </summary>
        public static void SendMailToSupport(string body, string InfoMessageHTML, bool async = true)
        {
            var message = new MailMessage();
            message.To.Add(ConfigurationManager.AppSettings["MAIL_SOPORTE"]);
            message.Subject = InfoMessageHTML;
            message.Body = body;
            Send(new SmtpClient(), message, async, null);
        }

        public static void SendMail(MailConfig config, string to, string subject, string body, bool isHtml, string attachment = null, AsyncMailSendCompleted asyncCompleted = null, object userToken = null)
        {
            var message = new MailMessage { Subject = subject, Body = body, IsBodyHtml = isHtml };
            message.To.Add(to);
            if (attachment != null)
                message.Attachments.Add(new Attachment(attachment));
            SendMail(config, message, isHtml, asyncCompleted);
        }

        /// <summary>
        /// Sends asynchronously when asyncCompleted is given; the sender is the config's address, the
        /// server the config's or, when it names none, the one of system.net/mailSettings.
        /// </summary>
        public static void SendMail(MailConfig config, MailMessage message, bool isHtml, AsyncMailSendCompleted asyncCompleted)
        {
            message.From = new MailAddress(config.Address, config.FromDisplayName);
            message.IsBodyHtml = isHtml;
            var client = string.IsNullOrEmpty(config.Host) ? new SmtpClient() : new SmtpClient(config.Host, config.Port);
            client.EnableSsl |= config.EnableSsl;
            if (!string.IsNullOrEmpty(config.UserName))
                client.Credentials = new System.Net.NetworkCredential(config.UserName, config.Password);
            Send(client, message, asyncCompleted != null, asyncCompleted);
        }

        private static void Send(SmtpClient client, MailMessage message, bool async, AsyncMailSendCompleted completed)
        {
            if (!async)
            {
                using (client) using (message) client.Send(message);
                return;
            }
            client.SendCompleted += (s, e) => { completed?.Invoke(s, e); message.Dispose(); client.Dispose(); };
            client.SendAsync(message, null);
        }
    }
}
