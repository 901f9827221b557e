// Stand-in for Microsoft Excel, the host program that UsedExcel drives by late binding.
// Excel is not on this machine: Microsoft.VisualBasic.Interaction.CreateObject("Excel.Application")
// finds the class below by its ProgId. It has just the members UsedExcel calls, keeps the
// workbooks, sheets and cell values in ClosedXML workbooks, writes them out with SaveAs, and
// writes a print (PrintPreview) as PrintPreview.xlsx beside the program so that a run can be read.
// Shapes are not kept: ClosedXML has none, so ExcelCopyShape (the seal stamps) logs its error and
// the book is written without them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace StandIn.Excel
{
    /// <summary>
    /// Wraps ClosedXML objects in small classes named like Excel's so that late-bound calls
    /// resolve: each Workbook, Sheets, Worksheets, Worksheet and Range holds a ClosedXML object and
    /// forwards to it, and every accessor builds a new wrapper around the same object.
    /// </summary>
    [ProgId("Excel.Application")]
    public class Application
    {
        public Application() { Workbooks = new Workbooks(); }
        public string Version { get { return "16.0"; } }
        public bool DisplayAlerts { get; set; }
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; private set; }
        /// <summary>
        /// Does nothing here, while Excel's Quit ends the Excel process.
        /// </summary>
        public void Quit() { }

        /// <summary>Windows paths from the program (e.g. "bin\ExcelOriginal.xlsx") as this machine reads them.</summary>
        internal static string LocalPath(object path)
        {
            return Path.DirectorySeparatorChar == '\\' ? path.ToString() : path.ToString().Replace('\\', '/');
        }
    }

    public class Workbooks
    {
        /// <summary>
        /// Only the file name is used; the other arguments, such as Excel's read-only and password
        /// ones, are ignored.
        /// </summary>
        public Workbook Open(object Filename, object a1 = null, object a2 = null, object a3 = null, object a4 = null,
                             object a5 = null, object a6 = null, object a7 = null, object a8 = null, object a9 = null,
                             object a10 = null, object a11 = null, object a12 = null)
        {
            return new Workbook(new XLWorkbook(Application.LocalPath(Filename)));
        }

        /// <summary>A new book has one sheet, "Sheet1".</summary>
        public Workbook Add()
        {
            var book = new XLWorkbook();
            book.AddWorksheet("Sheet1");
            return new Workbook(book);
        }
    }

    public class Workbook
    {
        internal readonly XLWorkbook Book;
        internal Workbook(XLWorkbook book) { Book = book; }

        public Sheets Sheets { get { return new Sheets(this); } }
        public Worksheets Worksheets { get { return new Worksheets(this); } }
        public Worksheets WorkSheets { get { return Worksheets; } }

        public void SaveAs(object Filename) { Book.SaveAs(Application.LocalPath(Filename)); }
        /// <summary>
        /// The book is disposed without saving, whatever SaveChanges and Filename hold, while Excel
        /// saves to Filename when SaveChanges is true.
        /// </summary>
        public void Close(object SaveChanges = null, object Filename = null) { Book.Dispose(); }
    }

    /// <summary>Workbook.Sheets: only its print, which Excel calls as a property with EnableChanges.</summary>
    public class Sheets
    {
        private readonly Workbook m_Book;
        internal Sheets(Workbook book) { m_Book = book; }

        [IndexerName("PrintPreview")]
        public object this[object EnableChanges]
        {
            get
            {
                m_Book.Book.SaveAs(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintPreview.xlsx"));
                return null;
            }
        }
    }

    public class Worksheets
    {
        private readonly Workbook m_Book;
        internal Worksheets(Workbook book) { m_Book = book; }

        public int Count { get { return m_Book.Book.Worksheets.Count; } }

        /// <summary>A sheet by its 1-based position or by its name.</summary>
        public Worksheet this[object Index]
        {
            get
            {
                IXLWorksheet sheet = Index is string
                    ? m_Book.Book.Worksheet((string)Index)
                    : m_Book.Book.Worksheet(Convert.ToInt32(Index));
                return new Worksheet(m_Book, sheet);
            }
        }
    }

    /// <summary>The worksheet's Range property, indexed by one or two cell references.</summary>
    public class WorksheetRange
    {
        internal readonly Workbook Book;
        internal readonly IXLWorksheet Sheet;
        internal WorksheetRange(Workbook book, IXLWorksheet sheet) { Book = book; Sheet = sheet; }

        [IndexerName("Range")]
        public Range this[object Cell1, object Cell2 = null]
        {
            get { return new Range(Sheet.Range(Cell2 == null ? Cell1.ToString() : Cell1 + ":" + Cell2)); }
        }
    }

    public class Worksheet : WorksheetRange
    {
        internal Worksheet(Workbook book, IXLWorksheet sheet) : base(book, sheet) { }

        /// <summary>Rows("3:5") or Rows(3).</summary>
        [IndexerName("Rows")]
        public new Range this[object Row, object Unused = null]
        {
            get { return new Range(Sheet.Range(Row.ToString().Contains(":") ? Row.ToString() : Row + ":" + Row)); }
        }

        public string Name
        {
            get { return Sheet.Name; }
            set { Sheet.Name = value; }
        }

        public PageSetup PageSetup { get { return new PageSetup(Sheet.PageSetup); } }

        public void Delete() { Sheet.Delete(); }
        public void Select() { Sheet.Select(); }

        /// <summary>Copies this sheet into After's book, after it; the copy is named like Excel's, "Name (2)".</summary>
        public void Copy(object Before = null, object After = null)
        {
            var after = (Worksheet)After;
            string name = Sheet.Name;
            for (int n = 2; after.Book.Book.Worksheets.Contains(name); n++) name = string.Format("{0} ({1})", Sheet.Name, n);
            Sheet.CopyTo(after.Book.Book, name, after.Sheet.Position + 1);
        }
    }

    public class Range
    {
        private readonly IXLRange m_Range;
        internal Range(IXLRange range) { m_Range = range; }

        /// <summary>
        /// A two-dimensional array fills the range cell by cell; any other value goes into every cell.
        /// Text is kept as the program wrote it (ClosedXML would read "2日" as a date); a leading
        /// apostrophe only marks it as text, as in Excel.
        /// </summary>
        public object Value
        {
            get
            {
                // A multi-cell read gives a 0-based array here, while Excel's array has lower
                // bounds of 1; the setter below accepts either.
                if (m_Range.Cells().Count() == 1) return m_Range.FirstCell().Value;
                var values = new object[m_Range.RowCount(), m_Range.ColumnCount()];
                for (int r = 0; r < values.GetLength(0); r++)
                    for (int c = 0; c < values.GetLength(1); c++)
                        values[r, c] = m_Range.Cell(r + 1, c + 1).Value;
                return values;
            }
            set
            {
                var values = value as object[,];
                if (values == null)
                {
                    foreach (IXLCell cell in m_Range.Cells()) Put(cell, value);
                    return;
                }
                int rowBase = values.GetLowerBound(0), colBase = values.GetLowerBound(1);
                for (int r = 0; r < Math.Min(values.GetLength(0), m_Range.RowCount()); r++)
                    for (int c = 0; c < Math.Min(values.GetLength(1), m_Range.ColumnCount()); c++)
                        Put(m_Range.Cell(r + 1, c + 1), values[r + rowBase, c + colBase]);
            }
        }

        private static void Put(IXLCell cell, object value)
        {
            string text = value as string;
            if (text != null && !text.StartsWith("'")) cell.SetValue(text);
            else cell.Value = value;
        }

        private static readonly Dictionary<int, XLAlignmentHorizontalValues> s_Horizontal = new Dictionary<int, XLAlignmentHorizontalValues>
        {
            { -4131, XLAlignmentHorizontalValues.Left }, { -4108, XLAlignmentHorizontalValues.Center },
            { -4152, XLAlignmentHorizontalValues.Right }, { 1, XLAlignmentHorizontalValues.General },
        };
        private static readonly Dictionary<int, XLAlignmentVerticalValues> s_Vertical = new Dictionary<int, XLAlignmentVerticalValues>
        {
            { -4160, XLAlignmentVerticalValues.Top }, { -4108, XLAlignmentVerticalValues.Center },
            { -4107, XLAlignmentVerticalValues.Bottom },
        };

        public object HorizontalAlignment
        {
            // Alignment codes not in the tables, such as Excel's justify or distributed, are
            // silently ignored here, while Excel applies them.
            set { XLAlignmentHorizontalValues a; if (s_Horizontal.TryGetValue(Convert.ToInt32(value), out a)) m_Range.Style.Alignment.Horizontal = a; }
        }
        public object VerticalAlignment
        {
            set { XLAlignmentVerticalValues a; if (s_Vertical.TryGetValue(Convert.ToInt32(value), out a)) m_Range.Style.Alignment.Vertical = a; }
        }
        public object WrapText { set { m_Range.Style.Alignment.WrapText = Convert.ToBoolean(value); } }
        public object ShrinkToFit { set { m_Range.Style.Alignment.ShrinkToFit = Convert.ToBoolean(value); } }
        public object MergeCells { set { if (Convert.ToBoolean(value)) m_Range.Merge(); else m_Range.Unmerge(); } }
        public object RowHeight { set { m_Range.Worksheet.Rows(m_Range.FirstRow().RowNumber(), m_Range.LastRow().RowNumber()).Height = Convert.ToDouble(value); } }
        public object ColumnWidth { set { m_Range.Worksheet.Columns(m_Range.FirstColumn().ColumnNumber(), m_Range.LastColumn().ColumnNumber()).Width = Convert.ToDouble(value); } }

        public Borders Borders { get { return new Borders(m_Range); } }
        public Interior Interior { get { return new Interior(m_Range); } }
        public Font Font { get { return new Font(m_Range.Style.Font); } }

        /// <summary>Copies the cells (values and formats) to the destination range's first cell.</summary>
        public void Copy(object Destination) { m_Range.CopyTo(((Range)Destination).m_Range.FirstCell()); }
    }

    public class Borders
    {
        private readonly IXLRange m_Range;
        internal Borders(IXLRange range) { m_Range = range; }
        public Border this[object Index] { get { return new Border(m_Range, Convert.ToInt32(Index)); } }
    }

    /// <summary>One edge (Excel's XlBordersIndex: 7 left, 8 top, 9 bottom, 10 right, 11 inside vertical, 12 inside horizontal).</summary>
    public class Border
    {
        private readonly IXLRange m_Range;
        private readonly int m_Index;
        internal Border(IXLRange range, int index) { m_Range = range; m_Index = index; }

        /// <summary>Excel's XlLineStyle: -4142 none, 1 continuous, -4115 dash, 4 dash-dot, 5 dash-dot-dot, -4118 dot, -4119 double.</summary>
        public object LineStyle
        {
            set
            {
                XLBorderStyleValues style;
                switch (Convert.ToInt32(value))
                {
                    case -4142: style = XLBorderStyleValues.None; break;
                    case -4115: style = XLBorderStyleValues.Dashed; break;
                    case 4: style = XLBorderStyleValues.DashDot; break;
                    case 5: style = XLBorderStyleValues.DashDotDot; break;
                    case -4118: style = XLBorderStyleValues.Dotted; break;
                    case -4119: style = XLBorderStyleValues.Double; break;
                    default: style = XLBorderStyleValues.Thin; break;
                }
                IXLBorder border = m_Range.Style.Border;
                switch (m_Index)
                {
                    case 7: border.LeftBorder = style; break;
                    case 8: border.TopBorder = style; break;
                    case 9: border.BottomBorder = style; break;
                    case 10: border.RightBorder = style; break;
                    // ClosedXML's InsideBorder sets both inside edges, so index 11 or 12 alone
                    // draws vertical and horizontal lines, unlike Excel, which sets only the one
                    // edge.
                    case 11: border.InsideBorder = style; break;
                    case 12: border.InsideBorder = style; break;
                }
            }
        }
    }

    public class Interior
    {
        private readonly IXLRange m_Range;
        internal Interior(IXLRange range) { m_Range = range; }
        /// <summary>
        /// Excel's Color takes an RGB number; here only a System.Drawing.Color is accepted, and a
        /// number throws InvalidCastException.
        /// </summary>
        public object Color { set { m_Range.Style.Fill.BackgroundColor = XLColor.FromColor((System.Drawing.Color)value); } }
    }

    public class Font
    {
        private readonly IXLFont m_Font;
        internal Font(IXLFont font) { m_Font = font; }
        /// <summary>
        /// As with Interior.Color, a number here throws instead of setting the colour.
        /// </summary>
        public object Color { set { m_Font.FontColor = XLColor.FromColor((System.Drawing.Color)value); } }
        public object Size { set { m_Font.FontSize = Convert.ToDouble(value); } }
    }

    /// <summary>Page setup; Excel's margins are points, ClosedXML's inches.</summary>
    public class PageSetup
    {
        private readonly IXLPageSetup m_Setup;
        internal PageSetup(IXLPageSetup setup) { m_Setup = setup; }

        public object Zoom { set { if (!(value is bool)) m_Setup.Scale = Convert.ToInt32(value); } }
        public object FitToPagesWide { set { m_Setup.PagesWide = Convert.ToInt32(value); } }
        public object FitToPagesTall { set { m_Setup.PagesTall = Convert.ToInt32(value); } }
        public object PrintArea { set { m_Setup.PrintAreas.Clear(); m_Setup.PrintAreas.Add(value.ToString()); } }
        public object CenterHorizontally { set { m_Setup.CenterHorizontally = Convert.ToBoolean(value); } }
        public object CenterVertically { set { m_Setup.CenterVertically = Convert.ToBoolean(value); } }
        public double HeaderMargin { get { return m_Setup.Margins.Header * 72; } set { m_Setup.Margins.Header = value / 72; } }
        public double FooterMargin { get { return m_Setup.Margins.Footer * 72; } set { m_Setup.Margins.Footer = value / 72; } }
        public double TopMargin { get { return m_Setup.Margins.Top * 72; } set { m_Setup.Margins.Top = value / 72; } }
        public double BottomMargin { get { return m_Setup.Margins.Bottom * 72; } set { m_Setup.Margins.Bottom = value / 72; } }
        public double LeftMargin { get { return m_Setup.Margins.Left * 72; } set { m_Setup.Margins.Left = value / 72; } }
        public double RightMargin { get { return m_Setup.Margins.Right * 72; } set { m_Setup.Margins.Right = value / 72; } }
    }
}
