<%@ Page Inherits="System.Web.Mvc.ViewPage" %>
<p>An error occurred while processing your request.</p>
