/*
 * Wraps one reusable SmtpClient and one MailMessage. A constructor fixes the server, port, TLS and
 * optional credentials, callers fill recipients, subject, body and attachments through the
 * properties, and Send delivers the message and then empties it so the same instance can build the
 * next one. The recipient collections are the message's own, so adding to Recipients, CC or BCC
 * changes the pending message directly. The sender passed to Send overwrites whatever the From
 * property set.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Mail;
using Galnetra.Common.Datatypes;

namespace Galnetra.Common.Lib.Mail
{
    /// <summary>
    /// Wrapper class the SmtpClient and MailMessage classes for easier use.
    /// </summary>
    public class SmtpMailClient
    {
        private MailMessage msg;
        private SmtpClient smtpClient;

        public MailAddressCollection Recipients { get { return msg.To; } }
        public MailAddressCollection BCC { get { return msg.Bcc; } }
        public MailAddressCollection CC { get { return msg.CC; } }
        public string Subject
        {
            get
            {
                return msg.Subject;
            }
            set
            {
                msg.Subject = value;
            }

        }
        /// <summary>
        /// Returns or sets the body of the email
        /// </summary>
        /// <returns>A string representation of the email body.</returns>
        public string Body
        {
            get
            {
                return msg.Body;
            }
            set
            {
                msg.Body = value;
            }
        }
        public string From
        {
            get
            {
                return msg.From.Address;
            }
            set
            {
                msg.From = new MailAddress(value);
            }

        }
        public void AddAttachment(Attachment attachement)
        {
            this.msg.Attachments.Add(attachement);
        }
        public Attachment[] Attachments
        {
            get
            {
                return this.msg.Attachments.ToArray();
            }
            // Appends rather than replaces: existing attachments stay, and a null array leaves the
            // message unchanged.
            set
            {
                if (value == null)
                    return;
                foreach (Attachment curAttachment in value)
                {
                    this.msg.Attachments.Add(curAttachment);
                }
            }
        }
        /// <summary>
        /// Constructs 
        /// </summary>
        public SmtpMailClient(string smtpServer, int smtpPort, string username, string password, bool useTLSEncryption)
        {
            this.smtpClient = new SmtpClient(smtpServer, smtpPort);
            this.smtpClient.Credentials = new NetworkCredential(username, password);
            if ( useTLSEncryption )
                smtpClient.EnableSsl = true;
            this.msg = new MailMessage();
        }
        /// <summary>
        /// Unlike the first constructor, this one sets no Credentials on the client.
        /// </summary>
        public SmtpMailClient(string smtpServer, int smtpPort, bool useTLSEncryption)
        {
            this.smtpClient = new SmtpClient(smtpServer, smtpPort);
            if (useTLSEncryption)
                smtpClient.EnableSsl = true;
            this.msg = new MailMessage();
        }

        public SmtpMailClient(SMTPData smtpSettings)
        {
            this.smtpClient = new SmtpClient(smtpSettings.ServerName, smtpSettings.Port);
            if (smtpSettings.UseTLSEncryption)
                smtpClient.EnableSsl = true;
            // Credentials are attached only when Authenticate is set; otherwise UserName and
            // Password are ignored.
            if (smtpSettings.Authenticate)
                this.smtpClient.Credentials = new NetworkCredential(smtpSettings.UserName, smtpSettings.Password);

            this.msg = new MailMessage();
        
        }


        public void Send(string fromAddress, string fromName)
        {
            // Only the To list counts, so a message with CC or BCC addresses but no To address is
            // still rejected.
            if (this.msg.To.Count == 0)
                throw new Exception("Email recipient list cannot be empty");

            var from = new MailAddress(fromAddress, fromName);

            this.msg.Subject = this.Subject;
            this.msg.Body = this.Body;
            // Every message is sent as HTML, whatever the Body contains.
            this.msg.IsBodyHtml = true;
            this.msg.From = (from);
            // If Send throws, the clearing below never runs, so recipients, attachments, subject
            // and body stay on the message.
            smtpClient.Send(this.msg);

            //Clear out the data in the message
            this.msg.To.Clear();
            this.msg.CC.Clear();
            this.msg.Bcc.Clear();
            // Attachments are disposed here, so Attachment objects passed in, or read from
            // Attachments before Send, must not be reused afterwards.
            foreach (Attachment attachment in this.msg.Attachments)
                attachment.Dispose();
            this.msg.Attachments.Clear();

            // From is not reset, but the next Send assigns it again.
            this.msg.Body = string.Empty;
            this.msg.Subject = string.Empty;
        }

    }
}
