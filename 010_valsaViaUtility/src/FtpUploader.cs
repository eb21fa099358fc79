/*
 * Uploads one local file to an FTP server: CreateFtpRequest builds a binary, passive-mode upload
 * request with the connection's credentials and a 20-second timeout, and TransferFile copies the
 * file into the request stream in buffer-sized chunks.
 */
using System;
using System.Net;
using System.IO;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class FtpUploader
    {
        protected int _szBuffer = 8192;

        const string FtpProtocalStr = "ftp://";

        public FtpUploader()
        {
        }

        public virtual void TransferFile(FtpConnectionInfo conn, string fileSrc, string nameFileDest)
        {
            FtpWebRequest ftp = CreateFtpRequest(conn, nameFileDest);

            FileInfo fi = new FileInfo(fileSrc);
            byte[] buffer = new byte[_szBuffer];
            int cRead;

            using (FileStream fs = fi.OpenRead())
            {
                using (Stream s = ftp.GetRequestStream())
                {
                    // Reads until Read returns zero at end of file, writing only the bytes
                    // actually read each pass, so the final partial chunk is not padded.
                    cRead = fs.Read(buffer, 0, _szBuffer);

                    while (cRead > 0)
                    {
                        s.Write(buffer, 0, cRead);
                        cRead = fs.Read(buffer, 0, _szBuffer);
                    }
                }
            }
        }

        protected FtpWebRequest CreateFtpRequest(FtpConnectionInfo conn, string nameFileDest)
        {
            FtpWebRequest ftp = (FtpWebRequest)WebRequest.Create(ConstructFtpFileUrl(conn.URL, nameFileDest));
            ftp.Credentials = new NetworkCredential(conn.UserName, conn.Password);
            ftp.Timeout = 20000;
            ftp.KeepAlive = false;
            ftp.Method = WebRequestMethods.Ftp.UploadFile;
            ftp.UseBinary = true;
            ftp.UsePassive = true;

            return ftp;
        }

        protected string ConstructFtpFileUrl(string urlPath, string nameFile)
        {
            urlPath = urlPath.Trim();
            if (urlPath.ToLower().IndexOf(FtpProtocalStr) != 0)
            {
                urlPath = FtpProtocalStr + urlPath;
            }

            int n = urlPath.Length;
            if (urlPath[n - 1] != '/')
            {
                urlPath += '/';
            }

            return urlPath + nameFile;
        }
    }
}
