using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace valsaVia.Utility
{
	/// <summary>
	/// Used for converting radio buttons to index.
	/// </summary>
	public class RadioButtonGroup
	{
		/// <summary>
		/// Maps a caller-chosen id to its button; each id holds at most one button.
		/// </summary>
		protected Dictionary<int, RadioButton>	_vButtons;

		/// <summary>
		/// Constructor.
		/// </summary>
		public RadioButtonGroup()
		{
			_vButtons = new Dictionary<int, RadioButton>();
		}

		/// <summary>
		/// Adds a radio button.
		/// </summary>
		/// <param name="button">Button to add.</param>
		/// <param name="id">Index of the button.</param>
		public virtual void AddButton(RadioButton button, int id)
		{
			// A repeated id replaces the earlier button rather than adding a second entry.
			if (_vButtons.ContainsKey(id))
			{
				_vButtons[id] = button;
				return;
			}
			_vButtons.Add(id, button);
		}

		/// <summary>
		/// Select button by id.
		/// </summary>
		/// <param name="id">index of the button.</param>
		public virtual void SelectButtonByID(int id)
		{
			// Checks the button with the matching id and unchecks every other one; an unknown id
			// leaves all unchecked.
			foreach (KeyValuePair<int, RadioButton> b in _vButtons)
				b.Value.Checked = (b.Key == id);
		}

		/// <summary>
		/// Selet button.
		/// </summary>
		/// <param name="id">Index of the button.</param>
		/// <param name="bChecked">If set to <c>true</c> 
		/// sets the button cheched.
		/// </param>
		public virtual void SelectButtonByID(int id, bool bChecked)
		{
			foreach (KeyValuePair<int, RadioButton> b in _vButtons)
			{
				// Touches only the matching button, so others keep their state and two buttons can
				// end up checked.
				if (b.Key == id)
					b.Value.Checked = bChecked;
			}
		}

		/// <summary>
		/// Gets the selected index.
		/// </summary>
		/// <returns>Selected index.</returns>
		public int GetSelectedButtonID()
		{
			// default value.
			int id = -1;
			// find the selected.
			foreach (KeyValuePair<int, RadioButton> k in _vButtons)
			{
				// The first checked button found wins; returns -1 when none is checked or the
				// group is empty.
				if (k.Value.Checked)
				{
					id = k.Key;
					break;
				}
			}
			return id;
		}
		/// <summary>
		/// Clear all the buttons.
		/// </summary>
		public void Clear()
		{
			_vButtons.Clear();
		}
	}
}
