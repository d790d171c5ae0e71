<%@ Control Language="C#" AutoEventWireup="false" Inherits="IxvaRo.Modules.TestDrivenDNNModule.ViewTestDrivenDNNModule" %>
<asp:DataList ID="lstContent" runat="server">
    <ItemTemplate>
        <asp:HyperLink runat="server" Text="Edit" Visible="<%# Model.IsEditable %>"
            NavigateUrl='<%# ModuleContext.EditUrl("ItemId", Eval("ItemId").ToString()) %>' />
        <%# Eval("DisplayContent") %>
    </ItemTemplate>
</asp:DataList>
