// Stand-in for Microsoft.Office.Interop.Excel: a running Excel whose workbooks hold worksheets
// with pictures. Every change is written to <office dir>/Excel/<workbook>.txt, which shows what
// the exporter sent; the workbooks found there are the open workbooks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.Office.Core;
using valsaVia.OfficeStubs;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private readonly Workbooks _workbooks;

        /// <summary>
        /// Excel started this way has no workbooks, but this stub opens one for each .txt file
        /// already in its folder, and the last one becomes active.
        /// </summary>
        public Application()
        {
            _workbooks = new Workbooks(this);
            foreach (string file in Directory.GetFiles(OfficeHost.GetAppFolder("Excel"), "*.txt"))
            {
                _workbooks.Open(Path.GetFileNameWithoutExtension(file));
            }
        }

        public event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;

        public bool Visible { get; set; }

        public Workbooks Workbooks { get { return _workbooks; } }

        internal bool RaiseBeforeClose(Workbook book)
        {
            bool cancel = false;
            if (WorkbookBeforeClose != null)
            {
                WorkbookBeforeClose(book, ref cancel);
            }
            return !cancel;
        }

        public Workbook ActiveWorkbook { get; internal set; }
    }

    public class Workbooks : IEnumerable
    {
        private readonly Application _app;
        private readonly List<Workbook> _books = new List<Workbook>();

        internal Workbooks(Application app)
        {
            _app = app;
        }

        public int Count { get { return _books.Count; } }

        internal Workbook Open(string name)
        {
            Workbook book = new Workbook(_app, name);
            _books.Add(book);
            _app.ActiveWorkbook = book;
            return book;
        }

        /// <summary>
        /// A new workbook (Book1, Book2, ...) with one sheet.
        /// </summary>
        public Workbook Add(object Template)
        {
            // Template is ignored here, whereas Excel would base the new workbook on it.
            int n = _books.Count + 1;
            while (_books.Exists(b => b.Name == "Book" + n))
            {
                n++;
            }
            Workbook book = Open("Book" + n);
            book.Save();
            return book;
        }

        internal void Remove(Workbook book)
        {
            _books.Remove(book);
            if (_app.ActiveWorkbook == book)
            {
                _app.ActiveWorkbook = _books.Count > 0 ? _books[_books.Count - 1] : null;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return _books.ToArray().GetEnumerator();
        }
    }

    public delegate void AppEvents_WorkbookBeforeCloseEventHandler(Workbook Wb, ref bool Cancel);

    public class Workbook
    {
        internal readonly List<Worksheet> _sheets = new List<Worksheet>();

        internal Workbook(Application app, string name)
        {
            Application = app;
            Name = name;
            Windows = new Windows(this);
            Worksheets = new Sheets(this);
            Worksheet first = new Worksheet(this, "Sheet1");
            _sheets.Add(first);
            ActiveSheet = first;
        }

        public string Name { get; private set; }

        public bool ReadOnly { get; set; }

        public bool Final { get; set; }

        public Application Application { get; private set; }

        public Windows Windows { get; private set; }

        public Sheets Worksheets { get; private set; }

        public object ActiveSheet { get; internal set; }

        public void Activate()
        {
            Application.ActiveWorkbook = this;
        }

        /// <summary>
        /// All three arguments are ignored and nothing is saved, whereas Excel saves or prompts
        /// according to SaveChanges and Filename.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (Application.RaiseBeforeClose(this))
            {
                Application.Workbooks.Remove(this);
            }
        }

        internal void Save()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Excel workbook: " + Name);
            foreach (Worksheet sheet in _sheets)
            {
                sb.AppendLine("Worksheet: " + sheet.Name + (sheet == ActiveSheet ? " (active)" : ""));
                foreach (Shape shape in sheet._shapes)
                {
                    sb.AppendLine(string.Format("  Picture: {0} at ({1}, {2}) size {3} x {4}{5}", shape.FileName,
                        shape.Left, shape.Top, shape.Width, shape.Height,
                        shape.LockAspectRatio == MsoTriState.msoTrue ? " (aspect ratio locked)" : ""));
                }
            }
            File.WriteAllText(Path.Combine(OfficeHost.GetAppFolder("Excel"), OfficeHost.SafeName(Name) + ".txt"), sb.ToString());
        }
    }

    public class Windows
    {
        private readonly Workbook _book;

        internal Windows(Workbook book)
        {
            _book = book;
        }

        /// <summary>
        /// This is always 1, and the indexer ignores its index and returns a new Window. Excel
        /// counts the open windows and rejects an index out of range.
        /// </summary>
        public int Count { get { return 1; } }

        public Window this[int index] { get { return new Window(_book); } }
    }

    public class Window
    {
        private readonly Workbook _book;

        internal Window(Workbook book)
        {
            _book = book;
        }

        public void Activate()
        {
            _book.Activate();
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly Workbook _book;

        internal Sheets(Workbook book)
        {
            _book = book;
        }

        public int Count { get { return _book._sheets.Count; } }

        /// <summary>
        /// A new sheet placed before or after the given one (at the end otherwise); it becomes
        /// the active sheet.
        /// </summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            // Count and Type are ignored, so one plain worksheet is added, whereas Excel adds
            // Count sheets of the given Type.
            Worksheet sheet = new Worksheet(_book, "Sheet" + (_book._sheets.Count + 1));
            int index = _book._sheets.Count;
            if (Before is Worksheet)
            {
                index = _book._sheets.IndexOf((Worksheet)Before);
            }
            else if (After is Worksheet)
            {
                index = _book._sheets.IndexOf((Worksheet)After) + 1;
            }
            _book._sheets.Insert(Math.Max(0, index), sheet);
            _book.ActiveSheet = sheet;
            _book.Save();
            return sheet;
        }

        public IEnumerator GetEnumerator()
        {
            return _book._sheets.GetEnumerator();
        }
    }

    public class Worksheet
    {
        internal readonly List<Shape> _shapes = new List<Shape>();

        internal Worksheet(Workbook book, string name)
        {
            Workbook = book;
            Name = name;
            Shapes = new Shapes(this);
        }

        public string Name { get; set; }

        internal Workbook Workbook { get; private set; }

        public Shapes Shapes { get; private set; }

        public void Select(object Replace)
        {
            Workbook.ActiveSheet = this;
            Workbook.Save();
        }
    }

    public class Shapes
    {
        private readonly Worksheet _sheet;

        internal Shapes(Worksheet sheet)
        {
            _sheet = sheet;
        }

        public int Count { get { return _sheet._shapes.Count; } }

        public Shape AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument,
            float Left, float Top, float Width, float Height)
        {
            // LinkToFile and SaveWithDocument are ignored. A Width or Height of -1 is stored as
            // is, whereas Excel keeps the picture's own size.
            string kept = OfficeHost.KeepPicture("Excel", Filename);
            Shape shape = new Shape(_sheet, kept, Left, Top, Width, Height);
            _sheet._shapes.Add(shape);
            _sheet.Workbook.Save();
            return shape;
        }
    }

    public class Shape
    {
        private readonly Worksheet _sheet;
        private readonly float _originalWidth;
        private readonly float _originalHeight;
        private float _left, _top, _width, _height;
        private MsoTriState _lockAspectRatio = MsoTriState.msoFalse;

        internal Shape(Worksheet sheet, string fileName, float left, float top, float width, float height)
        {
            _sheet = sheet;
            FileName = fileName;
            _left = left;
            _top = top;
            _width = width;
            _height = height;
            // The picture's own size: the pixel size of the file.
            using (System.Drawing.Image img = System.Drawing.Image.FromFile(fileName))
            {
                _originalWidth = img.Width;
                _originalHeight = img.Height;
            }
        }

        public string FileName { get; private set; }

        public float Left { get { return _left; } set { _left = value; _sheet.Workbook.Save(); } }

        public float Top { get { return _top; } set { _top = value; _sheet.Workbook.Save(); } }

        /// <summary>
        /// With LockAspectRatio on, Excel also changes the other dimension, but this stub changes
        /// only the one that is set.
        /// </summary>
        public float Width { get { return _width; } set { _width = value; _sheet.Workbook.Save(); } }

        public float Height { get { return _height; } set { _height = value; _sheet.Workbook.Save(); } }

        public MsoTriState LockAspectRatio
        {
            get { return _lockAspectRatio; }
            set { _lockAspectRatio = value; _sheet.Workbook.Save(); }
        }

        /// <summary>
        /// Scales the height by the factor, of the picture's own size when relative is true.
        /// </summary>
        public void ScaleHeight(float Factor, MsoTriState RelativeToOriginalSize, MsoScaleFrom Scale)
        {
            // Scale is ignored, so Left and Top never move, whereas Excel keeps the chosen corner
            // or middle fixed.
            float baseHeight = RelativeToOriginalSize == MsoTriState.msoTrue ? _originalHeight : _height;
            Height = baseHeight * Factor;
        }

        public void ScaleWidth(float Factor, MsoTriState RelativeToOriginalSize, MsoScaleFrom Scale)
        {
            float baseWidth = RelativeToOriginalSize == MsoTriState.msoTrue ? _originalWidth : _width;
            Width = baseWidth * Factor;
        }
    }
}
