using System;
using System.Data;
using ELBEREX.EmrSysDAL;

namespace ELBEREX.EmrSysCom
{
    public class EmrSysPubFunction
    {
        /// <summary>
        /// Reads the patient and the stay; false when there is no such stay.
        /// </summary>
        public static bool fillPatientInfo(string strPatientID, int nVisitID, ref s_pat_info sdata)
        {
            string strSql = "SELECT a.PATIENT_ID,b.VISIT_ID,a.NAME,a.INP_NO FROM PAT_MASTER_INDEX a,PAT_VISIT b";
            strSql += " WHERE a.PATIENT_ID = b.PATIENT_ID AND b.PATIENT_ID = :p0 AND b.VISIT_ID = :p1";
            DataTable dt = DALUse.Query(strSql, strPatientID, nVisitID).Tables[0];

            if (dt.Rows.Count == 0)
            {
                return false;
            }

            DataRow dr = dt.Rows[0];
            sdata.patient_id = dr["PATIENT_ID"].ToString();
            sdata.visit_id = Convert.ToInt32(dr["VISIT_ID"]);
            sdata.name = dr["NAME"].ToString();
            sdata.inp_no = dr["INP_NO"].ToString();
            return true;
        }

        /// <summary>
        /// The logged-in user's print authority; 0 when the user is unknown.
        /// </summary>
        public static int getUserAuthority()
        {
            object ob = DALUse.GetSingle("SELECT PRINT_AUTHORITY FROM USERS WHERE USER_ID = :p0", EmrSysPubVar.getUserID());

            return ob == null ? 0 : Convert.ToInt32(ob);
        }
    }
}
