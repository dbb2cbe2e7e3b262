/*
 * Builds a WinForms tree of record catalogs and record files for one patient visit.
 * fillTreeEmrCatalog reads the catalog rows under a parent code and adds one node per row, with an
 * s_emr_catalog in its Tag. A row whose catalog_type is "2" gets its files from fillTreeMrFile.
 * Any other row recurses with its own code as the new parent. fillTreeMrFile puts an mr_file_info
 * in each file node's Tag and sets the node's label with getTreeNodeTextByFileInfo, so a click
 * handler can tell a catalog node from a file node by the Tag's type.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ELBEREX.EmrSysDAL;
using ELBEREX.EmrSysCom;
using System.Drawing;

namespace ELBEREX.EMRVIEW
{
    class EMRViewBLL
    {

        /// <summary>
        /// Fills the tree depth-first. A null parentTreeNode adds the rows at the tree's root;
        /// otherwise they go under that node. The ref parameters are never reassigned, and the
        /// method returns 0 on every path that does not throw.
        /// </summary>
        public static int fillTreeEmrCatalog(ref TreeView tree, ref TreeNode parentTreeNode, string strParentcode, string strPatientID, int nVisitID)
        {
            DataSet result = EMRViewDAL.getEmrCatalog(strParentcode);

            // Only the first table of the DAL result is read.
            DataTable dataTable = result.Tables[0];

            foreach (DataRow dr in dataTable.Rows)
            {
                s_emr_catalog objCatalog = new s_emr_catalog();
                objCatalog.catalog_code = dr["CATALOG_CODE"].ToString();
                objCatalog.catalog_name = dr["CATALOG_NAME"].ToString();
                objCatalog.catalog_type = dr["CATALOG_TYPE"].ToString();
                // The integer columns are parsed with Convert.ToInt32 on their text, so an empty
                // or non-numeric value throws FormatException; unlike print_flag below, they get
                // no default.
                objCatalog.WRITABLE_FLAG = Convert.ToInt32(dr["WRITABLE_FLAG"].ToString());
                objCatalog.imageindex = Convert.ToInt32(dr["IMAGEINDEX"].ToString());
                objCatalog.selectedimageindex = Convert.ToInt32(dr["SELECTEDIMAGEINDEX"].ToString());
                objCatalog.OneFileFlag = Convert.ToInt32(dr["ONE_FILE_FLAG"].ToString());
                objCatalog.USER_TYPE = dr["USER_TYPE"].ToString();
                objCatalog.MODULE_TYPE = dr["MODULE_TYPE"].ToString();
                objCatalog.MODULE_NAME = dr["MODULE_NAME"].ToString();
                objCatalog.ARGUMENTS = dr["ARGUMENTS"].ToString();


                TreeNode thisTreeNode = new TreeNode();
                thisTreeNode.Text = objCatalog.catalog_name;
                thisTreeNode.Name = objCatalog.catalog_name;
                thisTreeNode.Tag = objCatalog;
                thisTreeNode.ImageIndex = objCatalog.imageindex;
                thisTreeNode.SelectedImageIndex = objCatalog.selectedimageindex;
                // A flag of 0 only greys the node's text; the node is still added and still
                // expanded.
                if (objCatalog.WRITABLE_FLAG == 0)
                {
                    thisTreeNode.ForeColor = Color.DarkGray;
                }

                if (parentTreeNode == null)
                {
                    tree.Nodes.Add(thisTreeNode);
                }
                else
                {
                    parentTreeNode.Nodes.Add(thisTreeNode);
                }
                // With -1 as the selected number, fillTreeMrFile does not clear the new node,
                // matches no file, and returns null, which is discarded here.
                if (objCatalog.catalog_type == "2")//文件
                {
                    fillTreeMrFile(ref thisTreeNode, -1, strPatientID, nVisitID);
                }
                else
                {
                    // Recursion stops at a catalog whose query returns no rows.
                    fillTreeEmrCatalog(ref tree, ref thisTreeNode, objCatalog.catalog_code, strPatientID, nVisitID);
                }

            }
            return 0;
        }

        /// <summary>
        /// 填充一个目录下的病历文件
        /// </summary>
        /// <param name="parentTreeNode"></param>
        public static TreeNode fillTreeMrFile(ref TreeNode parentTreeNode, int nSelectedFileNo, string strPatientID, int nVisitID)
        {
            TreeNode selectNode = null;



            // A positive file number means a refresh, so the node's old children are cleared
            // before re-adding; the -1 call from fillTreeEmrCatalog appends to a node that was
            // just created.
            if (nSelectedFileNo > 0)
            {
                parentTreeNode.Nodes.Clear();
            }

            // The node's Tag must hold an s_emr_catalog, otherwise this cast throws.
            s_emr_catalog parentCatalog = (s_emr_catalog)parentTreeNode.Tag;

            DataSet result = EMRViewDAL.getMrFileIndex(strPatientID, nVisitID, parentCatalog.catalog_code);

            DataTable dataTable = result.Tables[0];

            foreach (DataRow dr in dataTable.Rows)
            {
                mr_file_info s_data = new mr_file_info();
                s_data.file_no = Convert.ToInt32(dr["file_no"].ToString());
                s_data.mr_code = dr["MR_CODE"].ToString();
                s_data.mr_class = dr["mr_class"].ToString();
                s_data.file_flag = dr["file_flag"].ToString();
                s_data.file_name = dr["file_name"].ToString();
                string strFlag = dr["print_flag"].ToString();
                // A null column reads as an empty string through ToString, so an empty print flag
                // is taken as 0 rather than failing to parse.
                if (strFlag.Length == 0)
                {
                    strFlag = "0";
                }
                s_data.print_flag = Convert.ToInt32(strFlag);
                s_data.topic = dr["topic"].ToString();
                s_data.creator_id = dr["creator_id"].ToString();
                s_data.creator_name = dr["creator_name"].ToString();
                s_data.parent_id = dr["parent_id"].ToString();
                s_data.parent_name = dr["parent_name"].ToString();
                s_data.supper_id = dr["supper_id"].ToString();
                s_data.supper_name = dr["supper_name"].ToString();
                // Both date columns must parse as dates, otherwise Convert.ToDateTime throws and
                // the loop stops partway.
                s_data.last_modify_date_time = Convert.ToDateTime(dr["LAST_MODIFY_DATE_TIME"].ToString());
                s_data.caption_date_time = Convert.ToDateTime(dr["CAPTION_DATE_TIME"].ToString());
                s_data.houseman = dr["houseman"].ToString();
                strFlag = dr["on_duty_flag"].ToString();
                if (strFlag.Length == 0)
                {
                    strFlag = "0";
                }
                s_data.on_duty_flag = Convert.ToInt32(strFlag);

                string strDisplayItem = getTreeNodeTextByFileInfo(ref s_data, Convert.ToDateTime(dr["CREATE_DATE_TIME"].ToString()));


                TreeNode thisTreeNode = new TreeNode();
                thisTreeNode.Text = strDisplayItem;
                thisTreeNode.Tag = s_data;
                // Flag "T" gets image 0; every other flag gets image 1.
                if (s_data.file_flag == "T")
                {
                    thisTreeNode.ImageIndex = 0;
                    thisTreeNode.SelectedImageIndex = 0;
                }
                else
                {
                    thisTreeNode.ImageIndex = 1;
                    thisTreeNode.SelectedImageIndex = 1;
                }
                // If several rows share the selected number, the last one wins; the result is null
                // when nothing matches.
                if (s_data.file_no == nSelectedFileNo)
                {
                    selectNode = thisTreeNode;
                }
                parentTreeNode.Nodes.Add(thisTreeNode);
            }
            return selectNode;
        }

        /// <summary>
        /// The label is the topic, then the caption date as MM/dd, then a status tag and a signer
        /// chosen by file_flag. For example, topic "A", caption March 5, flag "1", creator "B" and
        /// houseman "C" give "A03/05(已签)B/C". Any flag not listed adds nothing after the date.
        /// </summary>
        public static string getTreeNodeTextByFileInfo(ref mr_file_info s_data, DateTime dtCreateTime)
        {
            string txt = s_data.topic;
            // The null houseman is replaced through the ref parameter, so the caller's object
            // keeps the empty string; the Length checks below depend on it not being null.
            if (s_data.houseman == null)
            {
                s_data.houseman = "";
            }

            txt += s_data.caption_date_time.ToString("MM/dd");

            switch (s_data.file_flag)
            {
                case "T":
                    txt += "(未签名)";

                    txt += s_data.creator_name;
                    if (s_data.houseman.Length > 0)
                    {
                        txt += "/" + s_data.houseman;
                    }
                    break;

                case "0":
                    txt += "(草稿已签)";

                    txt += s_data.creator_name;
                    if (s_data.houseman.Length > 0)
                    {
                        txt += "/" + s_data.houseman;
                    }
                    break;
                case "1":
                    txt += "(已签)";

                    txt += s_data.creator_name;

                    if (s_data.houseman.Length > 0)
                    {
                        txt += "/" + s_data.houseman;
                    }
                    break;
                // Flags "2", "3" and "9" show the higher signer's name and fall back to the
                // creator when it is empty; the houseman is not appended for them.
                case "2":
                    txt += "(上级已签)";
                    if (s_data.parent_name.Length > 0)
                    {
                        txt += s_data.parent_name;
                    }
                    else
                    {
                        txt += s_data.creator_name;
                    }
                    break;
                case "3":
                    txt += "(主任已签)";
                    if (s_data.supper_name.Length > 0)
                    {
                        txt += s_data.supper_name;
                    }
                    else
                    {
                        txt += s_data.creator_name;
                    }
                    break;

                case "9":
                    txt += "(科主任已签)";
                    if (s_data.supper_name.Length > 0)
                    {
                        txt += s_data.supper_name;
                    }
                    else
                    {
                        txt += s_data.creator_name;
                    }
                    break;
            }
            return txt;
        }
    }
}
