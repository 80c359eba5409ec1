using System.Web.UI.WebControls;

public partial class DateTimePickerUC : FT.BaseUC
{
    protected TextBox txtDate;

    #region properties
    //The date as dd-MM-yyyy
    public string Text
    {
        get { return txtDate.Text; }
        set { txtDate.Text = value; }
    }
    //"Y" enables the date box, "N" disables it
    public string Enabled
    {
        get { return txtDate.Enabled ? "Y" : "N"; }
        set { txtDate.Enabled = (value == "Y"); }
    }
    #endregion
}
