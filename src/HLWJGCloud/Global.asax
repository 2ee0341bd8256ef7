<%@ Application Inherits="HLWJGCloud.MvcApplication" Language="C#" %>
