using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using valsaVia.Interface;
using valsaVia.Utility;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace valsaVia.Domain
{
    /// <summary>
    /// Sends an image to the running PowerPoint: to a new presentation, or to an open one (on a
    /// new slide, or on its last slide). The picture is fitted into the slide and centred; the
    /// caption of the settings goes in a text box below it.
    /// </summary>
    internal class PowerPointExporter : IOfficeExporter, IDisposable
    {
        private const float CaptionHeight = 40f;

        private PowerPoint.Application _app;
        private PowerPoint.Presentation _presentation;
        private IOfficeExportManager _manager;
        private bool _disposed;

        public PowerPointExporter(IOfficeExportManager manager)
        {
            _manager = manager;
        }

        ~PowerPointExporter()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;

            if (disposing)
            {
                ReleaseResources();
            }

            _disposed = true;
        }

        private void ReleaseResources()
        {
            UtilCOMObject.ReleaseCOMObject(_presentation);
            _presentation = null;
            UtilCOMObject.ReleaseCOMObject(_app);
            _app = null;
        }

        public void SendImageToNewPresentation(ImageFileInfo data, MSPowerPointSettings settings)
        {
            ReleaseResources();

            _app = OfficeHelper.GetPowerPointApplication();
            _presentation = _app.Presentations.Add(Office.MsoTriState.msoTrue);
            AddImageToPresentation(_presentation, data, settings, true);
            _app.Activate();
        }

        /// <summary>
        /// When no open presentation has this name, nothing is inserted and no error is raised.
        /// </summary>
        public void SendImageToExistingPresentation(string presentationName, ImageFileInfo data, MSPowerPointSettings settings)
        {
            ReleaseResources();

            PowerPoint.Application app = OfficeHelper.GetPowerPointApplication();
            PowerPoint.Presentation presentation = FindPresentation(app, presentationName);
            if (presentation != null)
            {
                bool newSlide = settings == null || settings.NewSlide || presentation.Slides.Count <= 0;
                AddImageToPresentation(presentation, data, settings, newSlide);
                app.Activate();
            }
        }

        private void AddImageToPresentation(PowerPoint.Presentation presentation, ImageFileInfo data,
            MSPowerPointSettings settings, bool newSlide)
        {
            PowerPoint.Slide slide = newSlide
                ? presentation.Slides.Add(presentation.Slides.Count + 1, PowerPoint.PpSlideLayout.ppLayoutBlank)
                : presentation.Slides[presentation.Slides.Count];

            bool withCaption = settings != null && settings.IncludeText && !string.IsNullOrWhiteSpace(settings.ImageText);
            float slideWidth = presentation.PageSetup.SlideWidth;
            float slideHeight = presentation.PageSetup.SlideHeight - (withCaption ? CaptionHeight : 0f);

            // A picture larger than the slide is scaled down, keeping its proportions; a smaller
            // one keeps its size.
            float width = Math.Max(1, data.Width);
            float height = Math.Max(1, data.Height);
            float scale = Math.Min(1f, Math.Min(slideWidth / width, slideHeight / height));
            width *= scale;
            height *= scale;
            float left = (slideWidth - width) / 2f;
            float top = (slideHeight - height) / 2f;

            PowerPoint.Shape shape = slide.Shapes.AddPicture(data.FileName, Office.MsoTriState.msoFalse,
                Office.MsoTriState.msoTrue, left, top, width, height);
            shape.LockAspectRatio = Office.MsoTriState.msoTrue;

            if (withCaption)
            {
                string text = VariableSubstituter.ProcessStringWithImageInfo(settings.ImageText, data);
                PowerPoint.Shape box = slide.Shapes.AddTextbox(Office.MsoTextOrientation.msoTextOrientationHorizontal,
                    0f, slideHeight, slideWidth, CaptionHeight);
                box.TextFrame.TextRange.Text = text;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The names of the open presentations that can take a picture; empty when PowerPoint is
        /// not running.
        /// </summary>
        public static List<string> GetExistingPresentatoins()
        {
            List<string> list = new List<string>();

            try
            {
                foreach (PowerPoint.Presentation presentation in OfficeHelper.GetPowerPointApplication().Presentations)
                {
                    if (presentation.ReadOnly != Office.MsoTriState.msoTrue && !presentation.Final)
                    {
                        list.Add(presentation.Name);
                    }
                }
            }
            catch (COMException)
            {
                //no running PowerPoint instance, return an empty list
            }
            return list;
        }

        public static PowerPoint.Presentation FindPresentation(PowerPoint.Application app, string name)
        {
            foreach (PowerPoint.Presentation presentation in app.Presentations)
            {
                if (string.Equals(presentation.Name, name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return presentation;
                }
            }
            return null;
        }
    }
}
