/*
 * Builds SQL text by concatenation and runs it through DALUse.Query to read the EMR catalog tree,
 * a patient's medical-record file index, and a patient's earlier hospital visits. Every string
 * argument passes through EscapeSql before it is placed inside a quoted literal, while the numeric
 * visit ID is inserted with ToString. The methods are static and share no state.
 */
using System;
using System.Data;
using ELBEREX.EmrSysCom;
using ELBEREX.EmrSysDAL;

namespace ELBEREX.EMRVIEW
{
    class EMRViewDAL
    {
        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps the value inside its quoted literal, and null becomes
            // an empty string, so a null parent code filters on PARENT_CODE = ''.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        public static DataSet getEmrCatalog(string strParentcode)
        {
            string strSql = "SELECT a.CATALOG_CODE,a.CATALOG_NAME,a.CATALOG_TYPE,b.PARENT_CODE,b.SHOW_ORDER,b.WRITABLE_FLAG," ;
                strSql = strSql + " a.IMAGEINDEX,a.SELECTEDIMAGEINDEX,a.ONE_FILE_FLAG,a.USER_TYPE,a.MODULE_TYPE,a.MODULE_NAME, a.ARGUMENTS";
                strSql = strSql + " FROM EMR_CATALOG_DICT a,EMR_CATALOG_BY_MODULE b";
                strSql = strSql + " WHERE ( b.PARENT_CODE ='" + EscapeSql(strParentcode) + "' ) AND ";
                strSql = strSql + "  ( b.CATALOG_CODE =a.CATALOG_CODE ) AND ";
                // Rows are also limited to the current station's application name, so the same
                // parent code can yield different children on different stations.
                strSql = strSql + "  ( b.APPLICATION ='" + EscapeSql(EmrSysPubVar.getStationName()) + "' )  ";
                strSql = strSql + "   order by b.SHOW_ORDER";

            return DALUse.Query(strSql);            
        }

        public static DataSet getMrFileIndex(string strPatientID,int nVisitID,string strMrClass)
        {
            string strSql = "SELECT PATIENT_ID,VISIT_ID,FILE_NO,FILE_NAME,TOPIC,CREATOR_NAME,CREATOR_ID,";
            strSql = strSql + " CREATE_DATE_TIME,LAST_MODIFY_DATE_TIME, MR_CLASS,PRINT_FLAG,MR_CODE,FILE_FLAG,";
            strSql = strSql + " PARENT_NAME,PARENT_ID,PARENT_MODIFY_DATE_TIME,SUPPER_NAME,SUPPER_ID,SUPEER_MODIFY_DATE_TIME,";
            strSql = strSql + " HOUSEMAN,ON_DUTY_FLAG,CAPTION_DATE_TIME FROM MR_FILE_INDEX";

            strSql = strSql + "  WHERE ( PATIENT_ID ='" + EscapeSql(strPatientID) + "') AND  ";
            strSql = strSql + "  ( VISIT_ID = " + nVisitID.ToString() + " ) AND ";
            // Results are ordered by CAPTION_DATE_TIME rather than by creation time.
            strSql = strSql + " (MR_CLASS ='"+EscapeSql(strMrClass)+"')";

            strSql = strSql + " order by CAPTION_DATE_TIME";

            return DALUse.Query(strSql); 
        }

        /// <summary>
        ///根据病人ID,获取此病人的所住院次，如果以前病人老的ID
        /// 为第一次在院病人ID也将取出其以前的住院次
        /// 方便医生查看其病史。
        /// </summary>
        public static DataTable getPatientVisits(string strPatientID)
        {
            DataTable dt = new DataTable();
            DataSet ds;
            string strPatientIDSql = EscapeSql(strPatientID);

            string strSql = "SELECT b.PATIENT_ID,b.VISIT_ID,b.ADMISSION_DATE_TIME,a.DIAGNOSIS_NO,a.DIAGNOSIS_DESC ";
            strSql += " FROM final_chief_diagnosis a,PAT_VISIT b ";
            // The Oracle "(+)" outer join is on the diagnosis side, so visits with no final chief
            // diagnosis still appear, with null diagnosis columns.
            strSql += " WHERE a.PATIENT_ID (+) = b.PATIENT_ID AND a.VISIT_ID (+) = b.VISIT_ID ";
            strSql = strSql + " AND b.PATIENT_ID='" + strPatientIDSql + "'";
            // The highest VISIT_ID is excluded, leaving only earlier visits: with visits 1, 2 and
            // 3, rows come back for 1 and 2, and a patient with one visit gets none.
            strSql = strSql + "  and b.visit_id <> (select max(visit_id) from PAT_VISIT where PATIENT_ID = '" + strPatientIDSql + "')";
            ds = DALUse.Query(strSql);
            if (ds.Tables.Count > 0)
            {
                // If no earlier visits are found under this ID, the query is retried across every
                // patient ID that shares an INP_NO with this one.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    dt = ds.Tables[0];
                }
                else
                {
                    strSql = "SELECT b.PATIENT_ID,b.VISIT_ID,b.ADMISSION_DATE_TIME,a.DIAGNOSIS_NO,a.DIAGNOSIS_DESC ";
                    strSql += " FROM final_chief_diagnosis a,PAT_VISIT b ";
                    strSql += " WHERE a.PATIENT_ID (+) = b.PATIENT_ID AND a.VISIT_ID (+) = b.VISIT_ID ";
                    strSql = strSql + " AND b.PATIENT_ID in (select patient_id from pat_master_index where inp_no in (select inp_no from pat_master_index where patient_id='" + strPatientIDSql + "'))";
                    // The maximum is taken over all linked IDs together, so only the single
                    // highest visit number among them is dropped.
                    strSql = strSql + "  and b.visit_id <> (select max(visit_id) from PAT_VISIT where PATIENT_ID in (select patient_id from pat_master_index where inp_no in (select inp_no from pat_master_index where patient_id='" + strPatientIDSql + "')))";
                    ds = DALUse.Query(strSql);
                    if (ds.Tables.Count > 0)
                    {
                        dt = ds.Tables[0];
                    }
                }
            }

            // An empty table is returned if a query yields no tables, and the fallback result may
            // still have zero rows.
            return dt;
        }
    }
}
