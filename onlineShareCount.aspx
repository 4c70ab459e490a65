<%@ Page Language="C#" Inherits="SocialShareCount.SocialShareCount" %>
<!DOCTYPE html>
<html>
<head><title>Share count</title></head>
<body>
<form id="form1" runat="server">
  <asp:TextBox ID="txtWebsite" runat="server" />
  <asp:RadioButtonList ID="rbLstSocialType" runat="server">
    <asp:ListItem Value="fb" Text="Facebook" />
    <asp:ListItem Value="tw" Text="Twitter" />
  </asp:RadioButtonList>
  <asp:Button ID="btnShareCount" runat="server" Text="Share count" OnClick="btnShareCount_Click" />
  <p><asp:Label ID="lblWebsite" runat="server" /> <asp:Label ID="lblShareCount" runat="server" /></p>
</form>
</body>
</html>
