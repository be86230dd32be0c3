<%@ Page Language="C#" Inherits="Plugin.Orders.Alipay.Return_Url" %>
