using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Web;
using Npgsql;
using FT.UserBL;

namespace FT.GenericBL
{
    /// <summary>
    /// Result of a business layer call: its status, its data and its messages (message codes or texts)
    /// </summary>
    public class GenericResponse
    {
        public bool ResponseStatus { get; set; }
        public DataSet ResponseDataset { get; set; }
        public List<string> Messages { get; private set; }
        public GenericResponse()
        {
            Messages = new List<string>();
        }
    }

    /// <summary>
    /// Runs the queries of the business layer; the values are passed as @p0, @p1, ...
    /// </summary>
    public static class SqlHelper
    {
        public static NpgsqlCommand GetCommand(NpgsqlConnection objCon, string strSql, object[] objParams)
        {
            NpgsqlCommand objCmd = new NpgsqlCommand(strSql, objCon);
            for (int i = 0; i < objParams.Length; i++)
            {
                objCmd.Parameters.AddWithValue("p" + i, objParams[i] ?? DBNull.Value);
            }
            return objCmd;
        }
        public static DataSet ExecuteDataset(string strConString, string strSql, params object[] objParams)
        {
            DataSet dsResult = new DataSet();
            using (NpgsqlConnection objCon = new NpgsqlConnection(strConString))
            {
                new NpgsqlDataAdapter(GetCommand(objCon, strSql, objParams)).Fill(dsResult);
            }
            return dsResult;
        }
        /// <summary>
        /// Function to run a query into a GenericResponse; a failure is logged and answered with MF126
        /// </summary>
        public static GenericResponse GetResponse(string strMethod, string strConString, string strSql, params object[] objParams)
        {
            GenericResponse objGenericResponse = new GenericResponse();
            try
            {
                objGenericResponse.ResponseDataset = ExecuteDataset(strConString, strSql, objParams);
                objGenericResponse.ResponseStatus = true;
            }
            catch (Exception Ex)
            {
                ErrorLog.WriteLog("SqlHelper", strMethod, GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, Ex);
                objGenericResponse.Messages.Add("MF126");
            }
            return objGenericResponse;
        }
    }

    public static class MsgManager
    {
        /// <summary>
        /// Function to get the text of a message code from App_Data/MsgCodes.txt (lines of CODE=text)
        /// </summary>
        public static string GetMsgCodeValue(string strMsgCode)
        {
            foreach (string strLine in File.ReadLines(Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "MsgCodes.txt")))
            {
                if (strLine.StartsWith(strMsgCode + "="))
                {
                    return strLine.Substring(strMsgCode.Length + 1);
                }
            }
            return strMsgCode;
        }
    }

    public static class ErrorLog
    {
        private static readonly object objLock = new object();
        /// <summary>
        /// Function to append an error to the log file named by ERROR_LOG_FILE, with its stack trace when the status is ON
        /// </summary>
        public static void WriteLog(string strPage, string strMethod, string strStackTraceStatus, Exception Ex)
        {
            string strEntry = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strPage + " " + strMethod + ": " + Ex.Message + Environment.NewLine;
            if (strStackTraceStatus == "ON")
            {
                strEntry += Ex.StackTrace + Environment.NewLine;
            }
            lock (objLock)
            {
                File.AppendAllText(Path.Combine(HttpRuntime.AppDomainAppPath, ConfigManager.GetValue("ERROR_LOG_FILE")), strEntry);
            }
        }
    }

    public static class ConfigManager
    {
        public static string GetValue(string strKey)
        {
            return ConfigurationManager.AppSettings[strKey];
        }
        public static string XPLAZA_ACTIVE_STATUS { get { return GetValue("XPLAZA_ACTIVE_STATUS"); } }
        public static string SIGNIN_URL { get { return GetValue("SIGNIN_URL"); } }
    }

    public static class GenericConfigManager
    {
        public static string EXCEPTION_STACKTRACE_STATUS { get { return ConfigManager.GetValue("EXCEPTION_STACKTRACE_STATUS"); } }
        public static bool IsAdminUser { get { return SessionManager.GetLoggedinUser.IsAdmin; } }
    }
}
