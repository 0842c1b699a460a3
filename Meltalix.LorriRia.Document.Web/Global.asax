<%@ Application Inherits="Meltalix.LorriRia.Document.Web.WebApiApplication" Language="C#" %>
