using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using WebSite;

using Common;
using Entity;
using Config;

namespace Web.Admin.Sys
{
    public partial class Authorize : ManageBasePage
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            CheckCreatorPower();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            
            if (!IsPostBack)
            {
                IList<WebAuthorize> iWebAuthorizelist;
                iWebAuthorizelist = new List<WebAuthorize>();
                foreach (AuthorizeCodeInfo item in AuthorizeConfig.GetAuthorizelist)
                {
                    try
                    {
                        WebAuthorize wa = (WebAuthorize)SerializationHelper.DeSerialize(typeof(WebAuthorize), DecryptProcess(item.Authorize));
                        iWebAuthorizelist.Add(wa);
                    }
                    catch { }
                }
                replist.DataSource = iWebAuthorizelist;
                replist.DataBind();
                String shost;
                shost = CMSRequest.GetString("host");
                if (AuthorizeConfig.GetAuthorizeDic.ContainsKey(shost))
                    txbAuthorize.Text = AuthorizeConfig.GetAuthorizeDic[shost];
            }
        }

        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                WebAuthorize wa = (WebAuthorize)e.Item.DataItem;
                Literal litShili = (Literal)e.Item.FindControl("litShili");
                litShili.Text = wa.D;
                litShili.Text = string.Concat(litShili.Text, "<br />有效期：" + wa.ST + " - " + wa.ET);
                if (wa.WC < 9999)
                {
                    litShili.Text = string.Concat(litShili.Text, "<br />限制站点个数：" +wa.WC.ToString() );
                }
                if (wa.LC < 9999)
                {
                    litShili.Text = string.Concat(litShili.Text, "<br /> 限制栏目个数：" + wa.LC.ToString());
                }
                litShili.Text = string.Concat(litShili.Text, "<br /> 生效时间：" +wa.ST );
                if (wa.ET.Year - wa.ST.Year < 1000)
                {
                    litShili.Text = string.Concat(litShili.Text, "<br /> 生效结束时间：" +wa.ET );
                }
               
            }
        }
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            AuthorizeConfigInfo iAuthorizeConfigInfo;
            WebAuthorize entity;
            string msg;
            List<AuthorizeCodeInfo> iNewAuthorizelist;
            int i;
            AuthorizeCodeInfo acinfo, x;
            iAuthorizeConfigInfo = AuthorizeConfig.GetConfig();
            if (iAuthorizeConfigInfo == null)
                iAuthorizeConfigInfo = new AuthorizeConfigInfo();
            entity = new WebAuthorize();
            try
            {
                entity = (WebAuthorize)SerializationHelper.DeSerialize(typeof(WebAuthorize), DecryptProcess(txbAuthorize.Text.Trim()));
            }
            catch
            {
                PrintErrorGoBack("授权码不合法", false);
            }
            if (entity == null || string.IsNullOrEmpty(entity.D))
                PrintErrorGoBack("授权码不合法", false);
            msg = "";
            //加入域名改变存储，多站点授权
            iNewAuthorizelist = new List<AuthorizeCodeInfo>(AuthorizeConfig.GetAuthorizelist);
            if (AuthorizeConfig.GetAuthorizeDic.ContainsKey(entity.D))
            {
                for (i = 0; i < iNewAuthorizelist.Count; i++)
                {
                    if (iNewAuthorizelist[i].Domain == entity.D)
                    {
                        x = new AuthorizeCodeInfo();
                        x.Domain = entity.D;
                        x.Authorize = txbAuthorize.Text.Trim();
                        iNewAuthorizelist[i] = x;
                    }
                }
                msg = "更新";
            }
            else
            {
                acinfo = new AuthorizeCodeInfo();
                acinfo.Domain = entity.D;
                acinfo.Authorize = txbAuthorize.Text.Trim(); ;
                iNewAuthorizelist.Add(acinfo);
                msg = "添加";
            }
            iAuthorizeConfigInfo.Authorizelist = iNewAuthorizelist;
            if (AuthorizeConfig.SaveConfig(iAuthorizeConfigInfo))
            {
                AuthorizeConfig.ResetRealConfig();
                PrintOk(msg + "授权码成功", "Authorize.aspx", false);
            }
            else
            {
                PrintErrorGoBack(msg + "授权码失败", false);
            }

        }

        protected string DecryptString(string source, WebBI e, WebBI n)
        {
            int sz;
            int blocks, j;
            int i;
            string ciphertext;
            string rs = "";
            WebBI plaintext;
            int blocksize;
            sz = source.Length;
            blocksize = 256;
            if (sz % blocksize == 0)
            {
                blocks = sz / blocksize;
            }
            else
            {
                blocks = sz / blocksize + 1;
            }
            for (i = 0; i < blocks; i++)
            {
                j = sz < blocksize ? sz : blocksize;
                ciphertext = source.Substring(blocksize * i, j);
                WebBI bi = new WebBI(ciphertext, 16);
                plaintext = bi.modPow(e, n);
                byte[] bytes = plaintext.getBytes();
                string decrypted = Encoding.Default.GetString(bytes);
                rs += decrypted;
                sz -= j;
            }
            return rs;
        }

        protected string KeyE
        {
            get
            {
                byte[] uint8 = new byte[4];
                uint8[0] = 65;
                uint8[1] = 81;
                uint8[2] = 65;
                uint8[3] = 66;
                return System.Text.Encoding.UTF8.GetString(uint8);
            }
            
        }
        protected string KeyN
        {
            get
            {
                string pub = "RSA_PUBLIC_MODULUS_BASE64_PLACEHOLDER";

                return pub;
                
            }
        }
        /// <summary>
        /// 解密顺序与加密相反。
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        protected string DecryptProcess(string source)
        {
           return  DecryptProcess(source, KeyE, KeyN);
        }
        protected string DecryptProcess(string source, string e, string n)
        {
            byte[] bn = Convert.FromBase64String(n);
            WebBI nb = new WebBI(bn);

            byte[] be = Convert.FromBase64String(e);
            WebBI eb = new WebBI(be);



            return DecryptString(source, eb, nb);
        }
    }
}
