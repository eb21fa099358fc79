/*
 * Adapts a batch conversion settings object to the BatchImageProcessWorker base. The overridden
 * properties give the base its source and output folders and formats straight from the settings.
 * ProcessImageFile handles each file the base passes in.
 */
using System.IO;
using valsaVia.Interface; 

namespace valsaVia.Domain
{ 
    internal class BatchImageConversionWorker : BatchImageProcessWorker 
    { 
        private BatchImageConversionSettings _data; 

        public BatchImageConversionWorker(BatchImageConversionSettings data, ITaskHost host) : base(host) 
        { 
            _data = data; 
        } 

        protected override string SourceFolder 
        { 
            get { return _data.SourceFolder; } 
        } 

        protected override string OutputFolder 
        { 
            get { return _data.DestinationFolder; } 
        }

        protected override SourceImageFormat SourceImageFormat
        {
            get { return _data.SourceImageFormat; }
        }

        protected override OutputImageFormat OutputImageFormat 
        { 
            get { return _data.DestinationImageFormat; } 
        } 

        /// <summary>
        /// Converts one file by passing its full path, its probed info and the whole settings
        /// object to ImageConversionHelper; the helper's result and error message are returned
        /// unchanged.
        /// </summary>
        protected override bool ProcessImageFile(FileInfo file, SourceImageFileInfo imageFileInfo, out string errMessage) 
        { 
            return ImageConversionHelper.ConvertImageToNewFile(file.FullName, imageFileInfo, _data, out errMessage);
        } 
    } 
}
