using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace Plugin.Mail
{
    /// <summary>
    /// SMTP 邮件插件：经 System.Net.Mail 发信（站点配置 Emaildll=PlugIn.dll，Emailnamspace=Plugin.Mail.SmtpMail）
    /// </summary>
    public class SmtpMail : ISmtpMail
    {
        private readonly List<string> recipients = new List<string>();
        private int port = 25;
        private string domain = "";
        private string userName = "";
        private string passWord = "";

        /// <summary>
        /// SMTP 端口
        /// </summary>
        public int MailDomainPort { set { port = value > 0 ? value : 25; } }

        /// <summary>
        /// 发件人地址
        /// </summary>
        public string From { get; set; }

        /// <summary>
        /// 发件人名称
        /// </summary>
        public string FromName { get; set; }

        /// <summary>
        /// 是否 HTML 正文
        /// </summary>
        public bool Html { get; set; }

        /// <summary>
        /// 主题
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// 正文
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// SMTP 服务器
        /// </summary>
        public string MailDomain { set { domain = (value ?? "").Trim(); } }

        /// <summary>
        /// SMTP 用户名
        /// </summary>
        public string MailServerUserName { set { userName = value ?? ""; } }

        /// <summary>
        /// SMTP 密码
        /// </summary>
        public string MailServerPassWord { set { passWord = value ?? ""; } }

        /// <summary>
        /// 收件人名称
        /// </summary>
        public string RecipientName { get; set; }

        /// <summary>
        /// 添加收件人（空地址不加）
        /// </summary>
        public bool AddRecipient(params string[] username)
        {
            if (username == null)
            {
                return false;
            }
            foreach (string address in username)
            {
                if (!string.IsNullOrEmpty(address) && address.Trim() != "")
                {
                    recipients.Add(address.Trim());
                }
            }
            return recipients.Count > 0;
        }

        /// <summary>
        /// 发送；服务器、发件人或收件人缺少或发送失败时返回 false
        /// </summary>
        public bool Send()
        {
            if (domain == "" || string.IsNullOrEmpty(From) || recipients.Count == 0)
            {
                return false;
            }
            try
            {
                using (MailMessage message = new MailMessage())
                {
                    message.From = new MailAddress(From, FromName ?? "", Encoding.UTF8);
                    foreach (string address in recipients)
                    {
                        message.To.Add(new MailAddress(address, RecipientName ?? "", Encoding.UTF8));
                    }
                    message.Subject = Subject ?? "";
                    message.SubjectEncoding = Encoding.UTF8;
                    message.Body = Body ?? "";
                    message.BodyEncoding = Encoding.UTF8;
                    message.IsBodyHtml = Html;
                    SmtpClient client = new SmtpClient(domain, port);
                    if (userName != "")
                    {
                        client.Credentials = new NetworkCredential(userName, passWord);
                    }
                    client.Send(message);
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
