/*
 * Defines two option objects. TextEffectSettings bundles an on/off flag with outline, fill, shadow
 * and glow settings and implements IDataSettings and ICloneable. Its CopyFrom copies into the
 * nested objects it already holds, while Reset replaces them with new instances. TileSettings
 * pairs an Offset with a GDI+ WrapMode, Tile by default, and compares by value through Equals.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace valsaVia.Interface
{
    public class TextEffectSettings : IDataSettings, ICloneable
    {
        public TextEffectSettings()
        {
            this._useTextEffect = false;
            this._textOutline = new OutlineSettings();
            this._textFill = new FillSettings();
            this._shadow = new ShadowSettings();
            this._glow = new GlowSettings();
        }

        private bool _useTextEffect;

        public bool UseTextEffect
        {
            get { return _useTextEffect; }
            set { _useTextEffect = value; }
        }


        private OutlineSettings _textOutline;

        public OutlineSettings TextOutline
        {
            get { return _textOutline; }
            set { _textOutline = value; }
        }

        private FillSettings _textFill;

        public FillSettings TextFill
        {
            get { return _textFill; }
            set { _textFill = value; }
        }


        private ShadowSettings _shadow;

        /// <summary>
        /// Shadow property for  this object
        /// </summary>
        public ShadowSettings ShadowSettings
        {
            get { return _shadow; }
            set { _shadow = value; }
        }


        private GlowSettings _glow;

        public GlowSettings GlowSettings
        {
            get { return _glow; }
            set { _glow = value; }
        }


        #region IDataSettings 成员

        public void CopyFrom(IDataSettings data)
        {
            // Null, or any IDataSettings that is not a TextEffectSettings, is ignored silently and
            // leaves this object unchanged.
            TextEffectSettings setting = data as TextEffectSettings;
            if (setting != null)
            {
                this._useTextEffect = setting.UseTextEffect;
                // The nested objects on this instance must be non-null here; a null assigned
                // through a property setter would make this line throw NullReferenceException.
                this._textOutline.CopyFrom(setting.TextOutline);
                this._textFill.CopyFrom(setting.TextFill);
                this._shadow.CopyFrom(setting.ShadowSettings);
                this._glow.CopyFrom(setting.GlowSettings);

            }
        }

        public void Reset()
        {
            this._useTextEffect = false;
            // Unlike CopyFrom, Reset swaps in new nested objects. A reference obtained earlier
            // from TextOutline, TextFill, ShadowSettings or GlowSettings keeps its old values and
            // is no longer part of this object.
            this._textOutline = new OutlineSettings();
            _textFill = new FillSettings();
            this._shadow = new ShadowSettings();
            this._glow = new GlowSettings();
        }

        #endregion

        #region ICloneable 成员

        public object Clone()
        {
            // The clone gets its own nested objects from the constructor and then receives the
            // values through CopyFrom, so it never shares those four nested objects with this one.
            TextEffectSettings textEffect = new TextEffectSettings();
            textEffect.CopyFrom(this);
            return textEffect;
        }

        #endregion

    }

    public class TileSettings
    {
        public TileSettings()
        {
            this._offset = new Offset();
            this._wrapMode = WrapMode.Tile;
        }
        private Offset _offset;

        public Offset Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }


        private WrapMode _wrapMode;

        public WrapMode WrapMode
        {
            get { return _wrapMode; }
            set { _wrapMode = value; }
        }

        /// <summary>
        /// 从其他TileSettings对象中复制属性设置
        /// </summary>
        /// <param name="obj"></param>
        public void CopyFrom(TileSettings obj)
        {
            if (obj != null)
            {
                // Offset is copied into the existing instance, so a null Offset on this object
                // would throw NullReferenceException; a null source is ignored.
                this._offset.CopyFrom(obj.Offset);
                this._wrapMode = obj.WrapMode;
            }
        }



        public override bool Equals(object obj)
        {
            TileSettings setting = obj as TileSettings;
            if (setting == null)
            {
                return false;
            }
            else
            {
                // Offset equality is whatever Offset.Equals defines; a null or non-TileSettings
                // argument yields false.
                return (this._wrapMode == setting.WrapMode) 
                    && (this._offset.Equals(setting.Offset));
            }
        }


    }
}
