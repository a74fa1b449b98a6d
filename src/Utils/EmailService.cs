/*
 * Sends feedback mail over SMTP on a background thread and reports the outcome as a toast,
 * alongside a loose email address check. Send builds a plain-text message from the caller's
 * address to a fixed recipient and authenticates with configured credentials over SSL. It shows a
 * success or error toast instead of throwing.
 */
using System.Net;
using System.Net.Mail;
using System.Text.RegularExpressions;
using Wintoys.Core;
using Wintoys.Core.Config;
using Wintoys.Data.Options;
using Wintoys.Strings;

namespace Wintoys.Utils;

public static class EmailService
{
    public static Task Send(string from, string subject, string body)
    {
        return Task.Run(() =>
        {
            string to = "feedback@mailer.example";
            using MailMessage message = new MailMessage(from, to)
            {
                Subject = subject,
                Body = body,
                IsBodyHtml = false
            };

            using SmtpClient client = new()
            {
                Host = Secrets.SmtpHost,
                Port = Secrets.SmtpPort,
                Credentials = new NetworkCredential
                {
                    UserName = "feedback@mailer.example",
                    Password = Secrets.SmtpPass
                },
                EnableSsl = true
            };

            try
            {
                client.Send(message);
                ToastHub.ShowSucess(new ToastOptions
                {
                    Message = Translations.Get("toast/email-sent")
                }, "Send");
            }
            catch (Exception e)
            {
                // Shows the inner exception's message when there is one, and otherwise the outer
                // message.
                ToastHub.ShowError(new ToastOptions
                {
                    Message = e.InnerException?.Message ?? e.Message
                }, "Send");
            }
        });
    }

    public static bool IsValid(string email)
    {
        // Null or empty input is accepted as valid rather than rejected.
        if (string.IsNullOrEmpty(email)) return true;
        var validator = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));
        return validator.IsMatch(email);
    }
}
