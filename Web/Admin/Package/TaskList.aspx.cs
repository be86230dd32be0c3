/*
 * Lists the current web group's scheduled tasks in a paged admin grid. For each row it renders the
 * task's schedule, its last run and its next run date. Page_Init checks view permission before
 * anything loads. On the first request, Page_Load sets the default sort, counts the matching rows
 * so the pager can size itself, then fetches the current page and binds it to replist. Binding
 * each row fires replist_ItemDataBound, which reads the row's TaskInfo, fills three literals and
 * works out the next run from the current clock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Data;
using Entity;

namespace Web.Admin.Package
{
    public class TaskList : ManageBasePage
    {
        protected Literal litPage;
        /// <summary>
        /// Repeater whose item template must contain the literals litStatus, litLastTime and
        /// litTime, because the bind handler casts each FindControl result to Literal.
        /// </summary>
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower(Common.DTEnums.ActionEnum.View.ToString()); //检查权限
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Everything below runs only on the first request; a postback neither requeries nor
            // rebinds the list.
            if (!Page.IsPostBack)
            {
                // Only when no sort column is set does it fall back to newest ID first; an
                // existing sort column keeps whatever sort direction came with it.
                if (Common.Utils.StrIsNullOrEmpty(GetOrderBy))
                {
                    GetOrderSort = "Desc";
                    GetOrderBy = "ID";//默认排序
                }
                // The same filter feeds both the count and the page query, so the total and the
                // rows shown refer to the same set of tasks.
                string strWhere = "WebGroup_Id=" + Get_WebGroupId();
                // The total is fetched before the page because the page query and the pager markup
                // both take Itemcount as input.
                pager.Itemcount = Data.Task.Task_SearchCount(strWhere);
                IList<TaskInfo> list = Data.Task.Task_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, strWhere, GetOrderBy, GetOrderSort);
                replist.DataSource = list;
                replist.DataBind();
                litPage.Text = pager.AdminPageList;
            }
        }

        #region 模板事件====================================

        //数据绑定
        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            Literal lt = null;

            switch (e.Item.ItemType)
            {
                // Header, footer and separator items carry no data item, so only these two item
                // types are handled.
                case ListItemType.Item:
                case ListItemType.AlternatingItem:
                    TaskInfo model = (TaskInfo)e.Item.DataItem;

                    //执行周期
                    lt = (Literal)e.Item.FindControl("litStatus");
                    // DayOfWeek 7 marks a task that is not weekly; DayOfMonth 0 then marks a daily
                    // task and any other value a monthly one. The same three-way split drives the
                    // next-run calculation below.
                    if (model.DayOfWeek != 7)
                    {
                        lt.Text = "每周" + model.DayOfWeek;
                    }
                    else if (model.DayOfMonth == 0)
                    {
                        lt.Text = "每天";
                    }
                    else
                    {
                        lt.Text = "每月" + model.DayOfMonth + "号";
                    }
                    // Hour -1 means the task runs every hour at the given minute; for example
                    // daily, Hour -1, Minute 30 gives "每天 每时 30分".
                    lt.Text = lt.Text + " " + (model.Hour != -1 ? model.Hour.ToString() : "每") + "时";
                    lt.Text = lt.Text + " " + model.Minute + "分";

                    //最后运行时间
                    lt = (Literal)e.Item.FindControl("litLastTime");
                    // A last run on or before 1900-01-01 is treated as never run.
                    if (model.LastTime <= Common.Utils.StrToDateTime("1900-01-01 00:00:00"))
                    {
                        lt.Text = "未执行";
                    }
                    else
                    {
                        lt.Text = model.LastTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    //下一次执行时间
                    lt = (Literal)e.Item.FindControl("litTime");
                    DateTime f_dt = DateTime.Now;
                    // Casting System.DayOfWeek gives Sunday 0 through Saturday 6, the scale the
                    // stored DayOfWeek is compared against.
                    int _week = (int)(f_dt.DayOfWeek);
                    // Day of the current month, used only by the monthly branch.
                    int w = DateTime.Now.Day;
                    // When the task runs every hour but its next run falls on a later day, it is
                    // placed at hour 0 of that day.
                    string hour = model.Hour != -1 ? model.Hour.ToString() : "00";

                    if (model.DayOfWeek != 7)
                    {
                        //周
                        if (_week > model.DayOfWeek)
                        {
                            //计算下一次执行时间
                            f_dt = f_dt.AddDays(7 - (_week - model.DayOfWeek));
                            // This week's day has already passed, so jump to next week: today
                            // Friday (5) with target Tuesday (2) adds 7 - 3 = 4 days.
                            f_dt = Common.Utils.StrToDateTime(f_dt.ToString("yyyy-MM-dd") + " " + hour + ":" + model.Minute + ":00");
                        }
                        else if (_week != model.DayOfWeek)
                        {
                            // The target day is still ahead this week: today Monday (1) with
                            // target Thursday (4) adds 3 days.
                            f_dt = f_dt.AddDays(Math.Abs(model.DayOfWeek - _week));
                            f_dt = Common.Utils.StrToDateTime(f_dt.ToString("yyyy-MM-dd") + " " + hour + ":" + model.Minute + ":00");
                        }
                        else
                        {
                            //当天
                            if (model.Hour == -1)
                            {
                                // A minute equal to the current one counts as passed, so the run
                                // rolls to the next hour; at 23:xx this moves the date to
                                // tomorrow.
                                if (model.Minute <= f_dt.Minute)//下一个单位
                                {
                                    f_dt = f_dt.AddHours(1);
                                }
                                f_dt = Common.Utils.StrToDateTime(f_dt.ToString("yyyy-MM-dd") + " " + f_dt.Hour + ":" + model.Minute + ":00");
                            }
                            else
                            {
                                // Today's run time has passed or equals now, so the next run is
                                // the same weekday a week later.
                                if (model.Hour < f_dt.Hour || (model.Hour == f_dt.Hour && model.Minute <= f_dt.Minute))
                                {
                                    f_dt = f_dt.AddDays(7);
                                }
                                f_dt = Common.Utils.StrToDateTime(f_dt.ToString("yyyy-MM-dd") + " " + model.Hour + ":" + model.Minute + ":00");
                            }
                        }
                    }
                    else if (model.DayOfMonth == 0)
                    {
                        //天
                        if (model.Hour == -1)
                        {
                            //间隔多少分钟
                            if (model.Minute <= f_dt.Minute)
                            {
                                f_dt = f_dt.AddHours(1);
                            }
                            f_dt = Common.Utils.StrToDateTime(f_dt.ToString("yyyy-MM-dd") + " " + f_dt.Hour + ":" + model.Minute + ":00");
                        }
                        else
                        {
                            // For example, at 14:20 a task set for 09:00 moves to tomorrow, while
                            // one set for 14:30 stays today.
                            if (model.Hour < f_dt.Hour || (model.Hour == f_dt.Hour && model.Minute <= f_dt.Minute))
                            {
                                f_dt = f_dt.AddDays(1);
                            }
                            f_dt = Common.Utils.StrToDateTime(f_dt.ToString("yyyy-MM-dd") + " " + model.Hour + ":" + model.Minute + ":00");
                        }
                    }
                    else
                    {
                        //月
                        if (w > model.DayOfMonth)
                        {
                            //计算下个月时间
                            f_dt = f_dt.AddMonths(1);
                            // The day has already passed this month: on the 20th, a task set for
                            // the 5th runs on the 5th of next month.
                            f_dt = Common.Utils.StrToDateTime(f_dt.ToString("yyyy-MM") + "-" + model.DayOfMonth + " " + hour + ":" + model.Minute + ":00");
                        }
                        else if (w != model.DayOfMonth)
                        {
                            DateTime nextMonth = DateTime.Now;
                            // Days above 31 are capped on the model object itself, so the TaskInfo
                            // bound to this row is changed too.
                            if (model.DayOfMonth > 31)
                            {
                                model.DayOfMonth = 31;
                            }
                            // If this month is too short for the target day, move forward until a
                            // month has enough days: a target of 31 seen in April moves to May.
                            if (model.DayOfMonth > DateTime.DaysInMonth(nextMonth.Year, nextMonth.Month))
                            {
                                nextMonth = nextMonth.AddMonths(1);
                                while (model.DayOfMonth > DateTime.DaysInMonth(nextMonth.Year, nextMonth.Month))
                                {
                                    nextMonth = nextMonth.AddMonths(1);
                                }
                            }
                            f_dt = Common.Utils.StrToDateTime(nextMonth.ToString("yyyy-MM") + "-" + model.DayOfMonth + " " + hour + ":" + model.Minute + ":00");
                        }
                        else
                        {
                            //同一天
                            if (model.Hour == -1)
                            {
                                if (model.Minute <= f_dt.Minute)
                                {
                                    f_dt = f_dt.AddHours(1);
                                }
                                f_dt = Common.Utils.StrToDateTime(f_dt.ToString("yyyy-MM-dd") + " " + f_dt.Hour + ":" + model.Minute + ":00");
                            }
                            else
                            {
                                if (model.Hour < f_dt.Hour || (model.Hour == f_dt.Hour && model.Minute <= f_dt.Minute))
                                {
                                    // It is the target day but the time has passed, so the run
                                    // moves to the same day next month.
                                    f_dt = f_dt.AddMonths(1);
                                }
                                f_dt = Common.Utils.StrToDateTime(f_dt.ToString("yyyy-MM-dd") + " " + model.Hour + ":" + model.Minute + ":00");
                            }
                        }
                    }
                    // Only the date part is shown, so the computed time matters only where it
                    // pushes the run onto another day.
                    lt.Text = f_dt.ToString("yyyy-MM-dd");
                    break;
            }
        }
        #endregion
    }
}
