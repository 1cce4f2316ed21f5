/*
 * Sends a plain-text message through the SMTP server in Host and Port, which callers may change
 * before sending.
 */
using System;
using System.Net.Mail;

namespace FENLETEC.Classes.Internet
{
    public static class Mail
    {
        /// <summary>
        /// Serwer SMTP; domyślnie ten komputer
        /// </summary>
        public static string Host = "localhost";
        /// <summary>
        /// Port 25 is the standard SMTP port.
        /// </summary>
        public static int Port = 25;

        /// <summary>
        /// Wysyła wiadomość; false, gdy serwer jej nie przyjął
        /// </summary>
        public static bool Send(string from, string[] to, string subject, string body)
        {
            // Any exception, such as a malformed sender or recipient address or an unreachable
            // server, is turned into false.
            try
            {
                MailMessage m = new MailMessage();
                m.From = new MailAddress(from);
                foreach (string adres in to) m.To.Add(adres);
                m.Subject = subject;
                m.Body = body;
                new SmtpClient(Host, Port).Send(m);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
