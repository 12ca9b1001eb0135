/*
 * Sends each mail by writing it as a file into a pickup folder instead of over the network; the
 * folder comes from a setting, is placed under the web app base, and is created first if missing.
 */
using System.IO;
using System.Net.Mail;
using Landevo.Platform.Objects;

namespace Landevo.Platform.Web.Utils
{
    /// <summary>Sends the site's mails into the pickup folder that the MailPickupDirectory setting names.</summary>
    public static class Mailer
    {
        public static void Send(string to, string subject, string body)
        {
            // An absolute MailPickupDirectory setting replaces WebAppBase, because Path.Combine
            // returns its second argument when that argument is rooted.
            var folder = Path.Combine(Engine.WebAppBase, SystemVars.Setting("MailPickupDirectory", "App_Data/Mail"));
            Directory.CreateDirectory(folder);
            using (var client = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = folder })
                client.Send(new MailMessage(SystemVars.Setting("MailFrom", "noreply@localhost"), to, subject, body));
        }
    }
}
