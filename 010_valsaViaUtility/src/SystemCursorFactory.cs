/*
 * Keeps one process-wide set of cursors keyed by CursorType. The first GetInstance call builds the
 * single instance, whose constructor registers standard Windows Forms cursors and custom cursors
 * loaded from embedded .cur resources. GetCursor looks cursors up through the shared
 * CursorController, which is also exposed so other code can add or query cursors in the same
 * registry.
 */
using System;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// This is used for product singleton. 
    /// This implementation is thread safe.
    /// Please refer to http://en.wikipedia.org/wiki/Singleton_pattern
    /// for reference. 
    /// </summary>
    public class SystemCursorFactory
    {
        private static SystemCursorFactory _instance = null;
        private static object _objLock = new object();  
    
        private CursorController _controller = null;
        public static SystemCursorFactory GetInstance()
        {
            // The null check and the creation both happen under the lock, so threads that make the
            // first call at the same time still end up with one instance.
            lock (_objLock)
            {
                if (_instance == null)
                {
                    _instance = new SystemCursorFactory();
                }
            }

            return _instance;
        }

        private SystemCursorFactory()
        {
            _controller = new CursorController();

            //add default cursor here
            _controller.AddCursor(CursorType.Default, Cursors.Default);
            _controller.AddCursor(CursorType.Crosshair, Cursors.Cross);
            _controller.AddCursor(CursorType.Grab, Cursors.SizeAll);
            _controller.AddCursor(CursorType.ResizeHeight, Cursors.SizeNS);
            _controller.AddCursor(CursorType.ResizeWidth, Cursors.SizeWE);
            _controller.AddCursor(CursorType.ResizeDiagonalNESW, Cursors.SizeNESW);
            _controller.AddCursor(CursorType.ResizeDiagonalNWSE, Cursors.SizeNWSE);

            // The Cursor(Type, string) constructor finds the named manifest resource relative to
            // this type, so the .cur files must be embedded alongside it under these names.
            System.Type t = _controller.GetType();
            _controller.AddCursor(CursorType.Pan, new Cursor(t, "Resources.Pan.cur"));
            _controller.AddCursor(CursorType.Panning, new Cursor(t, "Resources.Panning.cur"));
            _controller.AddCursor(CursorType.BlankCursor, new Cursor(t, "Resources.BlankCursor.cur"));
            _controller.AddCursor(CursorType.ColorPickerWriteable, new Cursor(t, "Resources.ColorPicker.cur"));
            _controller.AddCursor(CursorType.ColorPickerReadOnly, new Cursor(t, "Resources.ColorPicker_Cross.cur"));
            _controller.AddCursor(CursorType.Zoom, new Cursor(t, "Resources.Zoom.cur"));
            _controller.AddCursor(CursorType.ZoomIn, new Cursor(t, "Resources.ZoomIn.cur"));
            _controller.AddCursor(CursorType.ZoomOut, new Cursor(t, "Resources.ZoomOut.cur"));
        }

        public Cursor GetCursor(CursorType type)
        {
            return _controller.GetCursor(type);
        }

        /// <summary>
        /// Cursors added through this controller are seen by every caller, since all callers share
        /// the one instance.
        /// </summary>
        public CursorController CursorController
        {
            get
            {
                return _controller;
            }
        }
    }
}
