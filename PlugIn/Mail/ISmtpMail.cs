/*
 * Declares an SMTP mail sender. Callers assign message fields and server settings as properties,
 * add recipients through AddRecipient, and Send reports success as a bool.
 */
namespace Plugin.Mail
{
    public interface ISmtpMail
    {
        /// <summary>
        /// The server port, domain, user name and password are write-only, so callers can set them
        /// but never read them back through this interface.
        /// </summary>
        int MailDomainPort { set; }
        string From { get; set; }
        string FromName { get; set; }
        bool Html { get; set; }
        string Subject { get; set; }
        string Body { get; set; }
        string MailDomain { set; }
        string MailServerUserName { set; }
        string MailServerPassWord { set; }
        string RecipientName { get; set; }
        /// <summary>
        /// 添加或新增
        /// </summary>
        bool AddRecipient(params string[] username);
        bool Send();
    }
}
