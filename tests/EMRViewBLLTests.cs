/*
 * Checks two static helpers of EMRViewBLL directly: the node text built from a file's signing
 * flag, and the file nodes that fillTreeMrFile adds under a catalog node from the database.
 */
using System;
using System.Windows.Forms;
using ELBEREX.EmrSysCom;
using ELBEREX.EMRVIEW;
using Xunit;

namespace EMRVIEW.Tests
{
    /// <summary>The rules the catalog tree's file nodes rest on.</summary>
    public class EMRViewBLLTests
    {
        /// <summary>
        /// The text is the topic, then MM/dd of the caption date, a status for the flag, and a
        /// name. The name is the creator for 'T', '0' and '1', with "/houseman" added for 'T'. It
        /// is the parent name for '2' and the supper name for '3' and '9', falling back to the
        /// creator when empty. Flag '5' gets neither status nor name.
        /// </summary>
        [Theory]
        [InlineData("T", "H", "P", "S", "主题01/02(未签名)C/H")]
        [InlineData("0", "", "P", "S", "主题01/02(草稿已签)C")]
        [InlineData("1", null, "P", "S", "主题01/02(已签)C")]
        [InlineData("2", "H", "P", "S", "主题01/02(上级已签)P")]
        [InlineData("2", "H", "", "S", "主题01/02(上级已签)C")]
        [InlineData("3", "H", "P", "S", "主题01/02(主任已签)S")]
        [InlineData("3", "H", "P", "", "主题01/02(主任已签)C")]
        [InlineData("9", "H", "P", "S", "主题01/02(科主任已签)S")]
        [InlineData("5", "H", "P", "S", "主题01/02")]
        public void NodeTextFollowsTheSigningState(string flag, string houseman, string parent, string supper, string text)
        {
            mr_file_info file = new mr_file_info { topic = "主题", caption_date_time = new DateTime(2025, 1, 2, 9, 0, 0), file_flag = flag, creator_name = "C", houseman = houseman, parent_name = parent, supper_name = supper };
            Assert.Equal(text, EMRViewBLL.getTreeNodeTextByFileInfo(ref file, DateTime.Now));
            // The null-houseman row shows that the ref parameter comes back with houseman no
            // longer null.
            Assert.NotNull(file.houseman);
        }

        [Fact]
        public void EmptyPrintAndDutyFlagsCountAsZero()
        {
            // File 1 is inserted without PRINT_FLAG or ON_DUTY_FLAG, so only file 2 carries set
            // values.
            Db.Reset(UCEMRViewTests.Patient + "UPDATE MR_FILE_INDEX SET PRINT_FLAG = 2, ON_DUTY_FLAG = 1 WHERE FILE_NO = 2;");
            Db.Setting("StationName", "TESTWS");
            TreeNode catalog = new TreeNode { Tag = new s_emr_catalog { catalog_code = "AC" } };
            EMRViewBLL.fillTreeMrFile(ref catalog, -1, "T1", 1);
            mr_file_info first = (mr_file_info)catalog.Nodes[0].Tag, second = (mr_file_info)catalog.Nodes[1].Tag;
            Assert.Equal(new[] { 0, 0, 2, 1 }, new[] { first.print_flag, first.on_duty_flag, second.print_flag, second.on_duty_flag });
            Assert.Equal(new[] { 1, 1 }, new[] { catalog.Nodes[0].ImageIndex, catalog.Nodes[1].ImageIndex });
        }
    }
}
