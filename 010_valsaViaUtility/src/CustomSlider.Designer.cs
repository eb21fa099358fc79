using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace valsaVia.Utility {

	public class CustomSlider : System.Windows.Forms.UserControl, valsaVia.Interface.IDragHost
	{
		public event System.EventHandler DataChanged;
		public event System.EventHandler SliderMovementFinished;

		public CustomSlider()
		{
			InitializeComponent();
			InitMembers();
		}

		private void InitMembers()
		{
			_paddingSlideBar = new Padding(6, 3, 3, 12);

			_env = new SliderEnv();
			_pointerController = new SlidePointerController(_env);

			_dragger = new MouseDragger();
			_dragger.Init(this, this);
			_dragger.Enabled = true;

			_env.UpdateSlideBarRect(this.Size, _paddingSlideBar);
		}

		#region Public properties

		public int MinValue
		{
			get
			{
				return _env.MinValue;
			}
			set
			{
				_env.MinValue = value;
				Refresh();
			}
		}
		public int MaxValue
		{
			get
			{
				return _env.MaxValue;
			}
			set
			{
				_env.MaxValue = value;
				Refresh();
			}
		}
		public int Value
		{
			get
			{
				return _env.CurrentValue;
			}
			set
			{
				bool changed = (_env.CurrentValue != value);

				_env.CurrentValue = value;

				if (changed)
				{
					Refresh();
				}
			}
		}

		public Padding SlideBarPadding
		{
			get
			{
				return _paddingSlideBar;
			}
			set
			{
				_paddingSlideBar = value;
				_env.UpdateSlideBarRect(this.Size, _paddingSlideBar);
				Refresh();
			}
		}

		public int AdjustPointerPosition
		{
			get
			{
				return _env.PointerAdjustPosition;
			}
			set
			{
				_env.PointerAdjustPosition = value;
				Refresh();
			}
		}

		public valsaVia.Interface.IContentPainter ContentPainter
		{
			get
			{
				return _contentPainter;
			}
			set
			{
				_contentPainter = value;
			}
		}
		
		#endregion		

		private void CustomSlider_Load(object sender, System.EventArgs e)
		{
			try
			{
				_env.UpdateSlideBarRect(this.Size, _paddingSlideBar);
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex);
			}
		}

		private void CustomSlider_Resize(object sender, System.EventArgs e)
		{
			try
			{
				if (this.IsHandleCreated)
				{
					_env.UpdateSlideBarRect(this.Size, _paddingSlideBar);
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex);
			}
		}
		
		private void CustomSlider_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				Graphics g = e.Graphics;

				UtilDrawing.SetHighQualityForGraphics(g);

				if (!IsHandleCreated)
				{
					return;
				}

				if (_contentPainter != null)
				{
					_contentPainter.DrawContent(g, _env.SlideBarRectangle);
				}

				_pointerController.Draw(g);
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex);
			}
		}

		private void CustomSlider_MouseLeave(object sender, System.EventArgs e)
		{
			try
			{
				if (!_dragger.IsDragging && _pointerController.IsSelected)
				{
					_pointerController.IsSelected = false;
					Invalidate();
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex);
			}
		}

		void FireDataChangedEvent()
		{
			if (DataChanged != null)
			{
				DataChanged(this, new EventArgs());
			}
		}

		void FireSliderMovementFinishedEvent()
		{
			if (SliderMovementFinished != null)
			{
				SliderMovementFinished(this, new EventArgs());
			}
		}

		#region iDragHost Members

		public bool CanHandleMouseRightButton()
		{
			return false;
		}

		/// <summary>
		/// Hittest to See if current point is on the pointer.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public bool CanDragStart(int x, int y)
		{
			return _pointerController.HitTest(x, y);
		}

		public void OnMouseMove(int x, int y)
		{
			bool changed;

			_pointerController.SelectSlidePointer(x, y, out changed);

			if (changed)
			{
				Refresh();
			}
		}

		public void OnMouseDown(int x, int y)
		{
			_pointerController.MoveSlidePointTo(x);

			Refresh();
			FireDataChangedEvent();
		}

		public void OnMouseDown(MouseButtons button, int x, int y)
		{
		}

		public void OnMouseUp(MouseButtons button, int x, int y)
		{
			FireSliderMovementFinishedEvent();
		}

		public void OnDragMove(int x, int y)
		{
			_pointerController.MoveSlidePointTo(x);

			Refresh();
			FireDataChangedEvent();
		}

		public void BeforeDragStart(int x, int y)
		{
		}

		public void AfterDragFinish(int x, int y)
		{
			_pointerController.MoveSlidePointTo(x);

			Refresh();
			FireDataChangedEvent();
			FireSliderMovementFinishedEvent();
		}

		#endregion

        private Padding _paddingSlideBar;
        private MouseDragger _dragger;

        private SliderEnv _env;
        private SlidePointerController _pointerController;

        private valsaVia.Interface.IContentPainter _contentPainter;

		private IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CustomSlider
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.DoubleBuffered = true;
			this.Name = "CustomSlider";
			this.Size = new System.Drawing.Size(129, 33);
			this.Load += new System.EventHandler(this.CustomSlider_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.CustomSlider_Paint);
			this.MouseLeave += new System.EventHandler(this.CustomSlider_MouseLeave);
			this.Resize += new System.EventHandler(this.CustomSlider_Resize);
			this.ResumeLayout(false);

		}
	}

