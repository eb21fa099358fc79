/*
 * Manages a shape's glow effects through two child controllers: one for the shape outline and one
 * for its block text. Update calls rebuild a controller's glow when the shape supports it and the
 * relevant glow settings are soft glow. Otherwise they clear that controller. Draw calls pass
 * straight through, so an update should come first. Dispose nulls both controllers, so no other
 * method may be called after it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using valsaVia.Interface;
namespace valsaVia.Render
{
	public class GlowController : System.IDisposable
	{
		private ShapeGlowController _shapeGlowController;
		private TextGlowController _txtGlowController;
		/// <summary>
		/// Stops the controllers from being released twice.
		/// </summary>
		private bool _disposed = false;
		public GlowController()
		{
			this._shapeGlowController = new ShapeGlowController();
			this._txtGlowController = new TextGlowController();
		}
		~GlowController()
		{
			this.Dispose(false);
		}
		protected virtual void Dispose(bool disposing)
		{
			if (this._disposed)
			{
				return;
			}
			// The child controllers are released only on an explicit Dispose, not from the
			// finalizer.
			if (disposing)
			{
				if (this._shapeGlowController != null)
				{
					this._shapeGlowController.Dispose();
					this._shapeGlowController = null;
				}
				if (this._txtGlowController != null)
				{
					this._txtGlowController.Dispose();
					this._txtGlowController = null;
				}
			}
			this._disposed = true;
		}
		public void Clear()
		{
			this._shapeGlowController.Clear();
			this._txtGlowController.Clear();
		}
		public void ClearShapeShadow()
		{
			this._shapeGlowController.Clear();
		}
		public void ClearTextShadow()
		{
			this._txtGlowController.Clear();
		}
		public void UpdateGlowResource(Shape shape)
		{
			// Text glow is refreshed before shape glow, and each one is decided on its own.
			this.UpdateTextGlowResource(shape);
			this.UpdateShapeGlowResource(shape);
		}
		public void UpdateShapeGlowResource(Shape shape)
		{
			if (shape == null)
			{
				return;
			}
			// Shape glow reads the effect glow settings, while text glow reads the text effect's
			// glow settings.
			if (ShapeTypeInfo.SupportGlow(shape) && UtilStyleSettings.IsSoftGlow(shape.StyleSettings.EffectSettings.GlowSettings))
			{
				this._shapeGlowController.UpdateGlow(shape);
			}
			else
			{
				this._shapeGlowController.Clear();
			}
		}
		public void DrawShapeGlow(Graphics g, Shape shape, IImageSpaceConverter imageSpaceConverter)
		{
			this._shapeGlowController.DrawGlow(g, shape, imageSpaceConverter);
		}
		public void UpdateTextGlowResource(Shape shape)
		{
			if (shape == null)
			{
				return;
			}
			if (ShapeTypeInfo.SupportBlockText(shape.Type) && UtilStyleSettings.IsSoftGlow(shape.StyleSettings.TextEffect.GlowSettings))
			{
				this._txtGlowController.UpdateGlow(shape, shape.StyleSettings);
			}
			else
			{
				// Clearing here stops a stale text glow from being drawn after the settings
				// change.
				this._txtGlowController.Clear();
			}
		}
		public void DrawTextGlow(Graphics g, Shape shape, StyleSettings styleSettings, IImageSpaceConverter imageSpaceConverter)
		{
			this._txtGlowController.DrawGlow(g, shape, styleSettings, imageSpaceConverter);
		}
		public void Dispose()
		{
			this.Dispose(true);
			// The finalizer is no longer needed once both controllers are released.
			System.GC.SuppressFinalize(this);
		}
	}
}
