/*
 * Routes images to Word, PowerPoint, Excel or Outlook through one shared manager that creates a
 * fresh exporter for each request. Bitmap overloads first write the bitmap to a file and record
 * its size and name, then hand off to the file-based overload. Exporters that open a new document,
 * presentation, workbook or email are kept in a list, so they stay referenced until
 * ReleaseOfficeExporter removes and disposes them. Exporters that target an existing item are not
 * tracked. Word exporters for new documents call ReleaseOfficeExporter themselves when Word begins
 * closing a document.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Domain
{
	internal class OfficeExportManager : IOfficeExportManager
	{
		/// <summary>
		/// Exporters that still hold an Office object. Entries are added only by the
		/// Send...ToNew... methods and removed only by ReleaseOfficeExporter.
		/// </summary>
		private List<IOfficeExporter> _exporters = null;
		private static OfficeExportManager _instance = null;

		#region IOfficeExportManager Members

		/// <summary>
		/// Constructor
		/// </summary>
		private OfficeExportManager()
		{
			_exporters = new List<IOfficeExporter>();
		}

		/// <summary>
		/// Get instance
		/// </summary>
		public static OfficeExportManager GetInstance()
		{
			// The first call creates the manager and every later call returns that same object, so
			// all exporters report back to one list.
			if (_instance == null) 
			{ 
				_instance = new OfficeExportManager(); 
			}
			return _instance;
		}

		/// <summary>
		/// Send image to specified document
		/// </summary>
		public bool SendImageToDocument(string docName, ImageFileInfo data, MSWordSettings settings)
		{
			// This exporter is not added to _exporters, so nothing here keeps a reference to it
			// after the call returns.
			WordExporter exporter = new WordExporter(this);
			exporter.SendImageToExistingDocument(docName, data, settings);
			// Returns true whatever the exporter did, so a failure reaches the caller only as an
			// exception.
			return true;
		}

		/// <summary>
		/// Send image to new document
		/// </summary>
		public bool SendImageToNewDocument(ImageFileInfo data, MSWordSettings settings)
		{
			WordExporter exporter = new WordExporter(this);
			// Added before the export runs, so the exporter is already in the list when its close
			// handler asks to be released.
			_exporters.Add(exporter);

			exporter.SendImageToNewDocument(data, settings);
			return true;
		}

		/// <summary>
		/// Send image to new document
		/// </summary>
		public bool SendImageToNewDocument(Bitmap bmp, string imageName, MSWordSettings settings)
		{
			// Stays false only when bmp is null, because SaveImageForExporting then returns null
			// and no export is attempted.
			bool ret = false;
			ImageFileInfo data = SaveImageForExporting(bmp, imageName);
			if (data != null)
			{
				ret = SendImageToNewDocument(data, settings);
			}
			return ret;
		}

		/// <summary>
		/// Send image to new PowerPoint presentation
		/// </summary>
		public bool SendImageToNewPresentation(ImageFileInfo data, MSPowerPointSettings settings)
		{
			PowerPointExporter exporter = new PowerPointExporter(this);
			_exporters.Add(exporter);

			exporter.SendImageToNewPresentation(data, settings);

			return true;
		}

		/// <summary>
		/// Send image to existing PowerPoint presentation
		/// </summary>
		public bool SendImageToPresentation(string presentationName, ImageFileInfo data, MSPowerPointSettings settings)
		{
			PowerPointExporter exporter = new PowerPointExporter(this);
			exporter.SendImageToExistingPresentation(presentationName, data, settings);
			return true;
		}

		/// <summary>
		/// Send image to new PowerPoint presentation
		/// </summary>
		public bool SendImageToNewPresentation(Bitmap bmp, string imageName, MSPowerPointSettings settings)
		{
			bool ret = false;
			ImageFileInfo data = SaveImageForExporting(bmp, imageName);
			if (data != null)
			{
				ret = SendImageToNewPresentation(data, settings);
			}
			return ret;
		}

		/// <summary>
		/// Send image to specified Excel workbook
		/// </summary>
		public bool SendImageToWorkbook(string workbookName, ImageFileInfo data, MSExcelSettings settings)
		{
			ExcelExporter exporter = new ExcelExporter(this);
			exporter.SendImageToExistingWorkbook(workbookName, data, settings);
			return true;
		}

		/// <summary>
		/// Send image to new workbook
		/// </summary>
		public bool SendImageToNewWorkbook(ImageFileInfo data, MSExcelSettings settings)
		{
			ExcelExporter exporter = new ExcelExporter(this);
			_exporters.Add(exporter);

			exporter.SendImageToNewWorkbook(data, settings);

			return true;
		}

		/// <summary>
		/// Send image to new workbook
		/// </summary>
		public bool SendImageToNewWorkbook(Bitmap bmp, string imageName, MSExcelSettings settings)
		{
			bool ret = false;
			ImageFileInfo data = SaveImageForExporting(bmp, imageName);
			if (data != null)
			{
				ret = SendImageToNewWorkbook(data, settings);
			}
			return ret;
		}

		/// <summary>
		/// Send image to new email
		/// </summary>
		public bool SendImageToNewEmail(ImageFileInfo data, MSOutlookSettings settings, IMainForm mainForm)
		{
			OutlookExporter exporter = new OutlookExporter(this);
			_exporters.Add(exporter);

			exporter.SendImageToNewEmail(data, settings, mainForm);

			return true;
		}

		/// <summary>
		/// Send image to new email
		/// </summary>
		public bool SendImageToNewEmail(Bitmap bmp, string imageName, MSOutlookSettings settings, IMainForm mainForm)
		{
			bool ret = false;
			ImageFileInfo data = SaveImageForExporting(bmp, imageName);
			if (data != null)
			{
				ret = SendImageToNewEmail(data, settings, mainForm);
			}
			return ret;
		}

		/// <summary>
		/// Release office exporter
		/// </summary>
		public void ReleaseOfficeExporter(IOfficeExporter exporter)
		{
			if (exporter == null) return;

			int i, cnt;
			int idx = -1;
			// Matches by reference, so only the exact instance that was added is found. An
			// exporter that is not in the list is neither removed nor disposed.
			for (cnt = _exporters.Count, i = 0; i < cnt; ++i)
			{
				if (_exporters[i] == exporter)
				{
					idx = i;
					break;
				}
			}

			if (idx >= 0)
			{
				_exporters.RemoveAt(idx);
				exporter.Dispose();
			}
		}

		#endregion

		#region Private methods


		/// <summary>
		/// Writes the bitmap to a file and returns an ImageFileInfo with that path, the bitmap's
		/// pixel width and height, and the given name. Returns null for a null bitmap.
		/// </summary>
		private ImageFileInfo SaveImageForExporting(Bitmap bmp, string imageName)
		{
			ImageFileInfo data = null;
			if (bmp != null)
			{
				data = new ImageFileInfo();
				data.FileName = ExternalAppImageExporter.ExportImageToFile(bmp);
				data.Width = bmp.Width;
				data.Height = bmp.Height;
				data.ImageName = imageName;
			}

			return data;
		}

		#endregion
		
	}
}
