/*
 * Applies shadow, glow, wavy line and round corners to the edit controller's selected shapes. Each
 * public method first checks that shapes are selected and that ShapeTypeInfo supports the effect
 * for them, returning false otherwise. It then fills a new settings object to start the dialog
 * from and lets the user edit it. Only on OK does it pass OnDataChanged a bucket built from the
 * settings and a bucket map built for the shapes. Shadow and glow use the generic dialog built by
 * ShowEffectDialog, while wavy line and round corners have forms of their own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Effects of the selected shapes: shadow, glow, wavy line and round corners. Each dialog
    /// starts from the current shape's settings, and the settings chosen are applied to all
    /// selected shapes that support the effect as one undoable change of the edit controller.
    /// </summary>
    internal class ShapeEffectController
    {
        private readonly IEditController _edtController;
        private readonly DialogFactory _dialogFactory;

        public ShapeEffectController(IEditController edtController, DialogFactory dialogFactory)
        {
            _edtController = edtController;
            _dialogFactory = dialogFactory;
        }

        /// <summary>
        /// Null when there is no current shape or it has no style settings; callers still check
        /// each effect's own settings for null. The dialogs start from this one shape's values even
        /// when several shapes are selected and all of them receive the result.
        /// </summary>
        private EffectSettings CurrentEffects
        {
            get
            {
                IShape shape = _edtController.CurrentShape;
                return shape != null && shape.StyleSettings != null ? shape.StyleSettings.EffectSettings : null;
            }
        }

        /// <summary>
        /// Gives the selected shapes the preferred shadow of the settings.
        /// </summary>
        public bool ApplyShadowToCurrentShapes()
        {
            List<IShape> shapes = _edtController.SelectedShapes;
            // Nothing selected, or a selection SupportShadow rejects, gives false with no
            // OnDataChanged call.
            if (shapes == null || shapes.Count <= 0 || !ShapeTypeInfo.SupportShadow(shapes))
            {
                return false;
            }
            // No dialog here: the application's preferred shadow is applied as it stands.
            ShadowSettings data = AppEnvironment.GetInstance().AppSettings.PreferredShadow;
            _edtController.OnDataChanged(ShapeSettingsHelper.GetShadowButcket(data),
                ShapeSettingsHelper.GetShadowBucketMapForShapes(shapes));
            return true;
        }

        public bool ShowShadowDialog(IWin32Window owner)
        {
            List<IShape> shapes = _edtController.SelectedShapes;
            if (shapes == null || shapes.Count <= 0 || !ShapeTypeInfo.SupportShadow(shapes))
            {
                return false;
            }
            // The dialog edits this new object rather than the shape's or the application's
            // settings object. Cancelling therefore leaves those objects as they were given.
            ShadowSettings data = new ShadowSettings();
            EffectSettings current = CurrentEffects;
            // The shadow dialog falls back to the preferred shadow when the current shape has no
            // shadow settings, so it never starts from bare defaults.
            data.CopyFrom(current != null && current.ShadowSettings != null ? current.ShadowSettings
                : AppEnvironment.GetInstance().AppSettings.PreferredShadow);
            UCShadowSettings control = new UCShadowSettings();
            control.SetData(data);
            if (!ShowEffectDialog(owner, control, Properties.Resources.ShapeEffectController_ShadowTitle))
            {
                return false;
            }
            // The control's values are read back only after OK; a cancelled dialog returns before
            // reaching here.
            control.GetData(data);
            _edtController.OnDataChanged(ShapeSettingsHelper.GetShadowButcket(data),
                ShapeSettingsHelper.GetShadowBucketMapForShapes(shapes));
            return true;
        }

        public bool ShowGlowDialog(IWin32Window owner)
        {
            List<IShape> shapes = _edtController.SelectedShapes;
            if (shapes == null || shapes.Count <= 0 || !ShapeTypeInfo.SupportGlow(shapes))
            {
                return false;
            }
            GlowSettings data = new GlowSettings();
            EffectSettings current = CurrentEffects;
            // Unlike shadow, glow has no fallback: without current glow settings the dialog starts
            // from the defaults of a new GlowSettings.
            if (current != null && current.GlowSettings != null)
            {
                data.CopyFrom(current.GlowSettings);
            }
            UCGlowSettings control = new UCGlowSettings();
            control.SetData(data);
            if (!ShowEffectDialog(owner, control, Properties.Resources.ShapeEffectController_GlowTitle))
            {
                return false;
            }
            control.GetData(data);
            _edtController.OnDataChanged(ShapeSettingsHelper.GetGlowButcket(data),
                ShapeSettingsHelper.GetGlowBucketMapForShapes(shapes));
            return true;
        }

        public bool ShowWavyLineDialog(IWin32Window owner)
        {
            List<IShape> shapes = _edtController.SelectedShapes;
            if (shapes == null || shapes.Count <= 0 || !ShapeTypeInfo.SupportWavyLine(shapes))
            {
                return false;
            }
            WavyLineSettings data = new WavyLineSettings();
            EffectSettings current = CurrentEffects;
            if (current != null && current.WavyLineSettings != null)
            {
                data.CopyFrom(current.WavyLineSettings);
            }
            using (FormWavyLine frm = new FormWavyLine())
            {
                // Init hands the form the edit controller before SetData fills it with the
                // starting values.
                frm.Init(_edtController);
                frm.SetData(data);
                if (frm.ShowDialog(owner) != DialogResult.OK)
                {
                    return false;
                }
                // The values are read while the form is still inside its using block, before it is
                // disposed; OnDataChanged runs only after the form is gone.
                frm.GetData(data);
            }
            _edtController.OnDataChanged(ShapeSettingsHelper.GetWavyLineButcket(data),
                ShapeSettingsHelper.GetWavyLineBucketMapForShapes(shapes));
            return true;
        }

        public bool ShowRoundCornerDialog(IWin32Window owner)
        {
            List<IShape> shapes = _edtController.SelectedShapes;
            if (shapes == null || shapes.Count <= 0 || !ShapeTypeInfo.SupportRoundCorners(shapes))
            {
                return false;
            }
            RoundCornersSettings data = new RoundCornersSettings();
            EffectSettings current = CurrentEffects;
            // The round corner settings sit in the RoundCorners property, not in a property named
            // after the settings type as with the other effects.
            if (current != null && current.RoundCorners != null)
            {
                data.CopyFrom(current.RoundCorners);
            }
            using (FormRoundCorners frm = new FormRoundCorners())
            {
                frm.Init(_edtController);
                frm.SetData(data);
                if (frm.ShowDialog(owner) != DialogResult.OK)
                {
                    return false;
                }
                frm.GetData(data);
            }
            _edtController.OnDataChanged(ShapeSettingsHelper.GetRoundCornersButcket(data),
                ShapeSettingsHelper.GetRoundCornersBucketMapForShapes(shapes));
            return true;
        }

        /// <summary>
        /// A dialog holding the settings control with OK and Cancel; true on OK.
        /// </summary>
        private static bool ShowEffectDialog(IWin32Window owner, Control control, string title)
        {
            using (Form frm = new Form())
            {
                // The bottom panel is 40 pixels high; the buttons sit 8 pixels below its top.
                Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
                Button ok = new Button { Text = Properties.Resources.Dialog_OK, DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
                Button cancel = new Button { Text = Properties.Resources.Dialog_Cancel, DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
                // The designed size is read before docking: once docked and added, the control
                // takes the size of the form's client area.
                Size designed = control.Size;
                control.Dock = DockStyle.Fill;
                frm.Controls.Add(control);
                frm.Controls.Add(bottom);
                bottom.Controls.Add(ok);
                bottom.Controls.Add(cancel);
                // The client area keeps the control's designed size, widened to at least 240, plus
                // the button panel. For example, a designed 200 by 150 gives a client area of 240
                // by 190.
                frm.ClientSize = new Size(Math.Max(designed.Width, 240), designed.Height + bottom.Height);
                // The buttons are placed from the right edge: with a width of 240, OK goes at x 70
                // and Cancel at x 152.
                ok.Location = new Point(frm.ClientSize.Width - 170, 8);
                cancel.Location = new Point(frm.ClientSize.Width - 88, 8);
                frm.AcceptButton = ok;
                frm.CancelButton = cancel;
                frm.Text = title;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.ShowInTaskbar = false;
                // True only for OK; Cancel, Escape through CancelButton or closing the window give
                // a result other than OK.
                return frm.ShowDialog(owner) == DialogResult.OK;
            }
        }
    }
}
