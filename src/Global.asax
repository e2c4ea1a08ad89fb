<%@ Application Codebehind="Global.asax.cs" Inherits="Bhv.Api.WebApiApplication" Language="C#" %>
