using System;
using System.Data;
using System.Linq;
using System.Messaging;
using Npgsql;
using FT.GenericBL;
using FT.UserBL;

namespace FT.MutualFundBL
{
    public static class AMC
    {
        /// <summary>
        /// Function to get the AMCs that accept transfer-in
        /// </summary>
        public static GenericResponse GetTransferInAMCList(string strConString)
        {
            return SqlHelper.GetResponse("GetTransferInAMCList", strConString,
                "select sAMCCode, sAMCName from tblAMC where bTransferIn order by sAMCName");
        }
        /// <summary>
        /// Function to get the client's online folios at an AMC
        /// </summary>
        public static GenericResponse GetOnlineFolioList(string strUserId, string strGroupId, string strAMCCode, string strConString)
        {
            return SqlHelper.GetResponse("GetOnlineFolioList", strConString,
                "select sClientAccountNo from tblOnlineFolio where sLoginUserId = @p0 and sGroupId = @p1 and sAMCCode = @p2 order by sClientAccountNo",
                strUserId, strGroupId, strAMCCode);
        }
    }

    public static class SchemeMaster
    {
        /// <summary>
        /// Function to get the schemes of an AMC that accept transfer-in
        /// </summary>
        public static GenericResponse GetTransferInSchemeList(string strConString, string strAMCCode)
        {
            return SqlHelper.GetResponse("GetTransferInSchemeList", strConString,
                "select nSchemeCode, sSchemeName from tblScheme where sAMCCode = @p0 and bTransferIn order by sSchemeName", strAMCCode);
        }
    }

    public static class FolioDetails
    {
        /// <summary>
        /// Function to check an existing folio: 0 when empty or free to transfer, -1 when it is an online folio of this client,
        /// -3 when a transfer-in of it was already placed at the AMC, -4 when it is an online folio of another client
        /// </summary>
        public static int ValidateFolioDetails(string strUserId, string strGroupId, string strAMCCode, string strFolioNo, string strConString)
        {
            // Only the empty string short-cuts to 0, and an empty folio is refused elsewhere with
            // MF177. Null still goes on to the query.
            if (strFolioNo == string.Empty)
            {
                return 0;
            }
            // The CASE takes the first match, so -1 wins: a folio that is this client's online
            // folio and is also already placed gives -1. Every check ignores case. The -3 check
            // covers all clients' orders at this AMC and compares against the folio after
            // ReplaceApostrophe. The other checks use the folio as given.
            DataSet dsStatus = SqlHelper.ExecuteDataset(strConString,
                "select case when exists (select 1 from tblOnlineFolio where sAMCCode = @p2 and upper(sClientAccountNo) = upper(@p3) and sLoginUserId = @p0 and sGroupId = @p1) then -1 " +
                "when exists (select 1 from tblTIOrderDetail d join tblScheme s using (nSchemeCode) where s.sAMCCode = @p2 and upper(d.sExistingFolioNo) = upper(@p4)) then -3 " +
                "when exists (select 1 from tblOnlineFolio where sAMCCode = @p2 and upper(sClientAccountNo) = upper(@p3)) then -4 else 0 end",
                strUserId, strGroupId, strAMCCode, strFolioNo, MFCommonMethods.ReplaceApostrophe(strFolioNo));
            return Convert.ToInt32(dsStatus.Tables[0].Rows[0][0]);
        }
    }

