/*
 * Reads the signed-in user from the session, gives the configured connection strings, and loads a
 * member's name and address. Member keeps its connection string from the constructor; GetMember
 * runs one parameterized query through SqlHelper.GetResponse and copies the first matching row
 * into its properties, which stay null until such a call succeeds.
 */
using System.Configuration;
using System.Data;
using System.Web;
using FT.GenericBL;

namespace FT.UserBL
{
    /// <summary>
    /// The signed-in user, as the sign-in service keeps it in the session
    /// </summary>
    public class LoggedinUser
    {
        public int UserUniqueId { get; set; }
        public string UserId { get; set; }
        public string GroupId { get; set; }
        public string UserMFExchangeId { get; set; }
        public bool IsInactive { get; set; }
        public bool IsAdmin { get; set; }
        /// <summary>
        /// Created in the constructor, so a new LoggedinUser never has a null UserInfo.
        /// </summary>
        public UserInfo UserInfo { get; private set; }
        public LoggedinUser()
        {
            UserInfo = new UserInfo();
        }
    }

    public class UserInfo
    {
        /// <summary>
        /// Read from configuration on each access; a missing entry makes the indexer return null
        /// and this line throw.
        /// </summary>
        public string MFConString { get { return ConfigurationManager.ConnectionStrings["MFConString"].ConnectionString; } }
        public string WEBADMINConString { get { return ConfigurationManager.ConnectionStrings["WEBADMINConString"].ConnectionString; } }
    }

    public static class SessionManager
    {
        public const string LOGGEDIN_USER = "LoggedinUser";
        public static LoggedinUser GetLoggedinUser
        {
            // The "as" cast yields null when the session has no entry or holds another type, which
            // is what BasePage tests to redirect to sign-in.
            get { return HttpContext.Current.Session[LOGGEDIN_USER] as LoggedinUser; }
        }
    }

    /// <summary>
    /// A broker member of the site, with its name and address
    /// </summary>
    public class Member
    {
        private string strConString;
        public string MemberName { get; private set; }
        public string Address1 { get; private set; }
        public string Address2 { get; private set; }
        public string Address3 { get; private set; }
        public Member(string strConString)
        {
            this.strConString = strConString;
        }
        /// <summary>
        /// Function to get the member of a group id; an empty group id means the site's own member
        /// </summary>
        public GenericResponse GetMember(string strGroupId)
        {
            // With "" the query matches rows where bSiteMember is true; a null group id is sent as
            // DBNull, so no row matches.
            GenericResponse objGenericResponse = SqlHelper.GetResponse("GetMember", strConString,
                "select sMemberName, sAddress1, sAddress2, sAddress3 from tblMember where sGroupId = @p0 or (@p0 = '' and bSiteMember)", strGroupId);
            if (objGenericResponse.ResponseStatus && objGenericResponse.ResponseDataset.Tables[0].Rows.Count > 0)
            {
                DataRow drMember = objGenericResponse.ResponseDataset.Tables[0].Rows[0];
                MemberName = drMember["sMemberName"].ToString();
                Address1 = drMember["sAddress1"].ToString();
                Address2 = drMember["sAddress2"].ToString();
                Address3 = drMember["sAddress3"].ToString();
            }
            else
            {
                // An empty result adds no message, unlike a query failure, which carries MF126.
                objGenericResponse.ResponseStatus = false;
            }
            return objGenericResponse;
        }
    }
}
