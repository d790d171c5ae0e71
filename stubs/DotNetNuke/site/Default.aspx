<%@ Page Language="C#" Inherits="DotNetNuke.UI.Skins.Skin" %>
<%-- Stand-in for the DotNetNuke host's page: shows one module instance. --%>
<!DOCTYPE html>
<html>
<head><title>Module</title></head>
<body>
<form runat="server">
<asp:PlaceHolder ID="ContentPane" runat="server" />
</form>
</body>
</html>
