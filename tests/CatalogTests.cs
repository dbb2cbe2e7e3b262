/*
 * Drives catalog entries of patient T1's view by double-clicking their tree nodes, and checks what
 * each one opens: built-in forms, folder behaviour, plug-in tabs and an external shell program.
 * Each test loads the shared patient data plus Catalogs through RecordFileTests.Setup, then works
 * on the UI thread inside RecordFileTests.WithView. Results are read back from the lblHanded label
 * that opened forms and plug-ins fill with what they were given, or from the file the external
 * program writes.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ELBEREX.EmrSysCom;
using ELBEREX.EMRVIEW;
using Xunit;

namespace EMRVIEW.Tests
{
    /// <summary>The catalog's functions, plug-in views, programs, first page calls, tabs.</summary>
    public class CatalogTests
    {
        /// <summary>
        /// Rows whose eighth value is '1' name the plug-in assembly by Plugins and a class to load.
        /// The '2' row names /bin/sh with a script that reads one line of standard input into pwd
        /// and echoes it among the placeholders. The last statement maps every type '1' entry
        /// except AA and F1, which the patient data already maps, onto station TESTWS under root
        /// parent '00'.
        /// </summary>
        static readonly string Catalogs = @"
INSERT INTO EMR_CATALOG_DICT VALUES ('26', '既往病历', '1', 2, 2, 1, '1', '0', '', ''),
 ('16', '质控信息', '1', 3, 3, 1, '1', '0', '', ''), ('19', '体温录入', '1', 7, 7, 1, '1', '0', '', ''),
 ('31', '检查申请', '1', 2, 2, 1, '1', '1', '" + UCEMRViewTests.Plugins + @"', 'ELBEREX.EMREdit.UCExamApplyList'),
 ('AU', '门诊首页', '1', 2, 2, 1, '1', '1', '" + UCEMRViewTests.Plugins + @"', 'ELBEREX.MZFirstPages.UCMZFirstPageContainer'),
 ('29', '医嘱', '1', 2, 2, 1, '1', '1', '" + UCEMRViewTests.Plugins + @"', 'ELBEREX.EMREdit.UCEMROrders'),
 ('20', '检验结果', '1', 2, 2, 1, '1', '1', '" + UCEMRViewTests.Plugins + @"', 'ELBEREX.EMREdit.UCLabResult'),
 ('13', '体温单', '1', 2, 2, 1, '1', '1', '" + UCEMRViewTests.Plugins + @"', 'ELBEREX.EmrTemperature.UCTemperature'),
 ('90', '外部程序', '1', 3, 3, 1, '1', '2', '/bin/sh', '-c ""read pwd; echo [PATIENT_ID] [VISIT_ID] [USER_ID] $pwd [INP_NO] > /tmp/emrview-external.txt"" [USER_PWD]');
INSERT INTO EMR_CATALOG_BY_MODULE SELECT 'TESTWS', CATALOG_CODE, '00', 9, 1 FROM EMR_CATALOG_DICT WHERE CATALOG_TYPE = '1' AND CATALOG_CODE NOT IN ('AA', 'F1');
";

        /// <summary>
        /// Nodes.Find matches node names, so this relies on each catalog node being named by its
        /// text; a missing name throws IndexOutOfRangeException. The view acts on the selected node
        /// when the double-click is raised.
        /// </summary>
        static void DoubleClick(UCEMRView view, string catalogName)
        {
            TreeView tree = Ui.Find<TreeView>(view, "tvMrCatalog");
            tree.SelectedNode = tree.Nodes.Find(catalogName, true)[0];
            Ui.DoubleClick(tree);
        }

        /// <summary>
        /// Reads the lblHanded label found anywhere under control, for example "测试: T1 / 1" for the
        /// name, patient ID and visit given to SetPatientInfo.
        /// </summary>
        static string Handed(Control control)
        {
            return Ui.Find<Label>(control, "lblHanded").Text;
        }

        [Fact]
        public void BuiltInFunctionsAndFolders()
        {
            RecordFileTests.Setup(Catalogs);
            RecordFileTests.WithView((view, tabs) =>
            {
                DoubleClick(view, "质控信息");
                // This entry opens a non-modal form, so it is looked up among the open forms;
                // Single also proves that only one was opened.
                Form qc = Application.OpenForms.OfType<ELBEREX.MRQCWS.frmPatientQCInfo>().Single();
                Assert.Equal("测试: T1 / 1", Handed(qc));
                qc.Close();

                string temperature = null;
                // This entry shows a modal form, which would block the call, so WhileModal reads
                // and closes it from its timer.
                Ui.WhileModal(() => DoubleClick(view, "体温录入"), form => { temperature = Handed(form); form.Close(); });
                Assert.Equal("测试: T1 / 1", temperature);

                TreeNode folder = Ui.Find<TreeView>(view, "tvMrCatalog").Nodes.Find("文件夹", false)[0];
                folder.Expand();
                // Double-clicking an expanded folder must leave its first child expanded;
                // double-clicking it once collapsed must leave it collapsed.
                DoubleClick(view, "文件夹");
                Assert.True(folder.Nodes[0].IsExpanded);
                folder.Collapse();
                DoubleClick(view, "文件夹");
                Assert.False(folder.IsExpanded);

                // A record is opened first so that a pad is current; the past-records window then
                // reports that pad's type.
                RecordFileTests.OpenFile(view, 1);
                DoubleClick(view, "既往病历");
                frmVisitEmrView visits = Application.OpenForms.OfType<frmVisitEmrView>().Single();
                Assert.Equal("旧系统病历: T1 / UCEMRViewMrPad", Handed(Ui.Find<Control>(visits, "ucOldMrView1")));
                visits.Close();
            });
        }

        [Fact]
        public void PlugInViewsOpenInTabsHandedThePatient()
        {
            RecordFileTests.Setup(Catalogs);
            RecordFileTests.WithView((view, tabs) =>
            {
                foreach (string name in new[] { "检查申请", "门诊首页", "医嘱", "检验结果", "体温单" })
                {
                    DoubleClick(view, name);
                    Assert.Equal(name, tabs.SelectedTab.Text);
                    Assert.Contains("T1 / 1", Handed(tabs.SelectedTab));
                }
                Assert.EndsWith("(SVG)", Handed(tabs.SelectedTab));

                DoubleClick(view, "医嘱");
                // The first-page tab from SetPatientInfo plus five plug-in tabs gives 6, so
                // reopening an entry selects its tab instead of adding one.
                Assert.Equal(6, tabs.TabCount);
                Assert.Equal("医嘱", tabs.SelectedTab.Text);
            });
        }

        [Fact]
        public void ExternalProgramGetsItsPlaceholdersFilledInAndThePasswordOnItsInput()
        {
            // Deleted first so the wait below cannot pick up a file from an earlier run.
            File.Delete("/tmp/emrview-external.txt");
            RecordFileTests.Setup(Catalogs);
            RecordFileTests.WithView((view, tabs) =>
            {
                EmrSysPubVar.setUserPwd("密码pw");
                DoubleClick(view, "外部程序");
                // Waits up to 100 × 100 ms for the shell to create the file. The redirection
                // creates the file before echo writes to it, hence the extra 200 ms.
                for (int i = 0; i < 100 && !File.Exists("/tmp/emrview-external.txt"); i++) Thread.Sleep(100);
                Thread.Sleep(200);
                // The output lists patient ID, visit, user ID, the password read from input and
                // the inpatient number. The [USER_PWD] after the script becomes the shell's $0 and
                // is not echoed.
                Assert.Equal("T1 1 U1 密码pw IN1", File.ReadAllText("/tmp/emrview-external.txt").Trim());
            });
        }

        [Fact]
        public void FirstPageCallsReachItsTabUntilTheTabIsClosedByDoubleClick()
        {
            RecordFileTests.Setup();
            RecordFileTests.WithView((view, tabs) =>
            {
                Assert.True(view.FirstPageUpdatePatInfo("血型", "A"));
                Assert.Contains("血型: A", Handed(tabs.SelectedTab));
                view.FirstPageReadOnly(true);
                Assert.False(view.FirstPageSave());
                view.FirstPageReadOnly(false);
                Assert.True(view.FirstPageSave());
                Assert.Contains("T1", Files.Printed(() => Assert.True(view.FirstPagePrint())));

                // Double-clicking the tab control closes the selected first-page tab; afterwards
                // each first-page call finds no tab and returns false.
                Ui.DoubleClick(tabs);
                Assert.Equal(0, tabs.TabCount);
                Assert.False(view.FirstPageSave());
                Assert.False(view.FirstPageUpdatePatInfo("血型", "B"));
                Assert.False(view.FirstPagePrint());
            });
        }
    }
}
