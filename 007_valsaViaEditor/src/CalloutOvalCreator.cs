/*
 * Drags out an oval callout box exactly as the rectangle tool does, then places its tip below the
 * box: a quarter of the width in from the left edge and a quarter of the height under the bottom
 * edge.
 */
using valsaVia.Editor;
using valsaVia.Render;
using System.Windows.Forms;

namespace valsaVia.Editor
{
	internal class CalloutOvalCreator : RectangleCreator
	{
		#region construct

		public CalloutOvalCreator()
		{
		}

		#endregion

		#region attribute

		protected double _tipLengthRate = 0.25;
		protected double _tipXPosRate = 0.25;

		#endregion

		#region Override function
		
		protected override void UpdateShapeData()
		{
			float xTip = _left + (float )((_right - _left) * _tipXPosRate);
			float yTip = _bottom + (float )((_bottom - _top) * _tipLengthRate);

			((ShapeCalloutBoxOval)_shape).SetBox(_left,_top, _right, _bottom);
			((ShapeCalloutBoxOval)_shape).SetTip(xTip,yTip);
		}

		protected override void CheckShapeObject()
		{
			if(_shape == null)
			{
				_shape  =new ShapeCalloutBoxOval();
				SetDefaultSettingsForShape();
			}
		}

		#endregion
	}
}
