// Stand-in for the record editor module ELBEREX.EMREdit: UCEMRPad30 is a RichTextBox with only the
// Pad* members that the record browser calls, each doing its plain thing; the other views only
// show what they were handed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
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
                string strRtf = File.ReadAllText(strFileName);
                if (!strRtf.StartsWith(@"{\rtf"))
                {
                    return false;
                }
                rtbPad.LoadFile(strFileName, RichTextBoxStreamType.RichText);
                padSetColors(strRtf);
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
                File.WriteAllText(strFileName, padRtf(0, rtbPad.TextLength));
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
                // SelectedText's length: Mono's SelectionLength counts each line end twice.
                objData.SetData(DataFormats.Rtf, padRtf(rtbPad.SelectionStart, rtbPad.SelectedText.Length));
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

        /// <summary>
        /// RTF of nLength characters from nStart, in the first one's font and with each one's colour.
        /// Mono's own writer (SaveFile, Rtf, SelectedRtf) puts a character outside ASCII as \' and its
        /// code in hex, which no reader takes back; here it is \uN? as in the archive's files. Mono
        /// tells a character's colour wrongly at the end of a wrapped line, so lines are not wrapped
        /// while the colours are read.
        /// </summary>
        private string padRtf(int nStart, int nLength)
        {
            int nSelStart = rtbPad.SelectionStart, nSelLength = rtbPad.SelectedText.Length;
            string strText = rtbPad.Text;
            bool bWordWrap = rtbPad.WordWrap;
            rtbPad.WordWrap = false;
            rtbPad.Select(nStart, 1);
            Font font = rtbPad.SelectionFont ?? rtbPad.Font;
            List<int> colors = new List<int>();
            StringBuilder body = new StringBuilder();
            int nColor = -1;
            for (int i = nStart; i < nStart + nLength; i++)
            {
                rtbPad.Select(i, 1);
                int nArgb = rtbPad.SelectionColor.ToArgb();
                if (strText[i] != '\n' && (nColor < 0 || colors[nColor] != nArgb))
                {
                    if (!colors.Contains(nArgb))
                    {
                        colors.Add(nArgb);
                    }
                    nColor = colors.IndexOf(nArgb);
                    body.Append(@"\cf" + nColor + " ");
                }
                body.Append(rtfText(strText.Substring(i, 1)));
            }
            rtbPad.Select(nSelStart, nSelLength);
            rtbPad.WordWrap = bWordWrap;
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 " + rtfText(font.Name) + @";}}{\colortbl ");
            foreach (int nArgb in colors)
            {
                Color color = Color.FromArgb(nArgb);
                rtf.Append(@"\red" + color.R + @"\green" + color.G + @"\blue" + color.B + ";");
            }
            return rtf.Append(@"}\f0\fs" + (int)Math.Round(font.SizeInPoints * 2) + "\n").Append(body).Append("}\n").ToString();
        }

        /// <summary>
        /// Colours the loaded document as the RTF strRtf does. Mono's reader puts each \uN character
        /// into the document on its own, and text added after a run of one character takes that
        /// character's place in the runs, so Chinese text came back with its colours moved or lost.
        /// </summary>
        private void padSetColors(string strRtf)
        {
            List<Color> colors = new List<Color>();
            string[] entries = Regex.Match(strRtf, @"\{\\colortbl([^}]*)\}").Groups[1].Value.Split(';');
            for (int i = 0; i < entries.Length - 1; i++)
            {
                Match rgb = Regex.Match(entries[i], @"\\red(\d+)\\green(\d+)\\blue(\d+)");
                colors.Add(rgb.Success ? Color.FromArgb(int.Parse(rgb.Groups[1].Value), int.Parse(rgb.Groups[2].Value), int.Parse(rgb.Groups[3].Value)) : rtbPad.ForeColor);
            }
            // The colour of each character of the text, from the tokens that Mono's reader turns into text.
            List<int> charColors = new List<int>();
            Stack<int> groupColors = new Stack<int>();
            int nColor = 0, nUc = 1, nSkip = 0, nSkipGroup = int.MaxValue;
            foreach (Match token in Regex.Matches(strRtf, @"\\([a-z]+)(-?\d+)? ?|\\'..|\\.|[^\r\n]", RegexOptions.Singleline))
            {
                string strWord = token.Groups[1].Value;
                int nParam = token.Groups[2].Success ? int.Parse(token.Groups[2].Value) : 0;
                if (token.Value == "{")
                {
                    groupColors.Push(nColor);
                }
                else if (token.Value == "}")
                {
                    nColor = groupColors.Count > 0 ? groupColors.Pop() : nColor;
                    nSkipGroup = groupColors.Count < nSkipGroup ? int.MaxValue : nSkipGroup;
                }
                else if (groupColors.Count >= nSkipGroup)
                {
                    // inside a table or other group that holds no text
                }
                else if (token.Value == @"\*" || Array.IndexOf(new[] { "fonttbl", "colortbl", "stylesheet", "info", "pict" }, strWord) >= 0)
                {
                    nSkipGroup = groupColors.Count;
                }
                else if (strWord == "cf" || strWord == "uc")
                {
                    nColor = strWord == "cf" ? nParam : nColor;
                    nUc = strWord == "uc" ? nParam : nUc;
                }
                else if (strWord == "u" || strWord == "par" || strWord == "line" || strWord == "tab")
                {
                    charColors.Add(strWord == "par" || strWord == "line" ? -1 : nColor);
                    nSkip = strWord == "u" ? nUc : nSkip;
                }
                else if (strWord == "" && (token.Length == 1 || "\\{}'".IndexOf(token.Value[1]) >= 0))
                {
                    if (nSkip > 0)
                    {
                        nSkip--;
                    }
                    else
                    {
                        charColors.Add(nColor);
                    }
                }
            }
            // Runs end at line ends (-1), and lines are not wrapped: Mono colours one character too many
            // on the last line of a selection of several lines.
            bool bWordWrap = rtbPad.WordWrap;
            rtbPad.WordWrap = false;
            for (int nStart = 0, nEnd; nStart < charColors.Count; nStart = nEnd)
            {
                for (nEnd = nStart; nEnd < charColors.Count && charColors[nEnd] == charColors[nStart]; nEnd++)
                {
                }
                if (charColors[nStart] >= 0 && charColors[nStart] < colors.Count)
                {
                    rtbPad.Select(nStart, nEnd - nStart);
                    rtbPad.SelectionColor = colors[charColors[nStart]];
                }
            }
            rtbPad.WordWrap = bWordWrap;
            rtbPad.Select(0, 0);
        }

        private static string rtfText(string strText)
        {
            StringBuilder rtf = new StringBuilder();
            foreach (char c in strText)
            {
                if (c == '\n')
                {
                    rtf.Append("\\par\n");
                }
                else if (c == '\\' || c == '{' || c == '}')
                {
                    rtf.Append('\\').Append(c);
                }
                else
                {
                    rtf.Append(c < 128 ? c.ToString() : @"\u" + (short)c + "?");
                }
            }
            return rtf.ToString();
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
