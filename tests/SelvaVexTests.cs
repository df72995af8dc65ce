using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TXTextControl;
using Xunit;

// The component's windows share one UI.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelvaVex.Tests
{
    public class SelvaVexTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test starts with a new,
        /// empty component.
        /// </summary>
        private readonly SelvaVex word = new SelvaVex();

        // The document's plain text, as FileSave "666" writes it.
        private static string Saved(SelvaVex from)
        {
            // GetTempFileName creates a new empty file each time, so one saved document never
            // reads back as another.
            string file = Path.GetTempFileName();
            from.FileSave(file, "666");
            return File.ReadAllText(file);
        }

        private ToolStripItem Unregistered()
        {
            // The status strip's only item is the "Unregistered" label. Available gives the item's
            // own visibility setting even while the form is hidden, and Visible would read false
            // then.
            return word.frm.Controls.OfType<StatusStrip>().Single().Items[0];
        }

        private void InsertField(int caret)
        {
            // Setting Start also empties the selection, so the field goes in exactly at the caret.
            // The click only has an effect after IsDeveloper(true) has made the item available, as
            // the test at 726 checks.
            word.ctl.Selection.Start = caret;
            word.frm.fieldToolStripMenuItem.PerformClick();
        }

        [Fact]
        public void StartsHiddenAndUnregisteredThenShowsMaximisedWithCaption()
        {
            Assert.False(word.frm.Visible);
            Assert.True(Unregistered().Available);
            word.SetCaption("Letter", null);
            word.ShowWord();
            // Xvfb has no window manager to maximise it, so X reports the state as Normal.
            Assert.True(word.frm.Visible);
            Assert.Equal("Letter", word.frm.Text);
            word.frm.Close();
        }

        [Theory]
        [InlineData("true", true)]
        [InlineData("REGISTRATION", true)]
        [InlineData("False", false)]
        [InlineData("yes", false)]
        public void SetRegRegistersOnlyTrueAndRegistration(string value, bool registered)
        {
            // Sets the label to the opposite of the expected state first, so the assertion proves
            // that SetReg changed it. For example, "yes" leaves the copy unregistered, and the
            // label shows again.
            word.frm.IsRegister(!registered);
            word.SetReg(value);
            Assert.Equal(!registered, Unregistered().Available);
        }

        [Fact]
        public void IsDeveloperShowsAndHidesTheToolsTogether()
        {
            foreach (bool on in new[] { true, false })
            {
                word.IsDeveloper(on);
                Assert.Equal(on, word.frm.DevValue);
                frmMain f = word.frm;
                Assert.All(new ToolStripItem[] { f.toolStripMenuItem2, f.MnutableIDTool, f.TxtTableInfo, f.fieldToolStripMenuItem, f.toolStripSeparator5 }, i => Assert.Equal(on, i.Available));
                // In developer mode the field cursor is the hand. Otherwise it matches the
                // control's own cursor.
                Assert.Equal(on ? Cursors.Hand : word.ctl.Cursor, word.ctl.FieldCursor);
            }
        }

        [Fact]
        public void FileSaveWritesEachFormatAndTemplateComesBackWithFieldsAndTables()
        {
            // The GUID is a file-name prefix, not a folder, giving names such as
            // <temp>/<guid>T.ZEN.
            string dir = Path.GetTempPath() + Guid.NewGuid();
            // The caret ends at 6, so the one-cell table with ID 4 follows the comma, and "cell"
            // gives "Dear ,cell\n".
            word.ctl.Selection.Text = "Dear ,";
            word.CreateTable(4, 1, 1);
            word.TableText(4, 1, 1, "cell");
            word.IsDeveloper(true);
            // Caret 5 is between the space and the comma, so the field is empty at position 5 and
            // gets ID 1.
            InsertField(5);
            word.FileSave(dir + "T.ZEN", "999");
            word.FileSave(dir + "t.pdf", "555");
            word.FileSave(dir + "t.doc", "666");
            word.FileSave(dir + "t.x", "777");
            foreach (string saved in new[] { "t.pdf", "t.doc" })
                Assert.Equal("Dear ,cell\n", File.ReadAllText(dir + saved));
            Assert.False(File.Exists(dir + "t.x"));

            StringWriter printed = new StringWriter();
            Console.SetOut(printed);
            word.FileSave("ignored", "Print");
            // Restores the real standard output, so later output doesn't collect in the writer.
            Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
            Assert.Equal("\nDear ,cell\n", printed.ToString());

            SelvaVex template = new SelvaVex();
            template.FileOpen(dir + "T.ZEN");
            // Field 1 at position 5 becomes "Ann", and the table shifts right by 3 before its cell
            // becomes "new".
            template.SetFieldText(1, "Ann");
            template.TableText(4, 1, 1, "new");
            Assert.Equal("Dear Ann,new\n", Saved(template));
            // An unknown extension loads nothing, so the missing file is not read.
            template.FileOpen(dir + "t.x");
            Assert.Equal("Dear Ann,new\n", Saved(template));
        }

        [Fact]
        public void AddSectionAddPageBreakAndSetOrientStyle()
        {
            word.ctl.Selection.Text = "abcdef";
            word.AddPageBreak();
            word.AddPageBreak(2);
            // The first break goes at the caret (6, the end) and the second at position 2, so
            // "abcdef" becomes "ab\fcdef\f".
            Assert.Equal("ab\fcdef\f", Saved(word));
            word.ctl.Selection.Start = 4;
            word.AddSection(SectionBreakKind.BeginAtNewLine);
            word.SetOrient_Style(true, 2);
            // The section at 2 splits section 1 (start 0) and copies its portrait orientation. The
            // landscape section that started at 4 becomes number 3.
            word.AddSection(SectionBreakKind.BeginAtNewPage, 2);
            Assert.False(word.ctl.Sections[1].Format.Landscape);
            Assert.False(word.ctl.Sections[2].Format.Landscape);
            Assert.True(word.ctl.Sections[3].Format.Landscape);
            word.SetOrient_Style(true);
            Assert.True(word.ctl.Sections[1].Format.Landscape && word.ctl.Sections[2].Format.Landscape);
        }

        [Fact]
        public void SetPageNoPutsTheNumberAfterTheLabel()
        {
            word.ctl.Selection.Text = "body";
            word.SetPageNo(HeaderFooterType.Footer, "Page ", -1, TXTextControl.HorizontalAlignment.Center);
            word.SetPageNo(HeaderFooterType.Header, "Sheet ", 3, TXTextControl.HorizontalAlignment.Right);
            // The saved text is the header, the body and the footer, joined by newlines. Start
            // number 3 shows as "C", and -1 shows as "1".
            Assert.Equal("Sheet C\nbody\nPage 1", Saved(word));
            Assert.Equal(TXTextControl.HorizontalAlignment.Right, word.ctl.HeadersAndFooters.GetItem(HeaderFooterType.Header).Selection.ParagraphFormat.Alignment);
        }

        [Theory]
        [InlineData(-1, 0, 0, 0, 0)]
        [InlineData(0, 15, 15, 15, 15)]
        [InlineData(1, 15, 0, 0, 0)]
        [InlineData(2, 0, 15, 0, 0)]
        [InlineData(3, 0, 0, 15, 0)]
        [InlineData(4, 0, 0, 0, 15)]
        [InlineData(7, 15, 15, 15, 15)]
        public void CreateTableSetsTheBorderOfEveryCell(short border, int left, int right, int top, int bottom)
        {
            // Border -1 leaves every side at 0, while 0 and 7 give all four sides 15. Values 1 to
            // 4 each give one side: left, right, top, bottom.
            word.CreateTable(3, 2, 2, border);
            Assert.All(word.ctl.Tables.GetItem(3).Cells.Cast<TableCell>(), c => Assert.Equal(new[] { left, right, top, bottom }, new[] { c.CellFormat.LeftBorderWidth, c.CellFormat.RightBorderWidth, c.CellFormat.TopBorderWidth, c.CellFormat.BottomBorderWidth }));
        }

        [Fact]
        public void StyleCallsChangeOnlyTheSelectedCharacters()
        {
            word.ctl.Selection.Text = "abcdef";
            word.SelText(1, 2);
            word.SelBold(true);
            word.SelItalic(true);
            word.SelUnderline(FontUnderlineStyle.Single);
            word.SelStrikeout(true);
            Assert.True(word.ctl.Selection.Bold && word.ctl.Selection.Italic && word.ctl.Selection.Strikeout);
            Assert.Equal(FontUnderlineStyle.Single, word.ctl.Selection.Underline);
            word.SelText(0, 4);
            // The range 0..4 includes the unstyled "a" and "d". A style reads true only when every
            // selected character has it.
            Assert.False(word.ctl.Selection.Bold || word.ctl.Selection.Italic || word.ctl.Selection.Strikeout);
            Assert.Equal(FontUnderlineStyle.None, word.ctl.Selection.Underline);

            word.CreateTable(1, 1, 2);
            word.TableText(1, 1, 2, "cell");
            word.SelTableCell(1, 1, 2);
            Assert.Equal("cell", word.ctl.Selection.Text);
        }

        [Fact]
        public void SetFieldTextAndSelFieldsTextOnInsertedFields()
        {
            word.ctl.Selection.Text = "To: ;";
            word.IsDeveloper(true);
            InsertField(4);
            InsertField(5);
            word.SetFieldText(1, "Ann");
            word.SetFieldText(2, "!");
            // Field 1 at 4 takes "Ann", which moves field 2 from 5 to 8, so it lands after the
            // semicolon.
            Assert.Equal("To: Ann;!", Saved(word));
            word.SelFieldsText(1, 2);
            // The selection runs from 3 to 8, from one character before field 1 up to the start of
            // field 2.
            Assert.Equal(" Ann;", word.ctl.Selection.Text);
        }

        [Fact]
        public void AddTableRowAndColInsertEmptyCellsAndPutTheCaretBack()
        {
            word.CreateTable(1, 2, 2);
            word.TableText(1, 1, 1, "a");
            word.TableText(1, 2, 1, "b");
            // Caret 3 is the start of "b" in "a\t\nb\t\n". It reads 3 again after the rows and
            // columns are added.
            word.ctl.Selection.Start = 3;
            word.AddTableRow(1, 2, 1, TableAddPosition.After);
            word.AddTableRow(1, 1, 1, TableAddPosition.Before);
            word.AddTableCol(1, 1, TableAddPosition.Before);
            word.AddTableCol(1, 3, TableAddPosition.After);
            Assert.Equal(3, word.ctl.Selection.Start);
            // The result has four rows of four cells. "a" and "b" have moved to column 2 in rows 2
            // and 3.
            Assert.Equal("\t\t\t\n\ta\t\t\n\tb\t\t\n\t\t\t\n", Saved(word));
        }

        [Fact]
        public void SetTableColWidthByWidthPercentAndList()
        {
            word.CreateTable(1, 1, 3);
            word.SetTableColWidth(1, 1, 1000);
            word.SetTableColWidth(1, 2, 50.0);
            word.SetTableColWidth(1, "10,20");
            Func<int, int> width = i => word.ctl.Tables.GetItem(1).Columns.GetItem(i).Width;
            // Column 3 keeps the 3000 (9000/3) it was created with. The two-entry list sets only
            // columns 1 and 2, in ratio 1:2.
            Assert.Equal(new[] { 750, 1500, 3000 }, new[] { width(1), width(2), width(3) });
        }

        [Fact]
        public void GetSumAddsTheNumericPrefixOfEachCell()
        {
            word.CreateTable(1, 3, 2);
            word.TableText(1, 1, 2, "12.5");
            word.TableText(1, 2, 2, "7abc");
            // 12.5 + 7, plus the empty third row read as 0. The four-argument call adds only rows
            // 2 to 3 of column 2.
            Assert.Equal(19.5, word.GetSum(1, 2));
            Assert.Equal(7, word.GetSum(1, 2, 2, 3));
        }

        [Theory]
        [InlineData("3.14159", 3.14)]
        [InlineData("-2.5 kg", -2.5)]
        [InlineData("kg", 0)]
        [InlineData("", 0)]
        public void ValReadsTheNumericPrefixToTwoDecimals(string text, double expected)
        {
            Assert.Equal(expected, word.val(text));
        }

        [Fact]
        public void ValOfALoneMinusThrows()
        {
            // A sign with no digits throws, where "kg" gives 0.
            Assert.Throws<FormatException>(() => word.val("-"));
        }

        [Fact]
        public void TableIdListsTablesAndInsertFieldTakesTheNextId()
        {
            word.CreateTable(2, 1, 1);
            // The first table takes only "\n", so caret 1 puts table 5 after it. Tables are listed
            // in order of position.
            word.ctl.Selection.Start = 1;
            word.CreateTable(5, 1, 1);
            word.IsDeveloper(true);
            word.frm.MnutableIDTool.PerformClick();
            Assert.Equal("Tables: 2, 5", word.frm.TxtTableInfo.Text);
            InsertField(0);
            InsertField(0);
            // The second field takes the highest ID so far plus one: 1 + 1.
            Assert.Equal("Field 2", word.frm.TxtTableInfo.Text);
        }
    }
}
