// Stand-in for the commercial word-processing control (namespace TXTextControl) that
// src/SelvaVex.cs drives, whose package no registry here serves. It is not that control: it keeps
// a plain document model of its own and has only the members that SelvaVex and frmMain call. It
// draws the document as plain text, writes no real PDF or Word file, prints to standard output and
// does no mouse editing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace TXTextControl
{
    public enum StreamType { AdobePDF, MSWord, WordprocessingML, RichTextFormat, HTMLFormat, PlainText, InternalUnicodeFormat }
    public enum DocumentAccessPermissions { AllowAll }
    public enum FontUnderlineStyle { None, Single }
    public enum HorizontalAlignment { Left, Center, Right }
    public enum HeaderFooterType { Header, Footer }
    public enum NumberFormat { Numbers, Letters }
    public enum SectionBreakKind { BeginAtNewPage, BeginAtNewLine }
    public enum TableAddPosition { Before, After }

    // Taken by Save and not applied: the stand-in writes no protected file.
    public class SaveSettings
    {
        public string UserPassword { get; set; }
        public string MasterPassword { get; set; }
        public DocumentAccessPermissions DocumentAccessPermissions { get; set; }
    }

    public class TextControl : Control
    {
        private Document doc = new Document();
        private int zoomFactor = 100;

        public Selection Selection => doc.selection;
        public TextFieldCollection TextFields => new TextFieldCollection { doc = doc };
        public TableCollection Tables => new TableCollection { doc = doc };
        public SectionCollection Sections => new SectionCollection { doc = doc };
        public HeaderFooterCollection HeadersAndFooters => new HeaderFooterCollection { doc = doc };
        // The stand-in does no mouse hit testing, so the cursor over text fields is only kept.
        public Cursor FieldCursor { get; set; }

        public bool Landscape { set => doc.sections.ForEach(s => s.Format.Landscape = value); }

        public int ZoomFactor
        {
            get => zoomFactor;
            set { zoomFactor = value; Invalidate(); }
        }

        public void Save(string file, StreamType type, SaveSettings settings) => Save(file, type);

        // InternalUnicodeFormat keeps the whole document; every other type is the plain text.
        public void Save(string file, StreamType type)
        {
            if (type != StreamType.InternalUnicodeFormat)
                File.WriteAllText(file, doc.PlainText());
            else
                using (FileStream stream = File.Create(file))
                    new BinaryFormatter().Serialize(stream, doc);
        }

        public void Load(string file, StreamType type)
        {
            if (type != StreamType.InternalUnicodeFormat)
            {
                doc = new Document();
                doc.Replace(0, 0, File.ReadAllText(file), null);
            }
            else
                using (FileStream stream = File.OpenRead(file))
                    doc = (Document)new BinaryFormatter().Deserialize(stream);
            Invalidate();
        }

        // The stand-in's printer: the document name, then its plain text.
        public void Print(string docName) => Console.Write(docName + "\n" + doc.PlainText());

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Font font = new Font(Font.FontFamily, Font.Size * zoomFactor / 100))
                TextRenderer.DrawText(e.Graphics, doc.PlainText(), font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.ExpandTabs);
        }
    }

    // One text: the body, a header or a footer. Each character has its own style bits; fields,
    // tables and sections stand at 0-based positions. A table stands in the text as its cells,
    // each followed by a tab, or by a line break at the end of a row.
    [Serializable]
    internal class Document
    {
        internal string text = "";
        internal List<int> styles = new List<int>();
        internal List<TextField> fields = new List<TextField>();
        internal List<Table> tables = new List<Table>();
        internal List<Section> sections = new List<Section> { new Section() };
        internal HeaderFooter[] headerFooters = new HeaderFooter[2];
        internal ParagraphFormat paragraphFormat = new ParagraphFormat();
        internal Selection selection;

        internal Document() => selection = new Selection { doc = this };

        // Replaces length characters at start with s, in plain style. What stands at or after the
        // end of them moves with the text, but keep, whose own text this is, and a section at start.
        internal void Replace(int start, int length, string s, object keep)
        {
            text = text.Remove(start, length).Insert(start, s);
            styles.RemoveRange(start, length);
            styles.InsertRange(start, new int[s.Length]);
            int delta = s.Length - length;
            fields.Where(f => f != keep && f.Start >= start + length).ToList().ForEach(f => f.Start += delta);
            tables.Where(t => t != keep && t.start >= start + length).ToList().ForEach(t => t.start += delta);
            sections.Where(t => t.start > start && t.start >= start + length).ToList().ForEach(t => t.start += delta);
        }

        // Puts the field and its text at the start of the selection.
        internal void Insert(TextField field)
        {
            string fieldText = field.Text;
            field.Start = selection.Start;
            Replace(field.Start, 0, fieldText, null);
            field.doc = this;
            fields.Add(field);
        }

        internal string PlainText() => (headerFooters[0] == null ? "" : headerFooters[0].doc.text + "\n") + text + (headerFooters[1] == null ? "" : "\n" + headerFooters[1].doc.text);
    }

    [Serializable]
    public class Selection
    {
        internal Document doc;
        private int start;

        // Moving the caret leaves nothing selected.
        public int Start
        {
            get => start;
            set { start = value; Length = 0; }
        }

        public int Length { get; set; }

        // Setting it replaces the selected characters and leaves the caret after the new text.
        public string Text
        {
            get => doc.text.Substring(start, Length);
            set { doc.Replace(start, Length, value, null); Start = start + value.Length; }
        }

        public bool Bold { get => Has(1); set => Set(1, value); }
        public bool Italic { get => Has(2); set => Set(2, value); }
        public bool Strikeout { get => Has(4); set => Set(4, value); }

        public FontUnderlineStyle Underline
        {
            get => Has(8) ? FontUnderlineStyle.Single : FontUnderlineStyle.None;
            set => Set(8, value != FontUnderlineStyle.None);
        }

        // The stand-in keeps one paragraph format for each text.
        public ParagraphFormat ParagraphFormat => doc.paragraphFormat;

        private bool Has(int style) => Length > 0 && doc.styles.Skip(start).Take(Length).All(s => (s & style) != 0);

        private void Set(int style, bool on)
        {
            for (int i = start; i < start + Length; i++)
                doc.styles[i] = on ? doc.styles[i] | style : doc.styles[i] & ~style;
        }
    }

    [Serializable]
    public class ParagraphFormat
    {
        public HorizontalAlignment Alignment { get; set; }
    }

    [Serializable]
    public class TextField
    {
        internal Document doc;
        private string text = "";

        public int ID { get; set; }
        public int Start { get; internal set; }

        public string Text
        {
            get => doc == null ? text : doc.text.Substring(Start, text.Length);
            set { doc?.Replace(Start, text.Length, value, this); text = value; }
        }
    }

    // Shows its start number, or letters (A, B, … Z, AA) in the Letters format.
    [Serializable]
    public class PageNumberField : TextField
    {
        public PageNumberField() : this(1, NumberFormat.Numbers) { }

        public PageNumberField(int startNumber, NumberFormat numberFormat)
        {
            string letters = "";
            for (int n = startNumber; n > 0; n = (n - 1) / 26)
                letters = (char)('A' + (n - 1) % 26) + letters;
            Text = numberFormat == NumberFormat.Letters ? letters : startNumber.ToString();
        }

        public bool Editable { get; set; }
        public bool DoubledInputPosition { get; set; }
    }

    public class TextFieldCollection : IEnumerable
    {
        internal Document doc;

        // Puts the field at the caret.
        public void Add(TextField field) => doc.Insert(field);
        public TextField GetItem(int id) => doc.fields.FirstOrDefault(f => f.ID == id);
        public IEnumerator GetEnumerator() => doc.fields.OrderBy(f => f.Start).GetEnumerator();
    }

    public class TableCollection : IEnumerable
    {
        internal Document doc;

        public Table GetItem(int id) => doc.tables.FirstOrDefault(t => t.ID == id);
        public IEnumerator GetEnumerator() => doc.tables.OrderBy(t => t.start).GetEnumerator();

        // Puts a table of empty cells at the caret; its columns share a width of 9000.
        public void Add(int rows, int columns, int id)
        {
            Table table = new Table { doc = doc, start = doc.selection.Start, ID = id };
            for (int i = 0; i < columns; i++)
                table.columns.Add(new TableColumn { Width = 9000 / columns });
            doc.tables.Add(table);
            for (int i = 0; i < rows; i++)
                table.InsertRow(i);
        }
    }

    [Serializable]
    public class Table
    {
        internal Document doc;
        internal int start;
        internal List<List<TableCell>> rows = new List<List<TableCell>>();
        internal List<TableColumn> columns = new List<TableColumn>();

        public int ID { get; internal set; }
        public TableCellCollection Cells => new TableCellCollection { table = this };
        public TableRowCollection Rows => new TableRowCollection { table = this };
        public TableColumnCollection Columns => new TableColumnCollection { table = this };

        // Puts a row of empty cells before the 0-based row index, or at the end.
        internal void InsertRow(int index)
        {
            int position = index == 0 ? start : rows[index - 1].Last().End + 1;
            doc.Replace(position, 0, new string('\t', columns.Count - 1) + "\n", this);
            rows.Insert(index, columns.Select(c => new TableCell { table = this }).ToList());
        }

        // The 0-based row and column of the cell that holds the caret.
        internal int CaretCell(out int column)
        {
            int caret = doc.selection.Start;
            TableCell cell = rows.SelectMany(r => r).First(c => c.Start <= caret && caret <= c.End);
            int row = rows.FindIndex(r => r.Contains(cell));
            column = rows[row].IndexOf(cell);
            return row;
        }
    }

    public class TableCellCollection : IEnumerable
    {
        internal Table table;

        // Row and column are 1-based.
        public TableCell GetItem(int row, int column) => table.rows[row - 1][column - 1];
        public IEnumerator GetEnumerator() => table.rows.SelectMany(r => r).GetEnumerator();
    }

    public class TableRowCollection
    {
        internal Table table;

        public int Count => table.rows.Count;

        // Inserts count empty rows before or after the row that holds the caret.
        public void Add(TableAddPosition position, int count)
        {
            int row = table.CaretCell(out int column) + (position == TableAddPosition.After ? 1 : 0);
            for (int i = 0; i < count; i++)
                table.InsertRow(row);
        }
    }

    public class TableColumnCollection
    {
        internal Table table;

        public int Count => table.columns.Count;
        // Column is 1-based.
        public TableColumn GetItem(int column) => table.columns[column - 1];

        // Inserts an empty column, as wide as the one that holds the caret, before or after it.
        public void Add(TableAddPosition position)
        {
            table.CaretCell(out int column);
            bool after = position == TableAddPosition.After;
            int index = after ? column + 1 : column;
            table.columns.Insert(index, new TableColumn { Width = table.columns[column].Width });
            foreach (List<TableCell> cells in table.rows)
            {
                table.doc.Replace(after ? cells[column].End : cells[column].Start, 0, "\t", table);
                cells.Insert(index, new TableCell { table = table });
            }
        }
    }

    [Serializable]
    public class TableColumn
    {
        public int Width { get; set; }
    }

    [Serializable]
    public class TableCell
    {
        internal Table table;
        private int length;

        public TableCellFormat CellFormat { get; } = new TableCellFormat();
        public int Start => table.start + table.rows.SelectMany(r => r).TakeWhile(c => c != this).Sum(c => c.length + 1);
        internal int End => Start + length;

        public string Text
        {
            get => table.doc.text.Substring(Start, length);
            set { table.doc.Replace(Start, length, value, table); length = value.Length; }
        }

        // Selects the cell's text.
        public void Select()
        {
            table.doc.selection.Start = Start;
            table.doc.selection.Length = length;
        }
    }

    [Serializable]
    public class TableCellFormat
    {
        public int LeftBorderWidth { get; set; } = 15;
        public int RightBorderWidth { get; set; } = 15;
        public int TopBorderWidth { get; set; } = 15;
        public int BottomBorderWidth { get; set; } = 15;
    }

    [Serializable]
    public class Section
    {
        internal int start;

        public SectionFormat Format { get; } = new SectionFormat();
    }

    [Serializable]
    public class SectionFormat
    {
        public bool Landscape { get; set; }
    }

    public class SectionCollection
    {
        internal Document doc;

        // 1-based, in order of position.
        public Section this[int index] => doc.sections[index - 1];

        public void Add(SectionBreakKind kind) => Add(kind, doc.selection.Start);

        // Starts a section at position with the orientation of the one it splits. The stand-in lays
        // out no pages, so the kind of break is not kept.
        public void Add(SectionBreakKind kind, int position)
        {
            int index = doc.sections.FindLastIndex(s => s.start <= position);
            Section section = new Section { start = position };
            section.Format.Landscape = doc.sections[index].Format.Landscape;
            doc.sections.Insert(index + 1, section);
        }
    }

    public class HeaderFooterCollection
    {
        internal Document doc;

        public void Add(HeaderFooterType type)
        {
            if (doc.headerFooters[(int)type] == null)
                doc.headerFooters[(int)type] = new HeaderFooter();
        }

        // Null until Add has made it.
        public HeaderFooter GetItem(HeaderFooterType type) => doc.headerFooters[(int)type];
    }

    [Serializable]
    public class HeaderFooter
    {
        internal Document doc = new Document();

        public Selection Selection => doc.selection;
        public PageNumberFieldCollection PageNumberFields => new PageNumberFieldCollection { doc = doc };
    }

    public class PageNumberFieldCollection
    {
        internal Document doc;

        // Puts the field at the start of the header's or footer's selection.
        public void Add(PageNumberField field) => doc.Insert(field);
    }
}
