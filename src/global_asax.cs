namespace ASP
{
    /// <summary>
    /// The application class that the generated partials' ApplicationInstance names. No Global.asax
    /// inherits it: Mono generates its own ASP.global_asax from one.
    /// </summary>
    public class global_asax : System.Web.HttpApplication
    {
    }
}
