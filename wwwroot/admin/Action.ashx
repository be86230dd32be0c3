<%@ WebHandler Language="C#" Class="Web.Admin.Action" %>
