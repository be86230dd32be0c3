<%@ Page Language="C#" ContentType="text/html; charset=utf-8" %>
<%-- 前台附件下载的替身（前台不在本项目中）：正文里的附件链接 /download.aspx?id=编号（FilterDownFiles 所写）按编号转到文件表中该附件的路径 --%>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        Entity.FilesInfo file = Data.Files.Files_GetModel(Common.CMSRequest.GetQueryInt("id"));
        if (file == null)
        {
            Response.Write("附件不存在！");
            return;
        }
        Response.Redirect(file.FilePath);
    }
</script>
