/*
 * Shows a patient's past visits in a grid; picking one loads that visit's records into ucemrView1
 * and retitles the window. A visit can be picked by double-clicking a grid row or through the
 * frmPatientVisitSel dialog. The second tab hosts the view of the older system, which gets the pad
 * and the patient ID passed through. setPatientID must be called before the form loads, because
 * Load queries the visits by that ID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ELBEREX.EmrSysUserCtl;
using ELBEREX.EmrSysDAL;
using ELBEREX.EmrSysCom;
using ELBEREX.EmrSysAdaper;
using ELBEREX.EMREdit;

namespace ELBEREX.EMRVIEW
{
    public partial class frmVisitEmrView : Form
    {
        protected string m_strPatientID;
        private UCEMRPad30 m_objPad;

        public frmVisitEmrView()
        {
            InitializeComponent();


        }

        public void setParentPad(UCEMRPad30 objPad)
        {
            m_objPad = objPad;
            ucOldMrView1.setParentPad(objPad);
        }

        public void setPatientID(string strPatientID)
        {
            m_strPatientID = strPatientID;
        }

        private void frmVisitEmrView_Load(object sender, EventArgs e)
        {
            // The grid columns are registered before binding the DataTable's default view.
            dgvPatientVisits.RegisterExistHeaderColumn();
            DataTable dt = EMRViewDAL.getPatientVisits(m_strPatientID);

            dgvPatientVisits.DataSource = dt.DefaultView;

            ucOldMrView1.SetPatientInfo(m_strPatientID);
        }

        private void toolButtonVisitSel_Click(object sender, EventArgs e)
        {
            frmPatientVisitSel frm = new frmPatientVisitSel();
            frm.setPatientID(m_strPatientID);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                s_pat_info s_data = frm.getPatientInfo();
                ucemrView1.SetPatientInfo(s_data.patient_id, s_data.visit_id, s_data.name, "", false);
                // For patient N with ID P and visit 3, the title becomes "N(P)第3次住院病历浏览".
                this.Text = s_data.name + "(" + s_data.patient_id + ")第" + s_data.visit_id.ToString() + "次住院病历浏览";
            }

            // The dialog is disposed whether or not a visit was chosen.
            frm.Dispose();
        }

        private void toolButtonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void toolButtonCopy_Click(object sender, EventArgs e)
        {
            ucemrView1.editCopy();
        }

        private void dgvPatientVisits_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvPatientVisits.SelectedRows.Count > 0)
            {
                s_pat_info s_data = new s_pat_info();
                DataGridViewRow dr = dgvPatientVisits.SelectedRows[0];
                // The row's patient ID comes from the hidden PATIENT_ID column; the grid uses
                // full-row selection, so the first selected row is the one clicked.
                if (EmrSysPubFunction.fillPatientInfo(dr.Cells["PATIENT_ID"].Value.ToString(), Convert.ToInt32(dr.Cells["visit_id"].Value.ToString()), ref s_data))
                {
                    ucemrView1.SetPatientInfo(s_data.patient_id, s_data.visit_id, s_data.name, "", false);
                    this.Text = s_data.name + "(" + s_data.patient_id + ")第" + s_data.visit_id.ToString() + "次住院病历浏览";
                }
                else
                {
                    MessageBox.Show("提取患者信息错误!");
                }
            }
        }

        private void dgvPatientVisits_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

    }
}
