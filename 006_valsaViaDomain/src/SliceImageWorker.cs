/*
 * Slices an image in the background. Start renders the picture box with its shapes into a bitmap
 * on the calling thread and copies the options. It then hands both to a background thread, which
 * writes the tiles and reports progress, errors and the end of the task to the task host. Stop
 * only sets a flag that the thread reads after each written tile, so the run ends at the next tile
 * boundary. The static SliceImage does the writing and can also be called without the thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Cuts the current image (with its shapes) into tiles by the slice options and writes each
    /// tile to the output folder as &lt;image name&gt;_&lt;row&gt;_&lt;column&gt; in the output format,
    /// on a worker thread that reports to the task host.
    /// </summary>
    internal class SliceImageWorker
    {
        private readonly ITaskHost _host;
        private Thread _thread;
        /// <summary>
        /// Volatile because it is written by the caller's thread and read by the worker thread.
        /// </summary>
        private volatile bool _stopRequested;
        private string _firstTileImageFile = string.Empty;

        public SliceImageWorker(ITaskHost host)
        {
            _host = host;
        }

        public bool IsRunning
        {
            get { return _thread != null && _thread.IsAlive; }
        }

        /// <summary>
        /// The file of the first tile written by the last run.
        /// </summary>
        public string FirstTileImageFile
        {
            get { return _firstTileImageFile; }
        }

        /// <summary>
        /// Renders the image here (on the caller's thread) and slices it on a worker thread.
        /// </summary>
        public void Start(IPicBox picBox, IPicDocument picDoc, ImageProjectManager projectManager, SliceImageOptions options)
        {
            // A second Start while a run is alive is ignored, so only one thread and one rendered
            // image exist at a time.
            if (IsRunning)
            {
                return;
            }
            _host.ShowProgressMessage(Properties.Resources.SliceImageWorking_Preparing);
            Bitmap image = PicBoxHelper.CreateImageFromPicBox(picBox, picDoc);
            string imageName = Path.GetFileNameWithoutExtension(projectManager.ImageName);
            SliceImageOptions data = new SliceImageOptions();
            // The thread gets a private copy, so changes to the caller's options during the run do
            // not reach it.
            data.CopyFrom(options);
            _stopRequested = false;
            _firstTileImageFile = string.Empty;
            _thread = new Thread(() => Run(image, imageName, data));
            _thread.IsBackground = true;
            _thread.Start();
        }

        public void Stop()
        {
            _stopRequested = true;
        }

        private void Run(Bitmap image, string imageName, SliceImageOptions options)
        {
            bool canceled = false;
            try
            {
                // The progress total counts every grid cell. Cells skipped in SliceImage do not
                // advance the progress, so the bar can stop short of its total.
                _host.InitProgress(options.TileRowHeights.Count * options.TileColWidths.Count);
                List<string> files = SliceImage(image, imageName, options, () =>
                {
                    _host.IncreaseProgress();
                    return _stopRequested;
                });
                // A stop request seen after the loop marks the run as canceled, even if every tile
                // was written.
                canceled = _stopRequested;
                if (files.Count > 0)
                {
                    _firstTileImageFile = files[0];
                }
            }
            catch (Exception ex)
            {
                canceled = true;
                _host.ReportException(Properties.Resources.SliceImageWorker_ErrorSlicingImage, ex);
            }
            finally
            {
                // The rendered bitmap belongs to the run and is disposed on every path, including
                // a failure.
                image.Dispose();
            }
            if (canceled)
            {
                _host.OnTaskCanceled();
            }
            else
            {
                _host.OnTaskCompleted();
            }
        }

        /// <summary>
        /// Writes the tiles of the image; after each tile afterTile is asked whether to stop.
        /// Returns the files written, row by row.
        /// </summary>
        public static List<string> SliceImage(Bitmap image, string imageName, SliceImageOptions options, Func<bool> afterTile)
        {
            List<string> files = new List<string>();
            Directory.CreateDirectory(options.OutputFolder);
            string ext = GetExtension(options.OutputImageFormat);
            int rows = options.TileRowHeights.Count;
            int cols = options.TileColWidths.Count;
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    Rectangle box;
                    if (!SliceImageOptions.GetTileExtent(options, r, c, out box))
                    {
                        continue;
                    }
                    // Clips the cell to the image bounds. A cell wholly outside the image, or an
                    // empty one, is left with no area and is skipped below.
                    box.Intersect(new Rectangle(0, 0, image.Width, image.Height));
                    if (box.Width <= 0 || box.Height <= 0)
                    {
                        continue;
                    }
                    // Tile names are one-based: row index 0 and column index 2 of an image named
                    // photo, in PNG, give photo_1_3.png.
                    string file = Path.Combine(options.OutputFolder,
                        string.Format("{0}_{1}_{2}{3}", imageName, r + 1, c + 1, ext));
                    using (Bitmap tile = image.Clone(box, image.PixelFormat))
                    {
                        valsaVia.Utility.UtilAppImage.ExportImageToFile(tile, file, options.JpegQuality);
                    }
                    files.Add(file);
                    // A true answer ends the run early and returns the tiles written so far.
                    if (afterTile != null && afterTile())
                    {
                        return files;
                    }
                }
            }
            return files;
        }

        private static string GetExtension(OutputImageFormat format)
        {
            switch (format)
            {
                case OutputImageFormat.Jpeg: return ".jpg";
                case OutputImageFormat.Bitmap: return ".bmp";
                default: return ".png";
            }
        }
    }
}
