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

        public static void SendMailToSupport(string body, string subject, bool async)
        {
            var message = new MailMessage();
            message.To.Add(ConfigurationManager.AppSettings["MAIL_SOPORTE"]);
            message.Subject = subject;
            message.Body = body;
            Send(new SmtpClient(), message, async, null);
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
