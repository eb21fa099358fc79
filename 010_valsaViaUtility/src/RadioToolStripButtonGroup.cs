using System.Collections.Generic;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    /// <summary>
    /// The helper class for radio (mutually exclusive) toolstrip buttons
    /// </summary>
    public class RadioToolStripButtonGroup
    {
        protected Dictionary<int, ToolStripButton> _vButtons = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public RadioToolStripButtonGroup()
        {
            _vButtons = new Dictionary<int, ToolStripButton>();
        }

        /// <summary>
        /// Add a button to the group
        /// </summary>
        /// <param name="button">the button to be added</param>
        /// <param name="id">ID is a unique identifier of each button</param>
        public virtual void AddButton(ToolStripButton button, int id)
        {
            // A repeated ID replaces the stored button instead of throwing. The old button stays
            // on the toolstrip but is no longer part of the group.
            if (_vButtons.ContainsKey(id))
            {
                _vButtons[id] = button;
                return;
            }

            _vButtons.Add(id, button);
        }

        /// <summary>
        /// Select the button according to the passed in index. Other buttons will be unpressed.
        /// </summary>
        /// <param name="id">button ID</param>
        public virtual void SelectButtonByID(int id)
        {
            foreach (var pair in _vButtons)
            {
                // Every button is written, so an ID that is not in the group leaves all buttons
                // unchecked.
                pair.Value.Checked = (pair.Key == id);
            }
        }

        /// <summary>
        /// Unlike the single-argument overload, only the matching button changes and the others
        /// keep their state, so several buttons can end up checked.
        /// </summary>
        public virtual void SelectButtonByID(int id, bool bChecked)
        {
            foreach (var pair in _vButtons)
            {
                if (pair.Key == id)
                {
                    pair.Value.Checked = bChecked;
                }
            }
        }

        //find the button and find its ID and finally select it
        public void PressButton(ToolStripButton button)
        {
            if (button == null)
            {
                return;
            }

            int id = FindButtonID(button);
            // -1 means the button is not in the group, so nothing changes.
            if (id >= 0)
            {
                SelectButtonByID(id);
            }
        }

        /// <summary>
        /// Get the selected button ID
        /// </summary>
        /// <returns></returns>
        public int GetSelectedButtonID()
        {
            // Returns the first checked button found, or -1 when none is checked. If several are
            // checked, dictionary order decides which ID is returned.
            int id = -1;
            foreach (var pair in _vButtons)
            {
                if (pair.Value.Checked)
                {
                    id = pair.Key;
                    break;
                }
            }

            return id;
        }

        /// <summary>
        /// Find the button's ID
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        public int FindButtonID(ToolStripButton button)
        {
            int id = -1;
            foreach (var pair in _vButtons)
            {
                if (pair.Value == button)
                {
                    id = pair.Key;
                    break;
                }
            }

            return id;
        }

        /// <summary>
        /// Remove all the buttons from the group
        /// </summary>
        public void Clear()
        {
            _vButtons.Clear();
        }
    }
}
