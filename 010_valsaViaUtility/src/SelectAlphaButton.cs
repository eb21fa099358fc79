/*
 * A ribbon drop-down button whose menu hosts an AlphaControl, tracking two values: the committed
 * alpha and a transient preview. Opening the menu loads the committed value into the control; each
 * slider or spin change updates the transient value and raises TransientDataChanged; closing the
 * menu commits the control's value and raises DataChanged or DataUnchanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Utility {

public class SelectAlphaButton : RibbonMenuButton
{
    private AlphaControl _alphaControl;

    private ContextMenuStrip _menu;

    private ToolStripControlHost _itemChooseAlpha;

	private int _alphaValue = 255;
	private int _alphaTransientValue = 255;

	public event EventHandler TransientDataChanged;
	public event EventHandler DataChanged;
	public event EventHandler DataUnchanged;

	public SelectAlphaButton() : base()
	{
		_alphaControl = new AlphaControl();
		_alphaControl.Value = _alphaValue;

		_menu = new ContextMenuStrip();

		// With auto-sizing off, UpdateMenuSize sizes the menu from the hosted control plus this
		// padding.
		_menu.AutoSize = false;
		_menu.ShowImageMargin = false;
		_menu.ShowCheckMargin = false;
		_menu.Padding = new Padding(Constants.DefaultPadding);

		SetMenuItems();

		this.DropDownControl = _menu;
		
		_alphaControl.DataChanged += new System.EventHandler(OnDataChanged);
		// Enter in the spin box raises AskForClose; closing the menu then runs
		// OnDropDownControlClosed, which commits the value.
		_alphaControl.AskForClose += new AskToCloseEventHandler(OnAlphaControl_AskForClose);
	}

	void SetMenuItems()
	{
		_menu.Items.Clear();

		_itemChooseAlpha = new ToolStripControlHost(_alphaControl);
		_itemChooseAlpha.Margin = new Padding(-7, 0, 2, 0);
		
		_menu.Items.Add(_itemChooseAlpha);

		_itemChooseAlpha.BackColor = _alphaControl.BackColor;
		_menu.BackColor = _alphaControl.BackColor;

		UpdateMenuSize();
	}

	void UpdateMenuSize()
	{
		_menu.Width = _itemChooseAlpha.Width + _menu.Padding.Left + _menu.Padding.Right;
		_menu.Height = _itemChooseAlpha.Height + _menu.Padding.Top + _menu.Padding.Bottom;
	}

	protected override void OnDropDownControlOpening(object sender, System.ComponentModel.CancelEventArgs e)
	{
		try
		{
			// The control's Value setter suppresses its own DataChanged, so reopening shows the
			// committed value without raising TransientDataChanged.
			_alphaControl.Value = _alphaValue;
		}
		catch (Exception ex)
		{
			LogHelper.ShowError(ex);
		}
	}

	protected override void OnDropDownControlClosed(object sender, ToolStripDropDownClosedEventArgs e)
	{
		try
		{
			base.OnDropDownControlClosed(sender, e);

			// For example, opened at 255 and dragged to 128 gives DataChanged with 128 committed;
			// dragged back to 255 before closing gives DataUnchanged.
			bool changed = (_alphaValue != _alphaControl.Value);

			_alphaValue = _alphaControl.Value;

			if (changed)
			{
				FireEvent_DataChanged();
			}
			else
			{
				FireEvent_DataUnchanged();
			}
		}
		catch (Exception ex)
		{
			LogHelper.ShowError(ex);
		}
	}

	#region Public members

	public int AlphaValue
	{
		get
		{
			return _alphaValue;
		}
		set
		{
			_alphaValue = value;
			_alphaControl.Value = _alphaValue;
			// Resetting the transient value keeps TransientAlphaValue from reporting an older
			// preview.
			_alphaTransientValue = value;
		}
	}
	public int TransientAlphaValue
	{
		get
		{
			return _alphaTransientValue;
		}
	}

	public Color AlphaColor
	{
		set
		{
			_alphaControl.Color = value;
		}
	}

	#endregion

	void OnDataChanged(object sender, System.EventArgs e)
	{
		try
		{
			if (!this.IsHandleCreated)
			{
				return;
			}

			// Skipped until the button has a handle, so no preview events fire before it is shown.
			_alphaTransientValue = _alphaControl.Value;
			FireEvent_TransientDataChanged();
		}
		catch (Exception ex)
		{
			LogHelper.ShowError(ex);
		}
	}

	void OnAlphaControl_AskForClose(Object sender, AskToCloseEventArgs e)
	{
		try
		{
			_menu.Close();
		}
		catch (Exception ex)
		{
			LogHelper.ShowError(ex);
		}
	}

	void FireEvent_TransientDataChanged()
	{
		if (this.TransientDataChanged != null)
		{
			TransientDataChanged(this, new EventArgs());
		}
	}
	void FireEvent_DataChanged()
	{
		if (this.DataChanged != null)
		{
			DataChanged(this, new EventArgs());
		}
	}
	void FireEvent_DataUnchanged()
	{
		if (this.DataUnchanged != null)
		{
			DataUnchanged(this, new EventArgs());
		}
	}

	// As in SelectColorButton, the drop-down and its picker are disposed with the button.
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (_alphaControl != null) { _alphaControl.Dispose(); _alphaControl = null; }
			if (_menu != null) { _menu.Dispose(); _menu = null; }
		}

		base.Dispose(disposing);
	}
}

}
