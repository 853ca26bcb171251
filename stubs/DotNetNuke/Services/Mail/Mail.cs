// Stand-in for the DotNetNuke host: sends an e-mail through System.Net.Mail as the site's
// configuration (system.net/mailSettings in web.config) says; the SMTP arguments are not used.
using System;
using System.Net.Mail;

namespace DotNetNuke.Services.Mail
{
    public static class Mail
    {
        /// <returns>"" when the mail was sent, else the error.</returns>
        public static string SendMail(string mailFrom, string mailTo, string bcc, string subject, string body, string attachment, string bodyType,
            string smtpServer, string smtpAuthentication, string smtpUsername, string smtpPassword)
        {
            try
            {
                using (var message = new MailMessage(mailFrom, mailTo, subject, body))
                using (var client = new SmtpClient())
                {
                    message.IsBodyHtml = string.Equals(bodyType, "html", StringComparison.OrdinalIgnoreCase);
                    if (!string.IsNullOrEmpty(bcc))
                        message.Bcc.Add(bcc);
                    if (!string.IsNullOrEmpty(attachment))
                        message.Attachments.Add(new Attachment(attachment));
                    client.Send(message);
                }
                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
    }
}
