/*
 * Holds one tool button's action, image and display name, set by the constructor and changeable
 * afterwards through read-write properties that store whatever value they are given.
 */
using System;
using System.Windows.Forms;

using valsaVia.Editor;
using valsaVia.Utility;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Controls.Properties;

using System.Drawing ;

namespace valsaVia.Controls
{
	/// <summary>
	/// Data for a tool button: its action, image and display name.
	/// </summary>
	public class ToolButtonItem
	{
		private ImageActionType _actionType;
		private System.Drawing.Image _img;
		private string _displayName;

		/// <summary>
		/// Arguments are stored as passed, without checks, so a null image or display name is
		/// accepted here.
		/// </summary>
		public ToolButtonItem(ImageActionType action, System.Drawing.Image img, string displayName)
		{
			_actionType = action;
			_img = img;
			_displayName = displayName;
		}

		public ImageActionType Action
		{
			get
			{
				return _actionType;
			}
			set
			{
				_actionType = value;
			}
		}

		public System.Drawing.Image Image
		{
			get
			{
				return _img;
			}
			set
			{
				_img = value;
			}
		}

		public string DisplayName
		{
			get
			{
				return _displayName;
			}
			set
			{
				_displayName = value;
			}
		}		
	}
	
}
