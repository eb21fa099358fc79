/*
 * Four float edge distances, for left, top, right and bottom. Constructors and Set overloads
 * either give one value to all edges or a separate value to each. Clone returns an independent
 * copy because every field is a float, and CopyFrom overwrites this margin from another one while
 * ignoring null. The parameterless constructor and Reset both leave every edge at 0.
 */
using System;

namespace valsaVia.Interface
{
    public class Margin : ICloneable
    {
        float _left;
        float _top;
        float _right;
        float _bottom;

        public Margin()
        {
        }

        /// <summary>
        /// One value for all four edges: new Margin(20) gives 20 on each side.
        /// </summary>
        public Margin(float value)
        {
            _left = value;
            _top = value;
            _right = value;
            _bottom = value;
        }

        public Margin(float left, float top, float right, float bottom)
        {
            _left = left;
            _top = top;
            _right = right;
            _bottom = bottom;
        }

        public float Left
        {
            get { return _left; }
            set { _left = value; }
        }

        public float Top
        {
            get { return _top; }
            set { _top = value; }
        }

        public float Right
        {
            get { return _right; }
            set { _right = value; }
        }

        public float Bottom
        {
            get { return _bottom; }
            set { _bottom = value; }
        }

        /// <summary>
        /// Null leaves the current edges untouched.
        /// </summary>
        public void CopyFrom(Margin margin)
        {
            if (margin != null)
            {
                _left = margin.Left;
                _top = margin.Top;
                _right = margin.Right;
                _bottom = margin.Bottom;
            }
        }

        public void Set(float value)
        {
            _left = value;
            _top = value;
            _right = value;
            _bottom = value;
        }

        /// <summary>
        /// Takes its arguments in the same order as the four-argument constructor: left, top,
        /// right, bottom.
        /// </summary>
        public void Set(float left, float top, float right, float bottom)
        {
            _left = left;
            _top = top;
            _right = right;
            _bottom = bottom;
        }

        public void Reset()
        {
            _left = 0.0f;
            _top = 0.0f;
            _right = 0.0f;
            _bottom = 0.0f;
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
