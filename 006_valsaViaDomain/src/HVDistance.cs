/*
 * Holds a horizontal and vertical distance pair that never goes negative, because both setters,
 * also used by the two-argument constructor, turn negative input into 0.
 */
using System;

namespace valsaVia.Domain
{
    public class HVDistance:ICloneable
    {
        public HVDistance()
        {
           
        }


        public HVDistance(int horizontalDistance, int verticalDistance)
        {
            HorizontalDistance = horizontalDistance;
            VerticalDistance = verticalDistance;
        }

        public int VerticalDistance
        {
            get { return _verticalDistance; }
            set
            {
                _verticalDistance = value;
                // Example: setting -5 stores 0, while 7 stays 7.
                if (_verticalDistance < 0)
                    _verticalDistance = 0;
            }
        }

        public int HorizontalDistance
        {
            get { return _horizontalDistance; }
            set
            {
                _horizontalDistance = value;
                if (_horizontalDistance < 0)
                    _horizontalDistance = 0;
            }
        }

        public object Clone()
        {
            // Both fields are ints, so the memberwise copy shares nothing with the original.
            return this.MemberwiseClone();
        }

        private int _verticalDistance;
        private int _horizontalDistance;


       
    }
}
