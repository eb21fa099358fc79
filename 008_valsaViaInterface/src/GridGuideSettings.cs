/*
 * Groups the snap distance with a grid's colour and spacing and with the guide lines' colour,
 * positions and margin. The outer GridGuideSettings creates one GridSettings and one
 * GuideLineSettings in its constructor. CopyFrom and Reset later update them in place, so neither
 * may be set to null. The setters floor or clamp their numbers, and each Reset repeats the
 * constructor defaults by writing into the existing objects.
 */
namespace valsaVia.Interface
{
    public class GridGuideSettings
    {
        int _snapBuffer;
        GridSettings _gridSettings;
        GuideLineSettings _guideSettings;

        public GridGuideSettings()
        {
            _snapBuffer = Constants.DefaultSnapBuffer;
            _gridSettings = new GridSettings();
            _guideSettings = new GuideLineSettings();
        }

        public int SnapBuffer
        {
            get { return _snapBuffer; }
            set
            {
                _snapBuffer = value;
                // Negative snap buffers become 0.
                if (_snapBuffer < 0)
                    _snapBuffer = 0;
            }
        }

        public GridSettings GridSettings
        {
            get { return _gridSettings; }
            set { _gridSettings = value; }
        }

        public GuideLineSettings GuideLineSettings
        {
            get { return _guideSettings; }
            set { _guideSettings = value; }
        }

        public void CopyFrom(GridGuideSettings data)
        {
            if (data != null)
            {
                this.SnapBuffer = data.SnapBuffer;
                // The nested settings are copied into the objects this instance already owns, so
                // their references are kept.
                _gridSettings.CopyFrom(data.GridSettings);
                _guideSettings.CopyFrom(data.GuideLineSettings);
            }
        }

        public void Reset()
        {
            _snapBuffer = Constants.DefaultSnapBuffer;
            _gridSettings.Reset();
            _guideSettings.Reset();
        }
    }

    public class GridSettings
    {
        SimpleColor _crLine;
        int _spacing;

        public GridSettings()
        {
            _crLine = new SimpleColor(196, 196, 196);
            _spacing = Constants.DefaultGridSpacing;
        }

        public SimpleColor LineColor
        {
            get { return _crLine; }
            set { _crLine = value; }
        }

        public int Spacing
        {
            get { return _spacing; }
            set
            {
                _spacing = value;
                // Spacing is at least 1: 0 or -3 both become 1.
                if (_spacing < 1)
                    _spacing = 1;
            }
        }

        public void CopyFrom(GridSettings data)
        {
            if (data != null)
            {
                // The colour is written into the existing SimpleColor, so LineColor must not have
                // been set to null.
                _crLine.CopyFrom(data.LineColor);
                this.Spacing = data.Spacing;
            }
        }

        public void Reset()
        {
            // Restores the constructor's grey components of 196 through the four-argument
            // SetColor, with a leading 255.
            _crLine.SetColor(255, 196, 196, 196);
            _spacing = Constants.DefaultGridSpacing;
        }
    }

    public class GuideLineSettings
    {
        SimpleColor _crLine;
        double _vLinePosition;
        double _hLinePosition;
        Margin _margin;

        public GuideLineSettings()
        {
            _crLine = new SimpleColor(234, 43, 48);
            // Positions are kept between 0 and 1. These defaults bypass the setter but already lie
            // inside that range.
            _vLinePosition = 0.25;
            _hLinePosition = 0.75;
            _margin = new Margin(20.0f);
        }

        public SimpleColor LineColor
        {
            get { return _crLine; }
            set { _crLine = value; }
        }

        public double HorizontalLinePosition
        {
            get { return _hLinePosition; }
            set
            {
                _hLinePosition = value;
                ContrainPosition(ref _hLinePosition);
            }
        }

        public double VerticalLinePosition
        {
            get { return _vLinePosition; }
            set
            {
                _vLinePosition = value;
                ContrainPosition(ref _vLinePosition);
            }
        }

        public Margin Margin
        {
            get { return _margin; }
            set { _margin = value; }
        }

        public void CopyFrom(GuideLineSettings data)
        {
            if (data != null)
            {
                _crLine.CopyFrom(data.LineColor);
            }
        }

        public void Reset()
        {
            _crLine.SetColor(255, 234, 43, 48);
            _vLinePosition = 0.25;
            _hLinePosition = 0.75;
            // The existing Margin is updated edge by edge instead of being replaced, so anyone
            // holding the Margin reference sees the reset. The result matches the constructor's 20
            // on every side.
            _margin.Left = 20.0f;
            _margin.Top = 20.0f;
            _margin.Right = 20.0f;
            _margin.Bottom = 20.0f;
        }

        /// <summary>
        /// Clamps to the closed range 0 to 1: -0.2 becomes 0, 1.5 becomes 1, and 0.4 is kept.
        /// </summary>
        private void ContrainPosition(ref double pos)
        {
            if (pos < 0)
                pos = 0;
            else if (pos >= 1)
                pos = 1;
        }
    }
}
