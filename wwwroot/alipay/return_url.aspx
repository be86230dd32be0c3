<%@ Page Language="C#" ContentType="text/html; charset=utf-8" Inherits="Plugin.Orders.Alipay.Return_Url" %>
