using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Xml;

using Common;
using Entity;
using Data;

namespace Web.Admin.Content
{
    /**
     * 自定义标签管理
     **/
    public partial class LabelDiyAdd : ManageBasePage
    {
        protected void Page_Load(object sender, EventArgs e) 
        {
            int LblId = CMSRequest.GetQueryInt("lblid");
            if (false == IsPostBack && LblId > 0)
            {
                LabelInfo model = Data.Label.Label_GetModel(LblId);
                if (null != model) {
                    txtLblName.Text = model.LblName;
                    List_LblType.Items.FindByValue(model.LblType).Selected = true;
                    txtLblXml.Text = model.LblXml;

                    if ("list" != model.LblType)
                    {
                        pl_Page.Visible = false;
                    }

                    litBtnClose.Text = "关 闭";
                }
            }

            if (Request.UrlReferrer != null)
            {
                hidReferrer.Value = Server.UrlEncode(Request.UrlReferrer.ToString());
            }

            try { LisXml.LoadXml(model_TemplatesPatch.NodeXml); }
            catch { }

            if (false == IsPostBack) {
                StrHtmlFields.Append("<tr><th class=\"tc\">标签名称</th><th>字段</th><th class=\"tl\">一句话自定义格式</th><th width=\"100\" class=\"tc\">操作</th></tr>");
                StrHtmlFields.Append("<tr>");
                StrHtmlFields.Append("<td class=\"tc\"><input name=\"txtFieldName\" type=\"text\" id=\"txtFieldName\" class=\"form-control\" /></td>");
                StrHtmlFields.Append("<td><input name=\"txtFieldValue\" type=\"text\" id=\"txtFieldValue\" class=\"form-control\" /></td>");
                StrHtmlFields.Append("<td class=\"tl\"><input name=\"txtFieldExpr\" type=\"text\" id=\"txtFieldExpr\" class=\"form-control\" style=\"width: 300px;\" /></td>");
                StrHtmlFields.Append("<td class=\"tc\"><a id=\"lbtnAdd\" href=\"javascript:void(0);\" onclick=\"return f_addField();\" class=\"btn btn-sm\">添 加</a> <a id=\"lbtnDelete\" href=\"javascript:void(0);\" onclick=\"return f_delAddField(this);\" class=\"btn btn-sm\">删 除</a></td>");
                StrHtmlFields.Append("</tr>");

                #region 解析默认变量 <itemarea></itemarea>

                string XPath_Itemarea = "/xml/" + model_TemplatesPatch.LblXmlRootNodeName + "/itemarea";

                XmlDocumentExtender m_XmlExtender = new Common.XmlDocumentExtender();

                XmlNode NodeItemarea = LisXml.SelectSingleNode(XPath_Itemarea);
                if (null != NodeItemarea)
                {
                    StrHtmlFields.Append("<tr>");
                    StrHtmlFields.Append("<td colspan=\"3\" class=\"tr bgColor05\">内容变量赋值(列表必须设置,按照先后顺序显示)：</td>");
                    StrHtmlFields.Append("<td class=\"tl\"><input id=\"Last_itemarea\" name=\"Last_itemarea\" type=\"hidden\" />&nbsp;</td>");
                    StrHtmlFields.Append("</tr>");

                    int ItemareaId = 0;

                    //循环遍历itemarea（children=item）
                    foreach (XmlNode ItemareaNode in NodeItemarea.ChildNodes)
                    {
                        ItemareaId = ItemareaId + 1;

                        string sLastId = Last_itemarea.Value.Trim();
                        if (Utils.StrIsNullOrEmpty(sLastId))
                        {
                            Last_itemarea.Value = ItemareaId.ToString();
                        }
                        else
                        {
                            //去重复
                            if (0 > Utils.StrToInt(sLastId, -1))
                            {
                                Last_itemarea.Value = ItemareaId.ToString();
                            }
                            else
                            {
                                Last_itemarea.Value = sLastId + "," + ItemareaId.ToString();
                            }
                        }

                        string fieldName = m_XmlExtender.GetSingleNodeValue(ItemareaNode, "fieldName");
                        string fieldValue = m_XmlExtender.GetSingleNodeValue(ItemareaNode, "fieldValue");
                        string fieldExpr = m_XmlExtender.GetSingleNodeValue(ItemareaNode, "fieldExpr");

                        StrHtmlFields.Append("<tr id=\"item_" + ItemareaId + "\">");
                        StrHtmlFields.Append("<td class=\"tc\"><input name=\"txtFieldName_" + ItemareaId + "\" type=\"text\" value='" + fieldName + "' class=\"form-control\" /></td>");
                        StrHtmlFields.Append("<td><input name=\"txtFieldValue_" + ItemareaId + "\" type=\"text\" value='" + fieldValue + "' class=\"form-control\" /></td>");
                        StrHtmlFields.Append("<td class=\"tl\"><input name=\"txtFieldExpr_" + ItemareaId + "\" type=\"text\" value='" + fieldExpr + "' class=\"form-control\" style=\"width: 300px;\" /></td>");
                        StrHtmlFields.Append("<td class=\"tc\"><a id=\"lbtnAdd\" href=\"javascript:void(0);\" onclick=\"return f_addField();\" class=\"btn btn-sm\">添 加</a> <a id=\"lbtnDelete\" href=\"javascript:void(0);\" onclick=\"return f_delField(this);\" class=\"btn btn-sm\">删 除</a></td>");
                        StrHtmlFields.Append("</tr>");
                    }
                }

                #endregion
            }
        }

