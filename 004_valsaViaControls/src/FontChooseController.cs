/*
 * Keeps a FontComboBox and its listeners in step through three font names: a baseline, the
 * committed current name and the transient name under the pointer. Highlighting an entry updates
 * the transient name and fires TransientDataChanged. A committed selection that differs from the
 * current name replaces it and fires DataChanged. Closing the drop-down either resets the box to
 * the baseline and fires DataUnchanged, or makes the current name the new baseline. _changedByCode
 * makes the handlers ignore events while the controller writes to the box itself.
 */
using System;

using System.Windows.Forms;

using valsaVia.Utility;

namespace valsaVia.Controls
{
	public class FontChooseController
	{
		#region Constructor

		public FontChooseController(FontComboBox fntComboBox)
		{
			_comboBoxFont = fntComboBox;

			// Filled before the listeners are registered, so populating the box reaches none of
			// the handlers below.
			_comboBoxFont.Populate();

			// All three names start equal, so a close before any commit counts as unchanged.
			_fntOriginal = "Arial";
			_fntCurrent = "Arial";
			_fntTransient = "Arial";

            RegisterEventListeners();
		}

		#endregion
		
		#region Event

		public event EventHandler			TransientDataChanged;
		
		public event EventHandler			DataChanged;
		
		public event EventHandler			DataUnchanged;

		#endregion



		#region Normal

		public void RegisterEventListeners()
		{
			_comboBoxFont.SelectionChangeCommitted += new EventHandler(OnComboBoxFont_SelectionChangeCommitted);
            _comboBoxFont.HighLightedItemChanged += new EventHandler(OnComboBoxFont_HighLightedItemChanged);
			_comboBoxFont.DropDownClosed += new EventHandler(OnComboBoxFont_DropDownClosed);
		}

        /// <summary>
        /// Removing a newly created delegate works because delegates for the same method on the
        /// same instance compare equal.
        /// </summary>
        public void UnregisterEventListeners()
        {
            _comboBoxFont.SelectionChangeCommitted -= new EventHandler(OnComboBoxFont_SelectionChangeCommitted);
            _comboBoxFont.HighLightedItemChanged -= new EventHandler(OnComboBoxFont_HighLightedItemChanged);
            _comboBoxFont.DropDownClosed -= new EventHandler(OnComboBoxFont_DropDownClosed);
        }

		#endregion

		#region Data Accessor

		public string CurrentFontName
		{
			get{ return _fntCurrent; }
			set
			{
				// A value set from code also becomes the baseline, so the next close treats it as
				// unchanged.
				_fntOriginal = value;
				_fntCurrent = value;
				_fntTransient = value;
				UpdateUI();
			}
		}

		public string TransientFontName
		{
			get{ return _fntTransient; }
		}

		#endregion
		
		#region Font Name Combo Box Event Handler

		private void OnComboBoxFont_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if(_changedByCode) return;

			try
			{
				// A click on an entry that cannot be chosen is treated as a cancel while the
				// drop-down is still open, and the transient name falls back to the current one.
				// Once the drop-down is closed, the box's font is still checked for a real change.
				if (_comboBoxFont.UserClickOnUnselectableItem)
				{
					_comboBoxFont.UserClickOnUnselectableItem = false;

					if (_comboBoxFont.IsDropDownOpen)
					{
						FireEvent_DataUnchanged();
						_fntTransient = _fntCurrent;
					}
					else
					{
						FireDataChangedEventWhenNecessary();
					}
				}
				else
				{
					FireDataChangedEventWhenNecessary();
				}

			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

        private void OnComboBoxFont_HighLightedItemChanged(object sender, EventArgs e)
        {
            if (_changedByCode) return;

            try
            {
                int index = _comboBoxFont.CurrentHighLightedItemIndex;

                string fntName = _comboBoxFont.GetFontNameByIndex(index);

                // Null or blank names are skipped, so the transient name stays on the last valid
                // entry.
                if (!String.IsNullOrWhiteSpace(fntName))
                {
                    _fntTransient = fntName;
                    FireEvent_TransientDataChanged();
                }
                
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
			}
        }

		private void OnComboBoxFont_DropDownClosed(object sender, EventArgs e)
		{
			// The flag is saved and restored rather than cleared, so a close during a code-driven
			// update keeps suppression on.
			bool changedByCode = _changedByCode;

			try
			{
                // Names are compared without regard to case. If the committed font still matches
                // the baseline (set from code or at the last close), the box is reset to it so a
                // hovered entry does not stay shown.
                if (String.Equals(_fntOriginal, _fntCurrent, StringComparison.InvariantCultureIgnoreCase))
				{
					_changedByCode = true;
					_comboBoxFont.SetCurrentFont(_fntCurrent);
					_fntTransient = _fntCurrent;
					FireEvent_DataUnchanged();
				}
				else
				{
					// For example, with a baseline of "Arial" and a committed "Tahoma", Tahoma
					// becomes the baseline. No event fires here because DataChanged was already
					// raised when the current name moved.
					_fntOriginal = _fntCurrent;
				}
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}

			_changedByCode = changedByCode;
		}

		#endregion



		#region Operation

		private void UpdateUI()
		{
			// The finally block clears the flag even if SetCurrentFont throws, so later user
			// events are not swallowed.
			_changedByCode = true;

			try
			{
				_comboBoxFont.SetCurrentFont(_fntCurrent);
			}
			finally
			{
				_changedByCode = false;
			}

		}
        
		private void FireDataChangedEventWhenNecessary()
		{
			string fntName = _comboBoxFont.CurrentFont;

			if (!String.IsNullOrWhiteSpace(fntName))
			{
				// The comparison ignores case, so "arial" against "Arial" counts as no change and
				// fires nothing.
				if (!String.Equals(fntName, _fntCurrent, StringComparison.InvariantCultureIgnoreCase))
				{
					_fntCurrent = fntName;
					_fntTransient = _fntCurrent;

					FireEvent_DataChanged();
				}
			}
			
		}

		private void FireEvent_TransientDataChanged()
		{
			if (TransientDataChanged != null)
			{
				this.TransientDataChanged(this, new EventArgs());
			}
		}

		private void FireEvent_DataChanged()
		{
			if (DataChanged != null)
			{
				this.DataChanged(this, new EventArgs());
			}
		}

		private void FireEvent_DataUnchanged()
		{
			if (DataUnchanged != null)
			{
				this.DataUnchanged(this, new EventArgs());
			}
		}

		#endregion



		#region Data Member

		FontComboBox					_comboBoxFont;

		string							_fntOriginal;

		string							_fntCurrent;

		string							_fntTransient;

		/// <summary>
		/// True while the controller itself sets the combo box; every handler returns early while
		/// it is set.
		/// </summary>
		bool							_changedByCode;

		#endregion
	}
}
