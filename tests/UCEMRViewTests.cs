/*
 * Provides the shared patient data and the shown view the other test classes use, and checks the
 * view's catalog tree, first-page tab and context menu items for a user and station. Patient is
 * inserted after each Db.Reset, and Open creates the view for a user at TESTWS. SetPatientInfo
 * then fills the tree and opens the first page.
 */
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

        /// <summary>
        /// U0 has last value 0 and loses the print items. C2 is mapped at TESTWS with last value 0,
        /// which goes with its grey node, and its OTHERWS row does not place it at TESTWS. Files 1
        /// and 2 belong to AC, and file 3 belongs to C2 with flag 'T'.
        /// </summary>
        public static readonly string Patient = @"
INSERT INTO PAT_MASTER_INDEX VALUES ('T1', '测试', 'IN1');
INSERT INTO PAT_VISIT VALUES ('T1', 1, '2025-01-01 08:00:00');
INSERT INTO USERS VALUES ('U1', '用户', 1), ('U0', '无打印', 0);
INSERT INTO EMR_CATALOG_DICT VALUES
 ('AA', '病案首页', '1', 2, 2, 1, '1', '1', '" + Plugins + @"', 'ELBEREX.MRFirstPages.UCMRFirstPageContainer'),
 ('F1', '文件夹', '1', 4, 5, 0, '1', '0', '', ''),
 ('AC', '病程记录', '2', 6, 6, 1, '1', '0', '', ''),
 ('C2', '手术记录', '2', 6, 6, 1, '1', '0', '', '');
INSERT INTO EMR_CATALOG_BY_MODULE VALUES ('TESTWS', 'AA', '00', 1, 1), ('TESTWS', 'F1', '00', 2, 1),
 ('TESTWS', 'AC', 'F1', 1, 1), ('TESTWS', 'C2', 'F1', 2, 0), ('OTHERWS', 'C2', '00', 1, 1);
INSERT INTO MR_FILE_INDEX (PATIENT_ID, VISIT_ID, FILE_NO, FILE_NAME, TOPIC, CREATOR_NAME, CREATE_DATE_TIME,
 LAST_MODIFY_DATE_TIME, MR_CLASS, FILE_FLAG, PARENT_NAME, SUPPER_NAME, CAPTION_DATE_TIME) VALUES
 ('T1', 1, 1, 'T1_1.rtf', '首次病程', '李', '2025-01-01 09:00:00', '2025-01-01 10:00:00', 'AC', '1', '', '', '2025-01-01 09:00:00'),
 ('T1', 1, 2, 'T1_2.rtf', '日常病程', '李', '2025-01-02 09:00:00', '2025-01-02 10:30:15', 'AC', '2', '王', '', '2025-01-02 09:00:00'),
 ('T1', 1, 3, 'T1_3.rtf', '手术记录', '张', '2025-01-03 09:00:00', '2025-01-03 10:00:00', 'C2', 'T', '', '', '2025-01-03 09:00:00');
";

        /// <summary>A UCEMRView in a shown form, for user U1 at station TESTWS.</summary>
        public static UCEMRView Open(Form form, string userID = "U1")
        {
            // The station is set before the constructor runs, and showing the form creates the
            // window handles the controls need.
            Db.Setting("StationName", "TESTWS");
            EmrSysPubVar.setUserID(userID);
            UCEMRView view = new UCEMRView();
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            form.Show();
            return view;
        }

        public static ContextMenuStrip Menu(UCEMRView view)
        {
            // The view's context menu is attached to tabCtrlEmr, not to the view.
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
                    Assert.Equal(new[] { "病程记录", "手术记录" }, folder.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    // File nodes read as EMRViewBLLTests describes: topic, MM/dd, status, then
                    // name.
                    Assert.Equal(new[] { "首次病程01/01(已签)李", "日常病程01/02(上级已签)王" }, folder.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                    // C2, mapped with last value 0 at TESTWS, shows grey; AC, mapped with 1, does
                    // not.
                    Assert.Equal(Color.DarkGray, folder.Nodes[1].ForeColor);
                    Assert.NotEqual(Color.DarkGray, folder.Nodes[0].ForeColor);
                    // SetPatientInfo also loads the inpatient number from PAT_MASTER_INDEX.
                    Assert.Equal("IN1", EmrSysPubVar.getCurPatientInpNo());

                    TabControl tabs = Ui.Find<TabControl>(view, "tabCtrlEmr");
                    // The first-page plug-in opens in a tab of its own without a double-click.
                    Assert.Equal("病案首页", tabs.SelectedTab.Text);
                    Assert.Equal("病案首页: T1 / 1", Ui.Find<Label>(tabs.SelectedTab, "lblHanded").Text);
                    Assert.True(Menu(view).Items["EditMenuItemPrintPrint"].Available);
                    Assert.False(Menu(view).Items["设置质控颜色ToolStripMenuItem"].Available);
                }
            });
        }

        [Fact]
        public void UnknownPatientNoPrintAuthorityAndQCStations()
        {
            Db.Reset(Patient);
            Ui.Run(() =>
            {
                using (Form form = new Form())
                {
                    UCEMRView view = Open(form, "U0");
                    // An unknown patient ID gives a message and leaves the tree empty.
                    Assert.Equal(new[] { "提取患者信息错误!" }, Ui.Messages(() => view.SetPatientInfo("T9", 1, "", "")));
                    Assert.Empty(Ui.Find<TreeView>(view, "tvMrCatalog").Nodes);

                    view.SetPatientInfo("T1", 1, "测试", "");
                    string[] print = { "EditMenuItemPrintPreview", "EditMenuItemPrintPrint", "EditMenuItemPrintResume", "EditMenuItemPrintSelect", "EditMenuItemPrintViewLineIndex" };
                    // User U0 has none of the print items available.
                    Assert.All(print, item => Assert.False(Menu(view).Items[item].Available));
                }
                foreach (string station in new[] { "MRQCWS", "MRCATALOGDEPT" })
                {
                    using (Form form = new Form())
                    {
                        UCEMRView view = Open(form);
                        // The station changed after the view is built and before SetPatientInfo is
                        // the one the view uses for the QC items.
                        Db.Setting("StationName", station);
                        view.SetPatientInfo("T1", 1, "测试", "");
                        Assert.True(Menu(view).Items["设置质控颜色ToolStripMenuItem"].Available);
                        Assert.True(Menu(view).Items["取消质控颜色ToolStripMenuItem"].Available);
                    }
                }
            });
        }
    }
}
