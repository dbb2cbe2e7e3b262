// The host's part: the login, then a window with the record browser for the patient and stay
// given on the command line: PATIENT_ID VISIT_ID [USER_ID [PASSWORD]].
using System;
using System.Windows.Forms;
using ELBEREX.EmrSysCom;
using ELBEREX.EMRVIEW;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        EmrSysPubVar.setUserID(args.Length > 2 ? args[2] : "DOC01");
        EmrSysPubVar.setUserPwd(args.Length > 3 ? args[3] : "");

        Form frmMain = new Form();
        frmMain.Text = "病历浏览 " + args[0] + " " + args[1];
        frmMain.Width = 1000;
        frmMain.Height = 700;
        UCEMRView ucView = new UCEMRView();
        ucView.Dock = DockStyle.Fill;
        frmMain.Controls.Add(ucView);
        frmMain.Load += delegate { ucView.SetPatientInfo(args[0], Convert.ToInt32(args[1]), "", ""); };
        Application.Run(frmMain);
    }
}
