/*
 * Shows a grid of frequency rows, each with a radio button, an installment-count box, an amount
 * box and a date picker, and keeps only the checked row's inputs editable. Page code sets the
 * mode, type and chosen values through the properties and then calls BindGrid, whose RowDataBound
 * handler formats each row and preselects one. SetSelectedRowValues copies the checked row back
 * into the shared string fields, and SetModifiedDetails writes those fields onto the rows again.
 * PreservGridState and EnblDsblGrid re-derive which inputs are enabled from the radio states. The
 * fields are plain instance fields, so a new control instance on each request starts them empty.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using FT.GenericBL;

public partial class UserControls_SystematicGridUC : FT.BaseUC
{
    #region Member Variables

    /// <summary>
    /// This tracks whether a data row has been selected yet during the current request.
    /// </summary>
    bool bFirstRow = true;
    /// <summary>
    /// These six fields back the public properties and are the state shared by every method below:
    /// the page sets them before binding, and SetSelectedRowValues overwrites the amount, count,
    /// frequency and date fields from the checked row.
    /// </summary>
    string strAmount = string.Empty;
    string strNoOfInstallment = string.Empty;
    string strFrequency = string.Empty;
    /// <summary>
    /// Left empty, the date picker text is not touched when a row is filled from these fields.
    /// </summary>
    string strStartingDate = string.Empty;
    /// <summary>
    /// Compared in RowDataBound with the strings "2" and "6" to choose how a row gets preselected.
    /// </summary>
    string strTransactionMode = string.Empty;
    /// <summary>
    /// Passed unchanged to the shared helpers that produce header and label texts.
    /// </summary>
    string strTransactionType = string.Empty;

    #endregion
    #region public methods

    //Preseving Grid State
    public void PreservGridState()
    {

        GridViewRow gvrDetails = null;
        TextBox txtNofInstllments = null;
        TextBox txtAmtPerInstallment = null;
        DateTimePickerUC dtpStartDate = null;
        RadioButton RbSelectfreq = null;
        ScriptManager scrpMang;

        // Refreshed on every call, so the hidden field always carries the server's current date in
        // day-month-year form.
        hidCurrentDate.Value = DateTime.Now.ToString("dd-MM-yyyy");

        if (gvSysDetails.Rows.Count > 0)
        {
            for (int count = 0; count < gvSysDetails.Rows.Count; count++)
            {
                gvrDetails = gvSysDetails.Rows[count];

                // The casts assume each data row's template holds these four controls; a missing
                // one leaves null and the next property access throws.
                RbSelectfreq = (RadioButton)gvrDetails.FindControl("rdoDefaultFreq");
                txtNofInstllments = (TextBox)gvrDetails.FindControl("txtNoOfInst");
                txtAmtPerInstallment = (TextBox)gvrDetails.FindControl("txtInstAmount");
                dtpStartDate = (DateTimePickerUC)gvrDetails.FindControl("DateTimeUC");

                // The checked row is unlocked and every other row is locked, so after a postback
                // the inputs match the radio selection again.
                if (RbSelectfreq.Checked)
                {
                    txtNofInstllments.Enabled = true;
                    txtAmtPerInstallment.Enabled = true;
                    // This date picker takes the strings Y and N for its Enabled value rather than
                    // a bool.
                    dtpStartDate.Enabled = "Y";
                    txtNofInstllments.Focus();
                    // Focus is requested both on the control and through the ScriptManager named
                    // scOE on the master page; SetFocus is called only when that lookup finds it.
                    scrpMang = (ScriptManager)this.Page.Master.FindControl("scOE");

                    if (scrpMang != null)
                    {
                        scrpMang.SetFocus(txtNofInstllments.ClientID);
                    }
                }
                else
                {
                    txtNofInstllments.Enabled = false;
                    txtAmtPerInstallment.Enabled = false;
                    dtpStartDate.Enabled = "N";
                }
            }
        }
    }
    /// <summary>
    /// DataBind raises RowDataBound for the header and each data row, so TransactionMode,
    /// TransactionType, Frequency and the value properties must be set before this call to affect
    /// labels and preselection.
    /// </summary>
    public void BindGrid(DataTable dtSIPDetails)
    {
        gvSysDetails.DataSource = dtSIPDetails;
        gvSysDetails.DataBind();
    }
    protected void gvSysDetails_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        RadioButton RbSelectfreq = null;
        TextBox txtNofInstllments = null;
        TextBox txtAmtPerInstallment = null;
        DateTimePickerUC dtpStartDate = null;
        Label lblFrequency = null;
        Label lblNofInstTxt = null;
        Label lblAmtPerInstTxt = null;
        Label lblStrtDate = null;
        Label lblNofInst = null;
        Label lblAmtPerInst = null;
        HtmlInputHidden hidFreq = null;

        try
        {
            // The header texts depend on the transaction type and go into cells 2 and 3, so the
            // grid's column order must keep those columns at those positions.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Cells[2].Text = FT.MutualFundBL.MFCommonMethods.GetNoOfInstHeaderText(strTransactionType);
                e.Row.Cells[3].Text = FT.MutualFundBL.MFCommonMethods.GetAmtperInstHeaderText(strTransactionType);
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                lblFrequency = (Label)e.Row.FindControl("lblFreq");
                hidFreq = (HtmlInputHidden)e.Row.FindControl("hidFreq");
                RbSelectfreq = (RadioButton)e.Row.FindControl("rdoDefaultFreq");
                txtNofInstllments = (TextBox)e.Row.FindControl("txtNoOfInst");
                txtAmtPerInstallment = (TextBox)e.Row.FindControl("txtInstAmount");
                dtpStartDate = (DateTimePickerUC)e.Row.FindControl("DateTimeUC");
                lblNofInstTxt = (Label)e.Row.FindControl("lblNoOfInstTxt");
                lblAmtPerInstTxt = (Label)e.Row.FindControl("lblAmtperInstTxt");
                lblStrtDate = (Label)e.Row.FindControl("lblStartDate");
                lblNofInst = (Label)e.Row.FindControl("lblNoOfInst");
                // The labels are rewritten in place from the text they received from binding, so
                // each row is formatted once per binding.
                lblNofInst.Text = FT.MutualFundBL.MFCommonMethods.FormatNoOfInstallment(lblNofInst.Text);
                lblAmtPerInst = (Label)e.Row.FindControl("lblAmtperInst");
                lblAmtPerInst.Text = FT.MutualFundBL.MFCommonMethods.FormatAmountperInstallment(lblAmtPerInst.Text);

                lblNofInstTxt.Text = FT.MutualFundBL.MFCommonMethods.GetNoOfInstLabelText(strTransactionType);
                lblAmtPerInstTxt.Text = FT.MutualFundBL.MFCommonMethods.GetAmtperInstLabelText(strTransactionType);
                lblStrtDate.Text = FT.MutualFundBL.MFCommonMethods.ConvertSchemeDatesToText(lblStrtDate.Text);
                lblFrequency.Text = FT.MutualFundBL.MFCommonMethods.GetFrequencyText(lblFrequency.Text); //Create Frequencey Text

                //Input : From DB any of the value can be default Freq.[Value 1 for Default Freq]
                //Else Method:1st row will be selected
                if (strTransactionMode == (2).ToString() || strTransactionMode == (6).ToString()) //SIP or SWP
                {
                    if (hidFreq.Value == strFrequency)
                    {
                        RbSelectfreq.Checked = true;
                        txtNofInstllments.Enabled = true;
                        txtAmtPerInstallment.Enabled = true;
                        dtpStartDate.Enabled = "Y";
                        txtNofInstllments.Focus();
                        txtNofInstllments.Text = strNoOfInstallment;
                        txtAmtPerInstallment.Text = strAmount;
                        if (strStartingDate.Length != 0)
                        {
                            dtpStartDate.Text = strStartingDate;
                        }
                    }
                }
                else //STP
                {
                    // The flag turns false after the first data row, so only that row is checked
                    // here; it is never reset, so a second BindGrid in the same request checks no
                    // row in this branch.
                    if (bFirstRow == true)
                    {
                        bFirstRow = false;
                        RbSelectfreq.Checked = true;
                        txtNofInstllments.Enabled = true;
                        txtAmtPerInstallment.Enabled = true;
                        dtpStartDate.Enabled = "Y";
                        txtNofInstllments.Focus();
                        ScriptManager scrpMang = (ScriptManager)this.Page.Master.FindControl("scOE");
                        if (scrpMang != null)
                        {
                            scrpMang.SetFocus(txtNofInstllments.ClientID);
                        }
                    }
                }
                // The client handler receives the row index plus 2 as a quoted string, e.g. row
                // index 0 renders funcSetDefaultFreq('2');.
                RbSelectfreq.Attributes.Add("onclick", "JavaScript:funcSetDefaultFreq" + "(" + "'" + (e.Row.RowIndex + 2) + "'" + ");");
            }
        }
        catch (Exception exp)
        {
            // Any exception is logged and swallowed, so binding continues with the next row and
            // the failing row may be left partly formatted.
            FT.GenericBL.ErrorLog.WriteLog("SystematicGridUC.ascx", "gvSysDetails_RowDataBound", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, exp);
        }
    }
    /// <summary>
    /// Unlike RowDataBound, this works on the rows already in the grid whatever the mode, and it
    /// also unchecks and locks every non-matching row; if strFrequency matches no row, every row
    /// ends up unchecked and locked.
    /// </summary>
    public void SetModifiedDetails()
    {
        GridViewRow gvrDetails = null;
        TextBox txtNofInstllments = null;
        TextBox txtAmtPerInstallment = null;
        DateTimePickerUC dtpStartDate = null;
        RadioButton RbSelectfreq = null;
        HtmlInputHidden hidFreq = null;

        for (int count = 0; count < gvSysDetails.Rows.Count; count++)
        {
            gvrDetails = gvSysDetails.Rows[count];

            RbSelectfreq = (RadioButton)gvrDetails.FindControl("rdoDefaultFreq");
            hidFreq = (HtmlInputHidden)gvrDetails.FindControl("hidFreq");
            txtNofInstllments = (TextBox)gvrDetails.FindControl("txtNoOfInst");
            txtAmtPerInstallment = (TextBox)gvrDetails.FindControl("txtInstAmount");
            dtpStartDate = (DateTimePickerUC)gvrDetails.FindControl("DateTimeUC");

            // The hidden value is compared without trimming, while SetSelectedRowValues stores the
            // trimmed value, so surrounding spaces in the hidden field prevent a match.
            if (hidFreq.Value == strFrequency)
            {
                RbSelectfreq.Checked = true;
                txtNofInstllments.Enabled = true;
                txtAmtPerInstallment.Enabled = true;
                dtpStartDate.Enabled = "Y";
                txtNofInstllments.Focus();
                txtNofInstllments.Text = strNoOfInstallment;
                txtAmtPerInstallment.Text = strAmount;
                if (strStartingDate.Length != 0)
                {
                    dtpStartDate.Text = strStartingDate;
                }
            }
            else
            {
                // Every other row is unchecked and locked, so the matched row is the only one left
                // active.
                RbSelectfreq.Checked = false;
                txtNofInstllments.Enabled = false;
                txtAmtPerInstallment.Enabled = false;
                dtpStartDate.Enabled = "N";
            }
        }

    }
    //Set the selected value to class level variables
    public void SetSelectedRowValues()
    {
        GridViewRow gvrDetails = null;
        TextBox txtNofInstllments = null;
        TextBox txtAmtPerInstallment = null;
        DateTimePickerUC dtpStartDate = null;
        RadioButton RbSelectfreq = null;
        HtmlInputHidden hidFreq = null;

        // The loop stops at the first checked row; if no row is checked, the four fields keep
        // whatever values they already had.
        for (int count = 0; count < gvSysDetails.Rows.Count; count++)
        {
            gvrDetails = gvSysDetails.Rows[count];

            RbSelectfreq = (RadioButton)gvrDetails.FindControl("rdoDefaultFreq");
            if (RbSelectfreq.Checked)
            {
                hidFreq = (HtmlInputHidden)gvrDetails.FindControl("hidFreq");
                txtNofInstllments = (TextBox)gvrDetails.FindControl("txtNoOfInst");
                txtAmtPerInstallment = (TextBox)gvrDetails.FindControl("txtInstAmount");
                dtpStartDate = (DateTimePickerUC)gvrDetails.FindControl("DateTimeUC");
                strFrequency = hidFreq.Value.Trim();
                strNoOfInstallment = txtNofInstllments.Text.Trim();
                // Values are trimmed before they are stored, so the properties return them without
                // surrounding whitespace.
                strStartingDate = dtpStartDate.Text.Trim();
                strAmount = txtAmtPerInstallment.Text.Trim();
                break; //Break when selected row is found.
            }
        }
    }
    /// <summary>
    /// Passing true restores the per-row state from the radio buttons and unlocks them; passing
    /// false locks every input, including the radio buttons.
    /// </summary>
    public void EnblDsblGrid(bool bEnable)
    {
        GridViewRow gvrDetails = null;
        TextBox txtNofInstllments = null;
        TextBox txtAmtPerInstallment = null;
        DateTimePickerUC dtpStartDate = null;
        RadioButton RbSelectfreq = null;

        if (gvSysDetails.Rows.Count > 0)
        {
            for (int count = 0; count < gvSysDetails.Rows.Count; count++)
            {
                gvrDetails = gvSysDetails.Rows[count];

                RbSelectfreq = (RadioButton)gvrDetails.FindControl("rdoDefaultFreq");
                txtNofInstllments = (TextBox)gvrDetails.FindControl("txtNoOfInst");
                txtAmtPerInstallment = (TextBox)gvrDetails.FindControl("txtInstAmount");
                dtpStartDate = (DateTimePickerUC)gvrDetails.FindControl("DateTimeUC");

                if (bEnable == true)
                {
                    if (RbSelectfreq.Checked)
                    {
                        txtNofInstllments.Enabled = true;
                        txtAmtPerInstallment.Enabled = true;
                        dtpStartDate.Enabled = "Y";
                    }
                    else
                    {
                        txtNofInstllments.Enabled = false;
                        txtAmtPerInstallment.Enabled = false;
                        dtpStartDate.Enabled = "N";
                    }
                    RbSelectfreq.Enabled = true;
                }
                else
                {
                    txtNofInstllments.Enabled = false;
                    txtAmtPerInstallment.Enabled = false;
                    dtpStartDate.Enabled = "N";
                    RbSelectfreq.Enabled = false;
                }
            }
        }
    }

    #endregion
    #region properties
    /// <summary>
    /// These properties read and write the fields directly with no checks; changing them after
    /// BindGrid affects rows only through SetModifiedDetails or another binding.
    /// </summary>
    public string Amount
    {
        get { return strAmount; }
        set { strAmount = value; }
    }
    public string NoOfInstallment
    {
        get { return strNoOfInstallment; }
        set { strNoOfInstallment = value; }
    }
    public string Frequency
    {
        get { return strFrequency; }
        set { strFrequency = value; }
    }
    public string StartingDate
    {
        get { return strStartingDate; }
        set { strStartingDate = value; }
    }
    public string TransactionMode
    {
        get { return strTransactionMode; }
        set { strTransactionMode = value; }
    }
    public string TransactionType
    {
        get { return strTransactionType; }
        set { strTransactionType = value; }
    }
    #endregion
}
