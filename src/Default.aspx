<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="_Default" %>
<%@ Register Src="~/UserControls/SystematicGridUC.ascx" TagPrefix="uc" TagName="SystematicGrid" %>
<asp:Content ContentPlaceHolderID="cphMain" runat="server">
    <uc:SystematicGrid ID="ucSysGrid" runat="server" />
    <asp:Button ID="btnContinue" runat="server" Text="Continue" OnClick="btnContinue_Click" />
    <asp:Button ID="btnModify" runat="server" Text="Modify" OnClick="btnModify_Click" />
    <p><asp:Label ID="lblSelected" runat="server" /></p>
</asp:Content>
