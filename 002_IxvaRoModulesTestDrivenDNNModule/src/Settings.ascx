<%@ Control Language="C#" AutoEventWireup="false" Inherits="IxvaRo.Modules.TestDrivenDNNModule.Settings" %>
<%@ Register TagPrefix="dnn" Namespace="DotNetNuke.UI.UserControls" Assembly="DotNetNuke" %>
<dnn:LabelControl ID="lblTemplate" runat="server" Text="Template" />
<asp:TextBox ID="txtTemplate" runat="server" Columns="60" />