        protected void Page_Close(object sender, EventArgs e) {
            string sReferrer = hidReferrer.Value.Trim();
            if (false == Utils.StrIsNullOrEmpty(sReferrer))
            {
                Response.Clear();
                Response.Redirect(sReferrer);
                return;
            }

            Response.Clear();
            Response.Redirect("LabelDiyList.aspx");
            return;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            string Action = CMSRequest.GetFormString("Action");
            int LblId = CMSRequest.GetQueryInt("lblid");

            LabelInfo model = new LabelInfo();
            model.LblName = txtLblName.Text.Trim();
            model.LblType = List_LblType.SelectedValue;
            model.LblXml = txtLblXml.Text;
            model.Addtime = DateTime.Now;
            model.WebGroup_Id = Get_WebGroupId();
            model.Language_Id = Get_LanguageId();

            int FinaReturn = (int)LabelStatus.GetXmlFail;
            string FinaReturnMsg = "操作失败";

            try
            {
                if ("submit_add" == Action)
                {
                    FinaReturn = Data.Label.Label_Add(model);
                }
                else if ("submit_edit" == Action)
                {
                    model.Id = LblId;
                    FinaReturn = Data.Label.Label_Update(model);
                }
            }
            catch (FormatException ex) { Model.ResponseFail((int)CustomizeStatus.InputParamsErr, ex.Message); return; }
            if (FinaReturn == (int)LabelStatus.Success)
            {
                Response.Redirect("LabelDiyList.aspx");
            }
            else
            {
                Model.FailReturn(FinaReturn);
            }
        }

        /// <summary>
        /// 自定义标注属性（用变量）
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        private string GetValue(string exp)
        {
            int FormFieldCount = CMSRequest.GetFormInt("hidFieldCount", 0);    //表示一共有多少个栏目（包括固定的和自定义添加的）
            int iReturnIndex = 0;

            System.Text.StringBuilder StrItemArea = new System.Text.StringBuilder();
            StrItemArea.Append("<itemarea>");

            foreach (int i in UnitFieldCount)
            {
                string sFieldName = CMSRequest.GetFormString("txtFieldName_" + i.ToString());
                string sFieldValue = CMSRequest.GetFormString("txtFieldValue_" + i.ToString());

                string sFieldExpr = CMSRequest.GetFormString("txtFieldExpr_" + i.ToString());
                if (!Utils.StrIsNullOrEmpty(sFieldName) && !Utils.StrIsNullOrEmpty(sFieldValue))
                {
                    iReturnIndex = iReturnIndex + 1;

                    sFieldExpr = Common.Utils.HtmlEncode(sFieldExpr);
                    sFieldExpr = sFieldExpr.Replace("\"", "&quot;");

                    StrItemArea.Append("<item fieldName=\"" + sFieldName + "\" fieldValue=\"" + sFieldValue + "\" fieldExpr=\"" + sFieldExpr + "\">");
                    StrItemArea.Append("     <xsl:attribute name=\"" + sFieldName + "\">");
                    StrItemArea.Append("          <xsl:value-of select=\"$" + exp + "Node/" + sFieldValue + "\" />");
                    StrItemArea.Append("     </xsl:attribute>");
                    StrItemArea.Append("</item>");
                }
            }

            StrItemArea.Append("</itemarea>");

            return StrItemArea.ToString();
        }

        protected string GetValue()
        {
            return GetValue("var");
        }
    }
}
