/*
 * Groups the witness line, label and text position settings of a linear dimension, with text
 * positioning set to Automatic both on creation and on Reset. CopyFrom copies each part into this
 * object's existing parts. Clone builds on that by creating a new instance and copying into it.
 */
using System;

using valsaVia.Interface;

namespace valsaVia.Render
{
    public class LinearDimensionSettings : IDataSettings, ICloneable
    {
        protected DimensionWitnessLine _witnessLine;
        protected LineLabel _lineLable;
        protected TextPosition _textPosition;

        public LinearDimensionSettings()
        {
            _witnessLine = new DimensionWitnessLine();
            _lineLable = new LineLabel();
            _textPosition = new TextPosition();
            // Positioning is set to Automatic after construction. Reset repeats this step after
            // TextPosition.Reset, so both paths end with automatic positioning.
            _textPosition.PositionType = TextPositionType.Automatic;
        }

        public DimensionWitnessLine WitnessLine
        {
            set
            {
                _witnessLine = value;
            }
            get
            {
                return _witnessLine;
            }
        }

        public LineLabel LineLabel
        {
            set
            {
                _lineLable = value;
            }
            get
            {
                return _lineLable;
            }
        }

        public TextPosition TextPosition
        {
            set
            {
                _textPosition = value;
            }
            get
            {
                return _textPosition;
            }
        }   

        /// <summary>
        /// Input that is not a LinearDimensionSettings is ignored. Each part's own CopyFrom does
        /// the work, so the three objects held here stay in place rather than being replaced by the
        /// source's.
        /// </summary>
        public virtual void CopyFrom(IDataSettings data)
        {          
            LinearDimensionSettings dimSetting = data as LinearDimensionSettings;
            if (dimSetting != null)
            {
                _witnessLine.CopyFrom(dimSetting.WitnessLine);
                _lineLable.CopyFrom(dimSetting.LineLabel);
                _textPosition.CopyFrom(dimSetting.TextPosition);
            }
        }

        public virtual void Reset()
        {
            _witnessLine.Reset();
            _lineLable.Reset();
            _textPosition.Reset();
            _textPosition.PositionType = TextPositionType.Automatic;    
        }

        public virtual object Clone()
        {
            // This creates a base LinearDimensionSettings, so cloning an instance of a derived
            // class yields the base type unless that class overrides Clone.
            LinearDimensionSettings vSettings = new LinearDimensionSettings();
            vSettings.CopyFrom( this );
            return vSettings;
        }
    } 
}
