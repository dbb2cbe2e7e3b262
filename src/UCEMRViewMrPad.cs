/*
 * Extends the editing pad to show and save one record file for a patient visit. setMrFileInfo
 * stores the file info and resets the open flag when the file name changes. open_mr_file skips
 * reloading a file it has already opened; otherwise it loads the shared temp file and marks it
 * open. save_mr_file checks for another user's open-for-edit entry and for a newer modification
 * time before it writes the pad back to the temp file and hands it to the archive adapter.
 * SetPatientInfo must run before saving, because both queries filter on the patient ID and visit
 * number it stores.
 */
using System;
using System.Data;
using ELBEREX.EmrSysCom;
using ELBEREX.EmrSysDAL;
using System.Windows.Forms;
using ELBEREX.EMREdit;
using ELBEREX.EmrSysUserCtl;
using ELBEREX.EmrSysAdaper;

namespace ELBEREX.EMRVIEW
{
    public class UCEMRViewMrPad   : UCEMRPad30
    {
        /// <summary>
        /// mu_file_info and mb_file_is_open are shared state: the open flag is true only while the
        /// pad holds the file named in mu_file_info.
        /// </summary>
        private mr_file_info mu_file_info;
        private bool mb_file_is_open;
        /// <summary>
        /// Records of these two classes are scrolled to their own title field after opening.
        /// </summary>
        private const string CASE_DETAIL = "AC";
        private const string CASE_NURSE_CASE = "AI";
        private string m_strPatientID = "";
        private int m_nVisitID;
        private System.ComponentModel.IContainer components;

        public UCEMRViewMrPad()
        {
            InitializeComponent();
        }

        public void SetPatientInfo(string strPatientID,int nVisitID)
        {
            m_strPatientID = strPatientID;
            m_nVisitID = nVisitID;
        }

        public void setMrFileInfo(mr_file_info sdata)
        {
            // Another file's info: its file is not loaded yet, so the next open loads it.
            if (sdata.file_name != mu_file_info.file_name)
            {
                mb_file_is_open = false;
            }
            mu_file_info = sdata;
        }

        public mr_file_info getMrFileInfo()
        {
            return mu_file_info;
        }

        public bool open_mr_file(string strFileName)
        {
            // For the same file already open, nothing is reloaded; only the two classes above are
            // scrolled again.
            if ((mu_file_info.file_name == strFileName) && mb_file_is_open)
            {
                if (mu_file_info.mr_class != CASE_DETAIL && mu_file_info.mr_class != CASE_NURSE_CASE)
                {
                    return true;
                }
                this.case_ensure_visible_title();
                return true;
            }

            this.PadCleanPadDocumentMircoFieldElemValue();

            
            EMREdit.EMREditMrPadByHospital.updatePadMicroField(this, false);

            // The same temp file path is opened whatever strFileName is; the name is only compared
            // with the stored file info.
            if (PadOpenFile(EmrSysPubVar.getTempFileFullName()))
            {
                PadSetDocumentMode(2);
                PadShowToolbar(false);
                this.case_ensure_visible_title();

            }
            else
            {
                MessageBox.Show("打开不可识别格式的文件!", "错误信息");
                return false;
            }
            // The flag is set only after a successful open; a failed open returns false and leaves
            // the flag unchanged.
            mb_file_is_open = true;
            return true;
        }

        private void case_ensure_visible_title()
        {
            // 跳转到病程文件最顶行
            if (mu_file_info.mr_class == CASE_DETAIL || mu_file_info.mr_class == CASE_NURSE_CASE)
            {
                if (mu_file_info.file_name == "")
                {
                    return;
                }

                // The title field name is the text plus the file number, so file 7 is searched as
                // "病程记录7".
                if (PadFindField("病程记录" + mu_file_info.file_no.ToString(), 1,3,true))
                {
                    PadEnsureVisibleTopLine();
                }
            }
        }

        private static string sqlText(string value)
        {
            // Doubles each single quote so the value stays inside its SQL literal, for example
            // O'Neil becomes O''Neil; null becomes "".
            return value == null ? "" : value.Replace("'", "''");
        }

        public int save_mr_file()
        {
            // The first check looks for rows for this file with OPER_TYPE above 0 that belong to
            // any other user, or to this user on another computer; if one is found, save is
            // refused and 0 is returned.
            string strSql = "SELECT DEPT_NAME,USER_NAME,USER_ID,COMPUTER FROM MR_FILE_OPEN ";
            strSql += " WHERE (PATIENT_ID ='" + sqlText(m_strPatientID) + "') and ";
            strSql += " (VISIT_ID =" + m_nVisitID.ToString() + ") AND ";
            strSql += " (FILE_NAME  ='" + sqlText(mu_file_info.file_name) + "') AND (OPER_TYPE >0) AND";
            

            strSql += " (NOT (USER_ID = '" + sqlText(EmrSysPubVar.getUserID()) + "' AND COMPUTER='" + sqlText(EmrSysPubVar.getComputerName()) + "'))";
            DataSet result = DALUse.Query(strSql);

            if (result.Tables.Count > 0)
            {
                DataTable dt = result.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    DataRow drDataRow = dt.Rows[0];
                    if (drDataRow["USER_NAME"] != null)
                    {
                        MessageBox.Show("该文件已经由：" + drDataRow["USER_ID"].ToString() + drDataRow["USER_NAME"].ToString() + "(" + drDataRow["DEPT_NAME"].ToString() + ")编辑中!所使用电脑：" + drDataRow["COMPUTER"].ToString());
                        return 0;
                    }
                }
            }

            // The second check counts index rows for this file changed after the time stored in
            // the file info; a count above 0 also returns 0 without saving.
            strSql = "select count(*) as totalCount from MR_FILE_INDEX where ";
            strSql += " PATIENT_ID='" + sqlText(m_strPatientID) + "' ";
            strSql += " AND VISIT_ID=" + m_nVisitID.ToString();
            strSql += " AND FILE_NO=" + mu_file_info.file_no.ToString();
            strSql += " AND LAST_MODIFY_DATE_TIME> to_date('" + mu_file_info.last_modify_date_time.ToString() + "','YYYY-MM-DD HH24:MI:SS')";
            object ob = DALUse.GetSingle(strSql);

            if (ob != null && ob.ToString().Length > 0 && Convert.ToInt32(ob.ToString()) > 0)
            {
                MessageBox.Show("你目前得文件已经被临床修改过，请关闭后，重新打开!");
                return 0;
            }

            // Results: 0 means the save was blocked by a check, -1 means the local write or the
            // upload failed, and 1 means the file was stored.
            if (!this.PadFileSaveAs(EmrSysPubVar.getTempFileFullName(), 0, 0))
            {
                MessageBox.Show("保存文件出错。");
                return -1;
            }

            // The adapter receives 0, the file name and the patient ID, in that order.
            object[] pa = new object[3];
            pa[0] = 0;
            pa[1] = mu_file_info.file_name;
            pa[2] = m_strPatientID;

            if (!EMRArchiveAdaperUse.storageEmrFile(pa))
            {
                MessageBox.Show("将病历文件保存回服务器出错!");
                return -1;
            }
            return 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        
    }
}