    public static class MFManager
    {
        /// <summary>
        /// Function to check that the user's exchange is one of the comma separated exchange ids; else the message code of the refusal
        /// </summary>
        public static bool IsExchangeAllowed(string strExchangeIds, string strUserExchangeId, ref string strMsgCode)
        {
            // Entries match exactly, case and spaces included. With "NSE, BSE", a user on "BSE" is
            // refused, because the entry is " BSE".
            if (strExchangeIds.Split(',').Contains(strUserExchangeId))
            {
                return true;
            }
            strMsgCode = "MF219";
            return false;
        }
        /// <summary>
        /// Function to save a transfer-in order with its rows (Code, FolioNo, Units, MergeOnline, OnlineFolioNo) in one transaction;
        /// the new form number, or the message code of the refusal, is in Messages[0]
        /// </summary>
        public static GenericResponse SaveTransferInRequest(string strConString, int nUserUniqueId, DataTable dtTIClientDetails)
        {
            GenericResponse objGenericResponse = new GenericResponse();
            string strMsgCode = dtTIClientDetails.Rows.Count == 0 ? "MF176" : null;
            // Each failing row overwrites the code, so the last bad row decides. An empty folio in
            // row 1 (MF177) and units of 0 in row 2 give MF178. Units are not checked on a row
            // whose folio is empty.
            foreach (DataRow dr in dtTIClientDetails.Rows)
            {
                decimal decUnits;
                if (dr["FolioNo"].ToString() == string.Empty)
                {
                    strMsgCode = "MF177";
                }
                else if (!decimal.TryParse(dr["Units"].ToString(), out decUnits) || decUnits <= 0)
                {
                    strMsgCode = "MF178";
                }
            }
            // All checks run before the connection opens, so a refused order writes nothing.
            if (strMsgCode != null)
            {
                objGenericResponse.Messages.Add(strMsgCode);
                return objGenericResponse;
            }
            try
            {
                using (NpgsqlConnection objCon = new NpgsqlConnection(strConString))
                {
                    objCon.Open();
                    object objFormNo;
                    // The header and its rows share one transaction. If any insert or parse
                    // throws, Commit is skipped and disposing the transaction rolls it back, so no
                    // partial order is left.
                    using (NpgsqlTransaction objTransaction = objCon.BeginTransaction())
                    {
                        objFormNo = SqlHelper.GetCommand(objCon, "insert into tblTIOrder (nUserUniqueId) values (@p0) returning nFormNo",
                            new object[] { nUserUniqueId }).ExecuteScalar();
                        foreach (DataRow dr in dtTIClientDetails.Rows)
                        {
                            // int.Parse throws on a Code or MergeOnline that is not an integer.
                            // That rolls the order back and gives MF126.
                            SqlHelper.GetCommand(objCon, "insert into tblTIOrderDetail (nFormNo, nSchemeCode, sExistingFolioNo, nExistingUnits, nMergeOnline, sOnlineFolio) values (@p0, @p1, @p2, @p3, @p4, @p5)",
                                new object[] { objFormNo, int.Parse(dr["Code"].ToString()), dr["FolioNo"].ToString(), decimal.Parse(dr["Units"].ToString()),
                                    int.Parse(dr["MergeOnline"].ToString()), dr["OnlineFolioNo"].ToString() }).ExecuteNonQuery();
                        }
                        objTransaction.Commit();
                    }
                    // The form number is reported only after Commit, and only this path sets
                    // ResponseStatus to true.
                    objGenericResponse.Messages.Add(objFormNo.ToString());
                    objGenericResponse.ResponseStatus = true;
                }
            }
            catch (Exception Ex)
            {
                ErrorLog.WriteLog("MFManager", "SaveTransferInRequest", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, Ex);
                objGenericResponse.Messages.Add("MF126");
            }
            return objGenericResponse;
        }
        /// <summary>
        /// Function to get the rows of a placed order with its time and AMC name, for the notice to the AMC
        /// </summary>
        public static GenericResponse FetchPlacedTI(string strConString, int nFormNo)
        {
            return SqlHelper.GetResponse("FetchPlacedTI", strConString,
                "select o.dtModifiedTime, d.sExistingFolioNo, a.sAMCName from tblTIOrder o join tblTIOrderDetail d using (nFormNo) " +
                "join tblScheme s using (nSchemeCode) join tblAMC a using (sAMCCode) where o.nFormNo = @p0 order by d.nDetailId", nFormNo);
        }
        /// <summary>
        /// Function to get an order by its form number: its rows in table 0, its AMC and client in table 1;
        /// an unknown form number, or another client's order unless the user is an administrator, fails with the message text in Messages[0]
        /// </summary>
        public static GenericResponse GetTransferInDetails(string strConString, string strFormNo)
        {
            int nFormNo;
            GenericResponse objGenericResponse = new GenericResponse();
            // A form number that is not an integer, such as "12a", runs no query and is judged on
            // the fresh response below.
            if (int.TryParse(strFormNo, out nFormNo))
            {
                // Table 1 has a row only when the order exists and belongs to the signed-in user,
                // or when @p1 marks an administrator. Limit 1 is needed because joining the
                // details repeats the order once per row. Table 0 is not limited by owner, so
                // access rests on table 1's count.
                objGenericResponse = SqlHelper.GetResponse("GetTransferInDetails", strConString,
                    "select nSchemeCode, sExistingFolioNo, nExistingUnits, case when nMergeOnline = 1 then 'Yes' else 'No' end as nMergeOnline, sOnlineFolio " +
                    "from tblTIOrderDetail where nFormNo = @p0 order by nDetailId; " +
                    "select s.sAMCCode, u.sLoginUserId from tblTIOrder o join tblUser u using (nUserUniqueId) join tblTIOrderDetail d using (nFormNo) " +
                    "join tblScheme s using (nSchemeCode) where o.nFormNo = @p0 and (@p1 or o.nUserUniqueId = @p2) limit 1",
                    nFormNo, GenericConfigManager.IsAdminUser, SessionManager.GetLoggedinUser.UserUniqueId);
            }
            if (objGenericResponse.ResponseStatus && objGenericResponse.ResponseDataset.Tables[1].Rows.Count > 0)
            {
                return objGenericResponse;
            }
            objGenericResponse.ResponseStatus = false;
            // This is inserted at 0 so that this text, not a code, comes ahead of any message
            // already added.
            objGenericResponse.Messages.Insert(0, MsgManager.GetMsgCodeValue("MF179"));
            return objGenericResponse;
        }
    }

