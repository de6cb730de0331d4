<%@ Page Language="C#" Inherits="Captcha" %>
