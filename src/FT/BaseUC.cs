namespace FT
{
    /// <summary>
    /// The base class of the project's user controls.
    /// </summary>
    public class BaseUC : System.Web.UI.UserControl
    {
    }
}
