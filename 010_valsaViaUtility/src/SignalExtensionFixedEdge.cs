/*
 * A SignalExtension that fills its whole buffer with one constant byte and does nothing in Extend,
 * so the edge values stay that constant. With the default constructor the constant is 0.
 */
namespace valsaVia.Utility
{
    class SignalExtensionFixedEdge : SignalExtension
    {
        public SignalExtensionFixedEdge()
        {
        }

        public SignalExtensionFixedEdge(byte fixedEdgeValue)
        {
            _fixedEdgeValue = fixedEdgeValue;
        }

        /// <summary>
        /// The buffer is filled only when the base InitBuffer succeeds and leaves a non-empty
        /// buffer. Changing FixedEdgeValue later takes effect only on the next InitBuffer call.
        /// </summary>
        public override bool InitBuffer(int signalLength, int filterWindowSize)
        {
            bool bRet = base.InitBuffer(signalLength, filterWindowSize);
            if (bRet && _size > 0 && _buf != null)
            {
                for (int i = 0; i < _size; i++)
                {
                    _buf[i] = _fixedEdgeValue;
                }
            }

            return bRet;
        }

        public override void Extend()
        {
        }

        public byte FixedEdgeValue
        {
            get
            {
                return _fixedEdgeValue;
            }
            set
            {
                _fixedEdgeValue = value;
            }
        }

        private byte _fixedEdgeValue;
     }
}
