<%@ WebService Language="C#" Class="PIIWebService.PIIInterface" %>
