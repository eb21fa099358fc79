/*
 * Puts an image file into Word through COM interop, either into a new document it creates or after
 * the selection of an open document found by name. For a new document it keeps the Word
 * application and document, sets the page orientation, centres the picture and optional caption,
 * and listens for DocumentBeforeClose so it can ask its manager to release it. ReleaseResources
 * unhooks that handler and releases both COM objects; it runs at the start of each send and on
 * Dispose. The static helpers list editable open documents and look one up by name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Word;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
	internal class WordExporter : IOfficeExporter, IDisposable
	{
		private Microsoft.Office.Interop.Word.Application _app = null;
		private Microsoft.Office.Interop.Word.Document _wordDoc = null;
		private IOfficeExportManager _manager = null;
		private bool _disposed = false;

		public WordExporter(IOfficeExportManager manager)
		{
			_manager = manager;
		}

		/// <summary>
		/// The finalizer passes false, so the COM objects are released only through an explicit
		/// Dispose call.
		/// </summary>
		~WordExporter()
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
			if (_app != null)
			{
				// The handler is removed while _app is still a live reference, before that
				// reference is released below.
				_app.DocumentBeforeClose -= OnDocumentBeforeClose;
			}
			UtilCOMObject.ReleaseCOMObject(_wordDoc);
			_wordDoc = null;
			UtilCOMObject.ReleaseCOMObject(_app);
			_app = null;
		}
		public void SendImageToExistingDocument(string docName, ImageFileInfo data, MSWordSettings settings)
		{
			ReleaseResources();

			Microsoft.Office.Interop.Word.Application app = OfficeHelper.GetWordApplication();
			// If no open document has that name, nothing is inserted and no error is raised.
			Microsoft.Office.Interop.Word.Document doc = FindDocument(app, docName);
			if (doc != null)
			{
				ActivateDocument(doc);

				// Two paragraph breaks go after the current selection: the picture goes into the
				// first new paragraph and the caption into the second, below it, rather than
				// replacing the selected content.
				Microsoft.Office.Interop.Word.Range pRange = app.Selection.Range;
				pRange.InsertParagraphAfter();
				AddImageToLastParagraph(pRange, data.FileName);
				pRange.InsertParagraphAfter();

				// Passing true adds a paragraph after the caption so that later content starts
				// below it. The caption is skipped entirely when text is off or blank.
				AddImageTextToParagraph(pRange, data, settings, true);
			}
		}

		/// <summary>
		/// Creates a new document in the running Word, sets its page orientation, puts the picture
		/// centred in it with the caption below and leaves the cursor after the picture. The
		/// exporter keeps the document and is released when the document is closed.
		/// </summary>
		public void SendImageToNewDocument(ImageFileInfo data, MSWordSettings settings)
		{
			ReleaseResources();

			object oMissing = System.Reflection.Missing.Value;
			_app = OfficeHelper.GetWordApplication();
			// All four optional arguments are passed as Missing, which gives a blank document on
			// the default template.
			_wordDoc = _app.Documents.Add(ref oMissing, ref oMissing, ref oMissing, ref oMissing);
			// The handler is attached to the application, so it runs when Word begins closing a
			// document and then asks the manager to release this exporter.
			_app.DocumentBeforeClose += OnDocumentBeforeClose;

			SetPageOrientation(_wordDoc, data, settings.PageOrientation);
			ActivateDocument(_wordDoc);

			Microsoft.Office.Interop.Word.Range range = _wordDoc.Content;
			Microsoft.Office.Interop.Word.Paragraph paragraph = AddImageToLastParagraph(range, data.FileName);
			// The caption condition is checked here as well, so the extra paragraph is added only
			// when a caption will actually be written.
			if (settings.IncludeText && !string.IsNullOrWhiteSpace(settings.ImageText))
			{
				range.InsertParagraphAfter();
				AddImageTextToParagraph(range, data, settings);
			}
			MoveCursorToParagraphEnd(paragraph);
		}

		private Microsoft.Office.Interop.Word.Paragraph AddImageToLastParagraph(Microsoft.Office.Interop.Word.Range range, string file)
		{
			if (range == null) return null;

			object oMissing = System.Reflection.Missing.Value;
			Microsoft.Office.Interop.Word.Paragraph paragraph = null;
			// The picture goes into the last paragraph of the range. A new document's Content
			// holds a single empty paragraph, so the picture lands there.
			int paraCount = range.Paragraphs.Count;
			if (paraCount > 0)
			{
				paragraph = range.Paragraphs[paraCount];
				paragraph.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
				InlineShape shape = paragraph.Range.InlineShapes.AddPicture(file, ref oMissing, ref oMissing, ref oMissing);
				// Locking the aspect ratio keeps the picture from being distorted when it is
				// resized later.
				shape.LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoTrue;
			}
			return paragraph;
		}

		private Microsoft.Office.Interop.Word.Paragraph AddImageTextToParagraph(Microsoft.Office.Interop.Word.Range range, ImageFileInfo data, MSWordSettings settings, bool addParagraphAfter = false)
		{
			if (range == null) return null;
			
			if (!settings.IncludeText || string.IsNullOrWhiteSpace(settings.ImageText)) return null;

			string text = VariableSubstituter.ProcessStringWithImageInfo(settings.ImageText, data);

			// InsertAfter widens the range to cover the new text, so the last paragraph counted
			// below is the caption's paragraph.
			range.InsertAfter(text);

			if (addParagraphAfter)
				range.InsertParagraphAfter();

			int paraCount = range.Paragraphs.Count;
			Microsoft.Office.Interop.Word.Paragraph paragraph = paraCount > 0 ? range.Paragraphs[paraCount] : null;
			if (paragraph != null)
			{
				paragraph.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
			}
			return paragraph;
		}

		private void ActivateDocument(Microsoft.Office.Interop.Word.Document doc)
		{
			if (doc != null)
			{
				doc.Application.Visible = true;
				// move doc window to foreground
				doc.Application.Activate();
				doc.Activate();
			}
		}

		private void MoveCursorToParagraphEnd(Microsoft.Office.Interop.Word.Paragraph paragraph)
		{
			if (paragraph != null)
			{
				paragraph.Range.Select();
				paragraph.Range.Collapse(WdCollapseDirection.wdCollapseEnd);
				paragraph.Range.Move(WdUnits.wdCharacter, -1);
			}
		}

		private void SetPageOrientation(Microsoft.Office.Interop.Word.Document doc,  ImageFileInfo data, PageOrientation orientation)
		{
			PageOrientation o = PageOrientation.Portrait;

			// An explicit Landscape or Portrait setting wins; any other value picks the
			// orientation from the image shape. For example, 1920x1080 gives landscape, while
			// 800x800 or 600x900 gives portrait.
			if (orientation == PageOrientation.Landscape || orientation == PageOrientation.Portrait)
			{
				o = orientation;
			}
			else
			{
				if (data.Width > data.Height)
				{
					o = PageOrientation.Landscape;
				}
				else
				{
					o = PageOrientation.Portrait;
				}
			}

			if (o == PageOrientation.Portrait)
			{
				doc.PageSetup.Orientation = WdOrientation.wdOrientPortrait;
			}
			else
			{
				doc.PageSetup.Orientation = WdOrientation.wdOrientLandscape;
			}
		}
		

		private void OnDocumentBeforeClose(Microsoft.Office.Interop.Word.Document Doc, ref bool Cancel)
		{
			// Errors are logged rather than thrown back into Word's event, and Cancel is left
			// untouched, so the close still goes ahead.
			try
			{
				_manager.ReleaseOfficeExporter(this);
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		#region IOfficeExporter Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		public static List<string> GetExistingDocuments()
		{
			List<string> list = new List<string>();

			// Any COMException during the scan is swallowed, and the names gathered until then,
			// possibly none, are returned.
			try
			{
				foreach (Microsoft.Office.Interop.Word.Document doc in OfficeHelper.GetWordApplication().Documents)
				{
					// Only documents that are neither read-only nor marked final are listed.
					if (!doc.ReadOnly && !doc.Final)
					{
						list.Add(doc.Name);
					}
				}
			}
			catch (COMException)
			{}
			return list;
		}

		public static Microsoft.Office.Interop.Word.Document FindDocument(Microsoft.Office.Interop.Word.Application app, string name)
		{
			Microsoft.Office.Interop.Word.Document doc = null;
			foreach (Microsoft.Office.Interop.Word.Document doc2 in app.Documents)
			{
				// string.Equals compares ordinally, so the name must match exactly, including
				// case. The first match is returned, or null if there is none.
				if (string.Equals(doc2.Name, name))
				{
					doc = doc2;
					break;
				}
			}
			return doc;
		}
	}

}
