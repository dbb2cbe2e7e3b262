/*
 * The caller sets the patient id, shows the dialog modally and reads getPatientInfo afterwards.
 * Load fills the grid from PAT_VISIT for that id; OK takes the selected row's visit number and
 * closes only when fillPatientInfo finds that stay.
 */
using System;
using System.Windows.Forms;
using ELBEREX.EmrSysCom;
using ELBEREX.EmrSysDAL;

namespace ELBEREX.EmrSysUserCtl
{
    /// <summary>
    /// Lists the stays of one patient; OK takes the selected stay, Cancel changes nothing.
    /// </summary>
    public class frmPatientVisitSel : Form
    {
        private string m_strPatientID;
        private s_pat_info m_patInfo;
        private DataGridView dgvVisits;

        public frmPatientVisitSel()
        {
            dgvVisits = new DataGridView();
            dgvVisits.Dock = DockStyle.Fill;
            dgvVisits.ReadOnly = true;
            dgvVisits.AllowUserToAddRows = false;
            dgvVisits.RowHeadersVisible = false;
            dgvVisits.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvVisits.MultiSelect = false;

            Button btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.Text = "确定";
            btnOK.Dock = DockStyle.Bottom;
            // OK has no DialogResult of its own, so only btnOK_Click can close the dialog with OK.
            btnOK.Click += new EventHandler(btnOK_Click);

            Button btnCancel = new Button();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "取消";
            btnCancel.Dock = DockStyle.Bottom;
            btnCancel.DialogResult = DialogResult.Cancel;

            Controls.Add(dgvVisits);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Text = "住院次选择";
            StartPosition = FormStartPosition.CenterParent;
            Load += new EventHandler(frmPatientVisitSel_Load);
        }

        /// <summary>
        /// Must come before the dialog is shown, since the Load handler queries with this id.
        /// </summary>
        public void setPatientID(string strPatientID)
        {
            m_strPatientID = strPatientID;
        }

        public s_pat_info getPatientInfo()
        {
            return m_patInfo;
        }

        private void frmPatientVisitSel_Load(object sender, EventArgs e)
        {
            string strSql = "SELECT VISIT_ID AS 住院次,ADMISSION_DATE_TIME AS 入院日期 FROM PAT_VISIT WHERE PATIENT_ID = :p0 ORDER BY VISIT_ID";
            dgvVisits.DataSource = DALUse.Query(strSql, m_strPatientID).Tables[0];
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no selected row, OK does nothing and the dialog stays open.
            if (dgvVisits.SelectedRows.Count == 0)
            {
                return;
            }

            // Column 0 is VISIT_ID, the first column of the SELECT, since the grid generates its
            // columns in that order.
            int nVisitID = Convert.ToInt32(dgvVisits.SelectedRows[0].Cells[0].Value);
            s_pat_info sdata = new s_pat_info();

            // A stay with no matching PAT_MASTER_INDEX row gives false; the dialog then stays open
            // and getPatientInfo still returns the earlier value.
            if (EmrSysPubFunction.fillPatientInfo(m_strPatientID, nVisitID, ref sdata))
            {
                m_patInfo = sdata;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
