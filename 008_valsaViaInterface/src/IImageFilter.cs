namespace valsaVia.Interface
{
    public interface IImageFilter
    {
        /// <summary>
        /// Call before ProcessData; false means the sizes do not suit the window size.
        /// </summary>
        bool InitParameters(int imageWidth, int imageHeight, int windowSize);

        /// <summary>
        /// The buffer is processed in place.
        /// </summary>
        void ProcessData(byte[,] buf);

        /// <summary>
        /// Edge pixels are extended with the given fixed value instead of by reflection.
        /// </summary>
        void ProcessData(byte[,] buf, byte valueForEdgeExtension);

        /// <summary>
        /// Give a recommended size for original image so that the dimension of
        /// image "(imgWidth +valueForEdgeExtension) / windowSize" is an integer
        /// number.
        /// </summary>
        int CalcSuggestedImageSize(int windowSize);
    }
}
