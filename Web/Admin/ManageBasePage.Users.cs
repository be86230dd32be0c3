using System;
using System.Text;
using System.Web;
using Entity;

namespace Web.Admin
{
    public partial class ManageBasePage : WebSite.RewritePage
    {
        /// <summary>
        /// 会员表（UserInfo）中可在注册表单显示的系统字段：字段名、标题、类型
        /// </summary>
        private static readonly string[,] _userfields = new string[,]
        {
            { "NickName", "昵称", "TEXT" }, { "Avatar", "头像", "IMG" }, { "Sex", "性别", "RADIOBOXLIST" }, { "Email", "电子邮件", "EMAIL" },
            { "QQ", "QQ", "TEXT" }, { "Msn", "MSN", "TEXT" }, { "Tel", "电话", "TEXT" }, { "Phone", "手机", "TEXT" }, { "Fax", "传真", "TEXT" },
            { "Zip", "邮编", "TEXT" }, { "Province", "省份", "TEXT" }, { "City", "城市", "TEXT" }, { "Area", "地区", "TEXT" },
            { "Address", "地址", "ADDRESS" }, { "Birthday", "生日", "DATE" }, { "Profile", "个人简介", "TEXTAREA" }, { "Degree", "学历", "TEXT" },
            { "Office", "职位", "TEXT" }, { "Company", "公司", "TEXT" }, { "Industry", "行业", "TEXT" }, { "Marry", "婚否", "TEXT" },
            { "IdCard", "身份证号", "TEXT" }, { "Ethnic", "民族", "TEXT" }, { "Political", "政治面貌", "TEXT" }, { "Blood", "血型", "TEXT" },
            { "Height", "身高", "TEXT" }, { "Weight", "体重", "TEXT" }
        };

        /// <summary>
        /// 会员系统字段名（注册字段列表中不可编辑、删除）
        /// </summary>
        protected static string[] UserFieldNames
        {
            get
            {
                string[] names = new string[_userfields.GetLength(0)];
                for (int i = 0; i < names.Length; i++)
                {
                    names[i] = _userfields[i, 0];
                }
                return names;
            }
        }

        /// <summary>
        /// 会员注册字段的默认 XML：每个系统字段一个 field 节点，默认不显示、非必填
        /// </summary>
        protected string ResetWebConfigUserFieldXml()
        {
            StringBuilder sb = new StringBuilder("<DocumentElement>");
            for (int i = 0; i < _userfields.GetLength(0); i++)
            {
                sb.Append("<field><FieldName>" + _userfields[i, 0] + "</FieldName><DesTitle>" + HttpUtility.HtmlEncode(_userfields[i, 1]) + "</DesTitle><FieldType>" + _userfields[i, 2]
                    + "</FieldType><Tips></Tips><Values>" + (_userfields[i, 0] == "Sex" ? "男\n女" : "") + "</Values><IsShow>false</IsShow><IsNull>true</IsNull><Height>0</Height><Width>0</Width><Order_ID>" + (i + 1)
                    + "</Order_ID><ErrorTips></ErrorTips></field>");
            }
            return sb.Append("</DocumentElement>").ToString();
        }

        /// <summary>
        /// 保存站点配置行：有编号则修改，否则添加
        /// </summary>
        protected void AddDefaultConfig(WebConfigInfo model)
        {
            if (model.ID > 0)
            {
                Data.UsersNeeds.WebConfig_Update(model);
            }
            else
            {
                model.ID = Data.WebConfig.WebConfig_Add(model);
            }
        }
    }
}
