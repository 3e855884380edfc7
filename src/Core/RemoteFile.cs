/*
 * Polls a remote file over HTTP on a background worker and mirrors it into a randomly named file
 * under the temp location. The constructor fixes the URL and the local path. MonitorFile then
 * starts a loop: each pass sends a conditional GET carrying the last stored Last-Modified time,
 * rewrites the local copy only when the server returns new content, then sleeps UpdateInterval
 * milliseconds. Setting Stop ends the loop after the current pass. HTTP failures show a warning
 * box and set Stop themselves, and the SMB type stops on its first pass.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace FFsplit.Core
{
    public class RemoteFile
    {
        /// <summary>
        /// Path of the local mirror under Settings.TempLocation with a random file name; it is
        /// truncated and rewritten on every download that returns content.
        /// </summary>
        public readonly string LocalFileLocation;
        public readonly string Location;
        private readonly RemoteType _type;
        /// <summary>
        /// Checked once per pass after the fetch, so setting it ends the loop at the end of the
        /// current iteration rather than mid-download.
        /// </summary>
        public bool Stop;
        /// <summary>
        /// DateTime.MinValue means no timestamp is held, so the next request goes out without
        /// If-Modified-Since.
        /// </summary>
        private DateTime _lastModifiedTime;

        /// <summary>
        /// Milliseconds slept between passes; 0 makes the worker do a single fetch and exit.
        /// </summary>
        public int UpdateInterval = 1000;

        public RemoteFile(string location, RemoteType type = RemoteType.HTTP)
        {
            Location = location;
            _type = type;

            if (LocalFileLocation == null)
            {
                // CreateDirectory does nothing if the directory already exists; the file itself is
                // not created until the first download.
                Directory.CreateDirectory(Settings.TempLocation);
                LocalFileLocation = Path.Combine(Settings.TempLocation, Path.GetRandomFileName());
            }
        }

        public void MonitorFile()
        {
            // HTTP starts at 1, so a type of 0 matches no member and is treated as unset.
            if (Location == null || _type == 0)
            {
                return;
            }

            var bgw = new BackgroundWorker();

            // Cleared so a monitor stopped earlier can be restarted; each call starts its own new
            // worker.
            Stop = false;

            bgw.DoWork += (sender, eventArgs) =>
            {
                while (true)
                {
                    var beginTime = Stopwatch.GetTimestamp();

                   if (_type == RemoteType.HTTP)
                    {

                        try
                        {
                            var req = (HttpWebRequest) WebRequest.Create(Location);
                            var status = 0;


                            if (_lastModifiedTime != DateTime.MinValue)
                            {
                                req.IfModifiedSince = _lastModifiedTime;
                            }

                            HttpWebResponse resp;

                            try
                            {
                                resp = (HttpWebResponse) req.GetResponse();
                            }
                            catch (WebException webException)
                            {
                                // GetResponse throws WebException for a 304 as well as for errors,
                                // so the response inside the exception is recovered. A 200 or 304
                                // carries on as success, while any other status, or no response at
                                // all, is rethrown to the outer handlers.
                                resp = (HttpWebResponse) webException.Response;

                                if (resp != null)
                                {
                                    status = (int) resp.StatusCode;
                                }

                                if (resp == null || (status != 200 && status != 304))
                                {
                                    throw;
                                }
                            }

                           
                            // status stays 0 when GetResponse succeeded, so a normal response also
                            // takes this branch and is written.
                            if (status != 304)
                            {
                                using (var reader = new BinaryReader(resp.GetResponseStream()))
                                {
                                    using (var fs = File.Create(LocalFileLocation))
                                    {
                                        var readBytes = 0;

                                        // ContentLength is -1 when the length is unknown, and the
                                        // buffer size is clamped: -1 gives 512 bytes, 1,000,000
                                        // gives 81920, and 4000 stays 4000.
                                        var len = resp.ContentLength;

                                        if (len < 0)
                                        {
                                            len = 512;
                                        }
                                        else if (len > 81920)
                                        {
                                            len = 81920;
                                        }

                                        var buf = new byte[len];

                                        try
                                        {
                                            int r;

                                            do
                                            {
                                                // Reads until Read returns 0 at end of stream,
                                                // writing each chunk as it arrives into the file
                                                // that File.Create truncated.
                                                r = reader.Read(buf, 0, buf.Length);
                                                if (r > 0)
                                                {
                                                    fs.Write(buf, 0, r);
                                                    readBytes += r;
                                                }
                                            } while (r != 0);

                                            // The server's Last-Modified time is kept after a
                                            // complete read and sent back as If-Modified-Since on
                                            // the next poll.
                                            _lastModifiedTime = resp.LastModified;
                                        }
                                        catch (Exception exception)
                                        {
                                            // A failed read is logged and the timestamp cleared,
                                            // so the next pass fetches the file unconditionally.
                                            _lastModifiedTime = DateTime.MinValue;
                                            Log.Add("RemoteFile: Error while retrieving data from server", exception, Log.Type.Error);
                                        }
                                    }
                                }
                            }

                            // Reached for both 200 and 304 responses, so the response is disposed
                            // on both paths.
                            resp.Dispose();
                        }
                        catch (WebException exception)
                        {
                            if (exception.Response != null)
                            {
                                MessageBox.Show("Failed to retrieve file from remote location.\nStatus Code: " + ((int) ((HttpWebResponse) exception.Response).StatusCode) + " (" + ((HttpWebResponse) exception.Response).StatusDescription + ")\n\nURL: " + Location + "\n", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                MessageBox.Show("Failed to retrieve file from remote location.\nMessage: " + exception.Message + "\n\nURL: " + Location + "\n", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            // The warning is shown from the worker thread, and monitoring then
                            // stops until MonitorFile is called again.
                            Stop = true;
                        }
                        catch (UriFormatException)
                        {
                            MessageBox.Show("Failed to retrieve file from remote location.\nInvalid URL, only HTTP and HTTPS protocols are supported.)\n\nURL: " + Location + "\n", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            Stop = true;
                        }
                    }
                    else if (_type == RemoteType.SMB)
                    {
                        // No fetch logic exists for SMB, so monitoring ends on the first pass.
                        Stop = true;
                    }

                    if (Stop)
                    {
                        break;
                    }

                    if (UpdateInterval == 0)
                    {
                        // Returning from the lambda ends DoWork just as the break above does.
                        return;
                    }

                    Thread.Sleep(UpdateInterval);
                }
            };

            bgw.RunWorkerAsync();
        }


        /// <summary>
        /// Because HTTP is 1, the enum's default value 0 matches no member, which MonitorFile
        /// rejects.
        /// </summary>
        public enum RemoteType
        {
            HTTP = 1,
            SMB
        };
    }
}
