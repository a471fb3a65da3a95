// STAND-IN for the site's sign-in service, which this program does not rebuild: a form with one field,
// the client id. It finds that user's row, keeps the user in the session and returns to the page that
// sent the visitor. There is no password. It is compiled into the site and served as /SignIn.axd.
using System.Data;
using System.Web;
using System.Web.SessionState;
using FT.GenericBL;
using FT.UserBL;

namespace Stubs
{
    public class SignInHandler : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            string strReturnUrl = context.Request.QueryString["ReturnUrl"] ?? "/MF/frmTransferInOrder.aspx";
            string strMessage = "";
            if (context.Request.HttpMethod == "POST")
            {
                LoggedinUser objUser = new LoggedinUser();
                DataTable dtUser = SqlHelper.ExecuteDataset(objUser.UserInfo.MFConString,
                    "select nUserUniqueId, sLoginUserId, sGroupId, sMFExchangeId, bActive, bAdmin from tblUser where sLoginUserId = @p0",
                    (context.Request.Form["ClientId"] ?? "").Trim()).Tables[0];
                if (dtUser.Rows.Count > 0)
                {
                    DataRow drUser = dtUser.Rows[0];
                    objUser.UserUniqueId = (int)drUser["nUserUniqueId"];
                    objUser.UserId = drUser["sLoginUserId"].ToString();
                    objUser.GroupId = drUser["sGroupId"].ToString();
                    objUser.UserMFExchangeId = drUser["sMFExchangeId"].ToString();
                    objUser.IsInactive = !(bool)drUser["bActive"];
                    objUser.IsAdmin = (bool)drUser["bAdmin"];
                    context.Session[SessionManager.LOGGEDIN_USER] = objUser;
                    context.Response.Redirect(strReturnUrl, false);
                    return;
                }
                strMessage = "<p>Unknown client id.</p>";
            }
            context.Response.ContentType = "text/html";
            context.Response.Write("<!DOCTYPE html><html><head><title>Sign in</title></head><body><h3>Sign in (stand-in)</h3>" + strMessage +
                "<form method=\"post\">Client Id <input name=\"ClientId\" /> <input type=\"submit\" value=\"Sign in\" /></form></body></html>");
        }
    }
}
