/*
 * Edits the list of streaming service profiles kept in the shared settings object, and checks a
 * profile's stream address by running ffmpeg against it. Choosing a profile in ServiceProfileBox
 * loads its values into the controls. Edits to the controls are written straight back into that
 * profile, found through _activeServiceProfileIndex, and each change rebuilds _url and compares it
 * with _lastVerifiedUrl to set the Verified flag. Two background workers find the lowest-latency
 * server and run the ffmpeg check. The Twitch authorization flow starts both workers in turn and
 * waits for each to finish.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using FFsplit.API;
using FFsplit.Classes;

namespace FFsplit.ConfigControls
{
    public partial class ServiceConfig : UserControl
    {
        /// <summary>
        /// Resolved once in the constructor: the configured path, or ffmpeg\bin\ffmpeg.exe under
        /// Settings.WorkLocation when none is set.
        /// </summary>
        private readonly string _ffmpegLocation;
        /// <summary>
        /// Same list instance as settingsClass.ServiceProfileList, so every edit made here lands
        /// directly in the settings. Its positions match ServiceProfileBox.Items one to one.
        /// </summary>
        private readonly List<ServiceProfile> _serviceProfileList;
        /// <summary>
        /// Filled once by LoadServices. Its order matches StreamServiceBox.Items, so
        /// StreamServiceBox.SelectedIndex can index it directly.
        /// </summary>
        private readonly List<StreamService> _streamServiceList = new List<StreamService>();
        /// <summary>
        /// The service whose controls are currently laid out. StreamServiceBox_SelectedIndexChanged
        /// rebuilds the layout only when the chosen service differs from this one.
        /// </summary>
        private StreamService _activeService;
        /// <summary>
        /// Index of the profile being edited. It is set to -1 while a profile is being loaded, so
        /// that handlers fired by loading do not write back into any profile.
        /// </summary>
        private int _activeServiceProfileIndex;
        /// <summary>
        /// Set by the ping worker to the name of the fastest server reached. It keeps its previous
        /// value when no server answers.
        /// </summary>
        private string _bestServer;
        private ConfigForm _configForm;
        /// <summary>
        /// The URL from the last successful ffmpeg check. UrlChanged compares the rebuilt URL
        /// against it to decide the Verified flag.
        /// </summary>
        private string _lastVerifiedUrl;
        /// <summary>
        /// The URL built from the active profile by StreamService.BuildUrl. It is read by
        /// UpdateVerifyLabel and by the verify worker.
        /// </summary>
        private string _url = "";
        /// <summary>
        /// Reason text appended to the verify label. It is written by the verify worker and cleared
        /// whenever a profile is loaded.
        /// </summary>
        private string _verifyExtraFailInfo = "";
        /// <summary>
        /// LoadServices has to run before a profile is selected, because selecting one fires
        /// ServiceProfileBox_SelectedIndexChanged, which indexes StreamServiceBox and
        /// ServerListBox.
        /// </summary>
        public ServiceConfig(SettingClass settingsClass, ConfigForm configForm)
        {
            InitializeComponent();
            LoadServices();

            // Puts the free-text server box exactly over the server list. The service layouts show
            // only one of the two, so they share the same spot.
            ServerTextBox.Location = new Point(ServerListBox.Location.X, ServerListBox.Location.Y);

            // With no saved profiles, creates the list on the settings object and adds one default
            // profile, so the combo box and the list both start with exactly one entry.
            if (settingsClass.ServiceProfileList == null)
            {
                //初始化服务配置
                settingsClass.ServiceProfileList = new List<ServiceProfile>();
                _serviceProfileList = settingsClass.ServiceProfileList;
                _serviceProfileList.Add(new ServiceProfile());
                ServiceProfileBox.Items.Add("Default Service Profile");
                // Setting SelectedIndex fires the selection handler, which fills every control
                // from the profile and fills in its null fields.
                ServiceProfileBox.SelectedIndex = 0;
            }
            else
            {
                //加载服务配置
                _serviceProfileList = settingsClass.ServiceProfileList;
                foreach (var c in _serviceProfileList) ServiceProfileBox.Items.Add(c.ProfileName);
                // Reopens the session's primary profile when a session exists, and otherwise the
                // first profile.
                ServiceProfileBox.SelectedIndex = settingsClass.Session != null ? settingsClass.Session.PrimaryServiceProfile : 0;
            }

            _ffmpegLocation = settingsClass.Main == null ? "" : settingsClass.Main.FfmpegLocation;
            // An empty configured path falls back to the bundled ffmpeg location.
            if (_ffmpegLocation.Length == 0)
                _ffmpegLocation = Settings.WorkLocation + "ffmpeg\\bin\\ffmpeg.exe";

            _configForm = configForm;
        }

        public void SelectServiceProfileIndex(int index) => ServiceProfileBox.SelectedIndex = index;

        //加载流媒体服务列表
        private void LoadServices()
        {
            //Basic support
            _streamServiceList.Add(new StreamService("Twitch.tv", StreamServiceType.Twitch, StreamService.TwitchServers));
#pragma warning disable 612
            _streamServiceList.Add(new StreamService("Justin.tv", StreamServiceType.Justin, StreamService.JustinServers));
#pragma warning restore 612
            _streamServiceList.Add(new StreamService("Hashd.tv", StreamServiceType.Hashd, StreamService.HashdServers));
            _streamServiceList.Add(new StreamService("Vaughnlive.tv", StreamServiceType.Vaughnlive,
                StreamService.VaughnLiveServers));
            // This service is registered with the Vaughnlive type, so it gets the Vaughnlive
            // control layout but its own server list.
            _streamServiceList.Add(new StreamService("Instagib.tv", StreamServiceType.Vaughnlive, StreamService.InstagibServers));

            //RTMP Input support
            var tempServerList = new List<ServiceServer> {new ServiceServer("", "")};
            _streamServiceList.Add(new StreamService("Ustream", StreamServiceType.Ustream, tempServerList));
            _streamServiceList.Add(new StreamService("YouTube", StreamServiceType.YouTube, tempServerList));
            _streamServiceList.Add(new StreamService("Custom", StreamServiceType.Custom, tempServerList));

            StreamServiceBox.Items.Clear();
            foreach (var f in _streamServiceList) StreamServiceBox.Items.Add(f.Name);
        }

        //新建服务配置
        private void NewServiceButton_Click(object sender, EventArgs e)
        {
            // The profile and its combo item are appended together, which keeps the list and combo
            // indexes aligned. Selecting the new last item loads it.
            _serviceProfileList.Add(new ServiceProfile());
            // The name takes the item count from before the add. With two existing profiles, the
            // new one is called "New Service Profile 2".
            ServiceProfileBox.Items.Add("New Service Profile " + ServiceProfileBox.Items.Count);
            ServiceProfileBox.SelectedIndex = ServiceProfileBox.Items.Count - 1;
        }

        /// <summary>
        /// Clicks the New button in code, so sessions can add a profile through the same path as
        /// the user.
        /// </summary>
        internal void SessionAddNewProfile() => NewServiceButton.PerformClick();

        //删除服务
        private void DeleteServiceButton_Click(object sender, EventArgs e)
        {
            // Does nothing when the combo text is not the name of an existing profile, for example
            // while a new name is still being typed.
            if (!ServiceProfileBox.Items.Contains(ServiceProfileBox.Text)) return;

            //Are you Sure prompt
            var mbox = new DialogBox("Delete Profile?",
                $"Do you really wish to delete \"{ServiceProfileBox.Text}\" ?",
                MessageBoxButtons.YesNo,
                false,
                false);
            mbox.ShowDialog(Global.Main);

            // Any answer other than Yes keeps the profile.
            if (mbox.DialogResult != DialogResult.Yes) return;

            var temp = ServiceProfileBox.SelectedIndex;
            // Removes the item at the same index from the combo box and from the list, so the two
            // stay aligned.
            ServiceProfileBox.Items.RemoveAt(temp);
            _serviceProfileList.RemoveAt(temp);

            // Deleting the last profile creates a fresh empty one straight away, so there is
            // always a profile to edit.
            if (ServiceProfileBox.Items.Count == 0)
            {
                _serviceProfileList.Add(new ServiceProfile());
                ServiceProfileBox.Items.Add("New Service Profile");
                ServiceProfileBox.SelectedIndex = 0;
                return;
            }
            // Selects the previous profile, or the new first one when index 0 was deleted. For
            // example, deleting index 3 selects 2, and deleting index 0 selects the profile that
            // moved into 0.
            ServiceProfileBox.SelectedIndex = (temp == 0) ? temp : temp - 1;
        }

        //显示选中配置
        private void ServiceProfileBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative index, meaning nothing is selected, takes the else branch and disables
            // the editing panel.
            var tempIndex = ServiceProfileBox.SelectedIndex;
            if (tempIndex >= 0)
            {
                //Stops StreamService dropdown from saving changes prematurely
                _activeServiceProfileIndex = -1;

                //Update controls with saved settings
                serviceProfileBotPanel.Enabled = DeleteServiceButton.Enabled = true;
                // A profile without a name takes its combo text. Otherwise the stored name is
                // re-selected in the combo box.
                if (_serviceProfileList[tempIndex].ProfileName == null)
                    _serviceProfileList[tempIndex].ProfileName = ServiceProfileBox.SelectedItem.ToString();
                else ServiceProfileBox.SelectedItem = _serviceProfileList[tempIndex].ProfileName;

                // A profile without a service gets the first service in the list, and that choice
                // is saved at once.
                if (_serviceProfileList[tempIndex].Service == null)
                {
                    StreamServiceBox.SelectedIndex = 0;
                    _serviceProfileList[tempIndex].Service = StreamServiceBox.SelectedItem.ToString();
                }
                else StreamServiceBox.SelectedItem = _serviceProfileList[tempIndex].Service;

                if (!string.IsNullOrEmpty(_serviceProfileList[tempIndex].Server))
                {
                    //see if custom server is in list and select it
                    if (ServerListBox.FindString(_serviceProfileList[tempIndex].Server) != -1)
                    {
                        ServerTextBox.Text = "";
                        ServerListBox.SelectedItem = _serviceProfileList[tempIndex].Server;
                    }
                    else
                    {
                        ServerListBox.SelectedIndex = 0;
                        ServerTextBox.Text = _serviceProfileList[tempIndex].Server;
                    }
                }
                else
                {
                    // With no server stored, the profile takes whatever the visible server control
                    // now shows.
                    ServerListBox.SelectedIndex = 0;
                    ServerTextBox.Text = "";
                    _serviceProfileList[tempIndex].Server = (ServerListBox.Visible) ? ServerListBox.SelectedItem.ToString() : ServerTextBox.Text;
                }

                // A null stream key or user name is replaced with "" in the profile within the
                // same expression, before the box is filled.
                StreamKeyBox.Text = _serviceProfileList[tempIndex].StreamKey == null ? _serviceProfileList[tempIndex].StreamKey = "" : _serviceProfileList[tempIndex].StreamKey;
                UserEmailBox.Text = _serviceProfileList[tempIndex].UserName == null ? _serviceProfileList[tempIndex].UserName = "" : _serviceProfileList[tempIndex].UserName;

                // The stored OutputType is used directly as the index into the three output
                // choices.
                outputTypeComboBox.SelectedIndex = _serviceProfileList[tempIndex].OutputType;

                serviceProfileLabel.Text = ServiceProfileBox.SelectedIndex != -1 ? ServiceProfileBox.Text : "Service Profile";
                // Edits are re-enabled only after every control has been filled, so that the
                // handlers fired above did not overwrite the profile being loaded.
                _activeServiceProfileIndex = tempIndex;

                //If url has changed compared to what was saved, show verify needed and reset _lastValidUrl
                _verifyExtraFailInfo = "";
                UpdateVerifyLabel();

                // Rebuilds the URL for this profile. When the profile is already marked Verified,
                // that URL becomes the baseline, so later edits that restore it count as verified
                // again.
                _url = StreamService.BuildUrl(_serviceProfileList[tempIndex]);
                if (_serviceProfileList[tempIndex].Verified) _lastVerifiedUrl = _url;
            }
            else
            {
                //Hide controls and force user to select a profile or add a new one.
                serviceProfileBotPanel.Enabled = DeleteServiceButton.Enabled = false;
            }
        }

        //保存配置
        private void ServiceProfileBox_KeyUp(object sender, KeyEventArgs e)
        {
            //Update profile being edited
            _serviceProfileList[_activeServiceProfileIndex].ProfileName = ServiceProfileBox.Text;
            // Typing into the combo box renames the active profile in place, both in the list and
            // in the combo item.
            ServiceProfileBox.Items[_activeServiceProfileIndex] = ServiceProfileBox.Text;
            serviceProfileLabel.Text = ServiceProfileBox.Text;
        }

        #region Active service controls

        //切换流媒体服务
        private void StreamServiceBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Save StreamService selection to profile
            if (_activeServiceProfileIndex >= 0) _serviceProfileList[_activeServiceProfileIndex].Service = StreamServiceBox.SelectedItem.ToString();

            //If service has changed, clear service settings and hide controls
            if (_activeService != _streamServiceList[StreamServiceBox.SelectedIndex])
            {
                // A real change of service by the user wipes the profile's connection fields,
                // because they belong to the old service.
                if (_activeServiceProfileIndex != -1)
                {
                    _serviceProfileList[_activeServiceProfileIndex].Server = "";
                    _serviceProfileList[_activeServiceProfileIndex].StreamKey = "";
                    _serviceProfileList[_activeServiceProfileIndex].UserName = "";
                    _serviceProfileList[_activeServiceProfileIndex].Password = "";
                    _serviceProfileList[_activeServiceProfileIndex].TwitchCode = "";
                }

                //Hide all controls and revert/init their properties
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

                // Looks the service up by its display name. It is then used both to pick the
                // control layout and to fill the server list.
                var serverIndex = _streamServiceList.FindIndex(service => service.Name.Equals(StreamServiceBox.SelectedItem));

                var service = _streamServiceList[serverIndex].Type;

                switch (service)
                {
                    case StreamServiceType.Twitch:
                        //Show controls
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
                        //Show controls
                        ServerListBox.Show();
                        ServerLabel.Show();

                        StreamKeyBox.Show();
                        StreamKeyLabel.Show();
                        break;
                    case StreamServiceType.Hashd:
                        //Show controls
                        UserEmailLabel.Text = "Channel Name:";
                        UserEmailLabel.Show();
                        UserEmailBox.Show();

                        ServerListBox.Show();
                        ServerLabel.Show();

                        StreamKeyBox.Show();
                        StreamKeyLabel.Show();
                        break;
                    // Services with a free-text server show ServerTextBox instead of
                    // ServerListBox.
                    case StreamServiceType.YouTube:
                        FMLEButton.Enabled = true;

                        //Show controls
                        ServerTextBox.Show();
                        ServerLabel.Show();
                        ServerLabel.Text = "Server URL:";

                        StreamKeyLabel.Show();
                        StreamKeyLabel.Text = "Stream Name/Key:";
                        StreamKeyBox.Show();
                        break;
                    case StreamServiceType.Ustream:
                        FMLEButton.Enabled = true;

                        //Show controls
                        ServerTextBox.Show();
                        ServerLabel.Show();
                        ServerLabel.Text = "RTMP URL:";

                        StreamKeyLabel.Show();
                        StreamKeyBox.Show();
                        break;
                    case StreamServiceType.GamersLive:
                        //Show controls
                        UserEmailLabel.Show();
                        UserEmailBox.Show();

                        ServerListBox.Show();
                        ServerLabel.Show();
                        break;
                    case StreamServiceType.Custom:
                        FMLEButton.Enabled = true;

                        //Show controls
                        ServerTextBox.Show();
                        ServerLabel.Text = "Server URL:";
                        ServerLabel.Show();

                        StreamKeyBox.Show();
                        StreamKeyLabel.Show();
                        break;
                }

                //Load server fqdns to ServerListBox
                ServerListBox.Items.Clear();
                // ServerListBox items are added in the same order as the service's Urls, so a list
                // index also indexes Urls.
                foreach (var s in _streamServiceList[serverIndex].Urls) ServerListBox.Items.Add(s.Name);

                //Enable pingcheck if there is more than one server
                BestServerButton.Enabled = ServerListBox.Items.Count >= 2;

                // Recording the service means that re-selecting the same service later skips this
                // whole reset.
                _activeService = _streamServiceList[StreamServiceBox.SelectedIndex];
            }
        }

        #endregion

        //保存服务器
        private void ServerListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while a profile loads, or when the server list is empty.
            if (_activeServiceProfileIndex < 0 || ServerListBox.SelectedIndex < 0) return;
            // Saves the display name of the server, not its URL. The index match with Urls set up
            // in StreamServiceBox_SelectedIndexChanged is what makes this lookup valid.
            _serviceProfileList[_activeServiceProfileIndex].Server = _streamServiceList[StreamServiceBox.SelectedIndex].Urls[ServerListBox.SelectedIndex].Name;
            // Recomputes verification only once a stream key exists.
            if (!string.IsNullOrEmpty(StreamKeyBox.Text)) UrlChanged();
        }

        //变更检查
        private void UrlChanged()
        {
            // Nothing to recompute while a profile is loading.
            if (_activeServiceProfileIndex < 0) return;

            _url = StreamService.BuildUrl(_serviceProfileList[_activeServiceProfileIndex]);

            // The profile counts as verified only if the rebuilt URL is non-empty and equals the
            // last verified URL. Any edit that changes the URL clears the flag, and changing it
            // back restores the flag.
            if (_lastVerifiedUrl == _url && _url != "") _serviceProfileList[_activeServiceProfileIndex].Verified = true;
            else _serviceProfileList[_activeServiceProfileIndex].Verified = false;

            UpdateVerifyLabel();
        }

        //更新验证状态
        private void UpdateVerifyLabel()
        {
            //YouTube cannot be verified
            if (_url.ToLower().IndexOf("youtube") != -1)
            {
                verifyLabel.ForeColor = Color.LimeGreen;
                verifyLabel.Text = "Youtube service, can not verify.";
                VerifyButton.Enabled = false;
            }
            else
            {
                // Reads the profile at _activeServiceProfileIndex, so it needs a valid,
                // non-negative index.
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
                VerifyButton.Enabled = true;
            }
        }

        //编辑服务器
        private void ServerTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_activeServiceProfileIndex < 0) return;
            // Whatever is typed is stored as the server. Verification is recomputed only for
            // non-empty text.
            _serviceProfileList[_activeServiceProfileIndex].Server = ServerTextBox.Text;
            if (!string.IsNullOrEmpty(ServerTextBox.Text)) UrlChanged();
        }

        //编辑用户名
        private void UserEmailBox_TextChanged(object sender, EventArgs e)
        {
            // User names may contain only ASCII letters, digits and underscores.
            var regex = new Regex(@"^[a-zA-Z0-9_]*$");

            if (!regex.IsMatch(UserEmailBox.Text))
            {
                // After the text is replaced, the caret is put back one place left of where it
                // was, so the caret stays at the point of the rejected character.
                var tempPos = Math.Max(UserEmailBox.SelectionStart - 1, 0);
                var tempText = Regex.Replace(UserEmailBox.Text, @"[^[a-zA-Z0-9_]*]*", "");
                // Assigning Text fires this handler again, and that second pass saves the cleaned
                // name.
                UserEmailBox.Text = tempText;
                UserEmailBox.SelectionStart = tempPos;
            }

            if (_activeServiceProfileIndex >= 0) _serviceProfileList[_activeServiceProfileIndex].UserName = UserEmailBox.Text;
        }

        //更改输出类型
        private void outputTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_activeServiceProfileIndex < 0) return;
            // Index 0, 1 or 2, in the order "Video and Audio", "Video Only", "Audio Only".
            _serviceProfileList[_activeServiceProfileIndex].OutputType =
                outputTypeComboBox.SelectedIndex;
        }

        //编辑串流密钥
        private void StreamKeyBox_TextChanged(object sender, EventArgs e)
        {
            var urlReset = false;

            //Allow: alphanumeric, _, -, =, /
            var regex = new Regex(@"^[a-zA-Z0-9_\-=/]*$");
            if (regex.IsMatch(StreamKeyBox.Text))
            {
                // Only text that passes the check triggers UrlChanged. A rejected character is
                // stripped, and the reassignment fires this handler again, which then saves the
                // key and rechecks the URL.
                urlReset = true;
            }
            else
            {
                // The caret is moved back one place after the invalid character is removed, never
                // below 0.
                var tempPos = Math.Max(StreamKeyBox.SelectionStart - 1, 0);
                var tempText = Regex.Replace(StreamKeyBox.Text, @"[^[a-zA-Z0-9_\-=/]*]*", "");
                StreamKeyBox.Text = tempText;
                StreamKeyBox.SelectionStart = tempPos;
            }

            if (_activeServiceProfileIndex >= 0) _serviceProfileList[_activeServiceProfileIndex].StreamKey = StreamKeyBox.Text;
            if (urlReset) UrlChanged();
        }

        #region Twitch Auth procedure

        //Connect with Twitch Button
        private async void TwitchAuth()
        {
            //show DialogBox with 'Cancel' button
            var cancelPrompt = new DialogBox("Twitch Authorization", "Awaiting Security Code", DialogBox.MessageBoxButtons2.Cancel, false, false);
            string code;

            // A profile with no stored code asks TwitchApi for a new one. A stored code is handed
            // back to TwitchApi as its security code.
            if (_serviceProfileList[ServiceProfileBox.SelectedIndex].TwitchCode == null)
            {
                code = TwitchApi.NewCode;
            }
            else
            {
                code = _serviceProfileList[ServiceProfileBox.SelectedIndex].TwitchCode;
                TwitchApi.SecurityCode = code;
            }
            // The dialog is modeless, so the steps below keep running. A press of Cancel is
            // checked only after every step has finished.
            cancelPrompt.Show(this);

            if (code != null)
            {
                //Update Message
                cancelPrompt.Message = "Awaiting Token.";

                //Generate new token
                var token = await TwitchApi.NewToken();

                // "FAIL" is the value that marks a failed token request. In that case the dialog
                // simply closes.
                if (token != "FAIL")
                {
                    //Retrieve stream key from Twitch servers
                    cancelPrompt.Message = "Retrieving Streamkey.";

                    await TwitchApi.NewChannelInfo();
                    // Setting the key fires StreamKeyBox_TextChanged, which saves the key and
                    // rebuilds _url before the workers run.
                    StreamKeyBox.Text = TwitchApi.StreamKey;

                    cancelPrompt.Message = "Finding Best Server.";

                    //Run pingcheck
                    PingCheckThread.RunWorkerAsync();
                    while (PingCheckThread.IsBusy) await Task.Delay(100);

                    cancelPrompt.Message = "Verifying RTMP.";

                    //Run verifyurl
                    VerifyThread.RunWorkerAsync();
                    while (VerifyThread.IsBusy) await Task.Delay(100);

                    cancelPrompt.Message = "Twitch Configuration Complete!";

                    // The verification and server results are already stored in the profile by
                    // this point. Cancel only skips the renaming below.
                    if (cancelPrompt.DialogResult == DialogResult.Cancel)
                    {
                        cancelPrompt.Message = string.Format("Canceled");
                        await Task.Delay(500);
                    }
                    else
                    {
                        var loggedInAs = TwitchApi.ChannelName;

                        //Update user box and profile
                        UserEmailBox.Text = loggedInAs;
                        ServiceProfileBox.Text = string.Format("Twitch.TV - ({0})", loggedInAs);
                        _serviceProfileList[ServiceProfileBox.SelectedIndex].Service = "Twitch.tv";
                        _serviceProfileList[ServiceProfileBox.SelectedIndex].TwitchCode = code;
                        _serviceProfileList[ServiceProfileBox.SelectedIndex].ProfileName = string.Format("Twitch.TV - ({0})", loggedInAs);
                        _serviceProfileList[ServiceProfileBox.SelectedIndex].UserName = loggedInAs;

                        //Update Selection box
                        int selectedIndex = ServiceProfileBox.SelectedIndex;
                        // Rebuilds every combo item from the profile names so the new name
                        // appears, then re-selects the profile, which reloads its controls.
                        ServiceProfileBox.Items.Clear();
                        foreach (var c in _serviceProfileList) ServiceProfileBox.Items.Add(c.ProfileName);
                        ServiceProfileBox.SelectedIndex = selectedIndex;
                        await Task.Delay(1500);
                    }
                }
            }
            cancelPrompt.Dispose();
        }

        //Connect With Twitch Button
        private void ConnectTwitchButton_Click(object sender, EventArgs e)
        {
            // The button acts only when the active service is the one registered as "Twitch.tv".
            if (_activeService.Name == "Twitch.tv") TwitchAuth();
        }

        #endregion

        //服务器链接
        private void GetKeyButton_Click(object sender, EventArgs e)
        {
            // Opens a key page only for the two services checked here. Any other service does
            // nothing.
            if (_activeService.Name == "Justin.tv") Url.Open("http://www.justin.tv/broadcast/adv_other");
            else if (_activeService.Name == "Hashd.tv") Url.Open("http://hashd.tv/settings/streams");
        }

        //导入FMLEXML
        private void FMLEButton_Click(object sender, EventArgs e)
        {
            string filePath;
            //Prompt user for location
            var dlg = new OpenFileDialog
            {
                Filter = @"XML files (*.XML)|*.XML|All files (*.*)|*.*",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                Title = @"Select an XML file to import"
            };

            if (dlg.ShowDialog(Global.Main) == DialogResult.OK) filePath = dlg.FileName;
            else return;

            //Import XML file
            try
            {
                XDocument doc;
                // DTDs are ignored and no resolver is set, so external references in the file are
                // not fetched while it is parsed.
                using (var reader = XmlReader.Create(filePath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                    doc = XDocument.Load(reader);
                var url = "";
                var key = "";

                // When a tag appears more than once, the last url and the last stream element win.
                foreach (var element in doc.Descendants("url")) url = element.Value;
                foreach (var element in doc.Descendants("stream")) key = element.Value;

                if (url == "")
                {
                    var errorbox = new DialogBox("Error!", @"Could not find url element from file " + filePath, MessageBoxButtons.OK, false, false);
                    errorbox.ShowDialog(Global.Main);
                }
                else
                {
                    // Filling the boxes fires their TextChanged handlers, which save the server
                    // and key and recheck verification. The key is filtered like typed input.
                    ServerTextBox.Text = url;
                    StreamKeyBox.Text = key;
                }
            }

            catch
            {
                // Any failure while reading or parsing the file is reported as an invalid FMLE
                // file.
                var errorbox = new DialogBox("Error!", filePath + " is not a valid FMLE XML file", MessageBoxButtons.OK, false, false);
                errorbox.ShowDialog(Global.Main);
            }
        }

        #region DialogBox Button Hover Events

        private void ConnectTwitchButton_MouseEnter(object sender, EventArgs e) => Cursor = Cursors.Hand;

        private void ConnectTwitchButton_MouseLeave(object sender, EventArgs e) => Cursor = Cursors.Default;

        #endregion

        //查找最佳服务器
        private void BestServerButton_Click(object sender, EventArgs e)
        {
            // Disabled here and re-enabled by the completion handler, so only one ping run happens
            // at a time.
            BestServerButton.Enabled = false;
            PingCheckThread.RunWorkerAsync();
        }

        //检查服务器指标
        private void PingCheckThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only servers that connect in under 1000 ms can win. Each later server must beat the
            // fastest time so far.
            var delayLowest = 1000L;
            foreach (var s in _activeService.Urls)
            {
                WaitHandle connectTimeoutHandle = null;
                var timeMeasure = new Stopwatch();
                var client = new TcpClient();
                try
                {
                    var host = s.Url.Substring(7, s.Url.Length - 7).Substring(0, s.Url.Substring(7, s.Url.Length - 7).IndexOf("/", StringComparison.Ordinal));

                    timeMeasure.Start();

                    // Times a plain TCP connect to port 1935, the standard RTMP port, and gives up
                    // after one second.
                    var connectTask = client.BeginConnect(host, 1935, null, null);
                    connectTimeoutHandle = connectTask.AsyncWaitHandle;
                    if (!connectTask.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(1), false))
                    {
                        client.Close();
                        throw new TimeoutException();
                    }
                    client.EndConnect(connectTask);
                }
                catch (Exception ex)
                {
                    Log.Add($"Error in Pingcheck Thread\n{ex}", Log.Type.Error);
                    // A server that fails or times out is left out of the comparison.
                    continue;
                }
                finally
                {
                    connectTimeoutHandle?.Close();
                }

                // The stopwatch is read only after a successful connect, so the time measured is
                // connect latency.
                timeMeasure.Stop();
                if (timeMeasure.ElapsedMilliseconds < delayLowest)
                {
                    delayLowest = timeMeasure.ElapsedMilliseconds;
                    _bestServer = s.Name;
                }
            }
        }

        //Pingcheck完成时
        private void PingCheckThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Selecting the best server fires ServerListBox_SelectedIndexChanged, which saves it
            // to the profile.
            ServerListBox.SelectedIndex = ServerListBox.FindStringExact(_bestServer);
            BestServerButton.Enabled = true;
        }

        //点击验证时
        private void VerifyButton_Click(object sender, EventArgs e)
        {
            // Locks both panels while the worker reads and writes the shared fields.
            serviceProfileBotPanel.Enabled = false;
            serviceTopPanel.Enabled = false;
            VerifyButton.Enabled = false;
            VerifyButton.Text = "Please Wait...";
            _serviceProfileList[_activeServiceProfileIndex].Verified = false;
            VerifyThread.RunWorkerAsync();
        }

        //验证ffmpeg 是否有效
        private void VerifyThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread and reports its outcome through the profile's Verified flag
            // and _verifyExtraFailInfo. The completion handler shows both.
            _verifyExtraFailInfo = "";

            //Check if ffmpeg exists
            if (!File.Exists(_ffmpegLocation))
            {
                _serviceProfileList[_activeServiceProfileIndex].Verified = false;
                _verifyExtraFailInfo = "Unable to find FFmpeg.";
                return;
            }

            //Make sure has no funny characters in front of url
            if (_url.StartsWith("/") || _url.StartsWith(":") || _url.StartsWith(".") || _url.IndexOf(":") == 1 || _url.IndexOf("://") == -1 || _url.IndexOf("\"") != -1)
            {
                _verifyExtraFailInfo = "Invalid server URL.";
                return;
            }

            //if fmle or justin, work in url bandwidth test
            if (_serviceProfileList[_activeServiceProfileIndex].Service == "Twitch.tv" || _serviceProfileList[_activeServiceProfileIndex].Service == "Justin.tv")
                _url = _url + "?bandwidthtest";

            //Run ffmpeg with arguments
            using (var p = new Process())
            {
                p.StartInfo.FileName = _ffmpegLocation;
                // Encodes a silent generated audio source with no video and zero duration into FLV
                // and sends it to the URL. This checks the connection without streaming real
                // content.
                p.StartInfo.Arguments = "-y -f lavfi -i aevalsrc=0 -vn -t 0 -f flv ";
                p.StartInfo.Arguments = p.StartInfo.Arguments + "\"" + _url
                    + " flashver=FMLE/3.0\\20(compatible;\\20FMSc\\201.0)\"";
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.Verb = "runas";
                p.StartInfo.WorkingDirectory = Settings.WorkLocation;
                p.Start();

                // Times out after 150,000,000 ticks. At 100 ns per tick that is 15 seconds from
                // start.
                var startTime = DateTime.UtcNow.Ticks;

                // Checks every 100 ms. Killing a process that runs too long closes its error
                // stream, so the blocking ReadToEnd below returns.
                async Task Watch()
                {
                    while (true)
                    {
                        await Task.Delay(100);
                        if (p == null || p.HasExited) break;
                        if (DateTime.UtcNow.Ticks >= startTime + 150000000)
                        {
                            p.Kill();
                            _verifyExtraFailInfo = "Connection timeout.";
                            break;
                        }
                    }
                }

                Task.Run(() => Watch());

                //Print ffmpeg output to errorString
                var errorString = p.StandardError.ReadToEnd();
                Console.WriteLine(errorString);
                //If found, connection success
                if (errorString.IndexOf("Press [q] to stop, [?] for help", StringComparison.Ordinal) != -1)
                {
                    _serviceProfileList[_activeServiceProfileIndex].Verified = true;
                    _lastVerifiedUrl = _url;
                }
                else
                {
                    _serviceProfileList[_activeServiceProfileIndex].Verified = false;
                    // Checks known ffmpeg error texts in order and uses the first match as the
                    // reason. When none match, the reason stays empty.
                    if (errorString.IndexOf(@"Failed to resolve hostname") != -1) _verifyExtraFailInfo = "Failed to resolve hostname.";
                    else if (errorString.IndexOf(@"Cannot open connection") != -1) _verifyExtraFailInfo = "Cannot open connection.";
                    else if (errorString.IndexOf(@"failed to connect socket") != -1) _verifyExtraFailInfo = "Failed to connect socket.";
                    else if (errorString.IndexOf(@"Server error: Authentication Failed") != -1) _verifyExtraFailInfo = "Invalid stream key.";
                    else if (errorString.IndexOf(@"unsupported authentication method") != -1) _verifyExtraFailInfo = "Unsupported authentication method.";
                    else if (errorString.IndexOf(@"Protocol not found") != -1) _verifyExtraFailInfo = "Unknown protocol.";
                    else if (errorString.IndexOf(@"No such file or directory") != -1 || errorString.IndexOf("Permission denied") != -1 || errorString.IndexOf("Invalid argument") != -1 || errorString.IndexOf("At least one output file must be specified") != -1) _verifyExtraFailInfo = "Invalid server URL.";
                    else if (errorString.IndexOf(@"failed to read RTMP packet header") != -1) _verifyExtraFailInfo = "Invalid stream key.";
                    else if (errorString.IndexOf(@"Problem accessing the DNS") != -1) _verifyExtraFailInfo = "Unknown server address.";
                }
            }
        }

        //验证完成时的动作
        private void VerifyThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            VerifyButton.Text = "Verify";
            // Shows the verified or not-verified state first, then replaces the text with a
            // failure message and its reason when verification did not pass.
            UpdateVerifyLabel();

            //if failed to verify notify user with reason
            if (!_serviceProfileList[_activeServiceProfileIndex].Verified) verifyLabel.Text = "Service verification failed. " + _verifyExtraFailInfo;

            VerifyButton.Enabled = true;
            serviceTopPanel.Enabled = true;
            // Unlocks the panels that VerifyButton_Click disabled.
            serviceProfileBotPanel.Enabled = true;
        }
    }
}
