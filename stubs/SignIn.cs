// Stand-in for the back office's sign-in: copies the query string's pairs (userid, LastCompany,
// FinYearStart, ...) into Session, then goes on to ReturnUrl.
using System.Web;
using System.Web.SessionState;

public class SignIn : IHttpHandler, IRequiresSessionState
{
    public bool IsReusable { get { return true; } }

    public void ProcessRequest(HttpContext context)
    {
        foreach (string key in context.Request.QueryString)
            context.Session[key] = context.Request.QueryString[key];
        if (context.Request.QueryString["ReturnUrl"] != null)
            context.Response.Redirect(context.Request.QueryString["ReturnUrl"]);
        else
            context.Response.Write("Not signed in.");
    }
}
