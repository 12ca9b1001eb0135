<%@ Application Inherits="Landevo.Platform.Web.WebApiApplication" Language="C#" %>
