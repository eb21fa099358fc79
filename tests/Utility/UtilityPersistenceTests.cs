/*
 * Round-trips settings through a fresh XML element, checking that saved values come back and that
 * missing values fall back to defaults. Each persistence test saves into a node from NewNode and
 * reads into a separately built object, sometimes pre-filled, so passing results come from the
 * node alone. Rectangle text is parsed in saved, hand-written and malformed forms. An FTP upload
 * with an invalid server name runs on its worker thread against a stub host, which must receive a
 * failure result.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using valsaVia.Interface;
using valsaVia.Utility;
using Xunit;

namespace valsaVia.Tests.Utility
{
    /// <summary>
    /// Settings are written to XML attributes and read back at the next start.
    /// </summary>
    public class UtilityPersistenceTests
    {
        /// <summary>
        /// Each call makes its own document, so a test can pass a node holding no saved attributes.
        /// </summary>
        private static XmlNode NewNode()
        {
            XmlDocument doc = new XmlDocument();
            XmlNode node = doc.CreateElement("Item");
            doc.AppendChild(node);
            return node;
        }

        [Fact]
        public void HotkeyRoundTrip()
        {
            KeyData saved = new KeyData();
            saved.HasControlKey = true;
            saved.HasShiftKey = true;
            saved.NormalKey = Keys.F5;
            XmlNode node = NewNode();
            CommonDataPersister.SaveKeyData(node, saved);

            KeyData read = new KeyData();
            // HasAltKey is set before reading so the assertion shows ReadKeyData overwrites a flag
            // the saved data left false.
            read.HasAltKey = true;
            CommonDataPersister.ReadKeyData(node, read);
            Assert.True(read.HasControlKey);
            Assert.True(read.HasShiftKey);
            Assert.False(read.HasAltKey);
            Assert.Equal(Keys.F5, read.NormalKey);
        }

        [Fact]
        public void FirstLineIndentRoundTripAndDefaults()
        {
            FirstLineIndent saved = new FirstLineIndent();
            saved.Indent = 12.5;
            saved.IncludeFirstParagraph = false;
            XmlNode node = NewNode();
            CommonDataPersister.SaveFirstLineIndent(node, saved);

            FirstLineIndent read = new FirstLineIndent();
            CommonDataPersister.ReadFirstLineIndent(node, read);
            Assert.Equal(12.5, read.Indent);
            Assert.False(read.IncludeFirstParagraph);

            // An empty node (older settings file) gives no indent, first paragraph included.
            CommonDataPersister.ReadFirstLineIndent(NewNode(), read);
            // read still held 12.5 and false from the first read, so these assertions show an
            // empty node resets both fields rather than leaving the earlier values.
            Assert.Equal(0.0, read.Indent);
            Assert.True(read.IncludeFirstParagraph);
        }

        [Fact]
        public void RectangleStringRoundTripAndBadText()
        {
            RectangleF r = new RectangleF(1.5f, -2f, 300f, 40.25f);
            RectangleF read;
            Assert.True(CommonDataPersister.ReadRectangleFromString(CommonDataPersister.SaveRectangleToString(r), out read));
            Assert.Equal(r, read);
            // The hand-written comma form is accepted, while three space-separated numbers are
            // rejected.
            Assert.True(CommonDataPersister.ReadRectangleFromString("0,0,100,100", out read));
            Assert.Equal(new RectangleF(0, 0, 100, 100), read);
            Assert.False(CommonDataPersister.ReadRectangleFromString("1 2 3", out read));
        }

        [Fact]
        public void RectangleStringWithCommaAndSpaceIsRead()
        {
            RectangleF read;
            Assert.True(CommonDataPersister.ReadRectangleFromString("0, 0, 100, 100", out read));
            Assert.Equal(new RectangleF(0, 0, 100, 100), read);
        }

        [Fact]
        public void ConverterRectangleTextKeepsFractions()
        {
            RectangleF r = new RectangleF(1.5f, -2.25f, 300.5f, 40.75f);
            // ToStringE and ToRectangleFE must carry quarter and half fractions through text
            // exactly.
            Assert.Equal(r, UtilConverter.ToRectangleFE(UtilConverter.ToStringE(r)));
        }

        /// <summary>
        /// Stub acting as both task host and progress updater: it always lets the task continue,
        /// ignores progress calls, and records only the final result, which stays null until
        /// AsyncTaskCompleted runs.
        /// </summary>
        private class UploadHost : IThreadTaskHost, IProgressUpdater
        {
            public TaskResult? Result;
            public bool CanContinue() { return true; }
            public void AsyncTaskCompleted(TaskResult result) { Result = result; }
            public int Max { get; set; }
            public int Min { get; set; }
            public int CurrentProgress { get; set; }
            public void Increase() { }
            public void IncreaseBy(int value) { }
            public void Reset() { }
            public void ShowStatus(string info) { }
        }

        [Fact]
        public void FtpUploadToMistypedServerReportsFailure()
        {
            // A server name with a space cannot be made into a request: the upload must end as a
            // failure reported to its host, not as an exception on its thread.
            UploadHost host = new UploadHost();
            ThreadFtpUploader uploader = new ThreadFtpUploader(host);
            uploader.Host = host;
            FtpConnectionInfo conn = new FtpConnectionInfo();
            conn.URL = "my server";
            conn.UserName = "anonymous";
            // The test assembly's own file serves as the local file to upload, since it exists
            // while the test runs.
            uploader.StartTransfer(conn, typeof(UploadHost).Assembly.Location, "a.png");
            // Polls at most 100 times at 50 ms, about five seconds, leaving early once the worker
            // stops running.
            for (int i = 0; i < 100 && uploader.IsRunning; i++) Thread.Sleep(50);

            Assert.False(uploader.IsRunning);
            Assert.Equal(TaskResult.Failure, host.Result);
            Exception error;
            // GetError hands back the exception captured on the worker thread, expected to be the
            // UriFormatException raised for the server name.
            uploader.GetError(out error);
            Assert.IsType<UriFormatException>(error);
        }
    }
}
