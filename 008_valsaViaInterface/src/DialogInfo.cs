/*
 * Records a dialog's name, size and maximized state, with an empty name and zero size by default.
 */
namespace valsaVia.Interface
{
	public class DialogInfo
	{
		private string _name;
		private int _width, _height;
		private bool _isMaximized ;

		public DialogInfo()
		{
			_name = "";
			_width = 0; 
			_height = 0;
			_isMaximized  = false;
		}

		public string Name
		{
			get {return _name;}
			set {_name = value;}
		}

		public int Width
		{
			get {return _width;}
			set {_width = value;}
		}
	
		public int Height
		{
			get {return _height;}
			set {_height = value;}
		}

		public bool IsMaximized
		{
			get {return _isMaximized;}
			set {_isMaximized = value;}
		}

		/// <summary>
		/// Copies all four values; a null argument leaves this instance unchanged.
		/// </summary>
		public void CopyFrom (DialogInfo data)
		{
			if (data == null) return;

			_name = data.Name;
			_width = data.Width;
			_height = data.Height;
			_isMaximized = data.IsMaximized;
		}
	}
}
