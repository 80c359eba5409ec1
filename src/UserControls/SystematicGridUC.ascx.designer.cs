#pragma warning disable 1591

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using FT.GenericBL;

public partial class UserControls_SystematicGridUC {

    protected global::System.Web.UI.WebControls.GridView gvSysDetails;

    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentDate;

    /// <summary>
    /// The profile comes from the current request context and is cast to DefaultProfile.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
