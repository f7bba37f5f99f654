// Stand-in for MonetEngine.MAPI, the engine's bridge to the Windows mail client (Simple MAPI). The
// mail client here is an outbox folder named by the environment variable MAPI_OUTBOX: without it
// there is no mail client (IsAvailable is false and no session opens). Send puts each message in a
// folder of its own in the outbox: message.eml with the headers, beside a copy of the attachment.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace MonetEngine
{
    public partial class MAPI : IDisposable
    {
        private bool _loggedOn;

        public static bool IsAvailable()
        {
            return !string.IsNullOrEmpty(OutboxFolder);
        }

        internal static string OutboxFolder
        {
            get { return Environment.GetEnvironmentVariable("MAPI_OUTBOX"); }
        }

        /// <summary>Opens a session; alreadyLoggedOn tells whether one was open before. Fails without a mail client.</summary>
        public bool LogOn(ref bool alreadyLoggedOn)
        {
            alreadyLoggedOn = _loggedOn;
            if (!IsAvailable())
                return false;
            _loggedOn = true;
            return true;
        }

        public bool LogOff()
        {
            bool wasLoggedOn = _loggedOn;
            _loggedOn = false;
            return wasLoggedOn;
        }

        /// <summary>
        /// Sends a message with one attached file. With no recipients the mail client would open
        /// the message for the user to address; here it is written to the outbox all the same.
        /// </summary>
        public bool Send(string subject, List<string> recipientNames, List<string> recipientAddresses, string attachmentPath)
        {
            if (!_loggedOn)
                return false;
            try
            {
                string folder = Path.Combine(OutboxFolder,
                    DateTime.Now.ToString("yyyyMMdd-HHmmss-fff", CultureInfo.InvariantCulture) + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
                Directory.CreateDirectory(folder);

                List<string> recipients = new List<string>();
                int count = Math.Max(recipientNames == null ? 0 : recipientNames.Count, recipientAddresses == null ? 0 : recipientAddresses.Count);
                for (int i = 0; i < count; i++)
                {
                    string name = recipientNames != null && i < recipientNames.Count ? recipientNames[i] : null;
                    string address = recipientAddresses != null && i < recipientAddresses.Count ? recipientAddresses[i] : null;
                    recipients.Add(string.IsNullOrEmpty(name) ? "<" + address + ">" : string.IsNullOrEmpty(address) ? name : name + " <" + address + ">");
                }

                StringBuilder message = new StringBuilder();
                message.AppendLine("Date: " + DateTime.Now.ToString("r", CultureInfo.InvariantCulture));
                message.AppendLine("To: " + string.Join(", ", recipients));
                message.AppendLine("Subject: " + subject);
                if (!string.IsNullOrEmpty(attachmentPath))
                {
                    string attachmentName = Path.GetFileName(attachmentPath);
                    File.Copy(attachmentPath, Path.Combine(folder, attachmentName), true);
                    message.AppendLine("X-Attachment: " + attachmentName);
                }
                message.AppendLine();
                File.WriteAllText(Path.Combine(folder, "message.eml"), message.ToString());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Dispose()
        {
            _loggedOn = false;
        }
    }
}
