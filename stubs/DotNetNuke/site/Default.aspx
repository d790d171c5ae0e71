<%@ Page Language="C#" Inherits="DotNetNuke.UI.Skins.Skin" %>
<!DOCTYPE html>
<html>
<head><title>Module</title></head>
<body>
<form runat="server">
<asp:PlaceHolder ID="ContentPane" runat="server" />
</form>
</body>
</html>
