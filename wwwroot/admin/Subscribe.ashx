<%@ WebHandler Language="C#" Class="Web.Admin.Subscribe" %>