/// <summary>
/// Controller class for <code>SliderPointer</code>.
/// </summary>
class SlidePointerController
{
	private SliderEnv _env;

	private bool _isPointerSelected;

	private SliderPointer _sliderPointer;

	private int _hitTestBuffer = 3;

	public SlidePointerController(SliderEnv env)
	{
		_env = env;
		_sliderPointer = new SliderPointer();
	}

	public void Draw(System.Drawing.Graphics g)
	{
		int x = FromValueToPosition(_env.CurrentValue);

		_sliderPointer.DrawAt(g, x, _env.YTip, 
			valsaVia.Interface.FourWayDirection.Down, _isPointerSelected);
	}

	public bool HitTest(int x, int y)
	{
		int pointerX = FromValueToPosition(_env.CurrentValue);
		int pointerY = _env.YTip;
		int w = _sliderPointer.Width;
		int h = _sliderPointer.Height;

		return x >= pointerX - w/2 - _hitTestBuffer && 
			x < pointerX + w/2 + _hitTestBuffer &&
			y >= pointerY - _hitTestBuffer && 
			y <= pointerY + h + _hitTestBuffer;
	}

	public void SelectSlidePointer(int x, int y, out bool bSelectStatusChanged)
	{
		bool bHitted = HitTest(x, y);

		bSelectStatusChanged = (bHitted != _isPointerSelected);
		_isPointerSelected = bHitted;
	}

	public void MoveSlidePointTo(int x)
	{
		int value = FromPositionToValue(x);
		if (value > _env.MaxValue)
		{
			value = _env.MaxValue;
		}
		if (value < _env.MinValue)
		{
			value = _env.MinValue;
		}
		_env.CurrentValue = value;
	}
	#region Public properties

	public bool IsSelected
	{
		get
		{
			return _isPointerSelected;
		}
		set
		{
			_isPointerSelected = value;
		}
	}

	#endregion

	private int FromValueToPosition(int value)
	{
		int minValue = _env.MinValue;
		int maxValue = _env.MaxValue;
		int beginX = _env.MinX;

		double positionCount = _env.MaxX - beginX + 1;
		double valueCount = maxValue - minValue + 1;
		double positionsPerValue = positionCount / valueCount;

		return (int)((value - minValue + 1) * positionsPerValue + beginX - 1 + 0.5);
	}
	private int FromPositionToValue(int pos)
	{
		int minValue = _env.MinValue;
		int maxValue = _env.MaxValue;
		int beginX = _env.MinX;

		double positionCount = _env.MaxX - beginX + 1;
		double valueCount = maxValue - minValue + 1;
		double positionsPerValue = positionCount / valueCount;

		return (int)((pos - beginX + 1) / positionsPerValue + minValue - 1 + 0.5);
	}
}
}
