using System;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// the 1D gaussian kernel for 1d filter process.
    /// </summary>
    class GaussianFilter1DKernel
    {
        /// <summary>
        /// Weights for a symmetric 1D Gaussian window; they stay null until Size is set, so Apply
        /// must not be called before that.
        /// </summary>
        private double[] _weights;
        private int _size = 3;

        public int Size
        {
            get {return _size;}
            set 
            { 
                _size = value;
                // Sizes below 1 become 1, which gives a single weight of 1 and leaves data
                // unchanged.
                if(_size < 1)
                {
                    _size = 1;
                }
                // Every assignment rebuilds the weights. The size must be odd: for an even size
                // half + i reaches size and the index is out of range.
                CreateKernel(_size);
            }
        }

        /// <summary>
        /// perform the kernel to filter.
        /// </summary>
        /// <param name="buf">data to be filtered.</param>
        /// <param name="nPos">the filter pos.</param>
        /// <returns></returns>
        public byte Apply(byte[] buf, int nPos)
        {
            double value = 0.0;
            // nPos arrives as the window centre and is moved to its left end; buf must hold size/2
            // values on each side, e.g. size 5 at centre 10 reads 8..12.
            nPos = nPos - _size / 2;
            for(int i = 0; i < _size; i ++)
            {
                value += (_weights[i]*buf[nPos + i]);
            }
            // The weights sum to 1, so the total stays within 0..255, and adding 0.5 rounds to
            // nearest before the cast truncates.
            return (byte)(value + 0.5);
        }

        /// <summary>
        /// create the kernel with specified siez.
        /// </summary>
        /// <param name="size">size of the kernel.</param>
        /// <returns></returns>
        private bool CreateKernel( int size )
        {
            int i;
            int half = size >> 1;
            _weights = new double[size];
            if ( null == _weights )
            {
                return false;
            }
            
	        // The centre weight starts at exp(0) = 1; everything is normalised below.
	        _weights[half] = 1.0;
	        
	        for( i = 1; i <= half; i ++ )
	        {
            	// The distance is scaled so the outermost tap lies at 3 standard deviations. For
            	// size 5 (half 2), d is 1.5 and 3, giving raw weights 0.325 and 0.011; normalised,
            	// the window is about 0.007, 0.194, 0.598, 0.194, 0.007.
            	double d = 3.0 * i / (double)half;
		        _weights[half-i] = _weights[half+i] = Math.Exp( -d * d / 2.0 );
	        }
	        
	        // Normalising to a sum of 1 keeps flat regions at their original value.
	        double sum = 0.0;
	        for( i = 0; i < size; i ++ )
	        {
		        sum += _weights[i];
	        }
	        
	        for(i = 0; i < size; i ++ )
	        {
		        _weights[i] /= sum;
	        }
	        return true;
        }


    }

    /// <summary>
    /// the 1D gaussian filter class.
    /// </summary>
    class GaussianFilter1D
    {
        private GaussianFilter1DKernel _kernel;
        private SignalExtension _signalExtension;

        public GaussianFilter1D()
        {
            _kernel = new GaussianFilter1DKernel();
            _signalExtension = new SignalExtension();
        }

        public GaussianFilter1D(byte fixedEdgeValue)
        {
            _kernel = new GaussianFilter1DKernel();
            _signalExtension = new SignalExtensionFixedEdge(fixedEdgeValue);
        }

        /// <summary>
        /// init the gaussian arithmethod parameters.
        /// </summary>
        /// <param name="nDataLength">the data length.</param>
        /// <param name="windowSize">the filtered window size.</param>
        /// <returns></returns>
        public bool InitParameters(int nDataLength, int windowSize)
        {
            // Parameters are checked before anything is allocated.
            if (false == this.CheckParameters(nDataLength, windowSize))
            {
                return false;
            }
            if (false == _signalExtension.InitBuffer(nDataLength, windowSize))
            {
                return false;
            }
            // The kernel is rebuilt only after the buffer succeeded, so a failed init leaves the
            // old kernel in place.
            _kernel.Size = windowSize;
            return true;
        }

        /// <summary>
        /// filter phase 1--- horizental filter.
        /// </summary>
        /// <param name="dataIn">input data array.</param>
        /// <param name="dataOut">the data out phase1.</param>
        public void ProcessHorizontalData(byte[,] dataIn, byte[,] dataOut)
        {
            // Dimension 0 is rows and dimension 1 is columns; this filter must have been
            // initialised with the column count as data length.
            int rows = dataIn.GetLength(0);
            int cols = dataIn.GetLength(1);
            int margin = _signalExtension.Margin;
            // Every row is pasted into this same array, so the reference fetched once stays valid
            // for the whole loop.
            byte[] buf = _signalExtension.Buffer;
            for (int i = 0; i < rows; i++)
            {
                // Paste must come before Extend, since the padding is built from the pasted
                // values.
                _signalExtension.PasteHorizontalData(dataIn, i);
                _signalExtension.Extend();
                for (int j = 0; j < cols; j++)
                {
                    // margin + j is where sample j sits in the padded buffer.
                    dataOut[i,j] = _kernel.Apply(buf, margin+j);
                }
            }
        }

        /// <summary>
        /// filter phase 1--- horizental filter.
        /// </summary>
        /// <param name="dataIn">input data array.</param>
        /// <param name="valueForEdgeExtension">the fixed value for edge extension</param>
        /// <param name="dataOut">the data out phase1.</param>
        public void ProcessHorizontalData(byte[,] dataIn, byte valueForEdgeExtension, byte[,] dataOut)
        {
            int rows = dataIn.GetLength(0);
            int cols = dataIn.GetLength(1);
            int margin = _signalExtension.Margin;
            byte[] buf = _signalExtension.Buffer;
            for (int i = 0; i < rows; i++)
            {
                _signalExtension.PasteHorizontalData(dataIn, i);
                // Pads with the given value, whatever ExtensionMethod is set to.
                _signalExtension.ExtendWithFixedValue(valueForEdgeExtension);
                for (int j = 0; j < cols; j++)
                {
                    dataOut[i, j] = _kernel.Apply(buf, margin + j);
                }
            }
        }

        /// <summary>
        /// filter phase 2--- vertical filter.
        /// </summary>
        /// <param name="dataIn">input data array.</param>
        /// <param name="dataOut">the data out phase2.</param>
        public void ProcessVerticalData(byte[,] dataIn, byte[,] dataOut)
        {
            // This filter must have been initialised with the row count as data length.
            int rows = dataIn.GetLength(0);
            int cols = dataIn.GetLength(1);
            int margin = _signalExtension.Margin;
            byte[] buf = _signalExtension.Buffer;
            for (int j = 0; j < cols; j++)
            {
                _signalExtension.PasteVerticalData(dataIn, j);
                _signalExtension.Extend();
                for (int i = 0; i < rows; i++)
                {
                    dataOut[i, j] = _kernel.Apply(buf, margin + i);
                }
            }
        }
        /// <summary>
        /// filter phase 2--- vertical filter.
        /// </summary>
        /// <param name="dataIn">input data array.</param>
        /// <param name="valueForEdgeExtension">the fixed value for edge extension</param>
        /// <param name="dataOut">the data out phase2.</param>
        public void ProcessVerticalData(byte[,] dataIn, byte valueForEdgeExtension, byte[,] dataOut)
        {
            int rows = dataIn.GetLength(0);
            int cols = dataIn.GetLength(1);
            int margin = _signalExtension.Margin;
            byte[] buf = _signalExtension.Buffer;
            for (int j = 0; j < cols; j++)
            {
                _signalExtension.PasteVerticalData(dataIn, j);
                _signalExtension.ExtendWithFixedValue(valueForEdgeExtension);
                for (int i = 0; i < rows; i++)
                {
                    dataOut[i, j] = _kernel.Apply(buf, margin + i);
                }
            }
        }

        /// <summary>
        /// check the data length and specifiedWindow Size.
        /// the requirement is the windowsSize can not bigger than the dataLength.
        /// </summary>
        /// <param name="nDataLength">the data length.</param>
        /// <param name="windowSize">the filtered window size</param>
        /// <returns></returns>
        public bool CheckParameters(int nDataLength, int windowSize)
        {
            // The window must be positive and odd, and the data longer than half the window so
            // mirror padding stays inside the signal; e.g. window 5 needs at least 3 values.
            return (windowSize > 0 && (windowSize % 2 == 1) && (nDataLength > windowSize / 2));
        }

        /// <summary>
        /// calculate the min data length under specified filter window size.
        /// </summary>
        /// <param name="windowSize">the filter window size.</param>
        /// <returns></returns>
        public static int CalcMinDataLength(int windowSize)
        {
            // Smallest length that passes CheckParameters: window 5 gives 3.
            return (windowSize / 2 + 1);
        }

    }

    /// <summary>
    /// the signal extension class for edge extension.
    /// </summary>
    class SignalExtension
    {
        /// <summary>
        /// the data to be extended.
        /// </summary>
        protected byte[] _buf;

        /// <summary>
        /// the extend margin.
        /// </summary>
        protected int _margin;

        /// <summary>
        /// the extended buffer size.
        /// </summary>
        protected int _size;

        /// <summary>
        /// the original signal length.
        /// </summary>
        protected int _signalLength;

        /// <summary>
        /// the extension method.
        /// </summary>
        protected EdgeExtensionMethod _extensionMethod;

        /// <summary>
        /// the value to be used to extend, only valid while the method is fixed value.
        /// </summary>
        protected byte _fixedValueForExtension;



        /// <summary>
        /// split data to be extended with specified margin size.
        /// </summary>
        /// <param name="signalLength">the sigin length.</param>
        /// <param name="filterWindowSize">the filter windows size.</param>
        /// <returns></returns>
        public virtual bool InitBuffer(int signalLength, int filterWindowSize)
        {
            // The buffer holds margin padding, then the signal, then margin padding again.
            if (signalLength <= 0)
            {
                return false;
            }
            if (filterWindowSize % 2 == 0)
            {
                return false;
            }
            _signalLength = signalLength;
            // E.g. window 5 and signal length 100 give margin 2 and size 104, with the signal at
            // 2..101.
            _margin = filterWindowSize>>1;
            _size = signalLength + (_margin << 1);
            _buf = new byte[_size];
            return true;
        }

        /// <summary>
        /// extend the edge.
        /// </summary>
        public virtual void Extend()
        {
            // Any other method value falls back to mirroring.
            switch(_extensionMethod)
            {
                case EdgeExtensionMethod.MIRROR:
                    ExtendWithMirrorMethod();
                    break;

                case EdgeExtensionMethod.FIXED_VALUE:
                    ExtendWithFixedValue(_fixedValueForExtension);
                    break;

                default:
                    ExtendWithMirrorMethod();
                    break;
            }
        }

        /// <summary>
        /// extend using mirror method.
        /// </summary>
        public virtual void ExtendWithMirrorMethod()
        {
            int i;
            // Mirrors about the edge samples without repeating them: a signal starting a b c gets
            // c b before it, and one ending x y z gets y x after it. This needs at least margin +
            // 1 signal values.
            int l1 = _margin - 1;
            int l2 = _size - _margin;
            int r1 = l1 + 2;
            int r2 = l2 - 2;
            // 指定边缘元素的赋值
            for (i = 0; i < _margin; i++)
            {
                _buf[l1] = _buf[r1];
                l1--;
                r1++;
                _buf[l2] = _buf[r2];
                l2++;
                r2--;
            }
        }

        /// <summary>
        /// extend with fixed value.
        /// </summary>
        /// <param name="value">the value to be extended.</param>
        public virtual void ExtendWithFixedValue(byte value)
        {
            int i;
            // Fills both paddings from the signal outward, margin values on each side.
            int nPos = _margin - 1;
            int nPos2 = _size - _margin;
            for( i = 0; i < _margin; i++ )
            {
                _buf[nPos] = value;
                nPos--;
                _buf[nPos2] = value;
                nPos2++;
            }
        }

        /// <summary>
        /// paste the horizontal data.
        /// </summary>
        /// <param name="buf">the horizontal data.</param>
        /// <param name="nRow">which one will be pasted.</param>
        public void PasteHorizontalData(byte[,] buf, int nRow )
        {
            // Copies exactly _signalLength values; the source row must have at least that many
            // columns, and any beyond are ignored.
            for( int i = 0; i < _signalLength; i ++ )
            {
                _buf[i + _margin] = buf[nRow,i];
            }
            return;
        }

        /// <summary>
        /// paste the vertical data.
        /// </summary>
        /// <param name="buf">the vertical data.</param>
        /// <param name="nCol">which one will be pasted.</param>
        public void PasteVerticalData( byte [,] buf, int nCol)
        {
            for( int i = 0; i < _signalLength; i++)
            {
                _buf[i + _margin] = buf[i,nCol];
            }
            return;
        }

        public int Margin
        {
            get { return _margin; }
        }

        public byte[] Buffer
        {
            get { return  _buf; }
        }

        public EdgeExtensionMethod ExtensionMethod
        {
            get { return _extensionMethod; }
            set { _extensionMethod = value; }
        }

        public byte FixedValueForExtension
        {
            get { return _fixedValueForExtension; }
            set { _fixedValueForExtension = value; }
        }
    }

    /// <summary>
    /// the gaussian image filter class.
    /// </summary>
    public class GaussianFilter : IImageFilter
    {
        /// <summary>
        /// Separate filters because width and height give different buffer lengths.
        /// </summary>
        private GaussianFilter1D _filterHorizontal;
        private GaussianFilter1D _filterVertical;
        private int _imageWidth;
        private int _imageHeight;
        private int _windowSize;

        /// <summary>
        /// construct function
        /// </summary>
        public GaussianFilter()
        {
            _filterHorizontal = new GaussianFilter1D();
            _filterVertical = new GaussianFilter1D();
            _imageWidth = 0;
            _imageHeight = 0;
            _windowSize = 0;
        }

        /// <summary>
        /// init the filter parameters.
        /// </summary>
        /// <param name="imageWidth">the image width.</param>
        /// <param name="imageHeight">the image height.</param>
        /// <param name="windowSize">the filter window size.</param>
        /// <returns>true for init successed ,else false.</returns>
        public bool InitParameters(int imageWidth, int imageHeight, int windowSize)
        {
            // Both dimensions are checked before either filter changes, so a rejected size leaves
            // both filters as they were.
            if( false == _filterHorizontal.CheckParameters(imageWidth, windowSize) ||
                false == _filterVertical.CheckParameters(imageHeight,windowSize))
            {
                return false;
            }
            if( imageWidth == _imageWidth && imageHeight == _imageHeight && windowSize == _windowSize)
            {
                return true;
            }
            // If the horizontal init fails, the vertical one is not attempted.
            return _filterHorizontal.InitParameters(imageWidth, windowSize) && 
                    _filterVertical.InitParameters(imageHeight, windowSize);
        }

        /// <summary>
        /// process the image data. throgh this method, the data will be filtered with edge copy method.
        /// </summary>
        /// <param name="buf">the buffer to filter.</param>
        public void ProcessData(byte[,] buf)
        {
            // InitParameters must have been called with this buffer's width (dimension 1) and
            // height (dimension 0).
            if (null == buf)
            {
                return;
            }
            int height = buf.GetLength(0);
            int width = buf.GetLength(1);
            if ( width <= 0 || height <= 0)
            {
                return;
            }
            // 第一阶段，进行水平方向的滤波
            byte[,] bufFilterHorizontal = new byte[height, width];
            // The horizontal result goes to a separate array because the vertical pass reads it
            // while writing the final values back into buf, so the image ends up filtered in
            // place.
            _filterHorizontal.ProcessHorizontalData(buf, bufFilterHorizontal);
            // 第二阶段，进行垂直方向的滤波
            _filterVertical.ProcessVerticalData(bufFilterHorizontal, buf);
        }

        /// <summary>
        /// process the image data with specified valid value for edge extension.
        /// </summary>
        /// <param name="buf">the buffer to filter.</param>
        /// <param name="valueForEdgeExtension">the fixed value for edge extension</param>
        public void ProcessData(byte[,] buf, byte valueForEdgeExtension)
        {
            if (null == buf)
            {
                return;
            }
            int height = buf.GetLength(0);
            int width = buf.GetLength(1);
            if (width <= 0 || height <= 0)
            {
                return;
            }
            // 第一阶段，进行水平方向的滤波
            byte[,] bufFilterHorizontal = new byte[height, width];
            // Both passes pad with the given value, whatever ExtensionMethod is set to.
            _filterHorizontal.ProcessHorizontalData(buf, valueForEdgeExtension, bufFilterHorizontal);
            // 第二阶段，进行垂直方向的滤波
            _filterVertical.ProcessVerticalData(bufFilterHorizontal, valueForEdgeExtension, buf);
        }

        /// <summary>
        /// Calculate the image size for the specified window size.
        /// </summary>
        /// <param name="windowSize">the check windows size.</param>
        /// <returns></returns>
        public int CalcSuggestedImageSize(int windowSize)
        {
            // The minimum for each dimension; both width and height must reach it.
            return GaussianFilter1D.CalcMinDataLength(windowSize);
        }
    }
}
