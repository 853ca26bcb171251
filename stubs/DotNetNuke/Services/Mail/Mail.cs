// Stand-in for the DotNetNuke host: sends an e-mail through System.Net.Mail as the site's
// configuration (system.net/mailSettings in web.config) says; the SMTP arguments are not used.
// Mono's SmtpClient doesn't read that configuration itself, so it is applied here.
using System;
using System.Configuration;
using System.Net.Configuration;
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
                    var smtp = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
                    client.DeliveryMethod = smtp.DeliveryMethod;
                    client.PickupDirectoryLocation = smtp.SpecifiedPickupDirectory.PickupDirectoryLocation;
                    if (!string.IsNullOrEmpty(smtp.Network.Host))
                        client.Host = smtp.Network.Host;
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
