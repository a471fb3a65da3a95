using System;
using System.Collections.Specialized;
using System.Web;
using FT.GenericBL;
using FT.UserBL;

namespace FT
{
    /// <summary>
    /// Base of the site's pages: a visitor with no signed-in user is sent to the sign-in page first
    /// </summary>
    public class BasePage : System.Web.UI.Page
    {
        protected override void OnPreInit(EventArgs e)
        {
            if (SessionManager.GetLoggedinUser == null)
            {
                Response.Redirect(ConfigManager.SIGNIN_URL + "?ReturnUrl=" + HttpUtility.UrlEncode(Request.RawUrl), true);
            }
            base.OnPreInit(e);
        }
        protected bool IsInactiveUser
        {
            get { return SessionManager.GetLoggedinUser.IsInactive; }
        }
    }

    public static class RequestManager
    {
        /// <summary>
        /// Function to get the query string of the current request, null when it has none
        /// </summary>
        public static NameValueCollection GetNameValueCollection()
        {
            NameValueCollection nvcQuery = HttpContext.Current.Request.QueryString;
            return nvcQuery.Count > 0 ? nvcQuery : null;
        }
    }
}
