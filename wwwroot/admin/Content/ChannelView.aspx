<%@ Page Language="C#" Inherits="Web.Admin.Content.ChannelView" %>
