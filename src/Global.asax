<%@ Application Inherits="CustomBindingAggregates.MvcApplication" Language="C#" %>
