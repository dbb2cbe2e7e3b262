// Stand-ins for the hospital's other EMR modules that the record browser opens or casts to: the
// first pages, the temperature chart and input, the QC information and the old system's record
// view. Each is a plain view with only the called members, showing what it was handed.
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ELBEREX.EMREdit;

namespace StandIns
{
    /// <summary>A view whose one label tells what it was handed.</summary>
    public class HandedView : UserControl
    {
        protected readonly Label lblHanded = new Label();

        public HandedView()
        {
            lblHanded.Name = "lblHanded";
            lblHanded.Dock = DockStyle.Fill;
            Controls.Add(lblHanded);
        }

        protected void ShowHanded(string strWhat, string strPatientID, object visit)
        {
            lblHanded.Text = strWhat + ": " + strPatientID + " / " + visit;
        }
    }

    /// <summary>A form whose one label tells what it was handed.</summary>
    public class HandedForm : Form
    {
        protected readonly Label lblHanded = new Label();

        public HandedForm()
        {
            lblHanded.Name = "lblHanded";
            lblHanded.Dock = DockStyle.Fill;
            Controls.Add(lblHanded);
        }
    }
}

namespace ELBEREX.MRFirstPages
{
    /// <summary>
    /// The first page: holds the patient's fields; before a patient is handed to it every call
    /// answers false.
    /// </summary>
    public class UCMRFirstPageContainer : StandIns.HandedView
    {
        private string m_strPatientID;
        private bool m_bReadOnly;

        public UCMRFirstPageContainer()
        {
            Name = "UCMRFirstPageContainer";
        }

        public void setPatientInfo(string strPatientID, int nVisitID)
        {
            m_strPatientID = strPatientID;
            ShowHanded("病案首页", strPatientID, nVisitID);
        }

        public void setReadOnly(bool bReadOnly)
        {
            m_bReadOnly = bReadOnly;
        }

        public bool UpdatePatInfo(string strFieldName, string strFieldValue)
        {
            if (m_strPatientID == null || m_bReadOnly)
            {
                return false;
            }
            lblHanded.Text += "\n" + strFieldName + ": " + strFieldValue;
            return true;
        }

        public bool Save()
        {
            return m_strPatientID != null && !m_bReadOnly;
        }

        /// <summary>Prints what the page shows on the default printer.</summary>
        public bool Print()
        {
            if (m_strPatientID == null)
            {
                return false;
            }
            using (PrintDocument objDocument = new PrintDocument())
            {
                objDocument.PrintPage += delegate (object sender, PrintPageEventArgs e)
                {
                    e.Graphics.DrawString(lblHanded.Text, Font, Brushes.Black, e.MarginBounds.Location);
                };
                objDocument.Print();
            }
            return true;
        }
    }
}

namespace ELBEREX.MZFirstPages
{
    public class UCMZFirstPageContainer : StandIns.HandedView
    {
        public void setPatientInfo(string strPatientID, int nVisitID)
        {
            ShowHanded("门诊首页", strPatientID, nVisitID);
        }
    }
}

namespace ELBEREX.EmrTemperature
{
    public class UCTemperature : StandIns.HandedView
    {
        public void setPatientInfo(string strPatientID, int nVisitID)
        {
            ShowHanded("体温单", strPatientID, nVisitID);
        }

        public void generateSVG()
        {
            lblHanded.Text += " (SVG)";
        }
    }

    public class frmInputTemperature : StandIns.HandedForm
    {
        public void setPatientInfo(string strPatientID, string strName, string strVisitID)
        {
            Text = "体温录入";
            lblHanded.Text = strName + ": " + strPatientID + " / " + strVisitID;
        }
    }
}

namespace ELBEREX.MRQCWS
{
    public class frmPatientQCInfo : StandIns.HandedForm
    {
        public void setPatientInfo(string strPatientID, int nVisitID, string strName)
        {
            Text = "质控信息";
            lblHanded.Text = strName + ": " + strPatientID + " / " + nVisitID;
        }
    }
}

namespace EMRCISAdapter
{
    public class UCOldMrView : StandIns.HandedView
    {
        private UCEMRPad30 m_objParentPad;

        public void setParentPad(UCEMRPad30 objPad)
        {
            m_objParentPad = objPad;
        }

        public void SetPatientInfo(string strPatientID)
        {
            ShowHanded("旧系统病历", strPatientID, m_objParentPad == null ? "" : m_objParentPad.Name);
        }
    }
}
