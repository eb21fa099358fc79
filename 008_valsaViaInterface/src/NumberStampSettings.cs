/*
 * Settings for a stamp that uses a counter starting at 1 by default, with nested second-level
 * number settings, layered on the shared stamp settings. Reset restores the start number and the
 * nested settings before running the base reset. CopyFrom copies those values plus the shared
 * size, shape type, rotation and shape properties. It then calls ReleaseResources and installs a
 * clone of the source's shape.
 */
using System;

namespace valsaVia.Interface
{
    public class NumberStampSettings : StampSettings
    {
        /// <summary>
        /// These bounds span the whole int range, so the ClampInt call in StartNumber receives the
        /// full range of int.
        /// </summary>
        public const int MinCounterValue = System.Int32.MinValue;
        public const int MaxCounterValue = System.Int32.MaxValue;
       
        public const int DefaultStartNumber = 1;

        private SecondLevelNumberSettings _secondLevelNumberSettings;
        private int _startNumber = DefaultStartNumber;

        public NumberStampSettings()
            : base()
        {
            _secondLevelNumberSettings = new SecondLevelNumberSettings();
        }

        public override void Reset()
        {
            this.StartNumber = DefaultStartNumber;
            _secondLevelNumberSettings.Reset();
            base.Reset();
        }

        public void CopyFrom(NumberStampSettings data)
        {
            if (data != null)
            {
                this.StartNumber = data.StartNumber;
                // Copies into the nested object already held rather than taking the source's
                // instance.
                _secondLevelNumberSettings.CopyFrom(data.SecondLevelNumberSettings);
                this.Width = data.Width;
                this.Height = data.Height;
                this.ShapeType = data.ShapeType;
                this.Rotation = data.Rotation;
                this.ShapeProperties.CopyFrom(data.ShapeProperties);
                this.ReleaseResources();

                // A null source shape, or a clone that is not an IShape, leaves the field null
                // because of the as cast.
                _shape = (data.Shape == null) ? null : (data.Shape.Clone() as IShape);
            }
        }

        public int StartNumber
        {
            get { return _startNumber; }
            set
            {
                _startNumber = value;
                UtilValueRange.ClampInt(ref _startNumber, MinCounterValue, MaxCounterValue);
            }
        }

        public SecondLevelNumberSettings SecondLevelNumberSettings
        {
            get { return _secondLevelNumberSettings; }
            set { _secondLevelNumberSettings = value; }
        }
    }
}
