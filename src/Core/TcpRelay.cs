/*
 * Relays one local TCP client to a remote RTMP server. The constructor parses host, port and path
 * from the URL and picks a free local port, and Connect starts a background worker that listens on
 * that port. Once a local client arrives, the worker connects to the remote host and starts two
 * Client pumps, one for each direction. The worker polls every 500 ms and tears down both sockets
 * when Disconnect cancels it or either pump stops.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

namespace FFsplit.Core
{
    public class TcpRelay
    {
        /// <summary>
        /// Used when the URL names no port.
        /// </summary>
        private int _port = 1935;

        /// <summary>
        /// Always replaced in the constructor by the chosen listening port.
        /// </summary>
        public readonly int Randomport = 4500;

        public readonly string Path; //name

        private readonly string _address; //server
        private readonly BackgroundWorker _backgroundRelay = new BackgroundWorker();
        private const int BufferSize = 65536;

        public TcpRelay(string url, int multiplier)
        {
            if (url.Substring(7, url.Length - 7).IndexOf(":") == -1)
            {
                _address = url.Substring(7, url.Length - 7).Substring(0,
                    url.Substring(7, url.Length - 7).IndexOf("/"));
            }
            else
            {
                _address = url.Substring(7, url.Length - 7).Substring(0,
                    url.Substring(7, url.Length - 7).IndexOf(":"));

                // A port is 0-65535.
                _port = Convert.ToUInt16(url.Substring(7, url.Length - 7)
                    .Substring(url.Substring(7, url.Length - 7).IndexOf(":") + 1,
                        url.Substring(7, url.Length - 7).IndexOf("/") -
                        url.Substring(7, url.Length - 7).IndexOf(":") - 1));
            }

            Path = url.Substring(7, url.Length - 7).Substring(url.Substring(7, url.Length - 7).IndexOf("/"));

            bool avail_port = false;
            while (!avail_port)
            {
                var rnd = new Random();
                // The upper bound is exclusive: multiplier 0 gives 4000-4999 and multiplier 2
                // gives 6000-6999, so relays built with different multipliers draw from separate
                // ranges.
                Randomport = rnd.Next(((multiplier + 4) * 1000), ((multiplier + 5) * 1000));
                // Evaluate current system tcp connections. This is the same information provided
                // by the netstat command line application, just in .Net strongly-typed object
                // form.  We will look through the list, and if our port we would like to use
                // in our TcpClient is occupied, we will set isAvailable to false.
                IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
                TcpConnectionInformation[] tcpConnInfoArray = ipGlobalProperties.GetActiveTcpConnections();
                if (!tcpConnInfoArray.Any())
                {
                    // With no active connections at all, the first pick is kept.
                    break;
                }

                // A pick that matches the local port of any active connection is rejected, and
                // another is drawn.
                avail_port = true;
                foreach (var tcpi in tcpConnInfoArray.Where(tcpi => tcpi.LocalEndPoint.Port == Randomport))
                {
                    avail_port = false;
                    break;
                }
            }

            // Needed by CancelAsync in Disconnect, which throws InvalidOperationException without
            // it.
            _backgroundRelay.WorkerSupportsCancellation = true;
            _backgroundRelay.DoWork += backgroundRelay_DoWork;
        }

        public void Connect()
        {
            // A second Connect while the worker runs does nothing.
            if (!_backgroundRelay.IsBusy)
            {
                _backgroundRelay.RunWorkerAsync();
            }
        }

        public void Disconnect()
        {
            if (_backgroundRelay.IsBusy)
            {
                // Only requests the stop; the worker notices it within about 500 ms, at one of its
                // polling points.
                _backgroundRelay.CancelAsync();
            }
        }

        private void backgroundRelay_DoWork(object sender, DoWorkEventArgs e)
        {
            Log.Add("Waiting for local client...", Log.Type.Default);
            var tcpListener = new TcpListener(IPAddress.Any, Randomport);
            tcpListener.Start();
            // Waits until a local client connects, checking every 500 ms whether CancelAsync was called.
            while (!tcpListener.Pending())
            {
                if (_backgroundRelay.CancellationPending)
                {
                    tcpListener.Stop();
                    return;
                }
                Thread.Sleep(500);
            }
            // Only one local client is accepted per run; a new Connect after the session ends
            // listens again.
            var localClient = tcpListener.AcceptTcpClient();

            Log.Add("Local client connected", Log.Type.Default);
            var localNetworkStream = localClient.GetStream();

            localClient.ReceiveBufferSize = BufferSize;
            localClient.SendBufferSize = BufferSize;

            string message;
            NetworkStream networkStream;

            using (var remoteClient = new TcpClient())
            {
                // BeginConnect with a wait handle limits the remote connection to 30 seconds, and
                // EndConnect then raises any connection error.
                var async = remoteClient.BeginConnect(_address, _port, null, null);
                WaitHandle wait = async.AsyncWaitHandle;
                try
                {
                    Log.Add("Connecting to " + _address + " on port " + _port, Log.Type.Default);
                    if (!async.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30), false))
                    {
                        throw new TimeoutException();
                    }
                    remoteClient.EndConnect(async);
                }
                catch (Exception error)
                {
                    message = $"Connection to {_address} on port {_port} failed. Please check your network settings.";
                    // On failure, every socket opened so far is closed and the worker ends, so a
                    // new Connect is needed.
                    Log.Add(message, error, Log.Type.Error);
                    tcpListener.Stop();
                    localClient.Close();
                    remoteClient.Close();
                    return;
                }
                finally
                {
                    // Runs on both success and failure.
                    wait.Close();
                }

                networkStream = remoteClient.GetStream();

                // These buffer sizes match the 64 KiB buffers used by the pumps.
                remoteClient.ReceiveBufferSize = BufferSize;
                remoteClient.SendBufferSize = BufferSize;

                Log.Add("Connection to " + _address + " established", Log.Type.Default);

                //Setting up the clients
                var stkToSrv = new Client("From Client")
                {
                    SendingNetworkStream = networkStream,
                    ListenNetworkStream = localNetworkStream,
                    ListenSocket = localClient
                };

                // Each pump's ListenSocket is the socket it reads from, so disposing the pump
                // closes that socket and ends its blocking Read.
                var stkFromSrv = new Client("To Client")
                {
                    SendingNetworkStream = localNetworkStream,
                    ListenNetworkStream = networkStream,
                    ListenSocket = remoteClient
                };
                stkFromSrv.Start();
                stkToSrv.Start();
                
                while (!_backgroundRelay.CancellationPending)
                {
                    Thread.Sleep(500);

                    // When one direction closes, the session ends for both.
                    if (stkFromSrv.IsStop || stkToSrv.IsStop)
                    {
                        break;
                    }
                }
                
                // Dispose sets IsStop before closing, so the exception that the closed socket
                // raises in the pump is not logged.
                stkFromSrv.Dispose();
                stkToSrv.Dispose();
                tcpListener.Stop();
                localClient.Close();
                remoteClient.Close();
            }
            localNetworkStream.Close();
            localNetworkStream.Dispose();
            networkStream.Close();
            networkStream.Dispose();
        }
    }

    /// <summary>
    /// One-way pump of the relay: copies what arrives on ListenNetworkStream to
    /// SendingNetworkStream on its own thread until either side closes.
    /// </summary>
    public class Client : IDisposable
    {
        private readonly string _name;
        private Thread _thread;

        public NetworkStream SendingNetworkStream;
        public NetworkStream ListenNetworkStream;
        public TcpClient ListenSocket;

        /// <summary>
        /// Set when the pump ends for any reason, or by Dispose; the relay's polling loop reads it
        /// from another thread.
        /// </summary>
        public bool IsStop { get; private set; }

        public Client(string name)
        {
            _name = name;
        }

        public void Start()
        {
            // A background thread, so a pump still blocked in Read does not keep the process
            // alive.
            _thread = new Thread(Pump) { IsBackground = true, Name = _name };
            _thread.Start();
        }

        private void Pump()
        {
            var buffer = new byte[65536];
            try
            {
                int read;
                // Read returns 0 when the peer closes its side, which ends the loop. IsStop is
                // checked only between reads.
                while (!IsStop && (read = ListenNetworkStream.Read(buffer, 0, buffer.Length)) > 0)
                    SendingNetworkStream.Write(buffer, 0, read);
            }
            catch (Exception error)
            {
                // Errors after Dispose are expected and skipped; other errors are logged at the
                // default level, not as errors.
                if (!IsStop) Log.Add(_name + ": relay closed", error, Log.Type.Default);
            }
            IsStop = true;
        }

        public void Dispose()
        {
            IsStop = true;
            // Closes only the socket the pump reads from; the relay closes the sending stream.
            if (ListenSocket != null) ListenSocket.Close();
        }
    }
}
