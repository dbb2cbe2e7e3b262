/*
 * Drives the visit-browsing form through its stay grid, toolbar and stay-selection dialog, and
 * checks the lookup rules of getPatientVisits. Each form test seeds the database with the Stays
 * rows, opens the form for patient T1 inside Ui.Run, and passes the form and its dgvPatientVisits
 * grid to the test body, which runs before the form is disposed.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELBEREX.EMRVIEW;
using Xunit;

namespace EMRVIEW.Tests
{
    /// <summary>frmVisitEmrView, and the rules of getPatientVisits.</summary>
    public class VisitEmrViewTests
    {
        /// <summary>
        /// T1 gets stays 2 and 3, with diagnoses for stays 1 and 3 only. The last test expects T2's
        /// lookup to return T1's stays, and T3's to return nothing.
        /// </summary>
        const string Stays = @"
INSERT INTO PAT_MASTER_INDEX VALUES ('T2', '测试', 'IN1'), ('T3', '单次', 'IN3');
INSERT INTO PAT_VISIT VALUES ('T1', 2, '2025-02-01 08:00:00'), ('T1', 3, '2025-03-01 08:00:00'),
 ('T2', 1, '2024-01-01 08:00:00'), ('T3', 1, '2024-01-01 08:00:00');
INSERT INTO FINAL_CHIEF_DIAGNOSIS VALUES ('T1', 1, 1, '肺炎'), ('T1', 3, 1, '糖尿病');
";

        /// <summary>
        /// Seeding happens before the form is built, and setPatientID runs before Show, so the grid
        /// is filled for T1 when the form first appears.
        /// </summary>
        static void WithForm(Action<frmVisitEmrView, DataGridView> test)
        {
            RecordFileTests.Setup(Stays);
            Ui.Run(() =>
            {
                Db.Setting("StationName", "TESTWS");
                using (frmVisitEmrView form = new frmVisitEmrView())
                {
                    form.setPatientID("T1");
                    form.Show();
                    test(form, Ui.Find<DataGridView>(form, "dgvPatientVisits"));
                }
            });
        }

        static void DoubleClickRow(DataGridView grid, int row)
        {
            // CurrentCell is set first so a handler that reads the current row sees the same row
            // as the event arguments; the protected OnCellDoubleClick is called by reflection to
            // raise the event without mouse input.
            grid.CurrentCell = grid.Rows[row].Cells[0];
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row) });
        }

        static void Click(Form form, string button)
        {
            Ui.Find<ToolStrip>(form, "toolStrip1").Items[button].PerformClick();
        }

        [Fact]
        public void ListsTheEarlierStaysAndShowsTheOneDoubleClicked()
        {
            WithForm((form, grid) =>
            {
                // T1's current stay 3 is absent, so the grid holds only stays 1 and 2, in that
                // order; stay 2 has no diagnosis, so its cell is DBNull.
                Assert.Equal(new[] { "1", "2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["visit_id"].Value.ToString()));
                Assert.Equal("肺炎", grid.Rows[0].Cells["diagnosis_desc"].Value);
                Assert.Equal(DBNull.Value, grid.Rows[1].Cells["diagnosis_desc"].Value);
                Assert.Equal(new DateTime(2025, 2, 1, 8, 0, 0), grid.Rows[1].Cells["admission_date_time"].Value);
                Assert.Equal(4, grid.ColumnCount);
                // Before any stay is chosen, the label shows the patient ID followed by an empty
                // part.
                Assert.Equal("旧系统病历: T1 / ", Ui.Find<Label>(Ui.Find<Control>(form, "ucOldMrView1"), "lblHanded").Text);

                DoubleClickRow(grid, 1);
                Assert.Equal("测试(T1)第2次住院病历浏览", form.Text);
                DoubleClickRow(grid, 0);
                Assert.Equal("测试(T1)第1次住院病历浏览", form.Text);
                TreeView tree = Ui.Find<TreeView>(form, "tvMrCatalog");
                Assert.Equal(new[] { "病案首页", "文件夹" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(2, tree.Nodes[1].Nodes[0].Nodes.Count);

                // Stay 2 is deleted after the grid was filled, so opening it fails with a message
                // and the title keeps the last stay that loaded.
                Db.Run("DELETE FROM PAT_VISIT WHERE VISIT_ID = 2");
                Assert.Equal(new[] { "提取患者信息错误!" }, Ui.Messages(() => DoubleClickRow(grid, 1)));
                Assert.Equal("测试(T1)第1次住院病历浏览", form.Text);
            });
        }

        [Fact]
        public void ChoosesAStayInTheSelectionDialog()
        {
            WithForm((form, grid) =>
            {
                // Cancel leaves the initial title. With OK, the dialog lists all three stays,
                // including the current one, and row 2 opens stay 3.
                Ui.WhileModal(() => Click(form, "toolButtonVisitSel"), dialog => Ui.Find<Button>(dialog, "btnCancel").PerformClick());
                Assert.Equal("既往病历浏览", form.Text);

                Ui.WhileModal(() => Click(form, "toolButtonVisitSel"), dialog =>
                {
                    DataGridView visits = dialog.Controls.OfType<DataGridView>().Single();
                    Assert.Equal(3, visits.RowCount);
                    visits.CurrentCell = visits.Rows[2].Cells[0];
                    Ui.Find<Button>(dialog, "btnOK").PerformClick();
                });
                Assert.Equal("测试(T1)第3次住院病历浏览", form.Text);
            });
        }

        [Fact]
        public void CopiesFromTheEmbeddedViewAndCloses()
        {
            WithForm((form, grid) =>
            {
                DoubleClickRow(grid, 0);
                // Selecting the first six characters of the opened record and pressing Copy must
                // put exactly that text on the clipboard.
                RichTextBox pad = RecordFileTests.OpenFile(Ui.Find<UCEMRView>(form, "ucemrView1"), 1);
                pad.Select(0, 6);
                Click(form, "toolButtonCopy");
                Assert.Equal("Course", Clipboard.GetText());
                Click(form, "toolButtonClose");
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void PatientVisitsFallBackToTheNumbersSharingTheInpNo()
        {
            RecordFileTests.Setup(Stays);
            // Results are sorted, so the assertions do not depend on the order the query returns
            // rows in.
            Func<string, string[]> visits = id => EMRViewDAL.getPatientVisits(id).Rows.Cast<DataRow>().Select(r => r["PATIENT_ID"] + "/" + r["VISIT_ID"]).OrderBy(s => s).ToArray();
            Assert.Equal(new[] { "T1/1", "T1/2", "T2/1" }, visits("T2"));
            Assert.Empty(visits("T3"));
        }
    }
}
