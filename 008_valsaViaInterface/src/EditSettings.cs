/*
 * Keeps the editing preferences: two non-negative buffer sizes, several on/off switches for shape
 * creation and dimensioning, and a nested HighlightEditSettings object. The constructor creates
 * the nested object once, and CopyFrom and Reset later update it in place. It must therefore stay
 * non-null. Replacing it through HighlightSettings swaps the reference that both of those methods
 * write into.
 */
namespace valsaVia.Interface
{
    public class EditSettings
    {
        int _editBuffer;
        int _hitTestBuffer;
        bool _rightClickFinishCreation;
        bool _setLinearDimensionWithSpatialDistance;
        bool _autoCreateLinearDimension;
        bool _continuousCreation;
        bool _measureAngularDimensionLess180;
        HighlightEditSettings _highlightEditSettings;

        public EditSettings()
        {
            _editBuffer = Constants.DefaultEditBuffer;
            _hitTestBuffer = Constants.DefaultHitTestBuffer;
            _rightClickFinishCreation = false;
            _setLinearDimensionWithSpatialDistance = false;
            _autoCreateLinearDimension = false;
            _continuousCreation = false;
            // The only switch that starts out true.
            _measureAngularDimensionLess180 = true;
            _highlightEditSettings = new HighlightEditSettings();
        }

        public int EditBuffer
        {
            get { return _editBuffer; }
            set
            {
                _editBuffer = value;
                // Negative values become 0, so -5 is stored as 0 while 0 and above pass through.
                if (_editBuffer < 0)
                    _editBuffer = 0;
            }
        }

        public int HitTestBuffer
        {
            get { return _hitTestBuffer; }
            set
            {
                _hitTestBuffer = value;
                // Any value of 0 or below ends up as 0, giving the same floor as EditBuffer.
                if (_hitTestBuffer <= 0)
                    _hitTestBuffer = 0;
            }
        }

        public bool RightClickFinshCreation
        {
            get { return _rightClickFinishCreation; }
            set { _rightClickFinishCreation = value; }
        }

        public bool AutoLinearDimensionWithSpatialDistance
        {
            get { return _setLinearDimensionWithSpatialDistance; }
            set { _setLinearDimensionWithSpatialDistance = value; }
        }

        public bool AutoCreateDimensionLine
        {
            get { return _autoCreateLinearDimension; }
            set { _autoCreateLinearDimension = value; }
        }

        public bool ContinuousCreation
        {
            get { return _continuousCreation; }
            set { _continuousCreation = value; }
        }

        public bool MeasureAngularDimensionLessThan180
        {
            get { return _measureAngularDimensionLess180; }
            set { _measureAngularDimensionLess180 = value; }
        }

        public HighlightEditSettings HighlightSettings
        {
            get { return _highlightEditSettings; }
            set { _highlightEditSettings = value; }
        }

        /// <summary>
        /// Goes through the public setters, so the buffer floors also apply to copied values. The
        /// highlight settings are copied into the existing object instead of sharing the source's
        /// instance. A null source changes nothing.
        /// </summary>
        public void CopyFrom(EditSettings data)
        {
            if (data != null)
            {
                EditBuffer = data.EditBuffer;
                HitTestBuffer = data.HitTestBuffer;
                ContinuousCreation = data.ContinuousCreation;
                RightClickFinshCreation = data.RightClickFinshCreation;
                AutoLinearDimensionWithSpatialDistance = data.AutoLinearDimensionWithSpatialDistance;
                AutoCreateDimensionLine = data.AutoCreateDimensionLine;
                MeasureAngularDimensionLessThan180 = data.MeasureAngularDimensionLessThan180;
                _highlightEditSettings.CopyFrom(data.HighlightSettings);
            }
        }

        /// <summary>
        /// Mirrors the constructor's defaults: MeasureAngularDimensionLessThan180 on and every
        /// other flag off. The highlight object is reset in place rather than recreated.
        /// </summary>
        public void Reset()
        {
            _editBuffer = Constants.DefaultEditBuffer;
            _hitTestBuffer = Constants.DefaultHitTestBuffer;
            _continuousCreation = false;
            _rightClickFinishCreation = false;
            _setLinearDimensionWithSpatialDistance = false;
            _autoCreateLinearDimension = false;
            _measureAngularDimensionLess180 = true;
            _highlightEditSettings.Reset();
        }
    }
}
