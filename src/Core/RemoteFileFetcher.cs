/*
 * Keeps one RemoteFile monitor per HTTP location and hands out its local path. RemoteFileLoad
 * either reuses a listed monitor, starts a tracked one for a positive interval, or starts an
 * untracked one-shot download for intervals below 1. Remove stops a listed monitor and drops it.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace FFsplit.Core
{
    public static class RemoteFileFetcher
    {
        private static readonly List<RemoteFile> RemoteFileList = new List<RemoteFile>();

        /// <summary>
        /// Each loop breaks right after removing, because changing the list inside foreach would
        /// throw on the next step. As a result, the first loop drops at most one monitor that has
        /// already stopped.
        /// </summary>
        public static void Remove(string remoteLocation)
        {
            foreach (var remoteFile in RemoteFileList)
            {
                if (remoteFile.Stop)
                {
                    RemoteFileList.Remove(remoteFile);
                    break;
                }
            }

            foreach (var remoteFile in RemoteFileList)
            {
                if (remoteFile.Location == remoteLocation)
                {
                    remoteFile.Stop = true;
                    RemoteFileList.Remove(remoteFile);
                    break;
                }
            }
        }

        public static string RemoteFileLoad(string remoteLocation, int updateInterval)
        {
            if (!remoteLocation.StartsWith("http://") && !remoteLocation.StartsWith("https://")) return "";

            try
            {
                // Creating the request checks the URL syntax; the request is aborted without being
                // sent.
                var request = (HttpWebRequest) WebRequest.Create(remoteLocation);
                request.Abort();
            }
            catch (UriFormatException)
            {
                return "";
            }

            foreach (var remoteFile in RemoteFileList)
            {
                if (remoteFile.Location == remoteLocation)
                {
                    // An existing monitor keeps its local path and only its interval changes,
                    // taking effect after its current sleep.
                    remoteFile.UpdateInterval = updateInterval;
                    return remoteFile.LocalFileLocation;
                }
            }

            if (updateInterval >= 1) //force the file to reload and restart its monitor
            {
                // No listed entry has this location at this point, so this call only prunes one
                // stopped monitor, if there is one.
                Remove(remoteLocation);
            }

            var file = new RemoteFile(remoteLocation);
            var localLocation = file.LocalFileLocation;
            file.UpdateInterval = 0;
            if (updateInterval >= 1) //force the file to reload and restart its monitor
            {
                file.UpdateInterval = updateInterval;
                RemoteFileList.Add(file);
            }

            // The download runs in the background, so the returned path may not exist yet when the
            // caller reads it.
            file.MonitorFile();

            return localLocation;
        }
    }
}
