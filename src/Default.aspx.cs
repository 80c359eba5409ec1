/*
 * Hosts the systematic grid control. On the first request it sets the control's transaction
 * properties from the query string, defaulting to mode 2, SIP and monthly, then binds the control
 * to the first table read from the XML file. Continue lets the control fill its properties from
 * the chosen row, keeps those values in ViewState, shows them in a label and disables the grid.
 * Modify puts the ViewState values back into the control, enables the grid and calls
 * SetModifiedDetails.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

/// <summary>
/// The example host page: binds the grid from App_Data/SchemeFrequencies.xml and the query string,
/// locks it on Continue and unlocks it on Modify.
/// </summary>
public partial class _Default : System.Web.UI.Page
{
    protected UserControls_SystematicGridUC ucSysGrid;
    protected Label lblSelected;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            DataSet dsFrequencies = new DataSet();

            ucSysGrid.TransactionMode = Request.QueryString["mode"] ?? "2";
            ucSysGrid.TransactionType = Request.QueryString["type"] ?? "SIP";
            ucSysGrid.Frequency = Request.QueryString["freq"] ?? "M";
            ucSysGrid.NoOfInstallment = Request.QueryString["inst"] ?? string.Empty;
            ucSysGrid.Amount = Request.QueryString["amt"] ?? string.Empty;
            ucSysGrid.StartingDate = Request.QueryString["date"] ?? string.Empty;
            dsFrequencies.ReadXml(Server.MapPath("~/App_Data/SchemeFrequencies.xml"));
            ucSysGrid.BindGrid(dsFrequencies.Tables[0]);
        }
        else
        {
            // Later postbacks do not rebind, so the grid is not rebuilt from the XML and the query
            // string.
            ucSysGrid.PreservGridState();
        }
    }
    protected void btnContinue_Click(object sender, EventArgs e)
    {
        ucSysGrid.SetSelectedRowValues();
        // The values go into ViewState because they have to outlast the postback that Modify
        // makes.
        ViewState["Frequency"] = ucSysGrid.Frequency;
        ViewState["NoOfInstallment"] = ucSysGrid.NoOfInstallment;
        ViewState["Amount"] = ucSysGrid.Amount;
        ViewState["StartingDate"] = ucSysGrid.StartingDate;
        // The summary is HTML-encoded because it holds text the user typed, so that text shows as
        // text in the label.
        lblSelected.Text = Server.HtmlEncode("Frequency: " + ucSysGrid.Frequency + "; Installments: " + ucSysGrid.NoOfInstallment
            + "; Amount: " + ucSysGrid.Amount + "; Start date: " + ucSysGrid.StartingDate);
        ucSysGrid.EnblDsblGrid(false);
    }
    protected void btnModify_Click(object sender, EventArgs e)
    {
        ucSysGrid.Frequency = (string)ViewState["Frequency"];
        ucSysGrid.NoOfInstallment = (string)ViewState["NoOfInstallment"];
        ucSysGrid.Amount = (string)ViewState["Amount"];
        ucSysGrid.StartingDate = (string)ViewState["StartingDate"];
        ucSysGrid.EnblDsblGrid(true);
        ucSysGrid.SetModifiedDetails();
    }
}
