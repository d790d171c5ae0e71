<%@ Control Language="C#" AutoEventWireup="false" Inherits="IxvaRo.Modules.TestDrivenDNNModule.EditTestDrivenDNNModule" %>
<%@ Register TagPrefix="dnn" Namespace="DotNetNuke.UI.UserControls" Assembly="DotNetNuke" %>
<dnn:LabelControl ID="lblContent" runat="server" Text="Content" />
<dnn:TextEditor ID="txtContent" runat="server" Columns="60" Rows="5" Text="<%# Model.Item.Content %>" />
<asp:RequiredFieldValidator ID="valContent" runat="server" ControlToValidate="txtContent" Display="Dynamic" ErrorMessage="Content is required." />
<p>
    <asp:LinkButton ID="cmdUpdate" runat="server" Text="Update" />
    <asp:LinkButton ID="cmdCancel" runat="server" Text="Cancel" CausesValidation="false" />
    <asp:LinkButton ID="cmdDelete" runat="server" Text="Delete" CausesValidation="false" />
</p>
<dnn:ModuleAuditControl ID="ctlAudit" runat="server" CreatedByUser="<%# Model.Item.CreatedByUserName %>" CreatedDate="<%# Model.Item.CreatedDate %>" />
