// Stand-in for Microsoft.Office.Interop.Word: a running Word whose documents are lists of
// paragraphs (text, pictures, alignment). Every change is written to <office dir>/Word/<name>.txt,
// which shows what the exporter sent; the documents found there are the open documents.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.Office.Core;
using valsaVia.OfficeStubs;

namespace Microsoft.Office.Interop.Word
{
    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2 }

    public enum WdOrientation { wdOrientPortrait = 0, wdOrientLandscape = 1 }

    public enum WdUnits { wdCharacter = 1, wdWord = 2, wdParagraph = 4 }

    public enum WdCollapseDirection { wdCollapseEnd = 0, wdCollapseStart = 1 }

    public delegate void ApplicationEvents4_DocumentBeforeCloseEventHandler(Document Doc, ref bool Cancel);

    public class Application
    {
        private readonly Documents _documents;

        public Application()
        {
            _documents = new Documents(this);
            foreach (string file in Directory.GetFiles(OfficeHost.GetAppFolder("Word"), "*.txt"))
            {
                _documents.Open(Path.GetFileNameWithoutExtension(file));
            }
        }

        public event ApplicationEvents4_DocumentBeforeCloseEventHandler DocumentBeforeClose;

        public bool Visible { get; set; }

        public Documents Documents { get { return _documents; } }

        public Document ActiveDocument { get; internal set; }

        /// <summary>
        /// The cursor of the active document (at its end unless moved).
        /// </summary>
        public Selection Selection
        {
            get { return new Selection(ActiveDocument); }
        }

        public void Activate()
        {
            Visible = true;
        }

        internal bool RaiseBeforeClose(Document doc)
        {
            bool cancel = false;
            if (DocumentBeforeClose != null)
            {
                DocumentBeforeClose(doc, ref cancel);
            }
            return !cancel;
        }
    }

    public class Documents : IEnumerable
    {
        private readonly Application _app;
        private readonly List<Document> _docs = new List<Document>();

        internal Documents(Application app)
        {
            _app = app;
        }

        public int Count { get { return _docs.Count; } }

        public Document this[int index] { get { return _docs[index - 1]; } }

        internal Document Open(string name)
        {
            Document doc = new Document(_app, name);
            _docs.Add(doc);
            _app.ActiveDocument = doc;
            return doc;
        }

        /// <summary>
        /// A new, empty document named Document1, Document2, ...
        /// </summary>
        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            // Template, NewTemplate, DocumentType and Visible are ignored, and the document is
            // written to the folder at once, where Word builds it from the template and writes
            // nothing until it is saved.
            int n = _docs.Count + 1;
            while (_docs.Exists(d => d.Name == "Document" + n))
            {
                n++;
            }
            Document doc = Open("Document" + n);
            doc.Save();
            return doc;
        }

        internal void Remove(Document doc)
        {
            _docs.Remove(doc);
            if (_app.ActiveDocument == doc)
            {
                _app.ActiveDocument = _docs.Count > 0 ? _docs[_docs.Count - 1] : null;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return _docs.ToArray().GetEnumerator();
        }
    }

    public class Document
    {
        internal readonly List<Paragraph> _paragraphs = new List<Paragraph>();
        internal int _cursor;

        internal Document(Application app, string name)
        {
            Application = app;
            Name = name;
            PageSetup = new PageSetup(this);
            _paragraphs.Add(new Paragraph(this));
            _cursor = 0;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Settable in this stub, while Word's Document.ReadOnly can only be read.
        /// </summary>
        public bool ReadOnly { get; set; }

        public bool Final { get; set; }

        public Application Application { get; private set; }

        public PageSetup PageSetup { get; private set; }

        public Range Content { get { return new Range(this, 0, _paragraphs.Count - 1); } }

        public Paragraphs Paragraphs { get { return Content.Paragraphs; } }

        public void Activate()
        {
            Application.ActiveDocument = this;
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            // SaveChanges, OriginalFormat and RouteDocument are ignored: unless a
            // DocumentBeforeClose handler cancels, the document leaves Documents with no save and
            // no prompt, while Word saves, discards or asks as SaveChanges says.
            if (Application.RaiseBeforeClose(this))
            {
                Application.Documents.Remove(this);
            }
        }

        internal void Save()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Word document: " + Name);
            sb.AppendLine("Orientation: " + PageSetup.Orientation);
            for (int i = 0; i < _paragraphs.Count; i++)
            {
                Paragraph p = _paragraphs[i];
                sb.AppendLine(string.Format("Paragraph {0} ({1}): {2}", i + 1, p.Alignment, p._text));
                foreach (InlineShape shape in p._pictures)
                {
                    sb.AppendLine("  Picture: " + shape.FileName + (shape.LockAspectRatio == MsoTriState.msoTrue ? " (aspect ratio locked)" : ""));
                }
            }
            File.WriteAllText(Path.Combine(OfficeHost.GetAppFolder("Word"), OfficeHost.SafeName(Name) + ".txt"), sb.ToString());
        }
    }

    public class PageSetup
    {
        private readonly Document _doc;
        private WdOrientation _orientation = WdOrientation.wdOrientPortrait;

        internal PageSetup(Document doc)
        {
            _doc = doc;
        }

        public WdOrientation Orientation
        {
            get { return _orientation; }
            set { _orientation = value; _doc.Save(); }
        }
    }

    public class Selection
    {
        private readonly Document _doc;

        internal Selection(Document doc)
        {
            _doc = doc;
        }

        public Range Range { get { return new Range(_doc, _doc._cursor, _doc._cursor); } }
    }

    /// <summary>
    /// A span of whole paragraphs, first to last (indices into the document).
    /// </summary>
    public class Range
    {
        private readonly Document _doc;
        private int _first;
        private int _last;

        internal Range(Document doc, int first, int last)
        {
            _doc = doc;
            _first = first;
            _last = last;
        }

        public Paragraphs Paragraphs { get { return new Paragraphs(_doc, _first, _last); } }

        public InlineShapes InlineShapes { get { return new InlineShapes(_doc._paragraphs[_last]); } }

        public string Text
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = _first; i <= _last; i++)
                {
                    sb.Append(_doc._paragraphs[i]._text).Append('\r');
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// A new paragraph after the range, which then takes it in.
        /// </summary>
        public void InsertParagraphAfter()
        {
            _doc._paragraphs.Insert(_last + 1, new Paragraph(_doc));
            _last++;
            _doc.Save();
        }

        public void InsertAfter(string text)
        {
            // Text is appended to the last paragraph, so a \r in it makes no new paragraph here,
            // unlike Word, where it starts one.
            _doc._paragraphs[_last]._text += text;
            _doc.Save();
        }

        public void Select()
        {
            _doc._cursor = _last;
        }

        public void Collapse(WdCollapseDirection direction)
        {
            if (direction == WdCollapseDirection.wdCollapseEnd)
            {
                _first = _last;
            }
            else
            {
                _last = _first;
            }
            _doc._cursor = _first;
        }

        public int Move(WdUnits unit, int count)
        {
            // Only paragraph moves shift the range; for other units it stays put and count comes
            // back as if all units were moved, while Word moves the range and returns the units it
            // actually moved.
            if (unit == WdUnits.wdParagraph)
            {
                int target = Math.Max(0, Math.Min(_doc._paragraphs.Count - 1, _first + count));
                int moved = target - _first;
                _first = _last = target;
                _doc._cursor = target;
                return moved;
            }
            // Moving by characters or words stays inside the paragraph in this model.
            return count;
        }
    }

    public class Paragraphs : IEnumerable
    {
        private readonly Document _doc;
        private readonly int _first;
        private readonly int _last;

        internal Paragraphs(Document doc, int first, int last)
        {
            _doc = doc;
            _first = first;
            _last = last;
        }

        public int Count { get { return _last - _first + 1; } }

        /// <summary>
        /// 1-based, as in Word.
        /// </summary>
        public Paragraph this[int index] { get { return _doc._paragraphs[_first + index - 1]; } }

        public IEnumerator GetEnumerator()
        {
            return _doc._paragraphs.GetRange(_first, Count).GetEnumerator();
        }
    }

    public class Paragraph
    {
        private readonly Document _doc;
        private WdParagraphAlignment _alignment = WdParagraphAlignment.wdAlignParagraphLeft;
        internal string _text = string.Empty;
        internal readonly List<InlineShape> _pictures = new List<InlineShape>();

        internal Paragraph(Document doc)
        {
            _doc = doc;
        }

        public WdParagraphAlignment Alignment
        {
            get { return _alignment; }
            set { _alignment = value; _doc.Save(); }
        }

        public Range Range
        {
            get
            {
                int i = _doc._paragraphs.IndexOf(this);
                return new Range(_doc, i, i);
            }
        }

        internal Document Document { get { return _doc; } }
    }

    public class InlineShapes
    {
        private readonly Paragraph _paragraph;

        internal InlineShapes(Paragraph paragraph)
        {
            _paragraph = paragraph;
        }

        public int Count { get { return _paragraph._pictures.Count; } }

        public InlineShape AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument, ref object Range)
        {
            // LinkToFile, SaveWithDocument and Range are ignored: the picture joins the last
            // paragraph of the range it was taken from, while Word places it at the given Range.
            InlineShape shape = new InlineShape(_paragraph.Document, OfficeHost.KeepPicture("Word", FileName));
            _paragraph._pictures.Add(shape);
            _paragraph.Document.Save();
            return shape;
        }
    }

    public class InlineShape
    {
        private readonly Document _doc;
        private MsoTriState _lockAspectRatio = MsoTriState.msoFalse;

        internal InlineShape(Document doc, string fileName)
        {
            _doc = doc;
            FileName = fileName;
        }

        public string FileName { get; private set; }

        public MsoTriState LockAspectRatio
        {
            get { return _lockAspectRatio; }
            set { _lockAspectRatio = value; _doc.Save(); }
        }
    }
}
