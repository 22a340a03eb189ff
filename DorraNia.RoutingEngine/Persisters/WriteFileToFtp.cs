/*
 * Uploads transformed strings as one file to an FTP URI with the given credentials. Lines are
 * joined with CRLF and encoded as UTF-8, the bytes are written to the request stream, and the
 * response is then read to complete the upload.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using DorraNia.RoutingEngine.Abstract;

namespace DorraNia.RoutingEngine.Persisters
{
    public class WriteFileToFtp : PersistMechanism
    {
        public Uri FTPServerFile { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string FileName { get; set; }

        public WriteFileToFtp(Uri FTPServerFile, string Username, string Password)
        {
            this.FTPServerFile = FTPServerFile;
            this.Username = Username;
            this.Password = Password;
        }

        protected override bool PersistData(IEnumerable<string> data)
        {

            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(FTPServerFile);
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.Credentials = new NetworkCredential(Username, Password);
            byte[] content;

            string UploadContent = string.Join("\r\n", data);
            content = Encoding.UTF8.GetBytes(UploadContent);

            // Uses the byte count, not the character count, since UTF-8 can take several bytes per
            // character.
            request.ContentLength = content.Length;

            using (var stream = request.GetRequestStream())
            {
                stream.Write(content, 0, content.Length);
            }

            // Reading the response waits for the server to finish; a failed upload shows up as an
            // exception from these request calls, not as a false return.
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                Logger?.WriteInformation($"Upload File Complete, status {response.StatusDescription}");
            }
            return true;
        }
    }
}
