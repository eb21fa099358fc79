// Stand-in for Microsoft.Office.Interop.PowerPoint: a running PowerPoint whose presentations hold
// slides with pictures and text boxes. Every change is written to
// <office dir>/PowerPoint/<presentation>.txt, which shows what the exporter sent; the
// presentations found there are the open presentations.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.Office.Core;
using valsaVia.OfficeStubs;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSlideLayout { ppLayoutTitle = 1, ppLayoutText = 2, ppLayoutBlank = 12 }

    public class Application
    {
        private readonly Presentations _presentations;

        public Application()
        {
            _presentations = new Presentations(this);
            foreach (string file in Directory.GetFiles(OfficeHost.GetAppFolder("PowerPoint"), "*.txt"))
            {
                _presentations.Open(Path.GetFileNameWithoutExtension(file));
            }
        }

        public MsoTriState Visible { get; set; }

        public Presentations Presentations { get { return _presentations; } }

        public Presentation ActivePresentation { get; internal set; }

        public void Activate()
        {
            Visible = MsoTriState.msoTrue;
        }
    }

    public class Presentations : IEnumerable
    {
        private readonly Application _app;
        private readonly List<Presentation> _items = new List<Presentation>();

        internal Presentations(Application app)
        {
            _app = app;
        }

        public int Count { get { return _items.Count; } }

        internal Presentation Open(string name)
        {
            Presentation p = new Presentation(_app, name);
            _items.Add(p);
            _app.ActivePresentation = p;
            return p;
        }

        /// <summary>
        /// A new presentation (Presentation1, ...) without slides.
        /// </summary>
        public Presentation Add(MsoTriState WithWindow)
        {
            // WithWindow is ignored and the new presentation is written to the folder at once,
            // unlike PowerPoint, which shows it in a window when WithWindow is msoTrue and writes
            // nothing until saved.
            int n = _items.Count + 1;
            while (_items.Exists(p => p.Name == "Presentation" + n))
            {
                n++;
            }
            Presentation pres = Open("Presentation" + n);
            pres.Save();
            return pres;
        }

        public IEnumerator GetEnumerator()
        {
            return _items.ToArray().GetEnumerator();
        }
    }

    public class Presentation
    {
        internal readonly List<Slide> _slides = new List<Slide>();

        internal Presentation(Application app, string name)
        {
            Application = app;
            Name = name;
            Slides = new Slides(this);
            PageSetup = new PageSetup();
        }

        public string Name { get; private set; }

        /// <summary>
        /// Settable in this stub, while PowerPoint's Presentation.ReadOnly can only be read.
        /// </summary>
        public MsoTriState ReadOnly { get; set; }

        public bool Final { get; set; }

        public Application Application { get; private set; }

        public Slides Slides { get; private set; }

        public PageSetup PageSetup { get; private set; }

        internal void Save()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("PowerPoint presentation: " + Name);
            for (int i = 0; i < _slides.Count; i++)
            {
                sb.AppendLine("Slide " + (i + 1) + ":");
                foreach (Shape shape in _slides[i]._shapes)
                {
                    sb.AppendLine("  " + shape.Describe());
                }
            }
            File.WriteAllText(Path.Combine(OfficeHost.GetAppFolder("PowerPoint"), OfficeHost.SafeName(Name) + ".txt"), sb.ToString());
        }
    }

    public class PageSetup
    {
        public PageSetup()
        {
            SlideWidth = 720;
            SlideHeight = 540;
        }

        public float SlideWidth { get; set; }

        public float SlideHeight { get; set; }
    }

    public class Slides : IEnumerable
    {
        private readonly Presentation _pres;

        internal Slides(Presentation pres)
        {
            _pres = pres;
        }

        public int Count { get { return _pres._slides.Count; } }

        public Slide this[int index] { get { return _pres._slides[index - 1]; } }

        /// <summary>
        /// A new slide at the 1-based index.
        /// </summary>
        public Slide Add(int Index, PpSlideLayout Layout)
        {
            Slide slide = new Slide(_pres);
            // An Index below 1 or past the end is clamped here, e.g. Index 9 with two slides adds
            // the third slide, where PowerPoint raises an error; Layout is ignored, so the slide
            // starts without the title or text placeholders that PowerPoint's layouts give.
            _pres._slides.Insert(Math.Max(0, Math.Min(_pres._slides.Count, Index - 1)), slide);
            _pres.Save();
            return slide;
        }

        public IEnumerator GetEnumerator()
        {
            return _pres._slides.GetEnumerator();
        }
    }

    public class Slide
    {
        internal readonly List<Shape> _shapes = new List<Shape>();

        internal Slide(Presentation pres)
        {
            Presentation = pres;
            Shapes = new Shapes(this);
        }

        internal Presentation Presentation { get; private set; }

        public Shapes Shapes { get; private set; }
    }

    public class Shapes
    {
        private readonly Slide _slide;

        internal Shapes(Slide slide)
        {
            _slide = slide;
        }

        public int Count { get { return _slide._shapes.Count; } }

        public Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument,
            float Left, float Top, float Width, float Height)
        {
            // LinkToFile and SaveWithDocument are ignored, and a Width or Height of -1 is stored
            // as -1, while PowerPoint takes that side from the picture itself.
            Shape shape = new Shape(_slide, OfficeHost.KeepPicture("PowerPoint", FileName), null, Left, Top, Width, Height);
            _slide._shapes.Add(shape);
            _slide.Presentation.Save();
            return shape;
        }

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            Shape shape = new Shape(_slide, null, new TextFrame(), Left, Top, Width, Height);
            shape.TextFrame.TextRange.Owner = shape;
            _slide._shapes.Add(shape);
            _slide.Presentation.Save();
            return shape;
        }
    }

    public class Shape
    {
        private readonly Slide _slide;

        internal Shape(Slide slide, string fileName, TextFrame textFrame, float left, float top, float width, float height)
        {
            _slide = slide;
            FileName = fileName;
            TextFrame = textFrame;
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        public string FileName { get; private set; }

        public TextFrame TextFrame { get; private set; }

        public float Left { get; set; }

        public float Top { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }

        public MsoTriState LockAspectRatio { get; set; }

        internal void Changed()
        {
            _slide.Presentation.Save();
        }

        internal string Describe()
        {
            if (FileName != null)
            {
                return string.Format("Picture: {0} at ({1}, {2}) size {3} x {4}", FileName, Left, Top, Width, Height);
            }
            return string.Format("Text: {0}", TextFrame.TextRange.Text);
        }
    }

    public class TextFrame
    {
        public TextFrame()
        {
            TextRange = new TextRange();
        }

        public TextRange TextRange { get; private set; }
    }

    public class TextRange
    {
        private string _text = string.Empty;

        internal Shape Owner { get; set; }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                if (Owner != null)
                {
                    Owner.Changed();
                }
            }
        }
    }
}
