/*
 * Lets the user edit a list of streaming service profiles held by the settings object, keeping
 * ServiceProfileBox item i paired with _serviceProfileList[i]. Selecting a profile copies its
 * fields into the controls while _activeServiceProfileIndex is -1, so the change handlers raised
 * by that loading do not write back; after that, each control's handler stores its value in the
 * active profile and calls UrlChanged, which rebuilds the stream URL. The Verified flag is kept
 * only when that URL matches the last one that passed verification. Choosing a stream service
 * resets the controls, shows the ones for that service type and fills the server list. Two
 * BackgroundWorkers do slow work off the UI thread: one times TCP connections to pick the fastest
 * server, the other runs FFmpeg against the URL and reads its error output.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using FFsplit.Classes;
using FFsplit.Objects;
using FFsplit.Forms;
using FFsplit.API;
using FFsplit.Utilities;

namespace FFsplit.Controls.Config
{
    public partial class ServiceConfig : UserControl
    {
        /// <summary>
        /// Filled once by LoadServices in the same order as StreamServiceBox's items, so
        /// StreamServiceBox.SelectedIndex is used directly as an index into this list.
        /// </summary>
        private readonly List<StreamService> _streamServiceList = new List<StreamService>();
        private readonly string _ffmpegLocation;
        /// <summary>
        /// The same list object as settingsClass.ServiceProfileList, so edits made here change the
        /// settings in place; index i matches item i of ServiceProfileBox.
        /// </summary>
        private readonly List<ServiceProfile> _serviceProfileList;
        /// <summary>
        /// The service whose controls and server list are currently shown;
        /// StreamServiceBox_SelectedIndexChanged compares against it to skip resetting when the
        /// same service is picked again.
        /// </summary>
        private StreamService _activeService;
        /// <summary>
        /// Index of the profile that handlers write into, or -1 while a profile is being loaded
        /// into the controls, which makes the handlers skip storing values.
        /// </summary>
        private int _activeServiceProfileIndex;
        /// <summary>
        /// Written by PingCheckThread_DoWork on the worker thread and read by
        /// PingCheckThread_RunWorkerCompleted to select the matching server name.
        /// </summary>
        private string _bestServer;
        private ConfigForm _configForm;
        /// <summary>
        /// URL that last passed FFmpeg verification, compared by UrlChanged against the freshly
        /// built URL to restore the Verified flag without running FFmpeg again.
        /// </summary>
        private string _lastVerifiedUrl;
        /// <summary>
        /// Stream URL built from the active profile; the verify worker reads this field as its
        /// target.
        /// </summary>
        private string _url = "";
        /// <summary>
        /// Reason text from the last verification, appended to verifyLabel; cleared when a profile
        /// is selected and at the start of each verify run.
        /// </summary>
        private string _verifyExtraFailInfo = "";
        /// <summary>
        /// Result of the character check in StreamKeyBox_TextChanged; UpdateVerifyLabel shows the
        /// invalid-key message before the verified state when this is false.
        /// </summary>
        private bool _validStreamKey = true;

        public ServiceConfig(SettingClass settingsClass, ConfigForm configForm)
        {
            InitializeComponent();

            // Services must be loaded before a profile is selected below, because selecting a
            // profile sets StreamServiceBox.SelectedIndex and indexes _streamServiceList.
            LoadServices();
            // Places the free-text server box over the server list;
            // StreamServiceBox_SelectedIndexChanged shows only one of the two, depending on the
            // service type.
            ServerTextBox.Location = new Point(ServerListBox.Location.X, ServerListBox.Location.Y);

            // With no stored list, a new one is created on the settings object so that profiles
            // added here are saved with the settings, and it starts with one default profile.
            if (settingsClass.ServiceProfileList == null)
            {
                settingsClass.ServiceProfileList = new List<ServiceProfile>();
                _serviceProfileList = settingsClass.ServiceProfileList;
                _serviceProfileList.Add(new ServiceProfile());
                ServiceProfileBox.Items.Add(new CheckItem("Default Service Profile", false));
                // Setting SelectedIndex raises ServiceProfileBox_SelectedIndexChanged, which fills
                // the new profile's null fields with defaults taken from the controls.
                ServiceProfileBox.SelectedIndex = 0;
            }
            else
            {
                _serviceProfileList = settingsClass.ServiceProfileList;

                foreach (ServiceProfile _profile in _serviceProfileList)
                {
                    ServiceProfileBox.Items.Add(new CheckItem(_profile.ProfileName, _profile.Active));
                }
                // Opens the session's primary profile when a session exists, otherwise the first
                // profile.
                ServiceProfileBox.SelectedIndex = settingsClass.Session != null ? settingsClass.Session.PrimaryServiceProfile : 0;
            }

            // An empty or missing configured path falls back to ffmpeg.exe under the work
            // location; VerifyThread_DoWork checks that this file exists before running it.
            _ffmpegLocation = (settingsClass.Main == null) ? "" : settingsClass.Main.FfmpegLocation;
            if (_ffmpegLocation.Length == 0)
            {
                _ffmpegLocation = Settings.WorkLocation + "ffmpeg\\bin\\ffmpeg.exe";
            }

            _configForm = configForm;
        }

        /// <summary>
        /// Builds the fixed service table and lists the service names in StreamServiceBox in the
        /// same order.
        /// </summary>
        private void LoadServices()
        {
            _streamServiceList.Add(new StreamService("Twitch.tv", StreamServiceType.Twitch, StreamService.TwitchServers));
            _streamServiceList.Add(new StreamService("Justin.tv", StreamServiceType.Justin, StreamService.JustinServers));
            _streamServiceList.Add(new StreamService("Hashd.tv", StreamServiceType.Hashd, StreamService.HashdServers));
            _streamServiceList.Add(new StreamService("Vaughnlive.tv", StreamServiceType.Vaughnlive, StreamService.VaughnLiveServers));
            // Given the Vaughnlive type, so it gets the same control layout as Vaughnlive.tv while
            // using its own server table.
            _streamServiceList.Add(new StreamService("Instagib.tv", StreamServiceType.Vaughnlive, StreamService.InstagibServers));

            // One nameless entry, so services that take a typed server URL still have a
            // ServerListBox item at index 0 for the profile loader to select, and BestServerButton
            // stays disabled because there are fewer than two servers; all three services below
            // share this one list object.
            List<ServiceServer> dummyServer = new List<ServiceServer> { new ServiceServer("", "") };

            _streamServiceList.Add(new StreamService("Ustream", StreamServiceType.Ustream, dummyServer));
            _streamServiceList.Add(new StreamService("YouTube", StreamServiceType.YouTube, dummyServer));
            _streamServiceList.Add(new StreamService("Custom", StreamServiceType.Custom, dummyServer));

            StreamServiceBox.Items.Clear();
            foreach (StreamService ss in _streamServiceList)
            {
                StreamServiceBox.Items.Add(ss.Name);
            }
        }

        /// <summary>
        /// Shows the verification state of the active profile in verifyLabel and enables the Verify
        /// button in every case except a URL containing "youtube".
        /// </summary>
        private void UpdateVerifyLabel()
        {
            // The match ignores case because the URL is lowered first, so a URL with "YouTube" in
            // any spelling disables verification.
            if (_url.ToLower().IndexOf("youtube") != -1)
            {
                verifyLabel.ForeColor = Color.LimeGreen;
                verifyLabel.Text = "Youtube service, can not verify.";
                VerifyButton.Enabled = false;
                return;
            }
            // An invalid stream key takes priority over the stored Verified flag when choosing the
            // message.
            if (!_validStreamKey)
            {
                verifyLabel.ForeColor = Color.FromArgb(147, 23, 23);
                verifyLabel.Text = "Stream key contains invalid characters.";
            }
            else
            {
                if (_serviceProfileList[_activeServiceProfileIndex].Verified)
                {
                    verifyLabel.ForeColor = Color.LimeGreen;
                    verifyLabel.Text = "Service is verified.";
                }
                else
                {
                    verifyLabel.ForeColor = Color.FromArgb(147, 23, 23);
                    verifyLabel.Text = "Service is not verified. " + _verifyExtraFailInfo;
                }
            }
            VerifyButton.Enabled = true;
        }

        /// <summary>
        /// Called after any field that forms the URL changes; rebuilds _url from the active profile
        /// and sets its Verified flag.
        /// </summary>
        private void UrlChanged()
        {
            // While a profile is being loaded the index is -1, so no flag is changed until loading
            // ends.
            if (_activeServiceProfileIndex < 0)
            {
                return;
            }
            _url = StreamService.BuildUrl(_serviceProfileList[_activeServiceProfileIndex]);
            // Editing a field and then putting it back gives the same URL as the last verified
            // one, so the profile counts as verified again; an empty URL never does.
            if (_lastVerifiedUrl == _url && _url != "")
            {
                _serviceProfileList[_activeServiceProfileIndex].Verified = true;
                UpdateVerifyLabel();
                return;
            }
            _serviceProfileList[_activeServiceProfileIndex].Verified = false;
            UpdateVerifyLabel();
        }

        /// <summary>
        /// Lets other code add a profile through the same path as the New button.
        /// </summary>
        internal void SessionAddNewProfile()
        {
            NewServiceButton.PerformClick();
        }

        /// <summary>
        /// Adds a profile and its combo box item together to keep the two lists paired, then
        /// selects it; the selection handler fills the new profile's null fields with defaults.
        /// </summary>
        private void NewServiceButton_Click(object sender, EventArgs e)
        {
            _serviceProfileList.Add(new ServiceProfile());
            // The number is the item count before adding, so with two profiles the new one is
            // named "New Service Profile 2".
            ServiceProfileBox.Items.Add(new CheckItem("New Service Profile " + ServiceProfileBox.Items.Count, false));
            ServiceProfileBox.SelectedIndex = ServiceProfileBox.Items.Count - 1;
        }

        private void DeleteServiceButton_Click(object sender, EventArgs e)
        {
            // Returns without asking unless the combo box's current text is found among its items.
            if (!ServiceProfileBox.Items.Contains(ServiceProfileBox.Text))
            {
                return;
            }

            DialogBox _dialogBox = new DialogBox("Delete Profile?", "Do you really wish to delete \"" + ServiceProfileBox.Text + "\" ?", MessageBoxButtons.YesNo, false, false, 0);
            _dialogBox.ShowDialog(Global.Main);

            if (_dialogBox.DialogResult != DialogResult.Yes)
            {
                return;
            }
            // The same index is removed from the combo box and from the profile list so the
            // pairing stays intact.
            int _index = ServiceProfileBox.SelectedIndex;
            ServiceProfileBox.Items.RemoveAt(_index);

            _serviceProfileList.RemoveAt(_index);

            // Deleting the last remaining profile replaces it with a new empty one, so at least
            // one profile always exists.
            if (ServiceProfileBox.Items.Count == 0)
            {
                _serviceProfileList.Add(new ServiceProfile());
                ServiceProfileBox.Items.Add(new CheckItem("New Service Profile", false));
                ServiceProfileBox.SelectedIndex = 0;
            }
            else
            {
                // Selects the profile that was before the deleted one, or the new first one when
                // index 0 was deleted; for example, deleting index 2 of 4 selects index 1.
                ServiceProfileBox.SelectedIndex = _index == 0 ? _index : _index - 1;
            }
        }

        /// <summary>
        /// Copies the selected profile into the controls, giving each null field a default and
        /// storing that default back into the profile.
        /// </summary>
        private void ServiceProfileBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int _index = ServiceProfileBox.SelectedIndex;

            if (_index >= 0)
            {
                // Marks loading in progress so the handlers raised by the control updates below do
                // not write into this or any other profile.
                _activeServiceProfileIndex = -1;

                serviceProfileBotPanel.Enabled = true;
                DeleteServiceButton.Enabled = true;

                if (_serviceProfileList[_index].ProfileName == null)
                {
                    _serviceProfileList[_index].ProfileName = ServiceProfileBox.SelectedItem.ToString();
                }
                else
                {
                    ServiceProfileBox.SelectedItem = _serviceProfileList[_index].ProfileName;
                }
                // A profile with no service gets the first service in the list; setting
                // StreamServiceBox raises its handler, which fills ServerListBox for that service
                // before the server is chosen below.
                if (_serviceProfileList[_index].Service == null)
                {
                    StreamServiceBox.SelectedIndex = 0;
                    _serviceProfileList[_index].Service = StreamServiceBox.SelectedItem.ToString();
                }
                else
                {
                    StreamServiceBox.SelectedItem = _serviceProfileList[_index].Service;
                }

                if (!string.IsNullOrEmpty(_serviceProfileList[_index].Server))
                {
                    // FindString matches from the start of an item's text without regard to case;
                    // a stored server not found in the list is taken as a typed URL and goes into
                    // ServerTextBox, with the list left on its first item.
                    if (ServerListBox.FindString(_serviceProfileList[_index].Server) != -1)
                    {
                        ServerTextBox.Text = "";
                        ServerListBox.SelectedItem = _serviceProfileList[_index].Server;
                    }
                    else
                    {
                        ServerListBox.SelectedIndex = 0;
                        ServerTextBox.Text = _serviceProfileList[_index].Server;
                    }
                }
                else
                {
                    ServerListBox.SelectedIndex = 0;
                    ServerTextBox.Text = "";
                    // The default server is taken from whichever of the list or the text box is
                    // visible for the current service type.
                    _serviceProfileList[_index].Server = ServerListBox.Visible ? ServerListBox.SelectedItem.ToString() : ServerTextBox.Text;
                }

                if (_serviceProfileList[_index].StreamKey == null)
                {
                    StreamKeyBox.Text = "";
                    _serviceProfileList[_index].StreamKey = "";
                }
                else
                {
                    StreamKeyBox.Text = _serviceProfileList[_index].StreamKey;
                }

                if (_serviceProfileList[_index].UserName == null)
                {
                    UserEmailBox.Text = "";
                    _serviceProfileList[_index].UserName = "";
                }
                else
                {
                    UserEmailBox.Text = _serviceProfileList[_index].UserName;
                }

                // The stored number is used directly as an index into the output type items.
                outputTypeComboBox.SelectedIndex = _serviceProfileList[_index].OutputType;

                serviceProfileLabel.Text = ServiceProfileBox.SelectedIndex != -1 ? ServiceProfileBox.Text : "Service Profile";

                // Loading is done, so handlers from here on write into this profile.
                _activeServiceProfileIndex = _index;

                _verifyExtraFailInfo = "";

                UpdateVerifyLabel();

                _url = StreamService.BuildUrl(_serviceProfileList[_index]);

                // A profile stored as verified makes its current URL the last verified one, so
                // later edits that return to it keep the flag.
                if (_serviceProfileList[_index].Verified)
                {
                    _lastVerifiedUrl = _url;
                }
                return;
            }
            // A negative index means nothing is selected, so editing and deleting are disabled.
            serviceProfileBotPanel.Enabled = false;
            DeleteServiceButton.Enabled = false;
        }

        /// <summary>
        /// Each key released in the profile box renames the active profile to the typed text and
        /// puts that text in place of the item at the active index, so the list shows the new name
        /// as it is typed.
        /// </summary>
        private void ServiceProfileBox_KeyUp(object sender, KeyEventArgs e)
        {
            _serviceProfileList[_activeServiceProfileIndex].ProfileName = ServiceProfileBox.Text;
            ServiceProfileBox.Items[_activeServiceProfileIndex] = ServiceProfileBox.Text;
            serviceProfileLabel.Text = ServiceProfileBox.Text;
        }

        /// <summary>
        /// Stores the chosen service in the active profile and, when the service actually changes,
        /// resets the service-specific fields and rebuilds the controls for the new service type.
        /// </summary>
        private void StreamServiceBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_activeServiceProfileIndex >= 0)
            {
                _serviceProfileList[_activeServiceProfileIndex].Service = StreamServiceBox.SelectedItem.ToString();
            }

            // Picking the service already shown keeps the profile's server, key and user name
            // unchanged.
            if (_activeService == _streamServiceList[StreamServiceBox.SelectedIndex])
            {
                return;
            }

            // Skipped while a profile is loading, so a profile's saved fields are not erased when
            // its service is shown for the first time.
            if (_activeServiceProfileIndex != -1)
            {
                _serviceProfileList[_activeServiceProfileIndex].Server = "";
                _serviceProfileList[_activeServiceProfileIndex].StreamKey = "";
                _serviceProfileList[_activeServiceProfileIndex].UserName = "";
                _serviceProfileList[_activeServiceProfileIndex].Password = "";
                _serviceProfileList[_activeServiceProfileIndex].TwitchCode = "";
            }

            // Every control is first reset and hidden; the switch below then shows only the ones
            // the service type uses.
            FMLEButton.Enabled = true;

            UserEmailLabel.Text = "Username:";
            UserEmailLabel.Enabled = true;
            UserEmailLabel.Hide();

            UserEmailBox.Enabled = true;
            UserEmailBox.Text = "";
            UserEmailBox.Hide();

            ServerListBox.Enabled = true;
            ServerListBox.Hide();

            ServerTextBox.Text = "";
            ServerTextBox.Enabled = true;
            ServerTextBox.Hide();

            ServerLabel.Enabled = true;
            ServerLabel.Text = "Server:";
            ServerLabel.Hide();

            StreamKeyBox.Enabled = true;
            StreamKeyBox.Text = "";
            StreamKeyBox.Hide();

            StreamKeyLabel.Enabled = true;
            StreamKeyLabel.Text = "Stream Key:";
            StreamKeyLabel.Hide();

            GetKeyButton.Enabled = false;
            GetKeyButton.Text = "Retrieve Key";
            GetKeyButton.Hide();

            ConnectTwitchButton.Hide();
            StreamInfoLabel.Text = "";
            StreamInfoLabel.Hide();

            // The service is found by name; Instagib.tv, for example, has type Vaughnlive and so
            // shows only the server list and stream key.
            var _serviceIndex = _streamServiceList.FindIndex(service => service.Name.Equals(StreamServiceBox.SelectedItem.ToString()));
            var _serviceType = _streamServiceList[_serviceIndex].Type;

            switch (_serviceType)
            {
                case StreamServiceType.Twitch:
                    ConnectTwitchButton.Show();

                    UserEmailLabel.Text = "Channel Name:";
                    UserEmailLabel.Show();

                    UserEmailBox.Show();

                    ServerListBox.Show();

                    ServerLabel.Show();

                    StreamKeyBox.Show();

                    StreamKeyLabel.Show();

                    StreamInfoLabel.Text = "Enter Stream Key or Auth:";
                    StreamInfoLabel.Show();
                    break;

                case StreamServiceType.Justin:
                case StreamServiceType.Vaughnlive:
                    ServerListBox.Show();

                    ServerLabel.Show();

                    StreamKeyBox.Show();

                    StreamKeyLabel.Show();
                    break;

                case StreamServiceType.Hashd:
                    UserEmailLabel.Text = "Channel Name:";
                    UserEmailLabel.Show();

                    UserEmailBox.Show();

                    ServerListBox.Show();

                    ServerLabel.Show();

                    StreamKeyBox.Show();

                    StreamKeyLabel.Show();
                    break;

                case StreamServiceType.YouTube:
                    FMLEButton.Enabled = true;

                    ServerTextBox.Show();

                    ServerLabel.Show();
                    ServerLabel.Text = "Server URL:";

                    StreamKeyLabel.Show();
                    StreamKeyLabel.Text = "Stream Name/Key:";

                    StreamKeyBox.Show();
                    break;

                case StreamServiceType.Ustream:
                    FMLEButton.Enabled = true;

                    ServerTextBox.Show();

                    ServerLabel.Show();
                    ServerLabel.Text = "RTMP URL:";

                    StreamKeyLabel.Show();

                    StreamKeyBox.Show();
                    break;
                case StreamServiceType.GamersLive:
                    UserEmailLabel.Show();

                    UserEmailBox.Show();

                    ServerListBox.Show();

                    ServerLabel.Show();
                    break;

                case StreamServiceType.Custom:
                    FMLEButton.Enabled = true;

                    ServerTextBox.Show();

                    ServerLabel.Text = "Server URL:";
                    ServerLabel.Show();

                    StreamKeyBox.Show();

                    StreamKeyLabel.Show();
                    break;
            }

            // Server names are added in the same order as the service's Servers list, which
            // ServerListBox_SelectedIndexChanged relies on to map the selected index back to a
            // server.
            ServerListBox.Items.Clear();

            foreach (ServiceServer _server in _streamServiceList[_serviceIndex].Servers)
            {
                ServerListBox.Items.Add(_server.Name);
            }
            // Finding a best server is only offered when there are at least two servers to
            // compare.
            BestServerButton.Enabled = ServerListBox.Items.Count >= 2;
            _activeService = _streamServiceList[StreamServiceBox.SelectedIndex];
        }

        /// <summary>
        /// Stores the chosen server's name, found at the same index in the active service's server
        /// table, in the profile.
        /// </summary>
        private void ServerListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_activeServiceProfileIndex < 0)
            {
                return;
            }
            _serviceProfileList[_activeServiceProfileIndex].Server = _streamServiceList[StreamServiceBox.SelectedIndex].Servers[ServerListBox.SelectedIndex].Name;
            // The URL is rebuilt only once a stream key has been entered.
            if (!string.IsNullOrEmpty(StreamKeyBox.Text))
            {
                UrlChanged();
            }
        }

        /// <summary>
        /// Stores a typed server URL in the profile and rebuilds the URL when the text is not
        /// empty.
        /// </summary>
        private void ServerTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_activeServiceProfileIndex < 0)
            {
                return;
            }
            _serviceProfileList[_activeServiceProfileIndex].Server = ServerTextBox.Text;
            if (!string.IsNullOrEmpty(ServerTextBox.Text))
            {
                UrlChanged();
            }
        }

        /// <summary>
        /// Limits the user name to letters, digits and underscores; text that fails the check is
        /// rewritten and the caret moved back one place, since the rejected character was just
        /// typed.
        /// </summary>
        private void UserEmailBox_TextChanged(object sender, EventArgs e)
        {
            var _alphaNumeric = new Regex(@"^[a-zA-Z0-9_]*$");
            if (!_alphaNumeric.IsMatch(UserEmailBox.Text))
            {
                int prev = Math.Max(UserEmailBox.SelectionStart - 1, 0);
                // For example, typing "-" after "ab" leaves the caret at 3, so the text becomes
                // "ab" with the caret at 2; setting Text raises this handler again for the new
                // text.
                string prevText = Regex.Replace(UserEmailBox.Text, @"[^[a-zA-Z0-9_]*]*", "");
                UserEmailBox.Text = prevText;
                UserEmailBox.SelectionStart = prev;
            }

            if (_activeServiceProfileIndex >= 0)
            {
                _serviceProfileList[_activeServiceProfileIndex].UserName = UserEmailBox.Text;
            }
        }

        private void outputTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_activeServiceProfileIndex < 0)
            {
                return;
            }
            _serviceProfileList[_activeServiceProfileIndex].OutputType = outputTypeComboBox.SelectedIndex;
        }

        /// <summary>
        /// Checks the key against the allowed set (letters, digits and _ . &amp; ? - = /) and
        /// colours the label red on failure, but stores the key in the profile either way.
        /// </summary>
        private void StreamKeyBox_TextChanged(object sender, EventArgs e)
        {
            var validRtmp = new Regex(@"^[a-zA-Z0-9_\.&?\-=/]*$");

            _validStreamKey = validRtmp.IsMatch(StreamKeyBox.Text);
            if (_validStreamKey)
            {
                StreamKeyLabel.ForeColor = Style.ForeColor;
            }
            else
            {
                StreamKeyLabel.ForeColor = Color.FromArgb(147, 23, 23);
            }

            if (_activeServiceProfileIndex >= 0)
            {
                _serviceProfileList[_activeServiceProfileIndex].StreamKey = StreamKeyBox.Text;
            }

            // Unlike the server handlers, this rebuilds the URL on every change, including an
            // empty key, which clears the Verified flag.
            UrlChanged();
        }

        /// <summary>
        /// Runs the Twitch setup: gets a token, fetches the channel's stream key, picks the fastest
        /// server, verifies the URL, then renames the profile after the channel, reporting each
        /// step in a dialog that is disposed at the end.
        /// </summary>
        private async void TwitchAuth()
        {
            var _dialogBox = new DialogBox("Twitch Authorization", "Awaiting Security Code", DialogBox.MessageBoxButtons2.Cancel, false, false, 0);
            try
            {
                string code;

                // A stored Twitch code is reused by handing it to TwitchApi; otherwise a new code
                // is requested.
                if (_serviceProfileList[ServiceProfileBox.SelectedIndex].TwitchCode == null)
                {
                    code = TwitchApi.NewCode;
                }
                else
                {
                    code = _serviceProfileList[ServiceProfileBox.SelectedIndex].TwitchCode;
                    TwitchApi.SecurityCode = code;
                }

                _dialogBox.Show(this);

                if (code != null)
                {
                    _dialogBox.Message = "Awaiting Token.";
                    // The literal "FAIL" is what this code treats as a failed token request;
                    // nothing further happens in that case.
                    string token = await TwitchApi.NewToken();

                    if (token != "FAIL")
                    {
                        _dialogBox.Message = "Retrieving Streamkey.";
                        await TwitchApi.NewChannelInfo();
                        // Setting the text raises StreamKeyBox_TextChanged, which stores the key
                        // in the profile and rebuilds the URL before the workers run.
                        StreamKeyBox.Text = TwitchApi.StreamKey;

                        _dialogBox.Message = "Finding Best Server.";
                        PingCheckThread.RunWorkerAsync();
                        // BackgroundWorkers do not return a task, so completion is awaited by
                        // checking IsBusy every 100 ms; the UI stays responsive meanwhile.
                        while (PingCheckThread.IsBusy)
                        {
                            await Task.Delay(100);
                        }

                        _dialogBox.Message = "Verifying RTMP.";
                        VerifyThread.RunWorkerAsync();
                        while (VerifyThread.IsBusy)
                        {
                            await Task.Delay(100);
                        }

                        _dialogBox.Message = "Twitch Configuration Complete!";

                        // Cancel is checked only after all steps ran, so the key, server and
                        // verification result have already been applied even when the user
                        // cancels.
                        if (_dialogBox.DialogResult == DialogResult.Cancel)
                        {
                            _dialogBox.Message = "Canceled";
                            await Task.Delay(500);
                        }
                        else
                        {
                            string channelName = TwitchApi.ChannelName;
                            UserEmailBox.Text = channelName;
                            ServiceProfileBox.Text = string.Format("Twitch.TV - ({0})", channelName);
                            _serviceProfileList[ServiceProfileBox.SelectedIndex].Service = "Twitch.tv";
                            _serviceProfileList[ServiceProfileBox.SelectedIndex].TwitchCode = code;
                            _serviceProfileList[ServiceProfileBox.SelectedIndex].ProfileName = string.Format("Twitch.TV - ({0})", channelName);
                            _serviceProfileList[ServiceProfileBox.SelectedIndex].UserName = channelName;
                            int _selectedIndex = ServiceProfileBox.SelectedIndex;
                            // The combo box is rebuilt from the profile list to show the new name,
                            // and the old index is selected again, which reloads the profile into
                            // the controls.
                            ServiceProfileBox.Items.Clear();
                            foreach (ServiceProfile _profile in _serviceProfileList)
                            {
                                ServiceProfileBox.Items.Add(new CheckItem(_profile.ProfileName, _profile.Active));
                            }
                            ServiceProfileBox.SelectedIndex = _selectedIndex;
                            await Task.Delay(1500);
                        }
                    }
                }
            }
            finally
            {
                _dialogBox.Dispose();
            }
        }

        private void ConnectTwitchButton_Click(object sender, System.EventArgs e)
        {
            // The Twitch setup runs only while Twitch.tv is the shown service.
            if (_activeService.Name == "Twitch.tv")
            {
                TwitchAuth();
            }
        }
        /// <summary>
        /// Opens the key page of the service's website for the two services that have one; other
        /// services do nothing.
        /// </summary>
        private void GetKeyButton_Click(object sender, EventArgs e)
        {
            if (_activeService.Name == "Justin.tv")
            {
                Url.Open("http://www.justin.tv/broadcast/adv_other");
                return;
            }
            if (_activeService.Name == "Hashd.tv")
            {
                Url.Open("http://hashd.tv/settings/streams");
            }
        }
        /// <summary>
        /// Imports a server URL and stream key from an XML file chosen by the user.
        /// </summary>
        private void FMLEButton_Click(object sender, EventArgs e)
        {
            string fileName;
            var dialog = new OpenFileDialog
            {
                Filter = @"XML files (*.XML)|*.XML|All files (*.*)|*.*",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                Title = @"Select an XML file to import"
            };

            if (dialog.ShowDialog(Global.Main) == DialogResult.OK)
            {
                fileName = dialog.FileName;
            }
            else
            {
                return;
            }
            XDocument _doc;
            try
            {
                _doc = XDocument.Load(fileName);
                string url = "";
                string streamKey = "";
                // When several url or stream elements exist, the loops keep the value of the last
                // one.
                foreach (XElement _element in _doc.Descendants("url"))
                {
                    url = _element.Value;
                }
                foreach (XElement _element in _doc.Descendants("stream"))
                {
                    streamKey = _element.Value;
                }
                // A file without a URL is rejected and leaves the current fields unchanged; a
                // missing stream element only gives an empty key.
                if (url == "")
                {
                    var _error = new DialogBox("Error!", "Could not find url element from file " + fileName, MessageBoxButtons.OK, false, false, 0);
                    _error.ShowDialog(Global.Main);
                    return;
                }
                // Setting these boxes raises their handlers, which store the values in the active
                // profile and rebuild the URL.
                ServerTextBox.Text = url;
                StreamKeyBox.Text = streamKey;
            }
            catch (Exception _e)
            {
                Log.Add("Error!", _e, Log.Type.Error);
                var _error = new DialogBox("Error!", fileName + " is not a valid FMLE XML file", MessageBoxButtons.OK, false, false, 0);
                _error.ShowDialog(Global.Main);
            }
        }

        /// <summary>
        /// Shows a hand cursor while over the image button.
        /// </summary>
        private void ConnectTwitchButton_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void ConnectTwitchButton_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The button is disabled while the worker runs because RunWorkerAsync throws if the worker
        /// is already busy; the completion handler enables it again.
        /// </summary>
        private void BestServerButton_Click(object sender, EventArgs e)
        {
            BestServerButton.Enabled = false;
            PingCheckThread.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread and times TCP connections to port 1935 of each server of the
        /// active service, recording the name of the chosen server in _bestServer.
        /// </summary>
        private void PingCheckThread_DoWork(object sender, DoWorkEventArgs e)
        {
            double finalPingTime = 9999;

            foreach (ServiceServer _server in _activeService.Servers)
            {
                long _totalPingTime = 0;
                long _totalQueries = 0;
                long _minPingTime = 9999;
                long _maxPingTime = 0;

                // Up to 10 attempts per server, stopping early once their total reaches 250 ms, so
                // slow servers are tried fewer times.
                for (int i = 0; i < 10 && _totalPingTime < 250; i++)
                {
                    WaitHandle _waitHandle = null;
                    Stopwatch _stopwatch = new Stopwatch();
                    TcpClient _tcpClient = new TcpClient();
                    string _url = _server.Url.Substring(7, _server.Url.Length - 7).Substring(0, _server.Url.Substring(7, _server.Url.Length - 7).IndexOf("/", StringComparison.Ordinal));
                    try
                    {
                        _stopwatch.Start();
                        IAsyncResult _asyncResult = _tcpClient.BeginConnect(_url, 1935, null, null);
                        _waitHandle = _asyncResult.AsyncWaitHandle;
                        // Each attempt waits at most one second; a timeout or connection error is
                        // only logged, and the elapsed time still counts toward the totals below.
                        if (!_asyncResult.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(1), false))
                        {
                            _tcpClient.Close();
                            throw new TimeoutException();
                        }
                        _tcpClient.EndConnect(_asyncResult);
                    }
                    catch (Exception _exception)
                    {
                        Console.WriteLine(@"Error in Pingcheck Thread for server """ + _server.Name + @""" (" + _url + ")", _exception);
                    }
                    finally
                    {
                        if (_waitHandle != null)
                            _waitHandle.Close();
                    }
                    _stopwatch.Stop();
                    _totalPingTime += _stopwatch.ElapsedMilliseconds;
                    _totalQueries++;
                    if (_stopwatch.ElapsedMilliseconds > _maxPingTime)
                    {
                        _maxPingTime = _stopwatch.ElapsedMilliseconds;
                    }
                    if (_stopwatch.ElapsedMilliseconds < _minPingTime)
                    {
                        _minPingTime = _stopwatch.ElapsedMilliseconds;
                    }
                }
                // The average per attempt and the spread between the slowest and fastest attempt
                // are logged for each server.
                var _pingTime = (double)_totalPingTime / _totalQueries;
                var _plusMinus = _maxPingTime - _minPingTime;
                Console.WriteLine(@"PingCheck: " + _server.Name + @": " + _pingTime + @"ms" + @" (+- " + _plusMinus + @"ms)");
                // A server becomes the choice when its fastest attempt is below the stored value,
                // which is then set to its average; for example a first server with fastest 40 ms
                // and average 50 ms sets the value to 50.
                if (_minPingTime >= finalPingTime)
                    continue;
                finalPingTime = _pingTime;
                _bestServer = _server.Name;
            }
        }

        /// <summary>
        /// Runs on the UI thread after the worker and selects the chosen server by exact name,
        /// which raises ServerListBox_SelectedIndexChanged to store it in the profile.
        /// </summary>
        private void PingCheckThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ServerListBox.SelectedIndex = ServerListBox.FindStringExact(_bestServer);
            BestServerButton.Enabled = true;
        }

        /// <summary>
        /// Locks both panels so the profile and URL cannot change while the worker reads them, and
        /// clears the flag before the run.
        /// </summary>
        private void VerifyButton_Click(object sender, EventArgs e)
        {
            serviceProfileBotPanel.Enabled = false;
            serviceTopPanel.Enabled = false;
            VerifyButton.Enabled = false;
            VerifyButton.Text = "Please Wait...";
            _serviceProfileList[_activeServiceProfileIndex].Verified = false;
            VerifyThread.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread, sets the active profile's Verified flag and the fail reason,
        /// and on success records the URL as the last verified one.
        /// </summary>
        private void VerifyThread_DoWork(object sender, DoWorkEventArgs e)
        {
            _verifyExtraFailInfo = "";
            // Copied into a local so the suffix added below does not change the field.
            string _url = this._url;
            if (!File.Exists(_ffmpegLocation))
            {
                _serviceProfileList[_activeServiceProfileIndex].Verified = false;
                _verifyExtraFailInfo = "Unable to find FFmpeg.";
            }
            else if (_url.StartsWith("/") || _url.StartsWith(":") || _url.StartsWith(".") || _url.IndexOf(":") == 1 || _url.IndexOf("://") == -1)
            {
                _verifyExtraFailInfo = "Invalid server URL.";
            }
            else
            {
                if (_serviceProfileList[_activeServiceProfileIndex].Service == "Twitch.tv" || _serviceProfileList[_activeServiceProfileIndex].Service == "Justin.tv")
                {
                    // The suffix is added only to the FFmpeg target for these two services;
                    // _lastVerifiedUrl below keeps the URL without it.
                    _url = _url + "?bandwidthtest";
                }
                using (Process _process = new Process())
                {
                    _process.StartInfo.FileName = _ffmpegLocation;
                    // Asks FFmpeg for a silent audio source of zero duration as FLV output to the
                    // URL, so connecting is the only real work; quotes are removed from the URL so
                    // it cannot end the quoted argument early.
                    _process.StartInfo.Arguments = "-y -f lavfi -i aevalsrc=0 -vn -t 0 -f flv ";
                    ProcessStartInfo startInfo = _process.StartInfo;
                    startInfo.Arguments = startInfo.Arguments +
                                          "\"" + _url.Replace("\"", "") + " flashver=FMLE/3.0\\20(compatible;\\20FMSc\\201.0)\"";
                    _process.StartInfo.CreateNoWindow = true;
                    _process.StartInfo.UseShellExecute = false;
                    _process.StartInfo.RedirectStandardError = true;
                    _process.StartInfo.Verb = "runas";
                    _process.StartInfo.WorkingDirectory = Settings.WorkLocation;
                    _process.Start();

                    // The watchdog waits 1500 * 1000 * 100 ticks; a tick is 100 ns, so that is 15
                    // seconds, after which a running FFmpeg is killed and the reason set to a
                    // timeout.
                    long _startTime = DateTime.UtcNow.Ticks;
                    Task.Run(async () =>
                    {
                        while (_process != null && !_process.HasExited && DateTime.UtcNow.Ticks < _startTime + 1500 * 1000 * 100)
                        {
                            await Task.Delay(100);
                        }

                        if (_process != null && !_process.HasExited)
                        {
                            _process.Kill();
                            _verifyExtraFailInfo = "Connection timeout.";
                        }
                    });
                    // ReadToEnd blocks until FFmpeg closes its error stream, which happens when it
                    // exits or is killed by the watchdog.
                    string verifyOutput = _process.StandardError.ReadToEnd();

                    Console.WriteLine(verifyOutput);

                    // This prompt in the output is what the code treats as a successful
                    // connection; without it the profile is unverified and the first matching
                    // message below sets the reason.
                    if (verifyOutput.IndexOf("Press [q] to stop, [?] for help") == -1)
                    {
                        _serviceProfileList[_activeServiceProfileIndex].Verified = false;

                        if (verifyOutput.IndexOf("Failed to resolve hostname") != -1)
                        {
                            _verifyExtraFailInfo = "Failed to resolve hostname.";
                        }
                        else if (verifyOutput.IndexOf("Cannot open connection") != -1)
                        {
                            _verifyExtraFailInfo = "Cannot open connection.";
                        }
                        else if (verifyOutput.IndexOf("RTMP_Connect0, failed to connect socket. 10013") != -1)
                        {
                            _verifyExtraFailInfo = "Permission denied (connection blocked).";
                        }
                        else if (verifyOutput.IndexOf("failed to connect socket") != -1)
                        {
                            _verifyExtraFailInfo = "Failed to connect socket.";
                        }
                        else if (verifyOutput.IndexOf("Server error: Authentication Failed") != -1)
                        {
                            _verifyExtraFailInfo = "Invalid stream key.";
                        }
                        else if (verifyOutput.IndexOf("unsupported authentication method") != -1)
                        {
                            _verifyExtraFailInfo = "Unsupported authentication method.";
                        }
                        else if (verifyOutput.IndexOf("Protocol not found") != -1)
                        {
                            _verifyExtraFailInfo = "Unknown protocol.";
                        }
                        else if (verifyOutput.IndexOf("No such file or directory") != -1 || verifyOutput.IndexOf("Permission denied") != -1 || verifyOutput.IndexOf("Invalid argument") != -1 || verifyOutput.IndexOf("At least one output file must be specified") != -1)
                        {
                            _verifyExtraFailInfo = "Invalid server URL.";
                        }
                        else if (verifyOutput.IndexOf("failed to read RTMP packet header") != -1)
                        {
                            _verifyExtraFailInfo = "Invalid stream key.";
                        }
                        else if (verifyOutput.IndexOf("Problem accessing the DNS") != -1)
                        {
                            _verifyExtraFailInfo = "Unknown server address.";
                        }
                        // Returning here skips the success lines after the using block.
                        return;
                    }
                }
                _serviceProfileList[_activeServiceProfileIndex].Verified = true;
                _lastVerifiedUrl = this._url;
            }
        }

        /// <summary>
        /// Runs on the UI thread; refreshes the label from the Verified flag, then replaces the
        /// text with the failure reason when verification did not succeed, and unlocks the panels.
        /// </summary>
        private void VerifyThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            VerifyButton.Text = "Verify";

            UpdateVerifyLabel();

            if (!_serviceProfileList[_activeServiceProfileIndex].Verified)
            {
                verifyLabel.Text = "Service verification failed. " + _verifyExtraFailInfo;
            }

            VerifyButton.Enabled = true;
            serviceTopPanel.Enabled = true;
            serviceProfileBotPanel.Enabled = true;
        }
    }
}
