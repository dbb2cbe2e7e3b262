// Stand-in for the record editor module ELBEREX.EMREdit: UCEMRPad30 is a RichTextBox with only the
// Pad* members that the record browser calls, each doing its plain thing; the other views only
// show what they were handed.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace ELBEREX.EMREdit
{
    public class UCEMRPad30 : UserControl
    {
        private readonly RichTextBox rtbPad = new RichTextBox();
        private readonly ToolStrip toolStripPad = new ToolStrip();
        private readonly PrintDocument printDocumentPad = new PrintDocument();
        private bool m_bCopyRichText;
        private bool m_bViewLineIndex;
        private string[] m_printLines;
        private int m_nPrintLine;

        public UCEMRPad30()
        {
            rtbPad.Name = "rtbPad";
            rtbPad.Dock = DockStyle.Fill;
            rtbPad.HideSelection = false;
            toolStripPad.Items.Add("复制", null, delegate { PadEditCopy(); });
            Controls.Add(rtbPad);
            Controls.Add(toolStripPad);
            printDocumentPad.PrintPage += new PrintPageEventHandler(printDocumentPad_PrintPage);
        }

        /// <summary>Loads an RTF file; false for a missing file or any other format.</summary>
        public bool PadOpenFile(string strFileName)
        {
            try
            {
                if (!File.ReadAllText(strFileName).StartsWith(@"{\rtf"))
                {
                    return false;
                }
                rtbPad.LoadFile(strFileName, RichTextBoxStreamType.RichText);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>2 is read-only browsing; any other mode edits.</summary>
        public void PadSetDocumentMode(int nMode)
        {
            rtbPad.ReadOnly = nMode == 2;
        }

        public void PadShowToolbar(bool bShow)
        {
            toolStripPad.Visible = bShow;
        }

        /// <summary>Selects the field's text from the start of the document; false when absent.</summary>
        public bool PadFindField(string strFieldName, int nFrom, int nType, bool bSelect)
        {
            int nStart = rtbPad.Find(strFieldName);
            if (nStart < 0)
            {
                return false;
            }
            rtbPad.Select(nStart, strFieldName.Length);
            return true;
        }

        public void PadEnsureVisibleTopLine()
        {
            rtbPad.ScrollToCaret();
        }

        public bool PadFileSaveAs(string strFileName, int nFormat, int nOption)
        {
            try
            {
                rtbPad.SaveFile(strFileName, RichTextBoxStreamType.RichText);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>True copies the selection with its formatting, false as plain text.</summary>
        public void PadSetEmrCopyContentType(bool bRichText)
        {
            m_bCopyRichText = bRichText;
        }

        public void PadEditCopy()
        {
            if (rtbPad.SelectionLength == 0)
            {
                return;
            }
            DataObject objData = new DataObject(DataFormats.UnicodeText, rtbPad.SelectedText);
            if (m_bCopyRichText)
            {
                objData.SetData(DataFormats.Rtf, rtbPad.SelectedRtf);
            }
            Clipboard.SetDataObject(objData, true);
        }

        public void PadSetSelectedTextForeColor(int r, int g, int b)
        {
            rtbPad.SelectionColor = Color.FromArgb(r, g, b);
        }

        /// <summary>Empties the document before another file is loaded.</summary>
        public void PadCleanPadDocumentMircoFieldElemValue()
        {
            rtbPad.Clear();
        }

        public void PadPrintPreview()
        {
            preparePrint(0);
            // Mono's preview leaves its own controller on the document, and a later Print() would print nothing.
            PrintController controller = printDocumentPad.PrintController;
            using (PrintPreviewDialog dlg = new PrintPreviewDialog())
            {
                dlg.Document = printDocumentPad;
                dlg.ShowDialog();
            }
            printDocumentPad.PrintController = controller;
        }

        /// <summary>0 prints the whole record, 1 the selection, 2 from the caret's line on.</summary>
        public void PadPrint(int nMode)
        {
            preparePrint(nMode);
            printDocumentPad.Print();
        }

        /// <summary>Switches line numbers on the printed lines on or off.</summary>
        public void PadViewLineIndex()
        {
            m_bViewLineIndex = !m_bViewLineIndex;
        }

        private void preparePrint(int nMode)
        {
            string[] lines = rtbPad.Lines;
            int nFirst = 0;
            if (nMode == 1)
            {
                lines = rtbPad.SelectedText.Split('\n');
            }
            else if (nMode == 2)
            {
                nFirst = rtbPad.GetLineFromCharIndex(rtbPad.SelectionStart);
            }
            m_printLines = new string[lines.Length - nFirst];
            for (int i = nFirst; i < lines.Length; i++)
            {
                m_printLines[i - nFirst] = (m_bViewLineIndex ? (i + 1).ToString() + "  " : "") + lines[i];
            }
            m_nPrintLine = 0;
        }

        private void printDocumentPad_PrintPage(object sender, PrintPageEventArgs e)
        {
            float y = e.MarginBounds.Top;
            float fLineHeight = rtbPad.Font.GetHeight(e.Graphics);
            while (m_nPrintLine < m_printLines.Length && y + fLineHeight <= e.MarginBounds.Bottom)
            {
                e.Graphics.DrawString(m_printLines[m_nPrintLine++], rtbPad.Font, Brushes.Black, e.MarginBounds.Left, y);
                y += fLineHeight;
            }
            e.HasMorePages = m_nPrintLine < m_printLines.Length;
            if (!e.HasMorePages)
            {
                m_nPrintLine = 0;
            }
        }
    }

    /// <summary>The hospital's hook for the pad's micro fields: nothing to update here.</summary>
    public class EMREditMrPadByHospital
    {
        public static void updatePadMicroField(UCEMRPad30 objPad, bool bUpdate)
        {
        }
    }

    public class UCExamApplyList : StandIns.HandedView
    {
        public void setPatient(string strPatientID, int nVisitID)
        {
            ShowHanded("检查申请", strPatientID, nVisitID);
        }
    }

    public class UCEMROrders : StandIns.HandedView
    {
        public void setPatient(string strPatientID, int nVisitID)
        {
            ShowHanded("医嘱", strPatientID, nVisitID);
        }
    }

    public class UCLabResult : StandIns.HandedView
    {
        public void setPatient(string strPatientID, int nVisitID)
        {
            ShowHanded("检验结果", strPatientID, nVisitID);
        }
    }
}
