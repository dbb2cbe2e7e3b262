using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ELBEREX.EmrSysCom;
using ELBEREX.EMRVIEW;
using Xunit;

namespace EMRVIEW.Tests
{
    public class UCEMRViewTests
    {
        /// <summary>
        /// The loaded EmrStandIns.dll as a catalog's MODULE_NAME names it from the program's folder,
        /// which for the tests is the test host's.
        /// </summary>
        public static readonly string Plugins = new Uri(Application.StartupPath + "/").MakeRelativeUri(new Uri(typeof(ELBEREX.EMREdit.UCEMRPad30).Assembly.Location)).ToString();

        public static readonly string Patient = @"
INSERT INTO PAT_MASTER_INDEX VALUES ('T1', '测试', 'IN1');
INSERT INTO PAT_VISIT VALUES ('T1', 1, '2025-01-01 08:00:00');
INSERT INTO USERS VALUES ('U1', '用户', 1), ('U0', '无打印', 0);
INSERT INTO EMR_CATALOG_DICT VALUES
 ('AA', '病案首页', '1', 2, 2, 1, '1', '1', '" + Plugins + @"', 'ELBEREX.MRFirstPages.UCMRFirstPageContainer'),
 ('F1', '文件夹', '1', 4, 5, 0, '1', '0', '', ''),
 ('C1', '入院记录', '2', 6, 6, 1, '1', '0', '', ''),
 ('C2', '手术记录', '2', 6, 6, 1, '1', '0', '', '');
INSERT INTO EMR_CATALOG_BY_MODULE VALUES ('TESTWS', 'AA', '00', 1, 1), ('TESTWS', 'F1', '00', 2, 1),
 ('TESTWS', 'C1', 'F1', 1, 1), ('TESTWS', 'C2', 'F1', 2, 0), ('OTHERWS', 'C2', '00', 1, 1);
INSERT INTO MR_FILE_INDEX (PATIENT_ID, VISIT_ID, FILE_NO, FILE_NAME, TOPIC, CREATOR_NAME, CREATE_DATE_TIME,
 LAST_MODIFY_DATE_TIME, MR_CLASS, FILE_FLAG, PARENT_NAME, SUPPER_NAME, CAPTION_DATE_TIME) VALUES
 ('T1', 1, 1, 'T1_1.rtf', '入院记录', '李', '2025-01-01 09:00:00', '2025-01-01 10:00:00', 'C1', '1', '', '', '2025-01-01 09:00:00'),
 ('T1', 1, 2, 'T1_2.rtf', '病程', '李', '2025-01-02 09:00:00', '2025-01-02 10:00:00', 'C1', '2', '王', '', '2025-01-02 09:00:00');
";

        /// <summary>A UCEMRView in a shown form, for user U1 at station TESTWS.</summary>
        public static UCEMRView Open(Form form, string userID = "U1")
        {
            Db.Setting("StationName", "TESTWS");
            EmrSysPubVar.setUserID(userID);
            UCEMRView view = new UCEMRView();
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            form.Show();
            return view;
        }

        static ContextMenuStrip Menu(UCEMRView view)
        {
            return Ui.Find<TabControl>(view, "tabCtrlEmr").ContextMenuStrip;
        }

        [Fact]
        public void ShowsThePatientsCatalogTreeAndOpensTheFirstPage()
        {
            Db.Reset(Patient);
            Ui.Run(() =>
            {
                using (Form form = new Form())
                {
                    UCEMRView view = Open(form);
                    view.SetPatientInfo("T1", 1, "测试", "3床");

                    TreeView tree = Ui.Find<TreeView>(view, "tvMrCatalog");
                    Assert.Equal(new[] { "病案首页", "文件夹" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    TreeNode folder = tree.Nodes[1];
                    Assert.Equal(new[] { "入院记录", "手术记录" }, folder.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal(new[] { "入院记录01/01(已签)李", "病程01/02(上级已签)王" }, folder.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal(Color.DarkGray, folder.Nodes[1].ForeColor);
                    Assert.NotEqual(Color.DarkGray, folder.Nodes[0].ForeColor);
                    Assert.Equal("IN1", EmrSysPubVar.getCurPatientInpNo());

                    TabControl tabs = Ui.Find<TabControl>(view, "tabCtrlEmr");
                    Assert.Equal("病案首页", tabs.SelectedTab.Text);
                    Assert.Equal("病案首页: T1 / 1", Ui.Find<Label>(tabs.SelectedTab, "lblHanded").Text);
                    Assert.True(Menu(view).Items["EditMenuItemPrintPrint"].Available);
                    Assert.False(Menu(view).Items["设置质控颜色ToolStripMenuItem"].Available);
                }
            });
        }
    }
}
