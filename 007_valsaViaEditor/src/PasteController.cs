/*
 * Moves shapes between the editor and the system clipboard. Copy and Cut serialize the shapes in
 * z-order to a string, render them to a PNG bitmap, and store both under the custom
 * "valsaVia_ShapesData" format. Pasting picks the richest format on the clipboard and builds
 * shapes from one of four sources: the custom data, text in shape markup, plain text (which
 * becomes a new text shape) or an image (which becomes a new image shape). A PasteOffset shared by
 * these calls shifts each pasted result a further step and is reset whenever Copy or Cut puts new
 * content on the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;


namespace valsaVia.Editor
{
	public class PasteController
	{
		private SelectedShapes _selectedShapes;

		private PasteOffset _pasteOffset;

		private IPicBox _picBox;

		private IPicDocument _picDoc;

		private ShapeBitmapCreator _bitmapCreator;

		private EditorFacadeSettings _settings;

		public PasteController(IPicBox picBox, IPicDocument picDoc, SelectedShapes selectedShapes, EditorFacadeSettings settings)
		{
			_picBox = picBox;
			_picDoc = picDoc;
			_selectedShapes = selectedShapes;
			_settings = settings;
			// The offset lives as long as the controller, so successive pastes keep adding to it
			// until the next Copy or Cut.
			_pasteOffset = new PasteOffset(picBox);
			_bitmapCreator = new ShapeBitmapCreator(_settings.ShapeAsPictureSettings, picDoc);
		}

		public void Cut(ShapesCollection shapes)
		{
			if (shapes == null)
			{
				return;
			}
			List<IShape> shapesListInZOrder = shapes.GetShapesListInZOrder();
			string persisted = PersistHelper.PersistShapesToString(shapesListInZOrder);
			// Not disposed: the clipboard keeps the bitmap and reads it when asked (Mono reads it late).
			Bitmap associatedImage = _bitmapCreator.CreateBitmapFromShapes(shapesListInZOrder, ImageType.Png);
			{
				UtilClipBoard.CopyCustomDataClipboard("valsaVia_ShapesData", persisted, associatedImage);
			}
			// Resetting here makes the first paste after a new copy land one offset step from the
			// source, rather than continuing an earlier series of pastes.
			_pasteOffset.InitPasteOffset();
		}

		public void Copy(ShapesCollection shapes)
		{
			if (shapes == null)
			{
				return;
			}
			List<IShape> shapesListInZOrder = shapes.GetShapesListInZOrder();
			string persisted = PersistHelper.PersistShapesToString(shapesListInZOrder);
			// Not disposed: the clipboard keeps the bitmap and reads it when asked (Mono reads it late).
			Bitmap associatedImage = _bitmapCreator.CreateBitmapFromShapes(shapesListInZOrder, ImageType.Png);
			{
				UtilClipBoard.CopyCustomDataClipboard("valsaVia_ShapesData", persisted, associatedImage);
			}
			_pasteOffset.InitPasteOffset();
		}

		/// <summary>
		/// Returns an empty list when the clipboard holds nothing recognised. In the single-shape,
		/// plain-text and image cases the added item can be null (restore failed, text was only
		/// whitespace, or the image could not be read), so callers may get a list holding a null
		/// entry.
		/// </summary>
		public List<IShape> GetShapesFromClipboard()
		{
			List<IShape> list = new List<IShape>();
			ClipboardDataType clipboardDataType = GetClipboardDataType();
			IShape item = null;
			switch (clipboardDataType)
			{
			case ClipboardDataType.Shape:
			{
				string shapeText = UtilClipBoard.GetText();
				item = RestoreShapeFromString(shapeText);
				list.Add(item);
				break;
			}
			case ClipboardDataType.Shapes:
			{
				string shapesText = UtilClipBoard.GetText();
				list = RestoreShapesFromString(shapesText);
				break;
			}
			case ClipboardDataType.ShapesData:
			{
				string dataText = UtilClipBoard.GetDataText("valsaVia_ShapesData");
				list = RestoreShapesFromString(dataText);
				break;
			}
			case ClipboardDataType.PlainText:
			{
				string strText = UtilClipBoard.GetText();
				item = CreateTextShape(strText);
				list.Add(item);
				break;
			}
			case ClipboardDataType.Image:
				item = CreateImageShapeFromClipboard();
				list.Add(item);
				break;
			}
			return list;
		}

		public ClipboardDataType GetClipboardDataType()
		{
			ClipboardDataType result = ClipboardDataType.Unknown;
			string shapeTag = "<Shape";
			string shapesTag = "<Shapes";
			// Order matters: the editor's own format wins over the PNG stored beside it, and an
			// image wins over any text also on the clipboard.
			if (Clipboard.ContainsData("valsaVia_ShapesData"))
			{
				return ClipboardDataType.ShapesData;
			}
			if (Clipboard.ContainsImage())
			{
				return ClipboardDataType.Image;
			}
			if (!UtilClipBoard.ClipboardContainsText())
			{
				return ClipboardDataType.Unknown;
			}
			string text = UtilClipBoard.GetText();
			// "<Shapes" is tested first because any text containing it also contains "<Shape", so
			// a multi-shape payload would otherwise be read as a single shape.
			if (text.Contains(shapesTag))
			{
				result = ClipboardDataType.Shapes;
			}
			else if (text.Contains(shapeTag))
			{
				result = ClipboardDataType.Shape;
			}
			else
			{
				result = ClipboardDataType.PlainText;
			}
			return result;
		}

		private IShape RestoreShapeFromString(string strXml)
		{
			IShape shape = null;
			shape = PersistHelper.RestoreShapeFromString(strXml);
			if (shape != null)
			{
				// Scale bars are checked against the target document's units before their
				// resources are refreshed and the shape is offset.
				if (shape.Type == ShapeType.ScaleBar)
				{
					ScaleBarHelper.CheckScaleBarUnit(_picDoc, (ShapeScaleBar)shape);
				}
				shape.UpdateResource();
				_pasteOffset.OffsetShape(shape);
			}
			return shape;
		}

		private List<IShape> RestoreShapesFromString(string strXml)
		{
			List<IShape> list = null;
			list = PersistHelper.RestoreShapesFromString(strXml);
			int num = ((list == null) ? 0 : list.Count);
			for (int i = 0; i < num; i++)
			{
				IShape shape = list[i];
				if (shape != null)
				{
					if (shape.Type == ShapeType.ScaleBar)
					{
						ScaleBarHelper.CheckScaleBarUnit(_picDoc, (ShapeScaleBar)shape);
					}
					shape.UpdateResource();
				}
			}
			// One offset is computed from the first shape and applied to all of them, so the group
			// keeps its relative layout.
			_pasteOffset.OffsetShapes(list);
			return list;
		}

		private IShape CreateTextShape(string strText)
		{
			// Null, empty and whitespace-only text yield no shape.
			if (string.IsNullOrEmpty(strText))
			{
				return null;
			}
			strText = strText.Trim();
			if (string.IsNullOrEmpty(strText))
			{
				return null;
			}
			ShapeText shapeText = new ShapeText();
			UtilShape.UpdateShapeWithDefaultSettings(shapeText, _settings.DrawingSettings);
			shapeText.BlockText.Text = strText;
			using (Graphics gr = _picBox.CreateGraphicsFromControl())
			{
				using (Font ft = new Font(shapeText.StyleSettings.FontSettings.Name, shapeText.StyleSettings.FontSettings.Size))
				{
					bool bWrapped;
					SizeF size = DetermineTextSize(gr, ft, strText, out bWrapped);
					// The view's top-left corner, converted to image coordinates, becomes the
					// text's origin, so pasted text starts at the visible corner before the paste
					// offset is added.
					_picBox.ImageSpaceConverter.ViewToImage(0f, 0f, out var imgX, out var imgY);
					shapeText.Extent = new RectangleF(imgX, imgY, size.Width, size.Height);
					// Unwrapped text stays auto-sized to its content; wrapped text keeps the
					// measured, limited width.
					shapeText.AutoSize = !bWrapped;
					_pasteOffset.OffsetShape(shapeText);
				}
				return shapeText;
			}
		}

		private IShape CreateImageShapeFromClipboard()
		{
			ShapeImage shapeImage = null;
			Image image = null;
			if (Clipboard.ContainsImage())
			{
				image = Clipboard.GetImage();
			}
			if (image == null)
			{
				return null;
			}
			shapeImage = new ShapeImage();
			// The image is converted to bytes for the shape, so the clipboard Image is disposed on
			// both the failure path and the success path.
			byte[] array = UtilImage.SaveImageToBytes(image);
			if (array == null)
			{
				image.Dispose();
				return null;
			}
			UtilShape.UpdateShapeWithDefaultSettings(shapeImage, _settings.DrawingSettings);
			shapeImage.StyleSettings.LineSettings.OutlineType = OutlineType.NoOutline;
			shapeImage.UpdateImageData("Untitled", array);
			_picBox.ImageSpaceConverter.ViewToImage(0f, 0f, out var imgX, out var imgY);
			shapeImage.SetOrgiginPosition(imgX, imgY);
			shapeImage.UpdateSizeWithImage();
			_pasteOffset.OffsetShape(shapeImage);
			image.Dispose();
			return shapeImage;
		}

		private SizeF DetermineTextSize(Graphics g, Font ft, string strText, out bool bWrapped)
		{
			int maxWidthForText = GetMaxWidthForText();
			SizeF result = g.MeasureString(strText, ft);
			bWrapped = false;
			// Text narrower than the limit keeps its single-line measurement. Wider text is
			// measured again with the limit as the wrap width, which makes it taller instead of
			// wider.
			if (result.Width >= (float)maxWidthForText)
			{
				result = g.MeasureString(strText, ft, maxWidthForText);
				bWrapped = true;
			}
			return result;
		}

		private int GetMaxWidthForText()
		{
			// Half the canvas width, with a floor of 400: a 1000-wide canvas gives 500, while a
			// 600-wide canvas gives 300, which is raised to 400.
			int num = _picBox.CanvasSize.Width / 2;
			if (num < 400)
			{
				num = 400;
			}
			return num;
		}
	}
	/// <summary>
	/// Tracks the total translation applied to pasted shapes. Each paste adds the configured step,
	/// and the offset wraps back so pasted content stays inside the image.
	/// </summary>
	internal class PasteOffset
	{
		private float _xOffset;

		private float _yOffset;

		private float _xThreshold;

		private float _yThreshold;

		private IPicBox _picBox;

		public PasteOffset(IPicBox picBox)
		{
			_picBox = picBox;
			// Margin that a shifted shape's top-left corner must keep from the image's right and
			// bottom edges.
			_xThreshold = 20f;
			_yThreshold = 20f;
		}

		public void InitPasteOffset()
		{
			_xOffset = 0f;
			_yOffset = 0f;
		}

		public void OffsetShape(IShape shape)
		{
			UpdatePasteOffset(shape);
			shape.TranslateShape(_xOffset, _yOffset);
		}

		public void OffsetShapes(List<IShape> shapes)
		{
			int num = ((shapes == null) ? 0 : shapes.Count);
			if (num <= 0)
			{
				return;
			}
			// The offset is advanced only once per call, using the first shape, so a multi-shape
			// paste moves as one block.
			UpdatePasteOffset(shapes[0]);
			for (int i = 0; i < num; i++)
			{
				IShape shape = shapes[i];
				if (shape != null)
				{
					shape.TranslateShape(_xOffset, _yOffset);
				}
			}
		}

		private void UpdatePasteOffset(IShape shape)
		{
			Size imageSize = _picBox.ImageSize;
			_xOffset += Settings.GetInstance().XOffsetPaste;
			_yOffset += Settings.GetInstance().YOffsetPaste;
			// If adding the step would bring the shape's left or top within 20 of the image edge,
			// both offsets are set to cancel its position, which sends it to the image origin.
			// Example: with width 500, Left 470 and an x offset of 10, 470+10+20 = 500 >= 500, so
			// the x offset becomes -470 and the y offset becomes -Top.
			if (shape.Extent.Left + _xOffset + _xThreshold >= (float)imageSize.Width || shape.Extent.Top + _yOffset + _yThreshold >= (float)imageSize.Height)
			{
				_xOffset = 0f - shape.Extent.Left;
				_yOffset = 0f - shape.Extent.Top;
			}
		}
	}
}
