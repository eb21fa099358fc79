/*
 * Makes three ribbon buttons behave as one exclusive text-alignment choice and mirrors it in a
 * TextAlign value. A click presses only the clicked button, reads the alignment back from the
 * pressed states and raises DataChanged. Setting the TextAlign property goes the other way,
 * repainting the buttons through UpdateUI. The _bUpdateByCode flag separates the two paths, so
 * DataChanged is skipped for changes made from code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls {
	public class TextAlignControl {
		public event EventHandler DataChanged;

		private RibbonMenuButton _btnAlignLeft;
		private RibbonMenuButton _btnAlignCenter;
		private RibbonMenuButton _btnAlignRight;
		private List<RibbonMenuButton> _vButtons;
		private TextAlign _align;
		/// <summary>
		/// True only while UpdateUI runs; OnButtonClick checks it before raising DataChanged.
		/// </summary>
		private bool _bUpdateByCode;
		
		public TextAlignControl(RibbonMenuButton btnAlignLeft, RibbonMenuButton btnAlignCenter, RibbonMenuButton btnAlignRight) {
			_btnAlignLeft = btnAlignLeft;
			_btnAlignCenter = btnAlignCenter;
			_btnAlignRight = btnAlignRight;

			_vButtons = new List<RibbonMenuButton>();
			_vButtons.Add(_btnAlignLeft);
			_vButtons.Add(_btnAlignCenter);
			_vButtons.Add(_btnAlignRight);
			foreach (RibbonMenuButton ctl in _vButtons) {
				ctl.Click += OnButtonClick;
			}
		}
		private void OnButtonClick(object sender, EventArgs e) {
			try {
				RibbonMenuButton btn = sender as RibbonMenuButton;
				foreach (RibbonMenuButton btn2 in _vButtons) {
					// Reference comparison leaves exactly the clicked button pressed and releases
					// the other two.
					btn2.IsPressed = ((object)btn2 == sender);
				}
				if (btn != null) {
					CollectValues();
				}

				if (_bUpdateByCode == false) {
					FireEvent_DataChanged();
				}
			}catch (Exception ex) {
				LogHelper.ShowError(ex);
			}
		}
		private void UpdateUI() {
			// Restoring the earlier value in finally keeps nested calls and exceptions from
			// leaving the flag set.
			bool bBefore = _bUpdateByCode;
			_bUpdateByCode = true;
			try {
				foreach (RibbonMenuButton btn in _vButtons) {
					btn.IsPressed = false;
				}
				// Any value other than Left, Center or Right leaves all three buttons unpressed.
				switch (_align) {
					case TextAlign.Left:
						_btnAlignLeft.IsPressed = true;
						break;
					case TextAlign.Center:
						_btnAlignCenter.IsPressed = true;
						break;
					case TextAlign.Right:
						_btnAlignRight.IsPressed = true;
						break;
				}
			}finally {
				_bUpdateByCode = bBefore;
			}
		}
		private void CollectValues() {
			if (_btnAlignLeft.IsPressed) {
				_align = TextAlign.Left;
			}else if (_btnAlignCenter.IsPressed) {
				_align = TextAlign.Center;
			}else {
				_align = TextAlign.Right;
			}
		}
		private void FireEvent_DataChanged() {
			if (DataChanged != null) {
				DataChanged(this, new EventArgs());
			}
		}
		public TextAlign TextAlign {
			get { return _align; }
			set {
				_align = value;
				UpdateUI();
			}
		}
	}
}
