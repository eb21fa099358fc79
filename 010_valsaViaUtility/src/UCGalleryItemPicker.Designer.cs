using System;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Utility {

public partial class UCGalleryItemPicker
{
	private const int DefaultItemWidth = 40;
	private const int DefaultItemHeight = 40;
	private const int DefaultItemGap = 10;

	int _itemWidth = DefaultItemWidth;
	int _itemHeight = DefaultItemHeight;
	int _itemGap = DefaultItemGap;
	int _rows;
	int _colsPerRow = 1;
	int _totalHeight;
	int _curVPosition;
	int _transientSelectedItemIndex = -1;
	int _orgSelectedItemIndex = -1;
	int _curSelectedItemIndex = -1;
	int _maxHeight = 100;
	int _preferedWidth;
	int _preferedHeight;
	bool _showToolTip = true;

	valsaVia.Interface.IGalleryItemsDisplayer _data;

	public event EventHandler DataChanged;
	public event EventHandler TransientDataChanged;
	public event valsaVia.Interface.AskToCloseEventHandler AskForClose;

	public UCGalleryItemPicker()
	{
		InitializeComponent();
		InitMembers();
	}

	void InitMembers()
	{
		_vScrollBar.SmallChange = 1;
	}

	public void Init(valsaVia.Interface.IGalleryItemsDisplayer data)
	{
		_data = data;
		DetermineSize();
	}

	public void UpdateUI()
	{
		CalcDemisions();

		if (_totalHeight - Height > 0)
		{
			_vScrollBar.Visible = true;
			_vScrollBar.Minimum = 0;
			_vScrollBar.Maximum = _totalHeight;
			_vScrollBar.LargeChange = this.Height;
		}
		else
		{
			_vScrollBar.Visible = false;
		}
	}

	void _vScrollBar_ValueChanged(object sender, EventArgs e)
	{
		try
		{
			_curVPosition = _vScrollBar.Value;
			Invalidate();
		}
		catch (Exception ex)
		{
			LogHelper.ShowError(ex);
		}
	}

	void UCItemPicker_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	{
		try
		{
			int i, j, x, y, index;
			int count = ItemCount;

			for (i = 0; i < _rows; i++)
			{
				GetItemPosition(i, 0, out x, out y);

				if (y + ItemHeight + ItemGap <= 0)
				{
					continue;
				}
				if (y >= this.Height)
				{
					break;
				}

				for (j = 0; j < _colsPerRow; j++)
				{
					index = FromRowColToIndex(i, j);
					if (index >= count)
					{
						break;
					}

					DrawItem(e.Graphics, index, x, y);
					x += ItemWidth + ItemGap;
				}
			}
		}
		catch (Exception ex)
		{
			LogHelper.LogError(ex);
		}
	}

	void UCItemPicker_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		try
		{
			int curIndex = GetItemIndex(e.X, e.Y);

			int old = _transientSelectedItemIndex;

			SetTransientSelectedItem(curIndex);

			if (curIndex != old)
			{
				if (_showToolTip)
				{
					ShowToolTip(curIndex, e.X, e.Y);
				}
			}
		}
		catch (Exception ex)
		{
			LogHelper.ShowError(ex);
		}
	}

	void ShowToolTip(int index, int x, int y)
	{
		if (_data == null)
		{
			return;
		}
		if (!_data.IsIndexValid(index))
		{
			return;
		}

		string itemName = _data.GetItemName(index);
		if (!string.IsNullOrEmpty(itemName))
		{
			_toolTip.SetToolTip(this, itemName);
		}
	}

	void UCItemPicker_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		try
		{
			int index = GetItemIndex(e.X, e.Y);
			if (index < 0)
			{
				// A click off the items closes the picker as a cancel and keeps the selection.
				FireEvent_AskForClose();
				return;
			}

			SetCurrentSelectedItem(index);
		}
		catch (Exception ex)
		{
			LogHelper.ShowError(ex);
		}
	}

	void UCItemPicker_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		try
		{
			bool shoulsMove = false;

			int index = _transientSelectedItemIndex;
			if (index < 0)
			{
				return;
			}

			switch (e.KeyCode)
			{
				case Keys.Left:
					index--;
					shoulsMove = true;
					break;
				case Keys.Right:
					index++;
					shoulsMove = true;
					break;
				case Keys.Up:
					index -= _colsPerRow;
					shoulsMove = true;
					break;
				case Keys.Down:
					index += _colsPerRow;
					shoulsMove = true;
					break;
				case Keys.Enter:
					SetCurrentSelectedItem(index);
					break;
				case Keys.Escape:
					FireEvent_AskForClose();
					break;
				default:
					break;
			}

			if (shoulsMove && _data != null && _data.IsIndexValid(index))
			{
				this.SetTransientSelectedItem(index);
				this.PutItemInView(index);
			}
		}
		catch (Exception ex)
		{
			LogHelper.ShowError(ex);
		}
	}

	void SetTransientSelectedItem(int index)
	{
	    if (index == _transientSelectedItemIndex) { return; }
	
		_transientSelectedItemIndex = index;
		Invalidate();
		FireEvent_TransientDataChanged();
	}

	void SetCurrentSelectedItem(int index)
	{
		_curSelectedItemIndex = index;
		_transientSelectedItemIndex = index;

		if (_curSelectedItemIndex == _orgSelectedItemIndex)
		{
			FireEvent_AskForClose();
		}
		else
		{
			FireEvent_DataChanged();			
		}
	}

	void DrawItem(System.Drawing.Graphics g, int index, int x, int y)
	{
		int s = this.ItemGap / 2;
		bool bSelected = (index == _transientSelectedItemIndex);

		x += s;
		y += s;
		var r = new Rectangle(x, y, ItemWidth, ItemHeight);
		_data.DrawItem(g, index, r, bSelected);
	}

	void CalcDemisions()
	{
		if (_preferedWidth <= 0)
		{
			_colsPerRow = (this.Width - _vScrollBar.Width) / (ItemWidth + ItemGap);
			if (_colsPerRow <= 0)
			{
				_colsPerRow = 1;
			}
		}
	
		_rows = (ItemCount + _colsPerRow - 1) / _colsPerRow;

		_totalHeight = _rows * (ItemHeight + ItemGap);
	}

	void PutItemInView(int index)
	{
		if (index < 0)
		{
			return;
		}

		int x, y;
		GetItemPosition(index, out x, out y);

		if (y <= 0)
		{
			var newY = YFromViewToOrg(y);
			SetScrollBarPosition(newY);
		}
		else if (y + ItemHeight + ItemGap > this.Height)
		{
			int buffer = y + ItemHeight + ItemGap - this.Height;
			var newY = YFromViewToOrg(buffer);
			SetScrollBarPosition(newY);
		}
	}

	int GetItemIndex(int x, int y)
	{
		if (_data == null)
		{
			return -1;
		}

		y = YFromViewToOrg(y);
		int r = y / (ItemHeight + ItemGap);
		int c = x / (ItemWidth + ItemGap);

		if (c < 0 || c >= _colsPerRow)
		{
			return -1;
		}
		if (r < 0 || r >= _rows)
		{
			return -1;
		}

		int index = r * _colsPerRow + c;

		if (index >= ItemCount)
		{
			return -1;
		}

		return index;
	}

	bool GetItemPosition(int index, out int x, out int y)
	{
		x = 0;
		y = 0;

		if (_data == null)
		{
			return false;
		}

		if (!_data.IsIndexValid(index))
		{
			return false;
		}

		int r, c;

		FromIndexToRowCol(index, out r, out c);

		return GetItemPosition(r, c, out x, out y);
	}

	bool GetItemPosition(int row, int col, out int x, out int y)
	{
		x = 0;
		y = 0;

		if (row < 0 || col < 0)
		{
			return false;
		}

		x = col * (ItemWidth + ItemGap);
		y = row * (ItemHeight + ItemGap);

		y = this.YFromOrgToView(y);

		return true;
	}

	int YFromViewToOrg(int y)
	{
		return y + _curVPosition;
	}
	int YFromOrgToView(int y)
	{
		return y - _curVPosition;
	}

	int FromRowColToIndex(int row, int col)
	{
		return row * _colsPerRow + col;
	}
	void FromIndexToRowCol(int index, out int row, out int col)
	{
		row = index / _colsPerRow;
		col = index % _colsPerRow;
	}

	void SetScrollBarPosition(int value)
	{
		if (value <= 0)
		{
			value = 0;
		}
		if (value >= _vScrollBar.Maximum)
		{
			value = _vScrollBar.Maximum;
		}

		_vScrollBar.Value = value;
	}

	void DetermineSize()
	{
		if (_data == null)
		{
			return;
		}

		var sz = _data.PreferedItemSize;
		if (sz.Width > 0 && sz.Height > 0)
		{
			ItemWidth = sz.Width;
			ItemHeight = sz.Height;
		}

		if (_data.PreferedColumnCount > 0)
		{
			_colsPerRow = _data.PreferedColumnCount;
			_preferedWidth = _colsPerRow * (ItemWidth + ItemGap) + _vScrollBar.Width;
		}
		else
		{
			_preferedWidth = 0;
		}
		if (_data.PreferedRowCountInView > 0)
		{
			_preferedHeight = _data.PreferedRowCountInView * (ItemHeight + ItemGap);
		}
		else
		{
			_preferedHeight = 0;
		}

		if (_preferedHeight > _maxHeight)
		{
			_maxHeight = _preferedHeight;
		}
	}

	private void FireEvent_TransientDataChanged()
	{
		if (this.TransientDataChanged != null)
		{
			TransientDataChanged(this, new EventArgs());
		}
	}
	private void FireEvent_DataChanged()
	{
		if (DataChanged != null)
		{
			DataChanged(this, new EventArgs());
		}
	}

	private void FireEvent_AskForClose()
	{
		if (AskForClose != null)
		{
			AskForClose(this, new valsaVia.Interface.AskToCloseEventArgs(System.Windows.Forms.DialogResult.Cancel));
		}
	}

	#region Public properties

	public int ItemWidth { get => _itemWidth;
        set
		{
			_itemWidth = value;
			if (_itemWidth < 1)
			{
				_itemWidth = 1;
			}
		}
	}

	public int ItemHeight { get => _itemHeight;
        set
		{
			_itemHeight = value;
			if (_itemHeight < 1)
			{
				_itemHeight = 1;
			}
		}
	}

	public int ItemGap { get => _itemGap;
        set
		{
			_itemGap = value;
			if (_itemGap < 0)
			{
				_itemGap = 0;
			}
		}
	}

	public int ItemCount
	{
		get
		{
			if (_data != null)
			{
				return _data.Count;
			}
			return 0;
		}
	}

	public int MaxHeight { get => _maxHeight;
        set
		{
			_maxHeight = value;
			if (_maxHeight < 0)
			{
				_maxHeight = 0;
			}
		}
	}

	public int PreferedHeight
	{
		get
		{
			if (ItemCount <= 0)
			{
				return 0;
			}

			CalcDemisions();

			int r = _preferedHeight;
			if (r <= 0)
			{
				r = _totalHeight < _maxHeight ? _totalHeight : _maxHeight;
			}

			return r;
		}
	}

	public int PreferedWidth => _preferedWidth;

    public int TransientSelectedIndex => _transientSelectedItemIndex;

    public int CurrentSelectedIndex { get => _curSelectedItemIndex;
        set
		{
			_orgSelectedItemIndex = value;
			_transientSelectedItemIndex = value;
			_curSelectedItemIndex = value;

			if (this.IsHandleCreated)
			{
				Invalidate();
			}
		}
	}

	public bool SupportToolTip
	{
		get => _showToolTip;
        set
		{
			_showToolTip = value;

			if (_showToolTip == false)
			{
				if (!this.DesignMode)
				{
					if (this.IsHandleCreated)
					{
						_toolTip.SetToolTip(this, "");
					}
				}
			}
		}
	}

	#endregion

	protected override bool IsInputKey(Keys keyData)
	{
		if (keyData == Keys.Left || keyData == Keys.Up || keyData == Keys.Right || keyData == Keys.Down ||
			keyData == Keys.Enter || keyData == Keys.Escape)
		{
			return true;
		}

		return base.IsInputKey(keyData);
	}

	#region Component Designer generated code

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this._vScrollBar = new System.Windows.Forms.VScrollBar();
		this._toolTip = new System.Windows.Forms.ToolTip(this.components);
		this.SuspendLayout();
		// 
		// _vScrollBar
		// 
		this._vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
		this._vScrollBar.Location = new System.Drawing.Point(173, 0);
		this._vScrollBar.Name = "_vScrollBar";
		this._vScrollBar.Size = new System.Drawing.Size(17, 179);
		this._vScrollBar.TabIndex = 1;
		this._vScrollBar.ValueChanged += new System.EventHandler(this._vScrollBar_ValueChanged);
		// 
		// UCGalleryItemPicker
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this._vScrollBar);
		this.DoubleBuffered = true;
		this.Name = "UCGalleryItemPicker";
		this.Size = new System.Drawing.Size(190, 179);
		this.Paint += new System.Windows.Forms.PaintEventHandler(this.UCItemPicker_Paint);
		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UCItemPicker_KeyDown);
		this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UCItemPicker_MouseClick);
		this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UCItemPicker_MouseMove);
		this.ResumeLayout(false);
	}
	
	#endregion
}
}