    public static class MFConfigManager
    {
        public static string MF_TI_ORDER_PLACED { get { return ConfigManager.GetValue("MF_TI_ORDER_PLACED"); } }
        public static string MF_EBUZZ_MSMQ_INBOUND_PATH { get { return ConfigManager.GetValue("MF_EBUZZ_MSMQ_INBOUND_PATH"); } }
    }

    public class MsgFormats
    {
        public const string DELIMITER = "|";
        /// <summary>
        /// Function to format the notice of a placed order: its arguments in order, joined by the delimiter
        /// </summary>
        public string PlacedMsgFormat(string strMsgType, string strClientId, string strBrokerCode, string strFirstName, string strDate, string strGuardianPAN,
            string strServerTime, string strReferenceNumber, string strFromFolio, string strAMC, string strToFolio)
        {
            // The argument order is the notice layout read from the queue: eleven fields joined by
            // ten delimiters. A value holding "|" is not escaped and shifts every field after it.
            return string.Join(DELIMITER, strMsgType, strClientId, strBrokerCode, strFirstName, strDate, strGuardianPAN,
                strServerTime, strReferenceNumber, strFromFolio, strAMC, strToFolio);
        }
    }

    public static class MFCommonMethods
    {
        public static string ReplaceApostrophe(string strValue)
        {
            // Each apostrophe becomes a backtick, so "PLACED'01" gives "PLACED`01".
            return strValue.Replace("'", "`");
        }
        /// <summary>
        /// Function to send a message with its label to a message queue
        /// </summary>
        public static void WriteRequestToQueue(string strMessage, string strQueuePath, string strLabel)
        {
            using (MessageQueue objQueue = new MessageQueue(strQueuePath))
            {
                objQueue.Send(strMessage, strLabel);
            }
        }
    }
}
