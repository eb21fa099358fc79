/*
 * Static file helpers: reading streams and files into byte arrays, optionally reporting progress
 * through an IProgressUpdater; writing text, bytes and streams to files; cleaning and checking
 * file names against the platform's invalid file-name characters; building a file name that does
 * not yet exist in a folder; and deleting or locating files by name plus extension. The
 * invalid-character list is filled once in the static constructor and shared by the name-checking
 * methods. LoadBinaryDataFromFile delegates to the progress-aware ReadFromStream.
 * ConstructUniqueFileNameInFolder tries successive appendices through TestUniqueFileNameInFolder,
 * which builds each candidate with AddAppendixToFileName.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public static class UtilFile
    {
        /// <summary>
        /// Initial buffer size for ReadFromStream when no positive length is given, and the chunk
        /// size WriteBinaryDataToFile writes per call.
        /// </summary>
        private const int DefaultBufferSize = 32768;
        /// <summary>
        /// Upper bound on the count requested by each Read call in the progress-aware
        /// ReadFromStream, so a large stream is read in several calls, each reporting its progress.
        /// </summary>
        private const int MaxCount = 8000000; // 8M bytes;
        private const string DefaultNewFileNameAppendix = "-New";

        /// <summary>
        /// Filled once by the static constructor from Path.GetInvalidFileNameChars; lookups with
        /// Contains scan it linearly.
        /// </summary>
        private static List<char> s_invalidFileNameChars;

        static UtilFile()
        {
            s_invalidFileNameChars = new List<char>();
            char[] arr = System.IO.Path.GetInvalidFileNameChars();
            if (arr != null)
            {
                foreach (char ch in arr)
                {
                    s_invalidFileNameChars.Add(ch);
                }
            }
        }

        /// <summary>
        /// Opens the file in append mode, creating it if absent, and adds msg followed by a line
        /// terminator.
        /// </summary>
        public static void AppendMessageToFile(string file, string msg)
        {
            using (StreamWriter sw = new StreamWriter(file, true))
            {
                sw.WriteLine(msg);
            }
        }
        /// <summary>
        /// Overwrites any existing content with msg exactly, adding no line terminator.
        /// </summary>
        public static void WriteMessageToFile(string file, string msg)
        {
            using (StreamWriter sw = new StreamWriter(file))
            {
                sw.Write(msg);
            }
        }

        /// <summary>
        /// Reads until the stream reports its end, doubling the buffer as needed, so the stream's
        /// length need not be known. Example with initialLength 4 and a 6-byte stream: the first
        /// Read fills 4 bytes, ReadByte returns the fifth, the buffer becomes 8 bytes with read at
        /// 5, the next Read adds 1 and then returns 0, and the result is trimmed to 6 bytes.
        /// </summary>
        public static byte[] ReadFromStream(Stream stream, int initialLength)
        {
            // Zero or negative lengths fall back to 32768 bytes.
            if (initialLength < 1)
            {
                initialLength = DefaultBufferSize;
            }

            byte[] buffer = new byte[initialLength];

            int read = 0;

            int chunk;
            while ((chunk = stream.Read(buffer, read, buffer.Length - read)) > 0)
            {
                read += chunk;

                // If we've reached the end of our buffer, check to see if there's
                // any more information
                if (read == buffer.Length)
                {
                    // Probing one byte tells a full buffer apart from end of stream before a
                    // larger buffer is allocated; when the stream ends exactly here, the full
                    // buffer is returned as is, since it already has the exact size.
                    int nextByte = stream.ReadByte();

                    // End of stream? If so, we're done
                    if (nextByte == -1)
                    {
                        return buffer;
                    }

                    // Nope. Resize the buffer, put in the byte we've just
                    // read, and continue
                    byte[] newBuffer = new byte[buffer.Length * 2];
                    Array.Copy(buffer, newBuffer, buffer.Length);
                    // The probed byte is already consumed from the stream, so it must be stored at
                    // position read before the next Read continues after it.
                    newBuffer[read] = (byte)nextByte;
                    buffer = newBuffer;
                    read++;
                }
            }
            // Buffer is now too big. Shrink it.
            byte[] ret = new byte[read];
            Array.Copy(buffer, ret, read);
            return ret;
        }

        /// <summary>
        /// Reads a seekable stream from its start into one array sized from stream.Length, which is
        /// cast to int, and returns null for a null or empty stream. The loop ends when the array
        /// is full or Read returns 0; bytes never delivered stay zero. Example for 20,000,000 bytes
        /// with full reads: requests of 8,000,000, 8,000,000 and 4,000,000.
        /// </summary>
        public static byte[] ReadFromStream(Stream stream, IProgressUpdater progressUpdater)
        {
            if (stream == null || stream.Length <= 0)
            {
                return null;
            }

            int totalLength = (int)stream.Length;
            byte[] buffer = new byte[totalLength];

            int remain = totalLength;
            int read = 0;
            int readDesired = 0;
            int readActual = 0;
            // The progress range spans the byte count, so each IncreaseBy call can add the bytes
            // just read.
            if (progressUpdater != null)
            {
                progressUpdater.Max = totalLength;
                progressUpdater.Min = 0;
                progressUpdater.CurrentProgress = 0;
            }
            // Seeking makes the result independent of where the caller left the stream position.
            stream.Seek(0, SeekOrigin.Begin);
            readDesired = Math.Min(totalLength, MaxCount);
            while ((readActual = stream.Read(buffer, read, readDesired)) > 0)
            {
                if (progressUpdater != null)
                {
                    progressUpdater.IncreaseBy(readActual);
                }

                read += readActual;
                remain = totalLength - read;
                if (remain <= 0)
                {
                    break;
                }
                readDesired = Math.Min(remain, MaxCount);
            }

            if (progressUpdater != null)
            {
                // The updater is reset once reading ends, whether the array filled or Read
                // returned 0 early.
                progressUpdater.Reset();
            }

            return buffer;
        }


        /// <summary>
        /// Throws with the resource message when the path is empty or the file does not exist
        /// (File.Exists is false for null); a zero-length file yields null through ReadFromStream.
        /// </summary>
        public static byte[] LoadBinaryDataFromFile(string strFile)
        {
            byte[] data = null;
            if (strFile != string.Empty && System.IO.File.Exists(strFile))
            {
                using (FileStream inStream = new FileStream(strFile, FileMode.Open, FileAccess.Read))
                {
                    data = ReadFromStream(inStream, null);
                }
            }
            else
            {
                throw new Exception((Properties.Resources.UtilFile_ErrFileNotExist));
            }
            return data;
        }

        /// <summary>
        /// Same as the overload above, but passes progressUpdater through to ReadFromStream.
        /// </summary>
        public static byte[] LoadBinaryDataFromFile(string strFile, IProgressUpdater progressUpdater)
        {
            byte[] data = null;
            if (strFile != string.Empty && System.IO.File.Exists(strFile))
            {
                using (FileStream inStream = new FileStream(strFile, FileMode.Open, FileAccess.Read))
                {
                    data = ReadFromStream(inStream, progressUpdater);
                }
            }
            else
            {
                throw new Exception((Properties.Resources.UtilFile_ErrFileNotExist));
            }
            return data;
        }

        /// <summary>
        /// Returns Empty if failed.
        /// </summary>
        public static string ReadTextFromFile(string file)
        {
            // A missing file leaves result empty, so callers cannot tell it apart from an existing
            // empty file.
            string result = string.Empty;
            if (System.IO.File.Exists(file))
            {
                using (StreamReader sr = new StreamReader(file))
                {
                    result = sr.ReadToEnd();
                }
            }
            return result;
        }

        /// <summary>
        /// File.Create creates or truncates the file, and null data produces an empty file. Data is
        /// written in 32768-byte chunks with the last one shortened, so 70,000 bytes go out as
        /// 32768, 32768 and 4464.
        /// </summary>
        public static void WriteBinaryDataToFile(string file, byte[] data)
        {
            using (FileStream outStream = System.IO.File.Create(file))
            {
                int curPos = 0;
                int totalLength = (data == null ? 0 : data.Length);
                while (curPos < totalLength)
                {
                    int writeDesired = DefaultBufferSize;
                    if (writeDesired > (totalLength - curPos))
                    {
                        writeDesired = (totalLength - curPos);
                    }
                    outStream.Write(data, curPos, writeDesired);
                    // Advancing by the full chunk size is enough because a shortened write happens
                    // only on the last pass, after which curPos reaches or passes totalLength.
                    curPos = curPos + DefaultBufferSize;
                }
            }
        }

        public static void WriteStreamToFile(string file, Stream sourceStream)
        {
            // Rewinding copies the whole source regardless of its current position, so the source
            // must be seekable.
            sourceStream.Seek(0, SeekOrigin.Begin);
            using (FileStream outStream = System.IO.File.Create(file))
            {
                sourceStream.CopyTo(outStream);
            }
        }

        /// <summary>
        /// Compares extensions case-insensitively by lowering both: "a.TXT" and "b.txt" match, and
        /// two names without an extension also match since both extensions are empty.
        /// </summary>
        public static bool FileExtensionIdentical(string file1, string file2)
        {
            bool identical = false;
            string ext1 = System.IO.Path.GetExtension(file1);
            string ext2 = System.IO.Path.GetExtension(file2);
            ext1 = ext1.ToLower();
            ext2 = ext2.ToLower();
            identical = (ext1.Equals(ext2));
            return identical;
        }

        public static string RemoveInvalidCharsFromFileName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();
            foreach (char character in name)
            {
                if (IsValidFileNameChar(character))
                {
                    builder.Append(character);
                }
            }

            // Characters in the invalid list are dropped first, then surrounding whitespace is
            // trimmed, so the result can be empty.
            return builder.ToString().Trim();
        }

        /// <summary>
        /// Returns a file name only, not a path, that does not exist in folder. Candidates are
        /// tried in order: the suggested name, the name with "-New" before the extension, then "-"
        /// plus UtilConverter.ToStringE(i, 4) for i from 0 to 9998, then "-" plus a new GUID; an
        /// IOException follows if all exist. Example: with report.txt present and report-New.txt
        /// absent, report-New.txt is returned.
        /// </summary>
        public static string ConstructUniqueFileNameInFolder(string folder, string suggestedFileName)
        {
            string newName = string.Empty;
            if (TestUniqueFileNameInFolder(folder, suggestedFileName, string.Empty, out newName))
            {
                return newName;
            }

            if (TestUniqueFileNameInFolder(folder, suggestedFileName, DefaultNewFileNameAppendix, out newName))
            {
                return newName;
            }
            string appendix = string.Empty;
            for (uint i = 0; i < 9999; i++)
            {
                appendix = "-" + UtilConverter.ToStringE(i, 4);
                if (TestUniqueFileNameInFolder(folder, suggestedFileName, appendix, out newName))
                {
                    return newName;
                }
            }

            appendix = "-" + Guid.NewGuid().ToString();
            if (TestUniqueFileNameInFolder(folder, suggestedFileName, appendix, out newName))
            {
                return newName;
            }

            throw new IOException("Cannot generate a unique file name.");
        }

        /// <summary>
        /// "file-appendix.ext".
        /// </summary>
        private static string AddAppendixToFileName(string filename, string appendix)
        {
            // An empty appendix returns filename unchanged, directory part included; otherwise any
            // directory part is dropped, so "dir\a.txt" with "-New" gives "a-New.txt".
            if (string.IsNullOrEmpty(appendix))
            {
                return filename;
            }

            if (string.IsNullOrEmpty(filename))
            {
                return string.Empty;
            }

            return string.Format("{0}{1}{2}", System.IO.Path.GetFileNameWithoutExtension(filename), appendix, System.IO.Path.GetExtension(filename));
        }

        /// <summary>
        /// True as soon as any character is in the invalid file-name list, and false for null or
        /// empty input; path separators count as invalid, so pass a bare name rather than a full
        /// path.
        /// </summary>
        public static bool ContainsInvalidFileNameChars(string file)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(file))
            {
                foreach (char ch in file)
                {
                    if (s_invalidFileNameChars.Contains(ch))
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Skips null or empty entries and files that do not exist, so only existing files are
        /// deleted; exceptions from File.Delete are not caught.
        /// </summary>
        public static void RemoveFiles(List<string> files)
        {
            if (files == null)
            {
                return;
            }
            foreach (string file in files)
            {
                if (!string.IsNullOrEmpty(file) && System.IO.File.Exists(file))
                {
                    System.IO.File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Each extension is appended directly to folder combined with strFileName, so it must
        /// carry its own dot: ".bak" gives folder\name.bak.
        /// </summary>
        public static void RemoveFiles(string folder, string strFileName, List<string> extensions)
        {

            if (extensions == null)
            {
                return;
            }
            string filePath = System.IO.Path.Combine(folder, strFileName);
            List<string> filesToDel = new List<string>();
            foreach (string ext in extensions)
            {
                if (!string.IsNullOrEmpty(ext))
                {
                    string file = filePath + ext;
                    filesToDel.Add(file);
                }
            }
            RemoveFiles(filesToDel);
        }
        /// <summary>
        /// Deletes only when the file exists and sits directly in the temp folder, not in a
        /// subfolder of it.
        /// </summary>
        public static void RemoveFileIfInTempFolder(string file)
        {
            if (IsFileInTempFolder(file))
            {
                System.IO.File.Delete(file);
            }
        }

        /// <summary>
        /// Returns the first existing candidate in the order of extensions, built the same way as
        /// in RemoveFiles, or an empty string when none exists or extensions is null.
        /// </summary>
        public static string SearchFile(string strDir, string strFileName, List<string> extensions)
        {
            string file = "";
            if (extensions == null)
            {
                return "";
            }
            string filePath = System.IO.Path.Combine(strDir, strFileName);
            foreach (string ext in extensions)
            {
                if (!string.IsNullOrEmpty(ext))
                {
                    string fileA = filePath + ext;
                    if (System.IO.File.Exists(fileA))
                    {
                        file = fileA;
                        break;
                    }

                }
            }
            return file;
        }

        /// <summary>
        /// False for files that do not exist.
        /// </summary>
        public static bool IsFileInTempFolder(string file)
        {
            if (!System.IO.File.Exists(file))
            {
                return false;
            }
            string dirInfo = System.IO.Path.GetDirectoryName(file);

            string tempFolder = System.IO.Path.GetTempPath();
            // GetTempPath ends with a separator, so GetDirectoryName on it yields the temp folder
            // itself; "C:\Temp\" becomes "C:\Temp", which is then compared case-insensitively with
            // the file's own directory.
            tempFolder = System.IO.Path.GetDirectoryName(tempFolder);
            return (dirInfo.Equals(tempFolder, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Returns the length in bytes, or -1 when the file does not exist.
        /// </summary>
        public static long GetFileSize(string file)
        {
            long result = -1;
            if (System.IO.File.Exists(file))
            {
                System.IO.FileInfo info = new System.IO.FileInfo(file);
                result = info.Length;
            }
            return result;
        }

        /// <summary>
        /// Builds a new list on each get, holding .exe and .bat entries with their resource
        /// descriptions, so changes by one caller do not reach others.
        /// </summary>
        public static List<FileExtDescription> ExecutableFileTypes
        {
            get
            {
                return new List<FileExtDescription> { new FileExtDescription(".exe", Properties.Resources.UtilFile_ExecutableFiles), new FileExtDescription(".bat", Properties.Resources.UtilFile_BatchFiles) };
            }
        }

        private static bool IsValidFileNameChar(char character)
        {
            bool isValid = !s_invalidFileNameChars.Contains(character);
            return isValid;

        }

        /// <summary>
        /// newFileName is set to the candidate even when that name already exists; the return value
        /// says whether the folder lacks it.
        /// </summary>
        private static bool TestUniqueFileNameInFolder(string folder, string fileName, string fileNameAppendix, out string newFileName)
        {
            newFileName = AddAppendixToFileName(fileName, fileNameAppendix);
            return !System.IO.File.Exists(System.IO.Path.Combine(folder, newFileName));
        }
    }
}
