/*
 * Exercises opening, showing, copying, printing, colouring and saving record files through
 * UCEMRView's catalog tree and the context menu of its tab control. Setup writes three RTF records
 * for patient T1 over the shared patient data, and WithView runs each test on the UI thread
 * against a shown view. OpenFile and Click perform the user's double-clicks and menu choices. Tab
 * counts include the first-page tab that SetPatientInfo opens at index 0.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ELBEREX.EmrSysCom;
using ELBEREX.EMRVIEW;
using Xunit;

namespace EMRVIEW.Tests
{
    /// <summary>The record files of the catalog tree, through UCEMRView's tree and menu.</summary>
    public class RecordFileTests
    {
        /// <summary>
        /// Files 1 and 2 are course records holding the lines "病程记录1" and "病程记录2". File 2 puts 60
        /// filler lines before its line so it lies well down the text. File 3, the operation
        /// record, has no such line.
        /// </summary>
        internal static void Setup(string sql = "")
        {
            Db.Reset(UCEMRViewTests.Patient + sql);
            Files.Record("T1_1.rtf", "Course one", "病程记录1", "second line ABC", "third line XYZ");
            Files.Record("T1_2.rtf", new[] { "日常病程" }.Concat(Enumerable.Repeat("filler", 60)).Concat(new[] { "病程记录2", "end" }).ToArray());
            Files.Record("T1_3.rtf", "Operation", "no operation");
        }

        /// <summary>Runs test on patient T1's view, in a shown form, at station.</summary>
        internal static void WithView(Action<UCEMRView, TabControl> test, string station = "TESTWS")
        {
            // The station is set again after Open has built the view with TESTWS, so
            // SetPatientInfo sees the requested station. Disposing the form afterwards disposes
            // the view before the next test.
            Ui.Run(() =>
            {
                using (Form form = new Form())
                {
                    UCEMRView view = UCEMRViewTests.Open(form);
                    Db.Setting("StationName", station);
                    view.SetPatientInfo("T1", 1, "测试", "");
                    test(view, Ui.Find<TabControl>(view, "tabCtrlEmr"));
                }
            });
        }

        /// <summary>Double-clicks the tree node of record file fileNo and answers the pad of the current tab.</summary>
        internal static RichTextBox OpenFile(UCEMRView view, int fileNo)
        {
            TreeView tree = Ui.Find<TreeView>(view, "tvMrCatalog");
            // Top-level node 1 is the folder F1, its children are the catalogs, and their children
            // are file nodes tagged with mr_file_info; Single throws unless exactly one of them
            // has fileNo.
            tree.SelectedNode = tree.Nodes[1].Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => ((mr_file_info)n.Tag).file_no == fileNo);
            Ui.DoubleClick(tree);
            Control[] found = Ui.Find<TabControl>(view, "tabCtrlEmr").SelectedTab.Controls.Find("rtbPad", true);
            // Null when the selected tab has no pad, as when a failed open leaves the first-page
            // tab selected.
            return found.Length > 0 ? (RichTextBox)found[0] : null;
        }

        internal static void Click(UCEMRView view, string item)
        {
            // Items are looked up by their Name in the context menu of tabCtrlEmr.
            UCEMRViewTests.Menu(view).Items[item].PerformClick();
        }

        [Fact]
        public void OpensARecordReadOnlyInItsTabAndBringsItForwardAgain()
        {
            Setup();
            WithView((view, tabs) =>
            {
                RichTextBox pad = OpenFile(view, 2);

                Assert.Equal(2, tabs.TabCount);
                Assert.Equal("日常病程01/02(上级已签)王", tabs.SelectedTab.Text);
                Assert.True(pad.ReadOnly);
                Assert.False(pad.Parent.Controls.OfType<ToolStrip>().Single().Visible);
                // Opening a course record selects its "病程记录" line, here found after 61 earlier
                // lines of file 2.
                Assert.Equal("病程记录2", pad.SelectedText);

                tabs.SelectedIndex = 0;
                pad.Select(0, 0);
                // Reopening brings the existing tab forward with the same pad and selects that
                // line again, instead of adding a tab.
                Assert.Same(pad, OpenFile(view, 2));
                Assert.Equal(2, tabs.TabCount);
                Assert.Equal("病程记录2", pad.SelectedText);
            });
        }

        [Fact]
        public void ReopeningKeepsTheLoadedFileAndScrollsOnlyCourseRecords()
        {
            Setup();
            WithView((view, tabs) =>
            {
                RichTextBox operation = OpenFile(view, 3);
                RichTextBox course = OpenFile(view, 1);
                // The operation record must keep the caret set here on reopening, while the course
                // record's line is selected again.
                operation.Select(2, 0);
                course.Select(0, 0);

                Assert.Same(operation, OpenFile(view, 3));
                Assert.StartsWith("Operation", operation.Text);
                Assert.Equal(2, operation.SelectionStart);
                Assert.Same(course, OpenFile(view, 1));
                Assert.Equal("病程记录1", course.SelectedText);
            });
        }

        [Fact]
        public void ArchiveAndFormatFailuresGiveTheirMessages()
        {
            Setup();
            // Record 1 loses its archive file and record 3 gets non-RTF content, producing the two
            // failure messages.
            File.Delete(Files.Archive("T1_1.rtf"));
            File.WriteAllText(Files.Archive("T1_3.rtf"), "plain text");
            WithView((view, tabs) =>
            {
                Assert.Equal(new[] { "提取服务器上的病历模板文件出错" }, Ui.Messages(() => OpenFile(view, 1)));
                // A failed open adds no tab.
                Assert.Equal(1, tabs.TabCount);
                Assert.Equal(new[] { "打开不可识别格式的文件!" }, Ui.Messages(() => OpenFile(view, 3)));
            });
        }

        [Fact]
        public void PadLoadsTheFileOfNewInfoAndRetriesAFailedLoad()
        {
            Setup();
            Ui.Run(() =>
            {
                using (UCEMRViewMrPad pad = new UCEMRViewMrPad())
                {
                    mr_file_info file = new mr_file_info { file_name = "T1_3.rtf" };
                    pad.setMrFileInfo(file);
                    // Each load here follows the content of the shared temporary file, which the
                    // test fills before each open_mr_file call. Plain text there makes the load
                    // fail with the format message, and copying the real record in lets the retry
                    // succeed.
                    File.Copy(Files.Archive("T1_3.rtf"), EmrSysPubVar.getTempFileFullName(), true);
                    Assert.True(pad.open_mr_file(file.file_name));

                    file.file_name = "T1_1.rtf";
                    pad.setMrFileInfo(file);
                    File.WriteAllText(EmrSysPubVar.getTempFileFullName(), "plain text");
                    Assert.Equal(new[] { "打开不可识别格式的文件!" }, Ui.Messages(() => Assert.False(pad.open_mr_file(file.file_name))));
                    File.Copy(Files.Archive("T1_1.rtf"), EmrSysPubVar.getTempFileFullName(), true);
                    Assert.True(pad.open_mr_file(file.file_name));
                    Assert.StartsWith("Course one", Ui.Find<RichTextBox>(pad, "rtbPad").Text);
                }
            });
        }

        [Fact]
        public void CopiesTheSelection()
        {
            Setup();
            WithView((view, tabs) =>
            {
                RichTextBox pad = OpenFile(view, 1);
                // The 15 characters are "Course one" (10), the line break (1) and the four
                // characters "病程记录".
                pad.Select(0, 15);
                Click(view, "复制ToolStripMenuItem");
                Assert.Equal("Course one\n病程记录", Clipboard.GetText());
                // The clipboard also carries RTF, which parses back to the same text.
                Assert.Equal("Course one\n病程记录", new RichTextBox { Rtf = (string)Clipboard.GetData(DataFormats.Rtf) }.Text);
            });
        }

        [Fact]
        public void PrintsAllFromTheCaretTheSelectionWithLineNumbersAndTheFirstPage()
        {
            Setup();
            WithView((view, tabs) =>
            {
                RichTextBox pad = OpenFile(view, 1);
                string all = Files.Printed(() => Click(view, "EditMenuItemPrintPrint"));
                Assert.Contains("Course one", all);
                Assert.Contains("third line XYZ", all);

                // Line index 2 is "second line ABC", so printing from the caret leaves out the
                // first two lines.
                pad.Select(pad.GetFirstCharIndexFromLine(2), 0);
                string rest = Files.Printed(() => Click(view, "EditMenuItemPrintResume"));
                Assert.DoesNotContain("Course one", rest);
                Assert.Contains("second line ABC", rest);

                pad.Select(pad.Text.IndexOf("third"), 10);
                // With line numbers switched on, the ten-character selection "third line" prints
                // numbered from 1.
                Click(view, "EditMenuItemPrintViewLineIndex");
                string selected = Files.Printed(() => Click(view, "EditMenuItemPrintSelect"));
                Assert.Matches(new Regex(@"1\s+third line"), selected);
                Assert.DoesNotContain("second", selected);

                Ui.WhileModal(() => Click(view, "EditMenuItemPrintPreview"), form =>
                {
                    Assert.IsType<PrintPreviewDialog>(form);
                    form.Close();
                });
                Assert.Contains("Course one", Files.Printed(() => Click(view, "EditMenuItemPrintPrint")));

                // With the first-page tab selected, the print command prints the first page, which
                // shows the patient ID.
                tabs.SelectedIndex = 0;
                Assert.Contains("T1", Files.Printed(() => Click(view, "EditMenuItemPrintPrint")));
            });
        }

        [Fact]
        public void SetsAndClearsTheQCColour()
        {
            // Copies every TESTWS catalog mapping to station MRQCWS so the tree has the same nodes
            // there; the QC colour items are only checked at that station.
            Setup("INSERT INTO EMR_CATALOG_BY_MODULE SELECT 'MRQCWS', CATALOG_CODE, PARENT_CODE, SHOW_ORDER, WRITABLE_FLAG FROM EMR_CATALOG_BY_MODULE WHERE APPLICATION = 'TESTWS';");
            WithView((view, tabs) =>
            {
                RichTextBox pad = OpenFile(view, 1);
                pad.Select(0, 6);
                Click(view, "设置质控颜色ToolStripMenuItem");
                Assert.Equal(Color.Red.ToArgb(), pad.SelectionColor.ToArgb());
                Click(view, "取消质控颜色ToolStripMenuItem");
                Assert.Equal(Color.Black.ToArgb(), pad.SelectionColor.ToArgb());
            }, "MRQCWS");
        }

        [Fact]
        public void SavesUnlessOpenElsewhereOrChangedSinceLoaded()
        {
            Setup();
            // File 1 is marked open on this machine, and file 2 on machine PC-9 by the same user
            // in another department; saving is expected to succeed only for file 1.
            Db.Run("INSERT INTO MR_FILE_OPEN VALUES ('T1', 1, 'T1_1.rtf', 1, 'U1', '用户', '内科', @p0), ('T1', 1, 'T1_2.rtf', 1, 'U1', '用户', '外科', 'PC-9')", Environment.MachineName);
            WithView((view, tabs) =>
            {
                RichTextBox pad = OpenFile(view, 1);
                string text = pad.Text;
                pad.Select(text.IndexOf("病程"), 2);
                Click(view, "设置质控颜色ToolStripMenuItem");
                Assert.Equal(new[] { "文件保存成功！" }, Ui.Messages(() => Click(view, "保存文件ToolStripMenuItem")));

                // Closing and reopening the tab reloads the saved record, showing red only on
                // "病程".
                Ui.DoubleClick(tabs);
                pad = OpenFile(view, 1);
                Assert.Equal(text, pad.Text);
                pad.Select(text.IndexOf("病程"), 2);
                Assert.Equal(Color.Red.ToArgb(), pad.SelectionColor.ToArgb());
                pad.Select(text.IndexOf("记录"), 2);
                Assert.Equal(Color.Black.ToArgb(), pad.SelectionColor.ToArgb());

                string before = File.ReadAllText(Files.Archive("T1_2.rtf"));
                OpenFile(view, 2);
                Assert.Equal(new[] { "该文件已经由：U1用户(外科)编辑中!所使用电脑：PC-9" }, Ui.Messages(() => Click(view, "保存文件ToolStripMenuItem")));

                // One second past the modify time that file 1's tab loaded. The reopen below only
                // brings that tab forward, so the save sees a change made elsewhere.
                Db.Run("UPDATE MR_FILE_INDEX SET LAST_MODIFY_DATE_TIME = '2025-01-01 10:00:01' WHERE FILE_NO = 1");
                OpenFile(view, 1);
                Assert.Equal(new[] { "你目前得文件已经被临床修改过，请关闭后，重新打开!" }, Ui.Messages(() => Click(view, "保存文件ToolStripMenuItem")));
                // The refused saves left file 2's archive as it was.
                Assert.Equal(before, File.ReadAllText(Files.Archive("T1_2.rtf")));
            });
        }
    }
}
