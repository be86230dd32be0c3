<%@ Page Language="C#" Inherits="Web.Admin.Sys.Upgrade" MasterPageFile="../MasterPage.master" %>
