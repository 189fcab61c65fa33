<%@ Application Inherits="myZone.MvcApplication" Language="C#" %>
