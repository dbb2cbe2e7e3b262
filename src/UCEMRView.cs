/*
 * Hosts a patient record browser: a catalog tree on the left and a tab control on the right, where
 * each opened item gets its own tab. SetPatientInfo must run first; it stores the patient key
 * fields, loads the patient record, fills the tree and opens the front-page node if one exists.
 * Double-clicking a tree node either opens a record file in a UCEMRViewMrPad tab or hands the node
 * to doWithOtherCatalog, which, depending on the catalog's MODULE_TYPE, opens a window, a plug-in
 * control tab or an external program. Each tab's Tag holds the tree node it came from. The lookup
 * helpers and context-menu handlers rely on that Tag to find the active pad or front-page
 * container.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ELBEREX.EmrSysCom;
using System.Diagnostics;
using ELBEREX.EmrSysAdaper;
using System.Reflection;

namespace ELBEREX.EMRVIEW
{
    public partial class UCEMRView : UserControl
    {
        /// <summary>
        /// Patient key fields saved by SetPatientInfo and passed to every pad, plug-in and window
        /// opened later; they stay unset until it runs.
        /// </summary>
        string m_strPatientID;
        string m_strName;
        string m_strBedLabel;
        int m_nVisitID;
        /// <summary>
        /// Patient record filled by fillPatientInfo; its name field is passed to the QC and
        /// temperature windows.
        /// </summary>
        s_pat_info us_data;

        //病历浏览
        public UCEMRView()
        {
            InitializeComponent();
        }

        private void UCEMRView_Load(object sender, EventArgs e)
        {

        }

        public void SetPatientInfo(string strPatientID, int nVisitID, string strName, string strBedLabel)
        {
            // Passes true, so this overload also publishes the patient as the current patient in
            // EmrSysPubVar.
            SetPatientInfo(strPatientID, nVisitID, strName, strBedLabel, true);
        }

        /// <summary>
        /// Passing bSetCurPatientInfo as false loads the view without changing the current patient
        /// held by EmrSysPubVar.
        /// </summary>
        public void SetPatientInfo(string strPatientID, int nVisitID, string strName, string strBedLabel, bool bSetCurPatientInfo)
        {
            m_strPatientID = strPatientID;
            m_nVisitID = nVisitID;
            m_strName = strName;
            m_strBedLabel = strBedLabel;

            //初始化病历目录树

            us_data = new s_pat_info();

            // If the lookup fails, the method stops after the message. The four fields above are
            // already overwritten, but the tree, title and menu visibility keep their previous
            // state.
            if (!EmrSysPubFunction.fillPatientInfo(m_strPatientID, m_nVisitID, ref us_data))
            {
                MessageBox.Show("提取患者信息错误!");

                return;
            }
            if (bSetCurPatientInfo)
            {
                EmrSysPubVar.setCurPatientInfo(us_data);
            }
            
            // The title is appended to whatever Text already holds; e.g. Text "A", name "N", ID
            // "1" and bed "3" give "A：N[1]3".
            Text = Text + "：" + m_strName + "[" + m_strPatientID + "]" + m_strBedLabel;

            TreeNode root = null;

            // Cleared first so that a second call with another patient does not mix two catalogs.
            tvMrCatalog.Nodes.Clear();

            // Builds the catalog tree for this patient and visit, starting from catalog code "00".
            // The handlers below assume file nodes carry image index 0 or 1 with an mr_file_info
            // Tag, and all other nodes carry an s_emr_catalog Tag.
            EMRViewBLL.fillTreeEmrCatalog(ref tvMrCatalog, ref root, "00", strPatientID, nVisitID);

            // Searches all levels for a node keyed 病案首页. Only the first match is selected and
            // opened through doWithOtherCatalog, so the view starts with that page showing.
            TreeNode[] found = tvMrCatalog.Nodes.Find("病案首页", true);

            if (found.Length > 0)
            {
                tvMrCatalog.SelectedNode = found[0];                

                doWithOtherCatalog();
            }

            // Authority level 0 hides the preview, print, continue-print, select-print and
            // line-number items; other levels leave them as the designer set them.
            if (EmrSysPubFunction.getUserAuthority() == 0)
            {
                EditMenuItemPrintPreview.Visible = false;

                EditMenuItemPrintPrint.Visible = false;

                EditMenuItemPrintResume.Visible = false;

                EditMenuItemPrintSelect.Visible = false;

                EditMenuItemPrintViewLineIndex.Visible = false;
            }

            // The two QC colour items stay visible only at stations MRQCWS and MRCATALOGDEPT. The
            // early return for MRCATALOGDEPT skips the hiding; since nothing follows it, it has no
            // other effect.
            if (!EmrSysPubVar.getStationName().Equals("MRQCWS"))
            {
                if (EmrSysPubVar.getStationName().Equals("MRCATALOGDEPT"))
                {
                    return;
                }
                设置质控颜色ToolStripMenuItem.Visible = false;

                取消质控颜色ToolStripMenuItem.Visible = false;
            }

        }

        /// <summary>
        /// File nodes (image index 0 or 1) open or refresh a record tab here; every other node goes
        /// to doWithOtherCatalog.
        /// </summary>
        private void tvMrCatalog_DoubleClick(object sender, EventArgs e)
        {
            if (tvMrCatalog.SelectedNode == null)
            {
                return;
            }

            if (tvMrCatalog.SelectedNode.ImageIndex == 0 || tvMrCatalog.SelectedNode.ImageIndex == 1)
            {
                mr_file_info mfi = (mr_file_info)tvMrCatalog.SelectedNode.Tag;

                // With true, findFileIsOpen already selects the matching tab, so the SelectedTab
                // lookup below reaches that file's pad. The pad is then reloaded with the node's
                // file info and the patient.
                if (findFileIsOpen(mfi.file_name, true)) //如果文件已打开 那么就设置其信息
                {
                    Control[] found = tabCtrlEmr.SelectedTab.Controls.Find("UCEMRViewMrPad", true);

                    if (found.Length > 0)
                    {
                        UCEMRViewMrPad objUCEMRViewMrPad = (UCEMRViewMrPad)found[0];

                        objUCEMRViewMrPad.setMrFileInfo(mfi);

                        objUCEMRViewMrPad.SetPatientInfo(m_strPatientID, m_nVisitID);

                        objUCEMRViewMrPad.open_mr_file(mfi.file_name);

                        // The tab's Tag and caption are re-pointed to the node just clicked, which
                        // may be a different node naming the same file.
                        tabCtrlEmr.SelectedTab.Tag = tvMrCatalog.SelectedNode;

                        tabCtrlEmr.SelectedTab.Text = tvMrCatalog.SelectedNode.Text;
                    }
                    return;
                }

                // The archive adapter must fetch the file first, given the array 0, file name,
                // patient ID. A false result leaves no tab behind.
                if (EMRArchiveAdaperUse.retrieveEmrFile(new object[]{0,mfi.file_name,m_strPatientID}))
                {
                    TabPage objtp = new TabPage();

                    // The page is added before the pad is sized, so objtp.Width and Height are
                    // read from the page inside the tab control.
                    tabCtrlEmr.TabPages.Add(objtp);

                    objtp.Tag = tvMrCatalog.SelectedNode;

                    objtp.Text = tvMrCatalog.SelectedNode.Text;

                    UCEMRViewMrPad objUCEMRViewMrPad = new UCEMRViewMrPad();

                    objUCEMRViewMrPad.setMrFileInfo(mfi);

                    objUCEMRViewMrPad.SetPatientInfo(m_strPatientID, m_nVisitID);

                    // This name is the key that getTabpageMrPad and the already-open branch search
                    // for; renaming it breaks every lookup of the pad.
                    objUCEMRViewMrPad.Name = "UCEMRViewMrPad";

                    objUCEMRViewMrPad.Top = 0;

                    objUCEMRViewMrPad.Left = 0;

                    objUCEMRViewMrPad.Width = objtp.Width;

                    objUCEMRViewMrPad.Height = objtp.Height;

                    objtp.Controls.Add(objUCEMRViewMrPad);

                    // CreateControl forces the page and the pad to create their handles before the
                    // file is opened into the pad.
                    objtp.CreateControl();

                    // Anchoring on all four sides after the initial size makes the pad follow the
                    // page when the tab control is resized.
                    objUCEMRViewMrPad.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right;


                    // The new page is selected before open_mr_file, so menu handlers that act on
                    // the selected tab target this pad.
                    tabCtrlEmr.SelectedTab = objtp;

                    objUCEMRViewMrPad.open_mr_file(mfi.file_name);
                }
                else
                {
                    MessageBox.Show("提取服务器上的病历模板文件出错");
                }

                return;
            }

            doWithOtherCatalog();
        }

        //双击暂时还不是病历文件时的处理
        private void doWithOtherCatalog()
        {
            if (tvMrCatalog.SelectedNode == null)
            {
                return;
            }

            // The node's s_emr_catalog MODULE_TYPE picks the action. "0" is a built-in item chosen
            // by image index and catalog code, "1" loads a plug-in control into a new tab, and "2"
            // starts an external program. Any other type does nothing.
            s_emr_catalog objCatalog = (s_emr_catalog)tvMrCatalog.SelectedNode.Tag;

            switch (objCatalog.MODULE_TYPE)
            {
                case "0":
                    {
                        // Within type "0", image indexes 2, 3 and 7 open a window by catalog code,
                        // 4 and 5 expand or collapse the folder, and any other index is ignored.
                        switch (tvMrCatalog.SelectedNode.ImageIndex)
                        {
                            case 2:
                            case 3:
                            case 7:
                                {
                                    // If a tab with this catalog name exists, it is selected and
                                    // nothing else happens. None of the codes below opens a tab,
                                    // so this matters only when a tab of the same name was opened
                                    // another way.
                                    if (findCatalogIsOpen(objCatalog.catalog_name, true))
                                    {
                                        return;
                                    }

                                    switch (objCatalog.catalog_code)
                                    {
                                        // The visit-record window is one static instance shared by
                                        // all UCEMRView controls. Once closed it is disposed, so a
                                        // new one is created on the next use.
                                        case "26":
                                            {
                                                if (objfrmVisitEmrView.IsDisposed)
                                                {
                                                    objfrmVisitEmrView = new frmVisitEmrView();
                                                }

                                                objfrmVisitEmrView.setPatientID(this.m_strPatientID);

                                                // The window gets the current record pad as its
                                                // parent only when the selected tab is a record-file
                                                // tab.
                                                if (getCurOperateIsFile())
                                                {
                                                    UCEMRViewMrPad objparentpad = getTabpageMrPad();

                                                    if (objparentpad != null)
                                                    {
                                                        objfrmVisitEmrView.setParentPad(objparentpad);
                                                    }
                                                }

                                                objfrmVisitEmrView.Show();
                                            } break;

                                        case "16":
                                            {
                                                // The QC window is modeless; it is shown first and
                                                // then given the patient ID, visit and name.
                                                ELBEREX.MRQCWS.frmPatientQCInfo objfrmPatientQCInfo = new ELBEREX.MRQCWS.frmPatientQCInfo();

                                                objfrmPatientQCInfo.Show();

                                                objfrmPatientQCInfo.setPatientInfo(m_strPatientID, m_nVisitID, us_data.name);

                                            }
                                            break;
                                        case "19":
                                            {
                                                EmrTemperature.frmInputTemperature objfrmInputTemperature = new ELBEREX.EmrTemperature.frmInputTemperature();

                                                objfrmInputTemperature.setPatientInfo(m_strPatientID, us_data.name, this.m_nVisitID.ToString());

                                                // The temperature input window is modal and is
                                                // disposed as soon as it closes.
                                                objfrmInputTemperature.ShowDialog();

                                                objfrmInputTemperature.Dispose();
                                            }
                                            break;
                                        default://检查报告单暂时不保留
                                            return;
                                    }
                                } break;

                            case 4:
                            case 5:
                                {
                                    // An expanded folder has all its descendants expanded; a
                                    // collapsed one is collapsed again.
                                    if (tvMrCatalog.SelectedNode.IsExpanded)
                                    {
                                        tvMrCatalog.SelectedNode.ExpandAll();
                                    }
                                    else
                                    {
                                        tvMrCatalog.SelectedNode.Collapse();
                                    }

                                    if (tvMrCatalog.SelectedNode.Nodes.Count == 0)
                                    {
                                        return;
                                    }
                                }
                                break;

                            default://暂时不处理其它类型的功能
                                return;
                        }
                    }
                    break;

                case "1"://用户可插入的视图

                    // Plug-in tabs are also matched by catalog name, so two catalogs with the same
                    // name share one tab.
                    if (findCatalogIsOpen(objCatalog.catalog_name, true))
                    {
                        return;
                    }
                    TabPage objtp = new TabPage();

                    tabCtrlEmr.TabPages.Add(objtp);

                    objtp.Tag = tvMrCatalog.SelectedNode;

                    objtp.Text = tvMrCatalog.SelectedNode.Text;

                    // MODULE_NAME is a file name relative to the application's startup folder, and
                    // ARGUMENTS is the full type name inside it. The type must derive from
                    // UserControl and have a public parameterless constructor; otherwise the load,
                    // GetType, CreateInstance or the cast throws, after the tab has already been
                    // added.
                    Assembly objassembly = Assembly.LoadFrom(Application.StartupPath + "\\" + objCatalog.MODULE_NAME);

                    Type itemType = objassembly.GetType(objCatalog.ARGUMENTS);

                    UserControl objPlugInView = (UserControl)Activator.CreateInstance(itemType);

                    // Sized and anchored the same way as record pads, so it fills the page and
                    // follows resizes.
                    objPlugInView.Top = 0;

                    objPlugInView.Left = 0;

                    objPlugInView.Width = objtp.Width;

                    objPlugInView.Height = objtp.Height;

                    objtp.Controls.Add(objPlugInView);

                    objtp.CreateControl();

                    objPlugInView.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right;


                    tabCtrlEmr.SelectedTab = objtp;

                    // Only these catalog codes get patient data pushed in, each by a cast to its
                    // known control type; any other plug-in is shown without patient data. Code 13
                    // also calls generateSVG after the patient is set.
                    switch (objCatalog.catalog_code)
                    {
                        case "AA":
                            {
                                ((MRFirstPages.UCMRFirstPageContainer)objPlugInView).setPatientInfo(m_strPatientID, m_nVisitID);
                            }
                            break;

                        case "31":
                            {
                                ((ELBEREX.EMREdit.UCExamApplyList)objPlugInView).setPatient(m_strPatientID, m_nVisitID);
                            } break;
                        case "AU":
                            {
                                ((ELBEREX.MZFirstPages.UCMZFirstPageContainer)objPlugInView).setPatientInfo(m_strPatientID, m_nVisitID);
                            } break;

                        case "29":
                            {
                                ((ELBEREX.EMREdit.UCEMROrders)objPlugInView).setPatient(m_strPatientID, m_nVisitID);
                            } break;

                        case "20":
                            {
                                ((ELBEREX.EMREdit.UCLabResult)objPlugInView).setPatient(m_strPatientID, m_nVisitID);
                            } break;

                        case "13":
                            {
                                ((ELBEREX.EmrTemperature.UCTemperature)objPlugInView).setPatientInfo(m_strPatientID, m_nVisitID);

                                ((ELBEREX.EmrTemperature.UCTemperature)objPlugInView).generateSVG();

                            } break;

                    }                                        

                    break;

                case "2"://应用程序
                    {
                        // Placeholders in ARGUMENTS are replaced one after another; e.g.
                        // "[PATIENT_ID] [VISIT_ID]" with patient P1 and visit 2 becomes "P1 2".
                        // Text that matches none of the listed placeholders stays as written.
                        string strparam = objCatalog.ARGUMENTS.Replace("[PATIENT_ID]", m_strPatientID);

                        strparam = strparam.Replace("[VISIT_ID]", m_nVisitID.ToString());

                        strparam = strparam.Replace("[USER_ID]", EmrSysPubVar.getUserID());

                        //密码不放在命令行上(其它进程可以看到)，启动后由标准输入交给程序
                        bool bUserPwd = strparam.Contains("[USER_PWD]");

                        // Only the token is removed, so any spaces around it remain in the
                        // argument string.
                        strparam = strparam.Replace("[USER_PWD]", "");

                        strparam = strparam.Replace("[INP_NO]", EmrSysPubVar.getCurPatientInpNo());

                        // MODULE_NAME is passed to the process start as given, unlike type "1",
                        // which joins it to the startup folder. Shell execution is switched off
                        // because standard input redirection requires that.
                        System.Diagnostics.Process p = new System.Diagnostics.Process();

                        //设置要启动的可执行文件 
                        p.StartInfo.FileName = objCatalog.MODULE_NAME;

                        //是否在启动之前设置为使用shell启动 
                        p.StartInfo.UseShellExecute = false;

                        //是否重定向应用程序的标准输入 
                        p.StartInfo.RedirectStandardInput = true;

                        //是否要把程序的输出读到Process.StandardOutput中 
                        p.StartInfo.RedirectStandardOutput = false;

                        //程序的标准错误输出是否写至Process.StandardError流中 
                        p.StartInfo.RedirectStandardError = false;

                        //不显示程序窗口 
                        p.StartInfo.CreateNoWindow = true;

                        //窗口样式设为正常。 
                        p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

                        //启动参数用空格分隔 
                        p.StartInfo.Arguments = strparam;

                        //开始运行 
                        try
                        {
                            p.Start();

                            // The password is written as a single line only when the placeholder
                            // was present. Standard input is closed either way, so the program
                            // sees end of input.
                            if (bUserPwd)
                            {
                                p.StandardInput.WriteLine(EmrSysPubVar.getUserPwd());
                            }

                            p.StandardInput.Close();
                        }
                        catch (Exception)
                        {
                            // A failed start, or a failed write to the redirected input, ends here
                            // with a message. The Process object is disposed in both cases, and
                            // disposing it does not stop a program that did start.
                            MessageBox.Show("启动应用程序" + objCatalog.MODULE_NAME + "出错!");
                        }

                        p.Dispose();
                    }
                    break;
            }
        }

        /// <summary>
        /// Scans tabs in order for a file tab whose node's mr_file_info has exactly the same
        /// file_name; the first match wins and is selected when bSelected is true. Tabs with no Tag
        /// and catalog tabs are skipped, which keeps the Tag casts valid.
        /// </summary>
        private bool findFileIsOpen(string strFileName, bool bSelected)
        {
            int n = tabCtrlEmr.TabPages.Count;

            for (int i = 0; i < n; i++)
            {
                TabPage tp = tabCtrlEmr.TabPages[i];

                if (tp.Tag != null)
                {
                    TreeNode objnode = (TreeNode)(tp.Tag);

                    if (objnode.ImageIndex == 0 || objnode.ImageIndex == 1)
                    {
                        mr_file_info objmfi = (mr_file_info)(objnode.Tag);

                        if (objmfi.file_name == strFileName)
                        {
                            if (bSelected)
                            {
                                tabCtrlEmr.SelectedTab = tp;
                            }

                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Counterpart for catalog tabs: only nodes outside image index 0 and 1 are checked, and
        /// they are matched by catalog_name rather than by code.
        /// </summary>
        private bool findCatalogIsOpen(string strCatalogName, bool bSelected)
        {
            int n = tabCtrlEmr.TabPages.Count;

            for (int i = 0; i < n; i++)
            {
                TabPage tp = tabCtrlEmr.TabPages[i];

                if (tp.Tag != null)
                {
                    TreeNode objnode = (TreeNode)(tp.Tag);

                    if (objnode.ImageIndex != 0 && objnode.ImageIndex != 1)
                    {
                        s_emr_catalog objCatalog = (s_emr_catalog)(objnode.Tag);

                        if (objCatalog.catalog_name == strCatalogName)
                        {
                            if (bSelected)
                            {
                                tabCtrlEmr.SelectedTab = tp;
                            }

                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True only when a tab is selected and its Tag node has image index 0 or 1. The menu
        /// handlers call this first, so getTabpageMrPad never sees a null SelectedTab from them.
        /// </summary>
        private bool getCurOperateIsFile()
        {
            if (tabCtrlEmr.SelectedTab == null)
            {
                return false;
            }

            TreeNode objnodecurselect = (TreeNode)tabCtrlEmr.SelectedTab.Tag;

            if (objnodecurselect == null)
            {
                return false;
            }

            if (objnodecurselect.ImageIndex == 0 || objnodecurselect.ImageIndex == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the pad by control name anywhere under the selected tab, returning the first match
        /// or null if the tab holds none.
        /// </summary>
        private UCEMRViewMrPad getTabpageMrPad()
        {
            Control[] found = tabCtrlEmr.SelectedTab.Controls.Find("UCEMRViewMrPad", true);

            if (found.Length > 0)
            {
                return (UCEMRViewMrPad)found[0];
            }

            return null;
        }

        /// <summary>
        /// Unlike getTabpageMrPad, this searches every tab, not just the selected one, and returns
        /// the first front-page container found by name, or null.
        /// </summary>
        private MRFirstPages.UCMRFirstPageContainer getTabpageFirstPageContainer()
        {
            for (int i = 0; i < tabCtrlEmr.TabPages.Count; i++)//loop thru all tabs
            {
                TabPage objtp = tabCtrlEmr.TabPages[i];

                Control[] found = objtp.Controls.Find("UCMRFirstPageContainer", true);

                if (found.Length > 0)
                {
                    return (MRFirstPages.UCMRFirstPageContainer)found[0];
                }
            }

            return null;
        }

        /// <summary>
        /// Copy works only from a record pad; the copy content type flag is set before each copy.
        /// </summary>
        public void editCopy()
        {
            if (!getCurOperateIsFile())
            {
                return;
            }

            UCEMRViewMrPad objUCEMRViewMrPad = getTabpageMrPad();

            if (objUCEMRViewMrPad == null)
            {
                return;
            }

            objUCEMRViewMrPad.PadSetEmrCopyContentType(true);

            objUCEMRViewMrPad.PadEditCopy();
        }

        /// <summary>
        /// These front-page methods act on the first container found in any tab. When no front page
        /// is open they do nothing or return false.
        /// </summary>
        public void FirstPageReadOnly(bool bReadOnly)
        {
            ELBEREX.MRFirstPages.UCMRFirstPageContainer objUCMRFirstPageContainer = getTabpageFirstPageContainer();

            if (objUCMRFirstPageContainer == null)
            {
                return;
            }

            objUCMRFirstPageContainer.setReadOnly(bReadOnly);
        }

        public bool FirstPageSave()
        {
            ELBEREX.MRFirstPages.UCMRFirstPageContainer objUCMRFirstPageContainer = getTabpageFirstPageContainer();

            if (objUCMRFirstPageContainer == null)
            {
                return false;
            }

            return objUCMRFirstPageContainer.Save();
        }

        public bool FirstPageUpdatePatInfo(string strFieldName, string strFieldValue)
        {
            ELBEREX.MRFirstPages.UCMRFirstPageContainer objUCMRFirstPageContainer = getTabpageFirstPageContainer();

            if (objUCMRFirstPageContainer == null)
            {
                return false;
            }

            return objUCMRFirstPageContainer.UpdatePatInfo(strFieldName, strFieldValue);
        }

        public bool FirstPagePrint()
        {
            ELBEREX.MRFirstPages.UCMRFirstPageContainer objUCMRFirstPageContainer = getTabpageFirstPageContainer();

            if (objUCMRFirstPageContainer == null)
            {
                return false;
            }

            return objUCMRFirstPageContainer.Print();
        }

        /// <summary>
        /// Double-clicking the tab strip closes the selected tab; disposing the page also disposes
        /// the pad or plug-in inside it.
        /// </summary>
        private void tabCtrlEmr_DoubleClick(object sender, EventArgs e)
        {
            if (tabCtrlEmr.SelectedTab != null)
            {
                TabPage objtp = tabCtrlEmr.SelectedTab;

                tabCtrlEmr.TabPages.Remove(objtp);

                objtp.Dispose();
            }
        }

        /// <summary>
        /// Created once, when the type is first used, and shared by every UCEMRView; catalog code
        /// "26" replaces it only after it has been disposed.
        /// </summary>
        private static frmVisitEmrView objfrmVisitEmrView = new frmVisitEmrView();

        private void 复制ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            editCopy();
        }

        private void EditMenuItemPrintPreview_Click(object sender, EventArgs e)
        {
            // Like the other pad actions below, this silently does nothing unless the selected tab
            // is a record file with a pad in it.
            if (!getCurOperateIsFile())
            {
                return;
            }

            UCEMRViewMrPad objUCEMRViewMrPad = getTabpageMrPad();

            if (objUCEMRViewMrPad == null)
            {
                return;
            }

            objUCEMRViewMrPad.PadPrintPreview();
        }

        private void EditMenuItemPrintPrint_Click(object sender, EventArgs e)
        {
            // When the selected tab is not a record file, print falls back to the front-page
            // container; that container is searched in all tabs and its result is ignored. For a
            // record pad, 0 is passed to PadPrint.
            if (!getCurOperateIsFile())
            {
                ELBEREX.MRFirstPages.UCMRFirstPageContainer objUCMRFirstPageContainer = getTabpageFirstPageContainer();

                if (objUCMRFirstPageContainer != null)
                {
                    objUCMRFirstPageContainer.Print();
                }
            }
            else
            {
                UCEMRViewMrPad objUCEMRViewMrPad = getTabpageMrPad();

                if (objUCEMRViewMrPad == null)
                {
                    return;
                }

                objUCEMRViewMrPad.PadPrint(0);
            }
        }

        private void EditMenuItemPrintResume_Click(object sender, EventArgs e)
        {
            if (!getCurOperateIsFile())
            {
                return ;
            }

            UCEMRViewMrPad objUCEMRViewMrPad = getTabpageMrPad();

            if (objUCEMRViewMrPad == null)
            {
                return;
            }

            // Continue-print passes 2 to PadPrint, whereas select-print below passes 1 and plain
            // print passes 0.
            objUCEMRViewMrPad.PadPrint(2);
        }

        private void EditMenuItemPrintSelect_Click(object sender, EventArgs e)
        {
            if (!getCurOperateIsFile())
            {
                return ;
            }

            UCEMRViewMrPad objUCEMRViewMrPad = getTabpageMrPad();

            if (objUCEMRViewMrPad == null)
            {
                return;
            }

            objUCEMRViewMrPad.PadPrint(1);
        }

        private void EditMenuItemPrintViewLineIndex_Click(object sender, EventArgs e)
        {
            if (!getCurOperateIsFile())
            {
                return;
            }

            UCEMRViewMrPad objUCEMRViewMrPad = getTabpageMrPad();

            if (objUCEMRViewMrPad == null)
            {
                return;
            }

            objUCEMRViewMrPad.PadViewLineIndex();
        }

        private void 设置质控颜色ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!getCurOperateIsFile())
            {
                return;
            }

            UCEMRViewMrPad objUCEMRViewMrPad = getTabpageMrPad();

            if (objUCEMRViewMrPad == null)
            {
                return;
            }

            // Applies 255, 0, 0 to the selected text; the cancel item below applies 0, 0, 0 the
            // same way.
            objUCEMRViewMrPad.PadSetSelectedTextForeColor(255, 0, 0);
        }

        private void 取消质控颜色ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!getCurOperateIsFile())
            {
                return;
            }

            UCEMRViewMrPad objUCEMRViewMrPad = getTabpageMrPad();

            if (objUCEMRViewMrPad == null)
            {
                return;
            }

            objUCEMRViewMrPad.PadSetSelectedTextForeColor(0, 0, 0);
        }

        private void 保存文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!getCurOperateIsFile())
            {
                return;
            }

            UCEMRViewMrPad objUCEMRViewMrPad = getTabpageMrPad();

            if (objUCEMRViewMrPad == null)
            {
                return ;
            }

            // Success is reported only for a positive result; zero or a negative return shows
            // nothing here.
            if (objUCEMRViewMrPad.save_mr_file() > 0)
            {
                MessageBox.Show("文件保存成功！");
            }
        }
    }
}
