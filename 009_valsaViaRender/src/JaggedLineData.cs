/*
 * Groups the jagged-edge options for a line: which pattern applies, plus wavy-line and
 * irregular-line sub-settings. UseJaggedLine is derived from the pattern, so setting PatternType
 * to None turns the effect off while leaving the sub-settings as they are. CopyFrom copies into
 * the existing sub-objects. Clone builds a fresh instance and copies into it, so a clone owns its
 * own sub-objects.
 */
using System;
using valsaVia.Interface;

namespace valsaVia.Render
{
    public class JaggedLineData : IDataSettings, ICloneable
    {
        JaggedEdgeType _pattern;
        WavyLineSettings _wavyLineSettings;
        IrregularLineSettings _irregularLineSettings;

        public JaggedLineData()
        {
            _pattern = JaggedEdgeType.None;
            _wavyLineSettings = new WavyLineSettings();
            // Only the constructor sets this flag. After Reset it holds whatever
            // WavyLineSettings.Reset leaves.
            _wavyLineSettings.UseWavyLine = true;
            _irregularLineSettings = new IrregularLineSettings();
        }

        public WavyLineSettings WavyLineData { get { return _wavyLineSettings; } set { _wavyLineSettings = value; } }

        public IrregularLineSettings IrregularLineData { get { return _irregularLineSettings; } set { _irregularLineSettings = value; } }

        public JaggedEdgeType PatternType { get { return _pattern; } set { _pattern = value; } }

        public bool UseJaggedLine { get { return _pattern != JaggedEdgeType.None; } }

        public void CopyFrom(IDataSettings data)
        {
            JaggedLineData other = data as JaggedLineData;
            // A null argument or one of another type is ignored, and this object is left
            // unchanged.
            if (other != null)
            {
                this.PatternType = other.PatternType;
                this.WavyLineData.CopyFrom(other.WavyLineData);
                this.IrregularLineData.CopyFrom(other.IrregularLineData);
            }
        }

        public void Reset()
        {
            _pattern = JaggedEdgeType.None;
            this._wavyLineSettings.Reset();
            this._irregularLineSettings.Reset();
        }

        public object Clone()
        {
            JaggedLineData cl = new JaggedLineData();
            cl.CopyFrom(this);
            return cl;
        }
    }
}
