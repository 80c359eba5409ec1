<%@ Control Language="C#" Inherits="UserControls_SystematicGridUC" %>
<%@ Register Src="~/UserControls/DateTimePickerUC.ascx" TagPrefix="uc" TagName="DateTimePicker" %>
<input type="hidden" id="hidCurrentDate" runat="server" />
<asp:GridView ID="gvSysDetails" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvSysDetails_RowDataBound">
    <Columns>
        <asp:TemplateField HeaderText="Select">
            <ItemTemplate>
                <asp:RadioButton ID="rdoDefaultFreq" runat="server" />
            </ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Frequency">
            <ItemTemplate>
                <asp:Label ID="lblFreq" runat="server" Text='<%# Eval("Frequency") %>' />
                <input type="hidden" id="hidFreq" runat="server" value='<%# Eval("Frequency") %>' />
            </ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
            <ItemTemplate>
                <asp:Label ID="lblNoOfInstTxt" runat="server" /><asp:Label ID="lblNoOfInst" runat="server" Text='<%# Eval("MinInstallments") %>' /><br />
                <asp:TextBox ID="txtNoOfInst" runat="server" Enabled="false" MaxLength="4" />
            </ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
            <ItemTemplate>
                <asp:Label ID="lblAmtperInstTxt" runat="server" /><asp:Label ID="lblAmtperInst" runat="server" Text='<%# Eval("MinAmount") %>' /><br />
                <asp:TextBox ID="txtInstAmount" runat="server" Enabled="false" MaxLength="12" />
            </ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Start Date">
            <ItemTemplate>
                Dates: <asp:Label ID="lblStartDate" runat="server" Text='<%# Eval("SchemeDates") %>' /><br />
                <uc:DateTimePicker ID="DateTimeUC" runat="server" Enabled="N" />
            </ItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
<script type="text/javascript">
    //strRow is the clicked row's number in the grid's table, the header being 1: only that row stays
    //checked, with its inputs enabled and every other row's disabled.
    function funcSetDefaultFreq(strRow)
    {
        var tblGrid = document.getElementById('<%= gvSysDetails.ClientID %>');
        for (var iRow = 1; iRow < tblGrid.rows.length; iRow++)
        {
            var bSelected = (iRow == parseInt(strRow, 10) - 1);
            var inputs = tblGrid.rows[iRow].getElementsByTagName('input');
            for (var count = 0; count < inputs.length; count++)
            {
                if (inputs[count].type == 'radio')
                {
                    inputs[count].checked = bSelected;
                }
                else if (inputs[count].type == 'text')
                {
                    inputs[count].disabled = !bSelected;
                }
            }
        }
    }
</script>
