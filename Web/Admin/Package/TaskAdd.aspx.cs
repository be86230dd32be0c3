/*
 * Lets an administrator create or edit a scheduled task. Page_Load fills the schedule drop-downs,
 * the channel list and the task-type radio list, and when an id is given it loads the stored task
 * and its XML settings back into them. lnbBtn_Click reads the same controls into a TaskInfo and
 * builds the settings XML with GetXml. It then adds or updates the record and calls
 * EventManager.SaveTaskToConfig on success. GetXml and the loading code share the ServerInfo
 * element layout, and channel values are stored as one comma-joined string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Common;
using Entity;



namespace Web.Admin.Package
{
    public  class TaskAdd : ManageBasePage
    {
        /// <summary>
        /// These fields are bound by name to the controls in the page markup, so renaming one here
        /// needs the matching ID changed there.
        /// </summary>
        protected Literal litActionName;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected TextBox txbTaskName;
        protected DropDownList ddlDayOfWeek;
        protected DropDownList ddlDayOfMonth;
        protected DropDownList ddlHour;
        protected DropDownList ddlMinute;
        protected RadioButtonList rdbTaskType;
        protected ListBox lsbChannel;
        protected DropDownList ddlTime;
        protected TextBox txbStartTime;
        protected TextBox txbEndTime;
        protected LinkButton lnbBtn;

        protected void Page_Init(object sender, EventArgs e)
        {
            // Both branches require the same ApplyForProduct permission, so the menuid query value
            // does not change the check.
            if (CMSRequest.GetQueryInt("menuid") > 0)
            { CheckPower("ApplyForProduct"); }
            else
            { CheckPower("ApplyForProduct"); }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The controls are filled only on the first request; on postback their items and
            // selections come back from view state, and refilling them would wipe the user's
            // choices.
            if (!IsPostBack)
            {
                
                int j, i;
                BindListBoxChannel(lsbChannel, 0, true, 0, "");
                #region 绑定下拉列表
                ddlTime.Items.Add(new ListItem("请选择", "-1"));
                // Index 0 becomes the every-day entry and 1 through 31 become calendar days, so a
                // DayOfMonth of 0 selects the every-day option.
                for (i = 0; i <= 31; i++)
                {
                    if (i > 0)
                        ddlDayOfMonth.Items.Add(new ListItem(i + "日", i.ToString()));
                    else
                        ddlDayOfMonth.Items.Add(new ListItem("月每天(*)", i.ToString()));
                }
                // Value 7 is the every-day option, and 0 to 6 run Sunday first, which matches
                // System.DayOfWeek numbering.
                ddlDayOfWeek.Items.Add(new ListItem("星期每天(*)", "7"));
                ddlDayOfWeek.Items.Add(new ListItem("周日", "0"));
                ddlDayOfWeek.Items.Add(new ListItem("周一", "1"));
                ddlDayOfWeek.Items.Add(new ListItem("周二", "2"));
                ddlDayOfWeek.Items.Add(new ListItem("周三", "3"));
                ddlDayOfWeek.Items.Add(new ListItem("周四", "4"));
                ddlDayOfWeek.Items.Add(new ListItem("周五", "5"));
                ddlDayOfWeek.Items.Add(new ListItem("周六", "6"));

                // The list has a -1 placeholder and then hours 0 to 23, so a stored Hour of -1
                // reselects the placeholder.
                ddlHour.Items.Add(new ListItem("请选择", "-1"));
                for (j = 0; j <= 23; j++)
                {
                    ddlHour.Items.Add(new ListItem(j + "时", j.ToString()));
                }

                for (i = 0; i < 60; i++)
                { ddlMinute.Items.Add(new ListItem(i + "分", i.ToString())); }
                // Clearing first drops any items declared in markup, leaving 0, 1 and 2 as the
                // only task-type values.
                rdbTaskType.Items.Clear();
                rdbTaskType.Items.Add(new ListItem("系统更新", "0"));
                rdbTaskType.Items.Add(new ListItem("服务采集", "1"));
                rdbTaskType.Items.Add(new ListItem("采集任务", "2"));
                // Each option's client-side onclick shows or hides the rows tr_SerName and
                // tr_SerUrl: type 0 shows only the URL row, type 1 only the name row, and type 2
                // hides both.
                rdbTaskType.Items[0].Attributes.Add("onclick", "document.all['tr_SerName'].style.display='none';document.all['tr_SerUrl'].style.display=''");
                rdbTaskType.Items[1].Attributes.Add("onclick", "document.all['tr_SerName'].style.display='';document.all['tr_SerUrl'].style.display='none'");
                rdbTaskType.Items[2].Attributes.Add("onclick", "document.all['tr_SerName'].style.display='none';document.all['tr_SerUrl'].style.display='none'");
                // The unlimited option stores the range text 00:00-23:59 as its value, while
                // periods 1 to 4 store their number; GetXml writes whichever value is selected.
                ddlTime.Items.Add(new ListItem("不限时", "00:00-23:59"));
                ddlTime.Items.Add(new ListItem("时段1", "1"));
                ddlTime.Items.Add(new ListItem("时段2", "2"));
                ddlTime.Items.Add(new ListItem("时段3", "3"));
                ddlTime.Items.Add(new ListItem("时段4", "4"));
                #endregion

                #region 修改操作
                // A nonzero id switches the page to edit mode, and the click handler reads the
                // same id with GetQueryInt.
                int TaskID = CMSRequest.GetInt("id");
                if (TaskID != 0)
                {
                    TaskInfo tModel = Data.Task.Task_GetModel(TaskID);
                    if (tModel == null)
                    {
                        PrintError("错误提示", Request.UrlReferrer.ToString(), true);
                    }
                    //绑定所有数据信息
                    txbTaskName.Text = tModel.TaskName;
                    // Setting SelectedValue to a value missing from the items throws, so these
                    // lines rely on the stored numbers falling inside the ranges built above.
                    ddlDayOfMonth.SelectedValue = tModel.DayOfMonth.ToString();
                    ddlDayOfWeek.SelectedValue = tModel.DayOfWeek.ToString();
                    ddlHour.SelectedValue = tModel.Hour.ToString();
                    ddlMinute.SelectedValue = tModel.Minute.ToString();
                    rdbTaskType.SelectedValue = tModel.TaskType;
                    // Any exception from parsing or from setting ddlTime stops the remaining
                    // XML-based controls from being filled and is ignored.
                    XmlDocumentExtender XmlDoc = new XmlDocumentExtender();
                    try
                    {
                        XmlDoc.LoadXml(tModel.TaskXml);
                        System.Xml.XmlNodeList XmlNodes = XmlDoc.SelectNodes("/ServerInfo");
                        if (XmlNodes.Count > 0)
                        {
                            ddlTime.SelectedValue = XmlDoc.GetSingleNodeValue(XmlNodes[0], "time");
                            txbStartTime.Text = XmlDoc.GetSingleNodeValue(XmlNodes[0], "starttime");
                            txbEndTime.Text = XmlDoc.GetSingleNodeValue(XmlNodes[0], "endtime");
                            // For example, a stored ",3,7" becomes ",,3,7,", which matches ",3,"
                            // and ",7," but would not match a channel value of 37.
                            string Channel = "," + (string)XmlDoc.GetSingleNodeValue(XmlNodes[0], "channel") + ",";
                            foreach (ListItem li in lsbChannel.Items)
                            {
                                if (Channel.IndexOf("," + li.Value + ",") > -1)
                                {
                                    li.Selected = true;
                                }
                            }
                        }
                    }
                    catch { }

                    // BtnName drives both the heading and the button text below; in add mode it
                    // keeps the value it already had.
                    BtnName = ("Edit");
                }
                litActionName.Text = BtnName + "任务";
                lnbBtn.Text = "<span>" + BtnName + "</span>";
                #endregion
            }
        }
        //添加修改任务
        protected void lnbBtn_Click(object sender, System.EventArgs e)
        {
            int TaskID = CMSRequest.GetQueryInt("id");
            TaskInfo tModel;
            if (txbTaskName.Text.Trim() == "")
            { PrintErrorGoBack("任务名不可为空", false); }
            // A fresh TaskInfo is replaced by the stored one when editing, so an edit keeps fields
            // not set below, such as AddTime and LastTime.
            tModel = new TaskInfo();
            if (TaskID != 0)
            {
                tModel = Data.Task.Task_GetModel(TaskID);
                if (tModel == null)
                { PrintErrorGoBack("该任务不存在", false); }
            }
            if (TaskID == 0) tModel.AddTime = DateTime.Now;
            tModel.TaskName = txbTaskName.Text;
            // Utils.StrToInt turns each selected value into the number stored on the task, such as
            // -1 for the hour placeholder.
            tModel.DayOfMonth = Utils.StrToInt(ddlDayOfMonth.SelectedValue);
            tModel.DayOfWeek = Utils.StrToInt(ddlDayOfWeek.SelectedValue);
            tModel.Hour = Utils.StrToInt(ddlHour.SelectedValue);
            tModel.Minute = Utils.StrToInt(ddlMinute.SelectedValue);
            tModel.TaskType = rdbTaskType.SelectedValue;
            // TaskXml is rebuilt from the current controls on every save rather than merged with
            // the stored XML.
            tModel.TaskXml = GetXml();
            if (TaskID != 0)
            {
                if (Data.Task.Task_Update(tModel) > 0)
                {
                    // Task_Update returns a count, and only a result above zero is treated as
                    // success and triggers regeneration of the schedule configuration.
                    WebSite.Schedule.EventManager.SaveTaskToConfig();
                    PrintOk("修改任务成功", "TaskList.aspx", false);
                }
                else
                { PrintErrorGoBack("修改任务失败", false); }
            }
            else
            {
                // New tasks get LastTime 1900-1-1 and the current language and web-group ids,
                // while edits keep the values already stored.
                tModel.LastTime = Utils.StrToDateTime("1900-1-1");
                tModel.Language_Id = ManageBasePage.Get_LanguageId();
                tModel.WebGroup_Id = ManageBasePage.Get_WebGroupId();
                if (Data.Task.Task_Add(tModel) > 0)
                {
                    WebSite.Schedule.EventManager.SaveTaskToConfig();
                    PrintOk("添加任务成功", "TaskList.aspx", false);
                }
                else
                { PrintErrorGoBack("添加任务失败", false); }
            }
        }
        //获取任务XML
        protected string GetXml()
        {
            // Selecting channels 3 and 7 gives <channel>,3,7</channel> with a leading comma, which
            // the loader's comma wrapping tolerates.
            System.Text.StringBuilder strXml = new System.Text.StringBuilder();
            string Channels;
            int Time;
            strXml.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            strXml.Append("<ServerInfo>");
            Channels = "";
            foreach (ListItem li in lsbChannel.Items)
            {
                if (li.Selected == true)
                {
                    Channels = Channels + "," + li.Value;
                }
            }
            Time = Utils.StrToInt(ddlTime.SelectedValue);
            if (Time > 4 || Time < -1)
            { Time = 0; }
            strXml.Append("<channel>" + Channels + "</channel>");
            // The raw selected value is written here, for example 00:00-23:59 for the unlimited
            // option or 2 for period 2.
            strXml.Append("<time>" + ddlTime.SelectedValue + "</time>");
            // The start and end texts are converted with Utils.StrToDateTime, and string
            // concatenation writes the result in its default format for the current culture.
            strXml.Append("<starttime>" + Utils.StrToDateTime(txbStartTime.Text) + "</starttime>");
            strXml.Append("<endtime>" + Utils.StrToDateTime(txbEndTime.Text) + "</endtime>");
            strXml.Append("</ServerInfo>");
            return strXml.ToString();
        }
    }
}
