/*
 * Wraps a main form and its TX Text Control editor so that callers can drive the document through
 * short method calls. Construction takes the form's editor as ctl and runs BootStartup, which
 * leaves the form hidden and minimised until ShowWord maximises and shows it. The other methods
 * act on ctl: loading and saving by file extension or code string, sections, page breaks, header
 * and footer page numbers, and selection formatting. Tables and fields are reached by numeric ID,
 * with rows and columns counted from 1. Cell text is parsed by val, which GetSum uses to total
 * columns.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SelvaVex
{
    public class SelvaVex
    {
        public TXTextControl.TextControl ctl;
        /// <summary>
        /// The form is built when the field is initialised, so its editor is ready by the time the
        /// constructor copies it into ctl.
        /// </summary>
        public frmMain frm = new frmMain();
        private string tCaption;
        private Icon tIcon;
        
        public SelvaVex()
        {
            ctl = frm.textControl1;
            BootStartup();
        }
        
        /// <summary>
        /// The caption and icon come from SetCaption. If SetCaption has not been called first, both
        /// are still null when they are assigned here.
        /// </summary>
        public void ShowWord()
        {
            frm.WindowState = FormWindowState.Maximized;
            frm.Text = tCaption;
            frm.Icon = this.tIcon;
            frm.Visible = true;
        }
        
        /// <summary>
        /// The check on SVal is exact and case-sensitive. "555" saves as AdobePDF and "666" as
        /// MSWord, each with empty passwords and all access permissions. "999" saves in the
        /// internal Unicode format without those settings, and "Print" prints the document. Any
        /// other value does nothing.
        /// </summary>
        public void FileSave(string FName, string SVal)
        {
            TXTextControl.SaveSettings it = new TXTextControl.SaveSettings();
            it.UserPassword = "";
            it.MasterPassword = "";
            it.DocumentAccessPermissions = TXTextControl.DocumentAccessPermissions.AllowAll;

            if (SVal == "555")
            {
                ctl.Save(FName, TXTextControl.StreamType.AdobePDF, it);
            }
            else if (SVal == "666")
            {
                ctl.Save(FName, TXTextControl.StreamType.MSWord, it);
            }
            else if (SVal == "999")
            {
                ctl.Save(FName, TXTextControl.StreamType.InternalUnicodeFormat);
            }
            else if (SVal == "Print")
            {
                ctl.Print("");
            }
        }
        
        /// <summary>
        /// The extension is matched without regard to case, so "A.DOCX" loads as WordprocessingML.
        /// A name with none of the listed extensions is ignored, and a null name throws at ToLower.
        /// </summary>
        public void FileOpen(string fName)
        {
            if (fName.ToLower().EndsWith(".zen"))
            {
                ctl.Load(fName, TXTextControl.StreamType.InternalUnicodeFormat);
            }
            else if (fName.ToLower().EndsWith(".rtf"))
            {
                ctl.Load(fName, TXTextControl.StreamType.RichTextFormat);
            }
            else if (fName.ToLower().EndsWith(".doc"))
            {
                ctl.Load(fName, TXTextControl.StreamType.MSWord);
            }
            else if (fName.ToLower().EndsWith(".docx"))
            {
                ctl.Load(fName, TXTextControl.StreamType.WordprocessingML);
            }
            else if (fName.ToLower().EndsWith(".txt"))
            {
                ctl.Load(fName, TXTextControl.StreamType.PlainText);
            }
            else if (fName.ToLower().EndsWith(".htm") || fName.ToLower().EndsWith(".html"))
            {
                ctl.Load(fName, TXTextControl.StreamType.HTMLFormat);
            }
        }
        
        public void SetCaption(string cCaption, Icon cIcon)
        {
            this.tCaption = cCaption;
            this.tIcon = cIcon;
        }
        
        /// <summary>
        /// After lowering the case, only "true" and "registration" turn registration on. Every
        /// other string turns it off, and a null string throws.
        /// </summary>
        public void SetReg(string cValue)
        {
            cValue = cValue.ToLower();
            if (cValue == "true")
            {
                frm.IsRegister(true);
            }
            else if (cValue == "false")
            {
                frm.IsRegister(false);
            }
            else if (cValue == "registration")
            {
                frm.IsRegister(true);
            }
            else
            {
                frm.IsRegister(false);
            }
        }
        
        /// <summary>
        /// The same flag drives DevValue, the visibility of five menu and tool items, and the field
        /// cursor. When it is off, fields show the control's ordinary cursor.
        /// </summary>
        public void IsDeveloper(bool cVal)
        {
            frm.DevValue = cVal;
            frm.toolStripMenuItem2.Visible = cVal;
            frm.MnutableIDTool.Visible = cVal;
            frm.TxtTableInfo.Visible = cVal;
            frm.fieldToolStripMenuItem.Visible = cVal;
            frm.toolStripSeparator5.Visible = cVal;
            if (cVal)
                ctl.FieldCursor = Cursors.Hand;
            else
                ctl.FieldCursor = ctl.Cursor;
        }
        
        public void SetOrient_Style(bool Landscape)
        {
            ctl.Landscape = Landscape;
        }
        
        /// <summary>
        /// The part that H_F names, header or footer, is added and then fetched. The alignment and
        /// leading text are written into it, and the caret is moved to just after that text so the
        /// page-number field follows it. For example, "Page " places the field at offset 5.
        /// </summary>
        public void SetPageNo(TXTextControl.HeaderFooterType H_F, string strText, int StartNumber, TXTextControl.HorizontalAlignment Alignment)
        {
            TXTextControl.HeaderFooterCollection myFooters = ctl.HeadersAndFooters;
            myFooters.Add(H_F);
            TXTextControl.HeaderFooter myFooter = myFooters.GetItem(H_F);
            if (myFooter != null)
            {
                myFooter.Selection.ParagraphFormat.Alignment = Alignment;
                myFooter.Selection.Text = strText;
                myFooter.Selection.Start = strText.Length;
                myFooter.Selection.Length = 0;
                TXTextControl.PageNumberField myPageNumber;
                // A StartNumber of -1 uses the field's default constructor. Any other value starts
                // the count there in the Letters number format.
                if (StartNumber == -1)
                    myPageNumber = new TXTextControl.PageNumberField();
                else
                    myPageNumber = new TXTextControl.PageNumberField(StartNumber, TXTextControl.NumberFormat.Letters);
                myPageNumber.Editable = false;
                myPageNumber.DoubledInputPosition = true;
                myFooter.PageNumberFields.Add(myPageNumber);
            }
        }
        
        /// <summary>
        /// This overload applies the orientation to one section by index, while the one-argument
        /// overload sets it on the whole control.
        /// </summary>
        public void SetOrient_Style(bool Landscape, int Section)
        {
            ctl.Sections[Section].Format.Landscape = Landscape;
        }
        
        /// <summary>
        /// Showing and then hiding the form makes it create its window while the user never sees
        /// it. The form then stays minimised, with registration off, until ShowWord runs.
        /// </summary>
        private void BootStartup()
        {
            frm.WindowState = FormWindowState.Minimized;
            frm.Show();
            frm.Hide();
            frm.WindowState = FormWindowState.Minimized;
            frm.IsRegister(false);
        }
        
        public void AddSection(TXTextControl.SectionBreakKind BreakType, int TextPosition)
        {
            ctl.Sections.Add(BreakType, TextPosition);
        }
        
        public void AddSection(TXTextControl.SectionBreakKind BreakType)
        {
            ctl.Sections.Add(BreakType);
        }
        
        /// <summary>
        /// A form-feed character typed at the selection acts as the page break, and it replaces any
        /// text that is selected.
        /// </summary>
        public void AddPageBreak()
        {
            ctl.Selection.Text = "\f";
        }
        
        public void AddPageBreak(int SelPosition)
        {
            ctl.Selection.Start = SelPosition;
            AddPageBreak();
        }
        
        public void CreateTable(int TblID, int Rows, int Cols)
        {
            ctl.Tables.Add(Rows, Cols, TblID);
        }
        
        /// <summary>
        /// The border code goes to SetTableBorder once the table exists, because the border pass
        /// walks the new table's cells.
        /// </summary>
        public void CreateTable(int TblID, int Rows, int Cols, short nBorder)
        {
            ctl.Tables.Add(Rows, Cols, TblID);
            SetTableBorder(nBorder, TblID);
        }
        
        public void TableText(int TblID, int Row, int Col, string cText)
        {
            ctl.Tables.GetItem(TblID).Cells.GetItem(Row, Col).Text = cText;
        }
        
        /// <summary>
        /// The selection begins one position before the start field and extends up to the end
        /// field's start. The length is set only when the end field is enumerated after the start
        /// field. If the start ID is not found, the selection is left unchanged.
        /// </summary>
        public void SelFieldsText(int cStartFieldID, int cEndFieldID)
        {
            bool found = false;
            foreach (TXTextControl.TextField fld in ctl.TextFields)
            {
                if (cStartFieldID == fld.ID)
                {
                    found = true;
                    ctl.Selection.Start = ctl.TextFields.GetItem(cStartFieldID).Start - 1;
                }
                if (cEndFieldID == fld.ID && found)
                    ctl.Selection.Length = (ctl.TextFields.GetItem(cEndFieldID).Start - (ctl.Selection.Start));
            }
        }
        
        public void SelTableCell(int TblID, int Row, int Col)
        {
            ctl.Tables.GetItem(TblID).Cells.GetItem(Row, Col).Select();
        }
        
        public void SelText(int cStart, int cLength)
        {
            ctl.Selection.Start = cStart;
            ctl.Selection.Length = cLength;
        }
        
        public void SelBold(bool Bold)
        {
            ctl.Selection.Bold = Bold;
        }
        
        public void SelStrikeout(bool Strikeout)
        {
            ctl.Selection.Strikeout = Strikeout;
        }
        
        public void SelUnderline(TXTextControl.FontUnderlineStyle Underline)
        {
            ctl.Selection.Underline = Underline;
        }
        
        public void SelItalic(bool Italic)
        {
            ctl.Selection.Italic = Italic;
        }
        
        /// <summary>
        /// Every field whose ID matches gets the text, so duplicate IDs all change together. An
        /// unknown ID changes nothing.
        /// </summary>
        public void SetFieldText(int cFieldID, string cText)
        {
            foreach (TXTextControl.TextField fld in ctl.TextFields)
            {
                if (cFieldID == fld.ID)
                    fld.Text = cText;
            }
        }
        
        /// <summary>
        /// The caret is moved into column 1 of SelRow before the rows are added and restored to its
        /// old start afterwards. This anchors the insertion at SelRow and keeps the user's
        /// position.
        /// </summary>
        public void AddTableRow(int TblID, int SelRow, int InsertNoRow, TXTextControl.TableAddPosition cPosition)
        {
            int myStart = ctl.Selection.Start;
            ctl.Selection.Start = ctl.Tables.GetItem(TblID).Cells.GetItem(SelRow, 1).Start;
            ctl.Tables.GetItem(TblID).Rows.Add(cPosition, InsertNoRow);
            ctl.Selection.Start = myStart;
        }
        
        public void SetTableColWidth(int TblID, int cCol, int nWidth)
        {
            ctl.Tables.GetItem(TblID).Columns.GetItem(cCol).Width = nWidth;
        }
        
        /// <summary>
        /// nPercent is a share of the table's current total width. With columns of 1000, 1000 and
        /// 2000, a value of 25 gives 0.25 × 4000 = 1000. Convert.ToInt16 throws when the result is
        /// above 32767.
        /// </summary>
        public void SetTableColWidth(int TblID, int cCol, double nPercent)
        {
            double myWidth = 0;
            for (int i = 1; i <= ctl.Tables.GetItem(TblID).Columns.Count; i += 1)
                myWidth = myWidth + ctl.Tables.GetItem(TblID).Columns.GetItem(i).Width;
            
            nPercent = nPercent / 100 * myWidth;
            ctl.Tables.GetItem(TblID).Columns.GetItem(cCol).Width = Convert.ToInt16(nPercent);
        }
        
        /// <summary>
        /// The total width is measured once, before any column changes, so every share refers to
        /// the original table width. Given "50,25" on three columns, column 1 gets half, column 2 a
        /// quarter, and column 3 keeps its width. Entries beyond the column count are ignored, and
        /// the shares do not have to add up to 100.
        /// </summary>
        public void SetTableColWidth(int TblID, string cPercentList)
        {
            double myWidth = 0;
            double myPercent = 0;
            string[] item = cPercentList.Split(',');
            for (int i = 1; i <= ctl.Tables.GetItem(TblID).Columns.Count; i += 1)
                myWidth = myWidth + ctl.Tables.GetItem(TblID).Columns.GetItem(i).Width;

            for (int i = 1; i <= ctl.Tables.GetItem(TblID).Columns.Count; i += 1)
            {
                if (i <= item.Length)
                {
                    myPercent = Convert.ToDouble(item[i - 1]) / 100 * myWidth;
                    ctl.Tables.GetItem(TblID).Columns.GetItem(i).Width = Convert.ToInt16(myPercent);
                }
            }
        }
        
        /// <summary>
        /// The caret is placed in row 1 of SelCol so the column is added relative to that column,
        /// and then it is put back.
        /// </summary>
        public void AddTableCol(int TblID, int SelCol, TXTextControl.TableAddPosition cPosition)
        {
            int myStart = ctl.Selection.Start;
            ctl.Selection.Start = ctl.Tables.GetItem(TblID).Cells.GetItem(1, SelCol).Start;
            ctl.Tables.GetItem(TblID).Columns.Add(cPosition);
            ctl.Selection.Start = myStart;
        }
        
        /// <summary>
        /// Both row bounds are inclusive and counted from 1. If FromRow is greater than ToRow, the
        /// loop does not run and the sum is 0.
        /// </summary>
        public double GetSum(int TblID, int Col, int FromRow, int ToRow)
        {
            double myValue = 0;
            for (int i = FromRow; i <= ToRow; i += 1)
                myValue = myValue + val(ctl.Tables.GetItem(TblID).Cells.GetItem(i, Col).Text);

            return myValue;
        }
        
        /// <summary>
        /// This overload covers every row of the column, from 1 to Rows.Count.
        /// </summary>
        public double GetSum(int TblID, int Col)
        {
            double myValue = 0;
            for (int i = 1; i <= ctl.Tables.GetItem(TblID).Rows.Count; i += 1)
                myValue = myValue + val(ctl.Tables.GetItem(TblID).Cells.GetItem(i, Col).Text);

            return myValue;
        }
        
        /// <summary>
        /// Only the leading run of digits, '-' and '.' is read. Parsing stops at the first other
        /// character, and the result is rounded to two decimals.
        /// </summary>
        public double val(string cString)
        {
            string myString;
            int i;
            // An empty cell counts as zero in the sums. A null argument is not covered and fails
            // at cString.Length.
            if (cString == "")
            {
                return 0;
            }
            
            // For example, "7.456 kg" collects "7.456" and stops at the space, giving 7.46.
            // "1,200" stops at the comma and gives 1.
            myString = "";
            for (i = 0; i <= cString.Length - 1; i += 1)
            {
                if ((cString[i] < '0' || cString[i] > '9') && cString[i] != '-' && cString[i] != '.')
                {
                    // When the first character is already something else, such as in "abc",
                    // nothing has been collected. The "0" prefix makes the result 0.
                    if (myString == "")
                    {
                        return Convert.ToDouble(Convert.ToDouble("0" + myString).ToString("0.00"));
                    }
                    else
                    {
                        return Convert.ToDouble(Convert.ToDouble(myString).ToString("0.00"));
                    }
                }
                else
                {
                    myString = myString + cString.Substring(i, 1);
                }
            }
            
            return Convert.ToDouble(Convert.ToDouble(myString).ToString("0.00"));
        }
        
        /// <summary>
        /// Code -1 clears all four borders and 0 sets all four to 15. Codes 1 to 4 set only the
        /// left, right, top or bottom border to 15 and clear the rest. Any other code leaves the
        /// cells untouched.
        /// </summary>
        private void SetTableBorder(short cVal, int TblID)
        {
            int myZoom;
            foreach (TXTextControl.TableCell TblMy in ctl.Tables.GetItem(TblID).Cells)
            {
                switch (cVal)
                {
                    case -1:
                        TblMy.CellFormat.LeftBorderWidth = 0;
                        TblMy.CellFormat.RightBorderWidth = 0;
                        TblMy.CellFormat.TopBorderWidth = 0;
                        TblMy.CellFormat.BottomBorderWidth = 0;

                        break;
                    case 0:
                        TblMy.CellFormat.LeftBorderWidth = 15;
                        TblMy.CellFormat.RightBorderWidth = 15;
                        TblMy.CellFormat.TopBorderWidth = 15;
                        TblMy.CellFormat.BottomBorderWidth = 15;

                        break;
                    case 1:
                        TblMy.CellFormat.LeftBorderWidth = 15;
                        TblMy.CellFormat.RightBorderWidth = 0;
                        TblMy.CellFormat.TopBorderWidth = 0;
                        TblMy.CellFormat.BottomBorderWidth = 0;

                        break;
                    case 2:
                        TblMy.CellFormat.LeftBorderWidth = 0;
                        TblMy.CellFormat.RightBorderWidth = 15;
                        TblMy.CellFormat.TopBorderWidth = 0;
                        TblMy.CellFormat.BottomBorderWidth =0;

                        break;
                    case 3:
                        TblMy.CellFormat.LeftBorderWidth = 0;
                        TblMy.CellFormat.RightBorderWidth = 0;
                        TblMy.CellFormat.TopBorderWidth = 15;
                        TblMy.CellFormat.BottomBorderWidth = 0;

                        break;
                    case 4:
                        TblMy.CellFormat.LeftBorderWidth = 0;
                        TblMy.CellFormat.RightBorderWidth = 0;
                        TblMy.CellFormat.TopBorderWidth = 0;
                        TblMy.CellFormat.BottomBorderWidth = 15;

                        break;
                }
            }
            
            // The zoom ends at its starting value, but the control first passes through a
            // different value once the cell borders have been changed.
            myZoom = ctl.ZoomFactor;
            ctl.ZoomFactor = myZoom - 1;
            ctl.ZoomFactor = myZoom;
        }
    }
}
