/*
 * Samples the screen colour under the mouse while a host control holds mouse capture.
 * StartColorPick saves the host's capture state, captures the mouse, subscribes to the host's
 * MouseMove and MouseDown and shows the picker cursor; StopColorPick undoes those steps. Each move
 * or click copies the single screen pixel at the cursor into a 1×1 bitmap and stores it in
 * CurrentColor. It then raises PickerMoved or ColorPicked, whose handlers can read CurrentColor.
 * The bitmap, its Graphics and the cursor are created in the constructor and released only by
 * Dispose.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace valsaVia.Utility
{
	/// <summary>
	/// Summary description for ScreenColorPicker.
	/// </summary>
	public class ScreenColorPicker : IDisposable
	{
		public ScreenColorPicker(Control host)
		{
			SetupResources();

			_host = host;
		}

		~ScreenColorPicker()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			if(_disposed)
				return;

			// GDI objects are released only on an explicit Dispose; when called from the finalizer
			// they may already be finalized themselves, so they are left alone.
			if(disposing)
			{
				ReleaseResources();
			}

			this._disposed = true;
		}

		/// <summary>
		/// Pair each call with one StopColorPick. Every call subscribes the handlers again and
		/// overwrites the saved capture state.
		/// </summary>
		public void StartColorPick()
		{
			_isWorking = true;

			if(_host != null)
			{
				this._bMouseCapture = _host.Capture;
				// With capture set, the host keeps receiving mouse events after the pointer leaves
				// its bounds, so colours anywhere on screen can be sampled.
				_host.Capture = true;

				this.HookupEvents();
			}

			Cursor.Current = this._cursor;
		}

		public void StopColorPick()
		{
			if(_isWorking)
			{
				this.UnhookEvents();

				if(this._host != null)
				{
					this._host.Capture = _bMouseCapture;
				}
				_isWorking = false;

				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		public Color CurrentColor
		{
			get
			{
				return this._crCurrent;
			}

			set
			{
				this._crCurrent = value;
			}
		}

		public bool IsWorking
		{
			get
			{
				return this._isWorking;
			}
		}

		#region Events Related

		public event EventHandler ColorPicked;
		public event EventHandler PickerMoved;
		public event EventHandler AskedForCancel;

		void FireEvent_ColorPicked()
		{
			if(ColorPicked != null)
				this.ColorPicked.Invoke(this, new EventArgs());
		}

		void FireEvent_PickerMoved()
		{
			if(this.PickerMoved != null)
				this.PickerMoved.Invoke(this, new EventArgs());
		}

		void FireEvent_AskedForCancel()
		{
			if(this.AskedForCancel != null)
				this.AskedForCancel.Invoke(this, new EventArgs());
		}

		#endregion

		#region Inner Details

		void SetupResources()
		{
			this._bmpPixel = new Bitmap(1, 1);

			this._crCurrent = Color.White;

			this._graphicsPixel = Graphics.FromImage(this._bmpPixel);

			System.Type t = this.GetType();
			this._cursor = new Cursor(t, "Resources.ColorPicker.cur");
		}

		void ReleaseResources()
		{
			if(this._graphicsPixel != null)
			{
				this._graphicsPixel.Dispose();
				this._graphicsPixel = null;
			}

			if(this._bmpPixel != null)
			{
				this._bmpPixel.Dispose();
				this._bmpPixel = null;
			}

			if(this._cursor != null)
			{
				this._cursor.Dispose();
				this._cursor = null;
			}
		}


		void HookupEvents()
		{
			if(this._host != null)
			{
				this._host.MouseMove += new MouseEventHandler(_host_MouseMove);
				this._host.MouseDown += new MouseEventHandler(_host_MouseDown);
			}
		}

		void UnhookEvents()
		{
			if(this._host != null)
			{
				// Removing a freshly created delegate works because delegates compare equal by
				// target and method.
				this._host.MouseMove -= new MouseEventHandler(_host_MouseMove);
				this._host.MouseDown -= new MouseEventHandler(_host_MouseDown);
			}
		}

		private bool _disposed;

		private bool _bMouseCapture;
		private bool _isWorking;

		private Control _host;
		private Cursor _cursor;

		private Color _crCurrent;

		private Bitmap _bmpPixel;
		private Graphics _graphicsPixel;

		void SetCurrentColorUnderMouse()
		{
			// Cursor.Position is in screen coordinates, the same space CopyFromScreen reads from,
			// so the event's client-relative location is not used.
			Point MousePos = System.Windows.Forms.Cursor.Position;
			Point LocalUL = new Point(0, 0);
			Size ImgSize = new Size(1, 1);

			this._graphicsPixel.CopyFromScreen(MousePos, LocalUL, ImgSize, CopyPixelOperation.SourceCopy);
			this._crCurrent = this._bmpPixel.GetPixel(0, 0);
		}

		void _host_MouseMove(object sender, MouseEventArgs e)
		{
            try
            {
                if (!_isWorking)
                    return;

                this.SetCurrentColorUnderMouse();

                this.FireEvent_PickerMoved();
            }
            catch (Exception exp)
            {
                // Exceptions are logged rather than rethrown, so a failed screen copy does not
                // escape the host's mouse event dispatch.
                LogHelper.LogError(exp);
            }
		}

		void _host_MouseDown(object sender, MouseEventArgs e)
		{
            try
            {
                if (!_isWorking)
                    return;

                this.SetCurrentColorUnderMouse();

                this.FireEvent_ColorPicked();
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp);
            }
		}

		#endregion

		#region IDisposable Member

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
