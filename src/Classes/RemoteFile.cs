/*
 * Keeps a local copy of a remote file up to date. MonitorFile starts a background worker that
 * downloads Location over HTTP into LocalFileLocation, then sleeps UpdateInterval milliseconds
 * before the next poll. After a complete download, a 304 answer to the next poll leaves the local
 * copy untouched. Stop is shared with callers: setting it ends the loop after the current pass,
 * and the worker also sets it when a request fails. An UpdateInterval of 0 makes the worker do one
 * pass and quit.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace FFsplit.Classes
{
    public class RemoteFile
    {
        /// <summary>
        /// Values start at 1, so a RemoteType of 0 is not a valid type.
        /// </summary>
        public enum RemoteType
        {
            HTTP = 1,
            SMB = 2
        }

        public readonly string LocalFileLocation;
        public readonly string Location;

        private readonly RemoteType _type = RemoteType.HTTP;
        /// <summary>
        /// The worker reads this once per pass, after the fetch. Callers set it to end monitoring,
        /// and the worker sets it after a failed request or for SMB.
        /// </summary>
        public bool Stop = false;

        /// <summary>
        /// Milliseconds between polls. It is read fresh each pass, so a change made from another
        /// thread applies to the next sleep. A value of 0 means fetch once.
        /// </summary>
        public int UpdateInterval = 1000;

        /// <summary>
        /// MinValue means there has been no complete download yet, so the first request is sent
        /// without If-Modified-Since.
        /// </summary>
        private DateTime _lastModifiedTime = DateTime.MinValue;

        private const int MaxBufferSize = 65536;

        public RemoteFile(string location, RemoteType type = RemoteType.HTTP)
        {
            Location = location;
            _type = type;

            // A random file name under the temp folder, fixed for this object's life. Every
            // refresh overwrites the same path that callers were given.
            LocalFileLocation = Path.Combine(Settings.TempLocation, Path.GetRandomFileName());
        }

        public void MonitorFile()
        {
            // A null Location or a zero type starts no worker at all.
            if ((Location == null) || (_type == 0)) return;

            var bgWrk = new BackgroundWorker();
            // Cleared here so that a monitor stopped earlier can be restarted by calling
            // MonitorFile again.
            Stop = false;
            bgWrk.DoWork += (object sender, DoWorkEventArgs eventArgs) =>
            {
                while (true)
                {
                    if (_type == RemoteType.HTTP)
                    {
                        try
                        {
                            var request = (HttpWebRequest) WebRequest.Create(Location);
                            // Stays 0 when GetResponse succeeds. It is filled only from a
                            // WebException, which is how HttpWebRequest reports a 304 answer.
                            int statusCode = 0;
                            if (_lastModifiedTime != DateTime.MinValue)
                            {
                                request.IfModifiedSince = _lastModifiedTime;
                            }
                            HttpWebResponse response;
                            try
                            {
                                response = (HttpWebResponse) request.GetResponse();
                            }
                            catch (WebException ex)
                            {
                                // A 304 Not Modified arrives as a WebException that carries the
                                // response. Only 200 and 304 are let through; any other status, or
                                // no response at all (such as a connection failure), is rethrown
                                // to the outer handler.
                                response = (HttpWebResponse) ex.Response;
                                if (response != null)
                                {
                                    statusCode = (int) response.StatusCode;
                                }
                                if ((response == null) || ((statusCode != 200) && (statusCode != 304)))
                                {
                                    throw;
                                }
                            }

                            // Only a 304 skips the download; a normal success has statusCode 0 and
                            // is copied.
                            if (statusCode != 304)
                            {
                                using (var responseStream = new BinaryReader(response.GetResponseStream()))
                                {
                                    // File.Create truncates the previous copy before new bytes
                                    // arrive, so a read that fails partway leaves a partial file.
                                    // The Last-Modified time is not updated then, so the next poll
                                    // downloads the whole file again.
                                    using (var localStream = File.Create(LocalFileLocation))
                                    {
                                        int bytesRead = 0;
                                        long responseLength = response.ContentLength;
                                        // ContentLength is -1 when the server sends none, and a
                                        // 512-byte buffer is used then.
                                        if (responseLength < 0) responseLength = 512;
                                        // Example: ContentLength 10000 gives a 10000-byte buffer,
                                        // and 200000 gives 65536. A ContentLength of 0 gives an
                                        // empty buffer, so the first Read returns 0 and the local
                                        // file is left empty.
                                        byte[] buffer = new byte[Math.Min(responseLength, MaxBufferSize)];
                                        try
                                        {
                                            int count;
                                            do
                                            {
                                                count = responseStream.Read(buffer, 0, buffer.Length);
                                                if (count > 0)
                                                {
                                                    localStream.Write(buffer, 0, count);
                                                    bytesRead += count;
                                                }
                                            } while (count != 0);

                                            // The server's Last-Modified time is kept only after a
                                            // complete read and is sent back as If-Modified-Since
                                            // on the next poll.
                                            _lastModifiedTime = response.LastModified;
                                        }
                                        catch (Exception error)
                                        {
                                            Log.Add("RemoteFile: Error while retrieving data from server", error, Log.Type.Error);
                                        }
                                    }
                                }
                            }

                            // Also reached on a 304, whose response was taken from the exception.
                            response.Dispose();
                        }
                        catch (WebException ex)
                        {
                            // When the exception carries a response, its status code and
                            // description are shown; otherwise only the exception message is
                            // shown.
                            if (ex.Response != null)
                                MessageBox.Show("Failed to retrieve file from remote location.\nStatus Code: " +
                                                (int) ((HttpWebResponse) ex.Response).StatusCode + " (" +
                                                ((HttpWebResponse) ex.Response).StatusDescription + ")\n\nURL: " +
                                                Location + "\n", "Warning!", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                            else
                                MessageBox.Show(
                                    "Failed to retrieve file from remote location.\nMessage: " + ex.Message +
                                    "\n\nURL: " + Location + "\n", "Warning!", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                            Stop = true; //this fetcher fails but not the site, and we don't want massive popups
                        }
                        catch (UriFormatException)
                        {
                            MessageBox.Show(
                                "Failed to retrieve file from remote location.\nInvalid URL, only HTTP and HTTPS protocols are supported.)\n\nURL: " +
                                Location + "\n", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Stop = true; //this fetcher fails but not the site, and we don't want massive popups
                        }
                    }
                    else if (_type == RemoteType.SMB)
                    {
                        // SMB locations are not fetched, so the worker stops on its first pass.
                        Stop = true;
                    }

                    if (Stop) break;
                    // Checked after Stop, so a one-shot fetch (UpdateInterval 0) ends here after a
                    // single pass.
                    if (UpdateInterval == 0) return;

                    Thread.Sleep(UpdateInterval);
                }
            };
            bgWrk.RunWorkerAsync();
        }
    }
}
