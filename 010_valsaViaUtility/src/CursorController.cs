/*
 * Maps each CursorType to a Cursor in a dictionary; AddCursor overwrites any earlier entry for the
 * same key, and GetCursor returns null for a key never added.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class CursorController
    {
        Dictionary<CursorType, Cursor> _vCursors;

        public CursorController()
        {
            _vCursors = new Dictionary<CursorType, Cursor>();
        }

        public void AddCursor(CursorType id, Cursor cursor)
        {
            _vCursors[id] = cursor;
        }

        public Cursor GetCursor(CursorType id)
        {
            if (_vCursors.ContainsKey(id))
            {
                return _vCursors[id];
            }

            return null;
        }
    }
}
