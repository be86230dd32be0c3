<%@ Page Language="C#" Inherits="Plugin.Orders.Tenpay.Return_Url" %>
