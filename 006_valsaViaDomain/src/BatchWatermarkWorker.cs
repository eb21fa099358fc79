/*
 * Runs a batch watermark job over a shared BatchWatermarOperationkSettings object. The overridden
 * properties pass its source folder, output folder and formats through unchanged. ProcessImageFile
 * handles a single file by giving it to one WatermarkOutputer together with the settings' current
 * watermark group.
 */
using System.IO;

using valsaVia.Editor;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// The watermarking workder.
    /// </summary>
    class BatchWatermarkWorker : BatchImageProcessWorker
    {
        #region data members

        /// <summary>
        /// This object is shared with the caller and not disposed here. Its Watermarks group is
        /// read for every file, so it must not be disposed during a run.
        /// </summary>
        BatchWatermarOperationkSettings _settings;
        WatermarkOutputer _watermarkOutputer;
        #endregion Data Members

        #region Constructors
        public BatchWatermarkWorker(BatchWatermarOperationkSettings settings, ITaskHost host) : base(host)
        {
            _settings = settings;

            // One outputer, built from the same settings object, serves every file.
            _watermarkOutputer = new WatermarkOutputer(_settings);
        }
        #endregion constructors

        #region Override Properties and Methods
        /// <summary>
        /// Gets source folder
        /// </summary>
        protected override string SourceFolder
        {
            get { return _settings.SourceFolder; }
        }

        /// <summary>
        /// Gets output folder
        /// </summary>
        protected override string OutputFolder
        {
            get { return _settings.OutputFolder; }
        }

        /// <summary>
        /// Gets source image format
        /// </summary>
        protected override SourceImageFormat SourceImageFormat
        {
            get{ return _settings.SourceImageFormat;}
        }

        /// <summary>
        /// Gets output image format
        /// </summary>
        protected override OutputImageFormat OutputImageFormat
        {
            get { return _settings.OutputImageFormat; }
        }

        protected override bool ProcessImageFile(FileInfo file, SourceImageFileInfo imageFileInfo, out string errMessage)
        {
            // Returns the outputer's success flag. On failure, errMessage carries the outputer's
            // message.
            return _watermarkOutputer.OutputImageFile(file, imageFileInfo, _settings.Watermarks, out errMessage);
        }
        #endregion
    }
}
