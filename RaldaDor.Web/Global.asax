<%@ Application Codebehind="Global.asax.cs" Inherits="RaldaDor.Web.MvcApplication" Language="C#" %>
