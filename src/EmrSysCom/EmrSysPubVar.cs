using System;
using System.Configuration;
using System.IO;

namespace ELBEREX.EmrSysCom
{
    /// <summary>
    /// The workstation's settings and the state that the host's login and the current patient set.
    /// </summary>
    public class EmrSysPubVar
    {
        private static string m_strUserID = "";
        private static string m_strUserPwd = "";
        private static s_pat_info m_curPatientInfo;

        public static string getStationName()
        {
            return ConfigurationManager.AppSettings["StationName"] ?? "";
        }

        public static void setUserID(string strUserID)
        {
            m_strUserID = strUserID;
        }

        public static string getUserID()
        {
            return m_strUserID;
        }

        public static void setUserPwd(string strUserPwd)
        {
            m_strUserPwd = strUserPwd;
        }

        public static string getUserPwd()
        {
            return m_strUserPwd;
        }

        public static string getComputerName()
        {
            return Environment.MachineName;
        }

        public static void setCurPatientInfo(s_pat_info sdata)
        {
            m_curPatientInfo = sdata;
        }

        public static string getCurPatientInpNo()
        {
            return m_curPatientInfo.inp_no ?? "";
        }

        /// <summary>
        /// The one local file that the archive writes a record into and the pad reads it from.
        /// </summary>
        public static string getTempFileFullName()
        {
            return Path.Combine(Path.GetTempPath(), "EMRVIEW_MR_FILE.tmp");
        }
    }
}
