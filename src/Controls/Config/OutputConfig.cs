/*
 * Edits the settings object's list of output profiles. One combo picks a profile, a type combo
 * picks its service, and a tab-less page control shows that service's fields, all bound to the
 * chosen profile. Code that adds, removes, replaces or rewrites a profile follows up with
 * ClearDatabindings then AddDatabindings. These unbind every control and bind it again to
 * OutputProfileBox.SelectedItem, and _selectedProfile records which profile is bound. Two
 * background workers do the network work: one times TCP connects to each server of the profile's
 * service and keeps the fastest, the other runs FFmpeg against _url and turns its error output
 * into a short message. The Twitch login chains OAuth, both workers and a rewrite of the bound
 * profile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using FFsplit.API;
using FFsplit.Core;
using FFsplit.Forms;
using FFsplit.Utilities;

// ReSharper disable UseObjectOrCollectionInitializer

namespace FFsplit.Controls.Config {
    /// <summary>
    /// The list read from settingsClass.ServiceProfileList is kept and used as the binding source,
    /// so New and Delete add to and remove from that list object.
    /// </summary>
    public class OutputConfig : UserControl {
        /// <summary>
        /// Set once in the constructor. VerifyThread_DoWork checks that a file exists at this path
        /// before it starts FFmpeg, and fails with "Unable to find FFmpeg." otherwise.
        /// </summary>
        private readonly string _ffmpegLocation;
        private readonly List<ServiceProfile> _serviceProfileList;
        private readonly List<StreamService> _streamServiceList = new List<StreamService>();
        /// <summary>
        /// Wraps _serviceProfileList for OutputProfileBox. A plain List raises no change events, so
        /// every add, remove or replace below is followed by ResetBindings(false) to make the combo
        /// read the list again.
        /// </summary>
        private BindingSource _bindingSourceProfileList = new BindingSource();
        private SettingClass _settingsClass;
        /// <summary>
        /// The profile the controls are bound to right now. It is null between ClearDatabindings
        /// and AddDatabindings, and OutputProfileBox_SelectedIndexChanged uses that null to skip
        /// rebinding.
        /// </summary>
        private ServiceProfile _selectedProfile;
        /// <summary>
        /// Target URL read by VerifyThread_DoWork. It starts empty and is filled by UrlChanged. An
        /// empty value contains no "://", so a check run on it fails with "Invalid server URL.".
        /// </summary>
        private string _url = "";
        /// <summary>
        /// Name of the fastest server. It is written by PingCheckThread_DoWork on the worker thread
        /// and read in RunWorkerCompleted on the UI thread. A run where no server beats the
        /// threshold leaves the previous value here.
        /// </summary>
        private string _bestServer;
        /// <summary>
        /// Failure text of the last verify run. It is cleared at the start of each run and written
        /// by both the worker and its timeout task. Empty after a run that reached FFmpeg means no
        /// known error text matched.
        /// </summary>
        private string _verifyExtraFailInfo = "";
        private ConfigForm _configForm;
        private bool _validStreamKey = true;
        /// <summary>
        /// Set only when FFmpeg's output shows its running banner, that is, when the connection was
        /// accepted.
        /// </summary>
        private string _lastVerifiedUrl;
        /// <summary>
        /// Page index last chosen through OutputTypeComboBox, or -1 after the profile selection
        /// changes. The page handler rebuilds the profile only when the shown page differs from
        /// this value.
        /// </summary>
        private int lastOutputType = -1;

        private bool _hideStreamKey;

        /// <summary>
        /// Builds the stream target from the bound profile. VerifyThread_DoWork reads the result
        /// from _url when it starts.
        /// </summary>
        private void UrlChanged() {
            _url = StreamService.BuildUrl(_selectedProfile);
        }
        /// <summary>
        /// Simulates a click on New, so the profile gets the same naming, list insertion and
        /// rebinding as the button gives.
        /// </summary>
        internal void SessionAddNewProfile() {
            NewOutputButton.PerformClick();
        }
        /// <summary>
        /// Setting the index raises OutputProfileBox_SelectedIndexChanged, which rebinds the
        /// controls when a profile is currently bound.
        /// </summary>
        public void SelectOutputProfileIndex(int index) {
            OutputProfileBox.SelectedIndex = index;
        }

        /// <summary>
        /// InitializeComponent must come first because every later step uses its controls. The
        /// profile list becomes the data source before LoadServices fills the server combos.
        /// Binding comes last, so each server combo already has its items when its Text is bound to
        /// the profile's Server.
        /// </summary>
        public OutputConfig(SettingClass settingsClass, ConfigForm configForm) {
            InitializeComponent();
            _serviceProfileList = settingsClass.ServiceProfileList;
            _settingsClass = settingsClass;
            _bindingSourceProfileList.DataSource = _serviceProfileList;
            var temporary = new List<string>();
            // Items follow the order of TabPages, which is the order pages are added in
            // InitializeComponent: "Local Recording" at 0, "Twitch.tv" at 1, on to "Custom" at 10.
            foreach (TabPage tabPage in OutputTablessControl.TabPages) {
                temporary.Add(tabPage.Text);
                OutputTypeComboBox.Items.Add(tabPage.Text);
            }
            // The blank entry at 1 shifts every service entry up by one: combo 0 is Local
            // Recording, 1 is blank, 2 is "Twitch.tv", and so on to 11 for "Custom".
            // OutputTypeComboBox_SelectedIndexChanged undoes this shift.
            OutputTypeComboBox.Items.Insert(1, "");
            // Setting the data source may raise SelectedIndexChanged. _selectedProfile is still
            // null at that point, so the handler returns and binding is left to the two calls
            // below.
            OutputProfileBox.DataSource = _bindingSourceProfileList;
            OutputProfileBox.DisplayMember = "ProfileName";
            LoadServices();
            ClearDatabindings();
            AddDatabindings();

            // Falls back when Main is null or its path is empty. The fallback is built by plain
            // string concatenation onto Settings.WorkLocation, which must already end with a path
            // separator to name a file inside it.
            _ffmpegLocation = settingsClass.Main == null ? "" : settingsClass.Main.FfmpegLocation;
            if (_ffmpegLocation.Length == 0) {
                _ffmpegLocation = Settings.WorkLocation + @"ffmpeg\bin\ffmpeg.exe";
            }
            _configForm = configForm;
        }

        /// <summary>
        /// Clearing lastOutputType first means that a type-combo change raised while the new
        /// profile is bound sets it to that profile's page. The null check skips changes raised
        /// while nothing is bound, such as during construction or inside a Clear/Add pair.
        /// </summary>
        private void OutputProfileBox_SelectedIndexChanged(object sender, EventArgs e) {
            lastOutputType = -1;
            if (_selectedProfile == null) {
                return;
            }
            ClearDatabindings();
            AddDatabindings();
        }

        /// <summary>
        /// SelectedItem is read once into _selectedProfile, and every profile binding targets it.
        /// OnValidation bindings (profile name, service, servers, keys, password) write back when
        /// the control validates. OnPropertyChanged bindings write on each change, which is why the
        /// local-recording fields use them, so the path label can follow typing.
        /// </summary>
        private void AddDatabindings() {
            _selectedProfile = (ServiceProfile)OutputProfileBox.SelectedItem;

            // select-output
            OutputProfileBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "ProfileName", false, DataSourceUpdateMode.OnValidation);
            // Putting the profile's Service text into this drop-down list selects the matching
            // item. That runs OutputTypeComboBox_SelectedIndexChanged, which switches to the page
            // for that service.
            OutputTypeComboBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "Service", false, DataSourceUpdateMode.OnValidation);
            // locaL_recording
            LocalRecordSavePathTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "SavePath", false, DataSourceUpdateMode.OnPropertyChanged);
            LocalRecordFilenamePrefixTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "FilenamePrefix", false, DataSourceUpdateMode.OnPropertyChanged);
            LocalRecordFileFormatComboBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "FileFormat", false, DataSourceUpdateMode.OnPropertyChanged);
            LocalRecordTimestampComboBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "FilenameTimestamp", false, DataSourceUpdateMode.OnPropertyChanged);
            LocalRecordOrganizeByDateCheckBox.DataBindings.Add("Checked", OutputProfileBox.SelectedItem, "UseOrganizeByDate", false, DataSourceUpdateMode.OnPropertyChanged);
            LocalRecordOrganizeByDateComboBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "OrganizeByDateFormat", false, DataSourceUpdateMode.OnPropertyChanged);
            // Text boxes that already held the new profile's values raise no TextChanged.
            LocalRecordingUpdatePathLabel();
            // twitch
            TwitchServerComboBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "Server", false, DataSourceUpdateMode.OnValidation);
            TwitchStreamKeyTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "StreamKey", false, DataSourceUpdateMode.OnValidation);
            TwitchChannelNameTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "UserName", false, DataSourceUpdateMode.OnPropertyChanged);
            // All nine hide-key check boxes bind to the one HideStreamKey property of Main and are
            // skipped when Main is null. These bindings are not in
            // BindingContext[_selectedProfile], so the loop in ClearDatabindings that sets Never
            // does not touch them.
            if (_settingsClass.Main != null) TwitchHideStreamKeyCheckBox.DataBindings.Add("Checked", _settingsClass.Main, "HideStreamKey", false, DataSourceUpdateMode.OnPropertyChanged);
            // hitbox
            HitboxServerComboBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "Server", false, DataSourceUpdateMode.OnValidation);
            HitboxStreamKeyTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "StreamKey", false, DataSourceUpdateMode.OnValidation);
            if (_settingsClass.Main != null) HitboxHideStreamKeyCheckBox.DataBindings.Add("Checked", _settingsClass.Main, "HideStreamKey", false, DataSourceUpdateMode.OnPropertyChanged);
            // youtube
            YoutubeStreamKeyTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "StreamKey", false, DataSourceUpdateMode.OnValidation);
            if (_settingsClass.Main != null) YoutubeHideStreamKeyCheckBox.DataBindings.Add("Checked", _settingsClass.Main, "HideStreamKey", false, DataSourceUpdateMode.OnPropertyChanged);
            // ustream
            UstreamRtmpUrlTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "Server", false, DataSourceUpdateMode.OnValidation);
            UstreamStreamKeyTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "StreamKey", false, DataSourceUpdateMode.OnValidation);
            if (_settingsClass.Main != null) UstreamHideStreamKeyCheckBox.DataBindings.Add("Checked", _settingsClass.Main, "HideStreamKey", false, DataSourceUpdateMode.OnPropertyChanged);
            // livestream
            LivestreamServerComboBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "Server", false, DataSourceUpdateMode.OnValidation);
            LivestreamUsernameTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "UserName", false, DataSourceUpdateMode.OnPropertyChanged);
            LivestreamPasswordTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "Password", false, DataSourceUpdateMode.OnValidation);
            LivestreamChannelNameTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "ChannelName", false, DataSourceUpdateMode.OnPropertyChanged);
            LivestreamAutoLiveCheckBox.DataBindings.Add("Checked", OutputProfileBox.SelectedItem, "LivestreamAutoLive", false, DataSourceUpdateMode.OnPropertyChanged);
            LivestreamAutoRecordCheckBox.DataBindings.Add("Checked", OutputProfileBox.SelectedItem, "LivestreamAutoRecord", false, DataSourceUpdateMode.OnPropertyChanged);
            LivestreamAutoOnDemandCheckBox.DataBindings.Add("Checked", OutputProfileBox.SelectedItem, "LivestreamAutoOnDemand", false, DataSourceUpdateMode.OnPropertyChanged);
            LivestreamAutoPilotCheckBox.DataBindings.Add("Checked", OutputProfileBox.SelectedItem, "LivestreamAutoPilot", false, DataSourceUpdateMode.OnPropertyChanged);
            // hashd
            HashdServerComboBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "Server", false, DataSourceUpdateMode.OnValidation);
            HashdChannelNameTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "UserName", false, DataSourceUpdateMode.OnPropertyChanged);
            HashdStreamKeyTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "StreamKey", false, DataSourceUpdateMode.OnValidation);
            if (_settingsClass.Main != null) HashdHideStreamKeyCheckBox.DataBindings.Add("Checked", _settingsClass.Main, "HideStreamKey", false, DataSourceUpdateMode.OnPropertyChanged);
            // vaughnlive
            VaughnliveServerComboBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "Server", false, DataSourceUpdateMode.OnPropertyChanged);
            VaughnliveStreamKeyTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "StreamKey", false, DataSourceUpdateMode.OnValidation);
            if (_settingsClass.Main != null) VaughnliveHideStreamKeyCheckBox.DataBindings.Add("Checked", _settingsClass.Main, "HideStreamKey", false, DataSourceUpdateMode.OnPropertyChanged);
            // instagib
            InstagibServerComboBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "Server", false, DataSourceUpdateMode.OnValidation);
            InstagibStreamKeyTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "StreamKey", false, DataSourceUpdateMode.OnValidation);
            if (_settingsClass.Main != null) InstagibHideStreamKeyCheckBox.DataBindings.Add("Checked", _settingsClass.Main, "HideStreamKey", false, DataSourceUpdateMode.OnPropertyChanged);
            // dailymotion
            DailymotionServerComboBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "Server", false, DataSourceUpdateMode.OnValidation);
            DailymotionStreamKeyTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "StreamKey", false, DataSourceUpdateMode.OnValidation);
            if (_settingsClass.Main != null) DailymotionHideStreamKeyCheckBox.DataBindings.Add("Checked", _settingsClass.Main, "HideStreamKey", false, DataSourceUpdateMode.OnPropertyChanged);
            // custom
            CustomServerUrlTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "Server", false, DataSourceUpdateMode.OnValidation);
            CustomStreamKeyTextBox.DataBindings.Add("Text", OutputProfileBox.SelectedItem, "StreamKey", false, DataSourceUpdateMode.OnValidation);
        }
        
        /// <summary>
        /// Unbinds every control and leaves _selectedProfile null. Callers pair it with
        /// AddDatabindings right away; until that call, profile selection changes are ignored.
        /// </summary>
        private void ClearDatabindings() {
            // Mono leaves a removed binding listening to its control, where it would go on writing
            // into the profile it was made for, so these bindings stop writing first.
            if (_selectedProfile != null) {
                foreach (Binding binding in BindingContext[_selectedProfile].Bindings) {
                    binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                }
            }
            // With this null, OutputProfileBox_SelectedIndexChanged returns at once. Selection
            // changes raised while the controls are unbound then start no nested rebinding.
            _selectedProfile = null;

            // select-output
            OutputProfileBox.DataBindings.Clear();
            OutputTypeComboBox.DataBindings.Clear();
            // local_recording
            LocalRecordSavePathTextBox.DataBindings.Clear();
            LocalRecordFilenamePrefixTextBox.DataBindings.Clear();
            LocalRecordFileFormatComboBox.DataBindings.Clear();
            LocalRecordTimestampComboBox.DataBindings.Clear();
            LocalRecordOrganizeByDateCheckBox.DataBindings.Clear();
            LocalRecordOrganizeByDateComboBox.DataBindings.Clear();
            // twitch
            TwitchServerComboBox.DataBindings.Clear();
            TwitchStreamKeyTextBox.DataBindings.Clear();
            TwitchChannelNameTextBox.DataBindings.Clear();
            TwitchHideStreamKeyCheckBox.DataBindings.Clear();
            // hitbox
            HitboxServerComboBox.DataBindings.Clear();
            HitboxStreamKeyTextBox.DataBindings.Clear();
            HitboxHideStreamKeyCheckBox.DataBindings.Clear();
            // youtube
            YoutubeServerComboBox.DataBindings.Clear();
            YoutubeStreamKeyTextBox.DataBindings.Clear();
            YoutubeHideStreamKeyCheckBox.DataBindings.Clear();
            // ustream
            UstreamRtmpUrlTextBox.DataBindings.Clear();
            UstreamStreamKeyTextBox.DataBindings.Clear();
            UstreamHideStreamKeyCheckBox.DataBindings.Clear();
            // livestream
            LivestreamServerComboBox.DataBindings.Clear();
            LivestreamUsernameTextBox.DataBindings.Clear();
            LivestreamPasswordTextBox.DataBindings.Clear();
            LivestreamChannelNameTextBox.DataBindings.Clear();
            LivestreamAutoLiveCheckBox.DataBindings.Clear();
            LivestreamAutoRecordCheckBox.DataBindings.Clear();
            LivestreamAutoOnDemandCheckBox.DataBindings.Clear();
            LivestreamAutoPilotCheckBox.DataBindings.Clear();
            // hashd
            HashdServerComboBox.DataBindings.Clear();
            HashdChannelNameTextBox.DataBindings.Clear();
            HashdStreamKeyTextBox.DataBindings.Clear();
            HashdHideStreamKeyCheckBox.DataBindings.Clear();
            // vaughnlive
            VaughnliveServerComboBox.DataBindings.Clear();
            VaughnliveStreamKeyTextBox.DataBindings.Clear();
            VaughnliveHideStreamKeyCheckBox.DataBindings.Clear();
            // instagib
            InstagibServerComboBox.DataBindings.Clear();
            InstagibStreamKeyTextBox.DataBindings.Clear();
            InstagibHideStreamKeyCheckBox.DataBindings.Clear();
            // dailymotion
            DailymotionServerComboBox.DataBindings.Clear();
            DailymotionStreamKeyTextBox.DataBindings.Clear();
            DailymotionHideStreamKeyCheckBox.DataBindings.Clear();
            // custom
            CustomServerUrlTextBox.DataBindings.Clear();
            CustomStreamKeyTextBox.DataBindings.Clear();
        }

        void binding_Format(object sender, ConvertEventArgs e) {
            LocalRecordingUpdatePathLabel();
        }

        /// <summary>
        /// Maps a combo index to a page index. For example, combo 2 ("Twitch.tv") becomes page 1,
        /// and combo 11 ("Custom") becomes page 10. Combo 0 maps straight to page 0.
        /// </summary>
        private void OutputTypeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            // The blank separator cannot stay selected. Setting index 0 raises this handler again
            // with 0, and the outer call then goes on with 0 as well.
            if (OutputTypeComboBox.SelectedIndex == 1) {
                OutputTypeComboBox.SelectedIndex = 0;
            }
            
            int selectedIndex = OutputTypeComboBox.SelectedIndex;
            if (OutputTypeComboBox.SelectedIndex > 1) {
                selectedIndex--;
            }

            // Recorded before the page changes, so OutputTablessControl_SelectedIndexChanged sees
            // the page index equal to this value.
            lastOutputType = selectedIndex;
            OutputTablessControl.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Runs on every page change. When the page differs from lastOutputType, the profile in the
        /// current slot is replaced by a new one for the new service. After that, the server field
        /// of the shown page is preset in every case.
        /// </summary>
        private void OutputTablessControl_SelectedIndexChanged(object sender, EventArgs e) {

            if (OutputTablessControl.SelectedIndex != lastOutputType) {
                int index = OutputProfileBox.SelectedIndex;
                // The old profile is kept only for its name. Server, key and every other field
                // come from the new object.
                ServiceProfile temp = _serviceProfileList[OutputProfileBox.SelectedIndex];
                // "Local Recording" gets Settings.DefaultOutputProfile(). Any other type gets a
                // bare ServiceProfile whose Service is the combo item text, such as "Twitch.tv",
                // the same string PingCheckThread_DoWork tests for.
                if (OutputTypeComboBox.Text == "Local Recording") {
                    _serviceProfileList[index] = Settings.DefaultOutputProfile();
                } else {
                    _serviceProfileList[index] = new ServiceProfile();
                    _serviceProfileList[index].Service = OutputTypeComboBox.SelectedItem.ToString();
                }
                _serviceProfileList[index].ProfileName = temp.ProfileName;
                // Makes OutputProfileBox show the new object at that index before the controls are
                // bound to it.
                _bindingSourceProfileList.ResetBindings(false);

                ClearDatabindings();
                AddDatabindings();
            }
            // Controls tagged "Server" in InitializeComponent are the server combos and the
            // Ustream and Custom URL text boxes. A combo with several servers is left as the
            // binding set it, and an untagged control is never touched.
            foreach (Control control in OutputTablessControl.SelectedTab.Controls) {
                if (control.Tag != null && control.Tag.ToString() == "Server") {
                    var selectBox = control as ComboBox;
                    var textBox = control as TextBox;
                    // A service with exactly one server gets it assigned without user choice.
                    // SelectedValue is the server Name because of ValueMember. The fresh profile's
                    // empty Server has just cleared the selection, so the server is selected first.
                    if (selectBox != null && selectBox.Items.Count == 1) {
                        selectBox.SelectedIndex = 0;
                        _selectedProfile.Server = selectBox.SelectedValue.ToString();
                    } else if (textBox != null) {
                        textBox.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// ValueMember and DisplayMember are set to "Name" before DataSource, so each server combo
        /// shows, binds and returns a server's Name. Name is what profile.Server holds and what
        /// PingCheckThread_DoWork stores in _bestServer. The two URL text boxes start empty.
        /// </summary>
        private void LoadServices() {
            TwitchServerComboBox.ValueMember = "Name";
            TwitchServerComboBox.DisplayMember = "Name";
            TwitchServerComboBox.DataSource = StreamService.TwitchServers;

            HitboxServerComboBox.ValueMember = "Name";
            HitboxServerComboBox.DisplayMember = "Name";
            HitboxServerComboBox.DataSource = StreamService.HitboxServers;

            LivestreamServerComboBox.ValueMember = "Name";
            LivestreamServerComboBox.DisplayMember = "Name";
            LivestreamServerComboBox.DataSource = StreamService.LivestreamServers;

            HashdServerComboBox.ValueMember = "Name";
            HashdServerComboBox.DisplayMember = "Name";
            HashdServerComboBox.DataSource = StreamService.HashdServers;

            VaughnliveServerComboBox.ValueMember = "Name";
            VaughnliveServerComboBox.DisplayMember = "Name";
            VaughnliveServerComboBox.DataSource = StreamService.VaughnLiveServers;

            InstagibServerComboBox.ValueMember = "Name";
            InstagibServerComboBox.DisplayMember = "Name";
            InstagibServerComboBox.DataSource = StreamService.InstagibServers;

            DailymotionServerComboBox.ValueMember = "Name";
            DailymotionServerComboBox.DisplayMember = "Name";
            DailymotionServerComboBox.DataSource = StreamService.DailymotionServers;

            UstreamRtmpUrlTextBox.Text = "";
            CustomServerUrlTextBox.Text = "";
        }

        /// <summary>
        /// Numbers new profiles by how many names already start with the base name. With none, the
        /// name is "New Output Profile". With "New Output Profile" and "New Output Profile (1)"
        /// present, count is 2 and the name is "New Output Profile (2)".
        /// </summary>
        private void NewOutputButton_Click(object sender, EventArgs e) {
            int count = _serviceProfileList.FindAll(
                delegate(ServiceProfile profile) {
                    return profile.ProfileName != null && profile.ProfileName.StartsWith("New Output Profile");
                }).Count;
            ServiceProfile newProfile = Settings.DefaultOutputProfile();
            newProfile.ProfileName = "New Output Profile" + (count > 0 ? " (" + count + ")" : "");
            _serviceProfileList.Add(newProfile);
            _bindingSourceProfileList.ResetBindings(false);

            // The new profile is last in the list. The reset may leave the combo with no
            // selection, so it is selected before the controls are bound to it.
            OutputProfileBox.SelectedIndex = OutputProfileBox.Items.Count - 1;
            ClearDatabindings();
            AddDatabindings();
        }

        /// <summary>
        /// Asks first and returns on anything but Yes. The profile under the current selection is
        /// then removed, and a neighbour, or a fresh profile if none is left, is bound.
        /// </summary>
        private void DeleteOutputButton_Click(object sender, EventArgs e) {
            var deleteDialog = new DialogBox("Delete Profile?", "Do you really wish to delete \"" + OutputProfileBox.Text + "\"?", MessageBoxButtons.YesNo, false, false, 0);
            deleteDialog.ShowDialog(Global.Main);
            if (deleteDialog.DialogResult != DialogResult.Yes) {
                return;
            }
            // After RemoveAt(i), index i holds the profile that followed the removed one. So i ==
            // 0 selects that next profile, and any other i steps back to the one before.
            int i = OutputProfileBox.SelectedIndex;
            _serviceProfileList.RemoveAt(i);
            // RemoveAt on the List raised no change event, so the combo still shows the removed
            // item until this reset. The reset may leave the combo with no selection, so the
            // neighbour is selected after it.
            _bindingSourceProfileList.ResetBindings(false);

            // NewOutputButton_Click adds, selects and binds a fresh profile itself, so the
            // Clear/Add below only repeats that binding.
            if (_serviceProfileList.Count == 0) {
                NewOutputButton_Click(sender, e);
            } else if (i == 0) {
                OutputProfileBox.SelectedIndex = i;
            } else {
                OutputProfileBox.SelectedIndex = i - 1;
            }

            ClearDatabindings();
            AddDatabindings();
        }

        /// <summary>
        /// Returns true only after login, key lookup, server choice, verify and profile rewrite all
        /// finish without cancel. Each OAuth failure shows its own error dialog and returns false;
        /// the caller then shows the manual-key message. The using block disposes the progress
        /// dialog on every return path.
        /// </summary>
        private async Task<bool> TwitchAuth() {
            using (var downloadDialog = new DialogBox("Twitch Authorization", "Checking for saved security token...", DialogBox.MessageBoxButtons2.Cancel, false, false, 0)) {
                var generatedCodeForm = OAuth.Services[0];
                // The code form runs before the progress dialog is shown. If it fails, the method
                // returns before anything is shown.
                var authCode = await OAuth.CreateCodeForm(generatedCodeForm);
                if (authCode.Item1 != OAuth.ErrorType.Succes) {
                    OAuth.ShowErrorDialog(authCode.Item1);
                    return false;
                }
                string code = authCode.Item2;
                // Shown modeless so the awaits below can update its Message while the UI stays
                // responsive.
                downloadDialog.Show(this);
                if (code != null) {
                    downloadDialog.Message = "Awaiting Token.";
                    var tokenResult = await OAuth.ExchangeAuthCode(code, generatedCodeForm);
                    if (tokenResult.Item1 != OAuth.ErrorType.Succes) {
                        OAuth.ShowErrorDialog(tokenResult.Item1);
                        return false;
                    }
                    var token = tokenResult.Item2;
                    Twitch.AccessToken = token.access_token;

                    downloadDialog.Message = "Retrieving Streamkey.";
                    var chanObject = await Twitch.GetChannelInfo();
                    if (chanObject != null) {
                        TwitchStreamKeyTextBox.Text = Twitch.StreamKey;
                        downloadDialog.Message = "Finding Best Server.";
                        // The two workers run one after the other. Each is polled every 100 ms so
                        // the UI thread keeps pumping messages. RunWorkerAsync throws if a worker
                        // is already busy, for example when Find Best Server is still running.
                        PingCheckThread.RunWorkerAsync();
                        while (PingCheckThread.IsBusy) { await Task.Delay(100); }
                        downloadDialog.Message = "Verifying RTMP.";
                        VerifyThread.RunWorkerAsync();
                        while (VerifyThread.IsBusy) { await Task.Delay(100); }
                        downloadDialog.Message = "Twitch Configuration Complete!";
                    } else {
                        downloadDialog.Message = "Couldn't connect to TwitchAPI";
                        return false;
                    }
                    // Cancel is checked only after both workers are done. By then the ping
                    // worker's completion handler may already have written the best server into
                    // the profile.
                    if (downloadDialog.DialogResult == DialogResult.Cancel) {
                        downloadDialog.Message = "Canceled";
                        await Task.Delay(500);
                        return false;
                    }

                    // everything fine
                    string twitchname = Twitch.ChannelName;
                    var prettyname = string.Format("Twitch.TV - ({0})", twitchname);
                    int count = _serviceProfileList.Count(x => x.ProfileName.StartsWith(prettyname));
                    if (count > 0) {
                        prettyname += string.Format(" ({0})", count);
                    }
                    TwitchChannelNameTextBox.Text = prettyname;

                    // The bound profile is rewritten in place. ResetBindings then shows the new
                    // name in the profile combo, and rebinding puts the profile's own values back
                    // into the controls, UserName included.
                    ServiceProfile twitchProfile = _selectedProfile;
                    twitchProfile.Service = "Twitch.tv";
                    twitchProfile.SecurityToken = token;
                    twitchProfile.ProfileName = prettyname;
                    twitchProfile.UserName = twitchname;
                    twitchProfile.StreamKey = Twitch.StreamKey;
                    
                    _bindingSourceProfileList.ResetBindings(false);      
                    ClearDatabindings();
                    AddDatabindings();

                    // Keeps "Twitch Configuration Complete!" on screen for 1.5 s before the dialog
                    // is disposed.
                    await Task.Delay(1500);
                } else {
                    OAuth.ShowErrorDialog(OAuth.ErrorType.NoSecurityCode);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Used by both Twitch connect buttons. async void lets the click return while TwitchAuth
        /// awaits. A false result leads only to a message asking for the key to be entered by hand.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private async void ConnectTwitchButton_Click(object sender, EventArgs e) {
            bool loadedToken = await TwitchAuth();
            if (!loadedToken) {
                var twitchFailedAuth = new DialogBox("Error", "Twitch authentication failed, please enter your stream key manually.", MessageBoxButtons.OK, false, false, 0);
                twitchFailedAuth.ShowDialog(Global.Main);
            }
        }
        /// <summary>
        /// Takes the server URL and stream key from an FMLE XML profile chosen by the user and puts
        /// them in the bound profile.
        /// </summary>
        private void ImportFMLEButton_Click(object sender, EventArgs e) {
            OpenFileDialog file = new OpenFileDialog {
                Filter = @"XML files (*.XML)|*.XML|All files (*.*)|*.*",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                Title = @"Select an XML file to import"
            };
            string fileName;
            if (file.ShowDialog(Global.Main) == DialogResult.OK) {
                fileName = file.FileName;
            } else {
                return;
            }
            System.Xml.Linq.XDocument doc;
            try {
                // DTDs are ignored and the resolver is null, so the reader fetches no external
                // entities or schemas. Whitespace-only nodes are dropped.
                var readerSettings = new System.Xml.XmlReaderSettings {
                    DtdProcessing = System.Xml.DtdProcessing.Ignore,
                    XmlResolver = null,
                    IgnoreWhitespace = true
                };
                using (var reader = System.Xml.XmlReader.Create(fileName, readerSettings)) {
                    doc = System.Xml.Linq.XDocument.Load(reader);
                }
                string url = "";
                string key = "";
                var urlElement =
                    from nm in doc.Descendants("url")
                    select nm;
                // Each loop keeps the last match anywhere in the document. With two "url"
                // elements, the second one's text is used.
                foreach (System.Xml.Linq.XElement nm in urlElement) {
                    url = nm.Value;
                }
                var streamElement =
                    from nm in doc.Descendants("stream")
                    select nm;
                foreach (System.Xml.Linq.XElement nm in streamElement) {
                    key = nm.Value;
                }
                // Only the URL is required. When no "stream" element exists, the key is written as
                // "".
                if (url == "") {
                    var errorDialog = new DialogBox("Error!", "Could not find url element from file " + fileName, MessageBoxButtons.OK, false, false, 0);
                    errorDialog.ShowDialog(Global.Main);
                    return;
                }
                // Written to the profile directly, not to the text boxes, which are then rebound
                // to show it.
                _selectedProfile.Server = url;
                _selectedProfile.StreamKey = key;
                ClearDatabindings();
                AddDatabindings();
            } catch (Exception ex) {
                Log.Add("Error!", ex, Log.Type.Error);
                var errorDialog = new DialogBox("Error!", fileName + " is not a valid FMLE XML file", MessageBoxButtons.OK, false, false, 0);
                errorDialog.ShowDialog(Global.Main);
            }
        }
        /// <summary>
        /// Wired only to the image button, which shows a hand cursor while the mouse is over it.
        /// </summary>
        private void ConnectTwitchButton_MouseEnter(object sender, EventArgs e) {
            Cursor = Cursors.Hand;
        }
        private void ConnectTwitchButton_MouseLeave(object sender, EventArgs e) {
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// The button stays disabled until PingCheckThread_RunWorkerCompleted enables it again.
        /// Both Find Best Server buttons start the same worker.
        /// </summary>
        private void TwitchBestServerButton_Click(object sender, EventArgs e) {
            TwitchFindBestServerButton.Enabled = false;
            PingCheckThread.RunWorkerAsync();
        }
        private void HitboxFindBestServerButton_Click(object sender, EventArgs e) {
            HitboxFindBestServerButton.Enabled = false;
            PingCheckThread.RunWorkerAsync();
        }

        /// <summary>
        /// Times TCP connects to each server of the bound profile's service and stores the name
        /// with the lowest average in _bestServer. Only "Twitch.tv" and "hitbox.tv" have server
        /// lists here; for any other service the list is empty and _bestServer keeps its old value.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void PingCheckThread_DoWork(object sender, DoWorkEventArgs e) {
            // Threshold a server's average must beat. A server whose average is 9999 ms or more
            // can never be chosen.
            double oldSpeed = 9999.000;
            List<ServiceServer> servers = new List<ServiceServer>();
            if (_selectedProfile.Service == "Twitch.tv") {
                servers = StreamService.TwitchServers;
            } else if (_selectedProfile.Service == "hitbox.tv") {
                servers = StreamService.HitboxServers;
            }
            foreach (ServiceServer x in servers) {
                long totalPing = 0;
                long totalTries = 0;
                long fastestPing = 9999;
                long slowestPing = 0;
                // Up to ten tries, stopping early once the summed time reaches 250 ms. With 100 ms
                // tries, the sum hits 300 after three tries, so three are averaged; with 20 ms
                // tries, all ten run.
                for (int i = 0; i < 10 && totalPing < 250; i++) {
                    System.Threading.WaitHandle waitHandle = null;
                    var sw = new Stopwatch();
                    var tcp = new TcpClient();
                    string servername =
                        x.Url.Substring(7, x.Url.Length - 7).Substring(0,
                            x.Url.Substring(7, x.Url.Length - 7).IndexOf("/", StringComparison.Ordinal));
                    try {
                        sw.Start();
                        // Starts the connect, then waits at most one second for it. On timeout the
                        // client is closed and TimeoutException is thrown, which counts as a
                        // failed try.
                        var result = tcp.BeginConnect(servername, 1935, null, null);
                        waitHandle = result.AsyncWaitHandle;
                        // ReSharper disable once ConvertIfStatementToSwitchStatement
                        if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(1), false)) {
                            tcp.Close();
                            throw new TimeoutException();
                        } else {
                            tcp.EndConnect(result);
                        }
                    } catch (Exception ex) {
                        Console.WriteLine(@"Error in Pingcheck Thread for server """ + x.Name + @""" (" + servername + @")", ex);
                        // Failure penalty. With the elapsed time added below, one timed-out try
                        // gives roughly 9999 + 1000 ms. That ends the loop, and the resulting
                        // average never beats the 9999 threshold.
                        totalPing += 9999;
                    } finally {
                        if (waitHandle != null) {
                            waitHandle.Close();
                        }
                    }
                    sw.Stop();
                    totalPing += sw.ElapsedMilliseconds;
                    totalTries++;
                    if (sw.ElapsedMilliseconds > slowestPing) {
                        slowestPing = sw.ElapsedMilliseconds;
                    }
                    if (sw.ElapsedMilliseconds < fastestPing) {
                        fastestPing = sw.ElapsedMilliseconds;
                    }
                }
                // Average over the tries that ran. Example: tries of 30, 40 and 200 ms sum to 270,
                // which stops the loop, giving an average of 90 ms and a jitter of 200 - 30 = 170
                // ms.
                double mostSpeed = (double)totalPing / totalTries;
                long jitter = slowestPing - fastestPing;
                Console.WriteLine(@"PingCheck: " + x.Name + @": " + mostSpeed + @"ms (+- " + jitter + @"ms)");
                // A server wins when its average beats the stored figure, and the
                // stored figure becomes that server's average.
                if (mostSpeed < oldSpeed) {
                    oldSpeed = mostSpeed;
                    _bestServer = x.Name;
                }
            }
        }
        /// <summary>
        /// Runs on the UI thread. It writes the winner into the bound profile and rebinds so the
        /// server combo shows it, then enables both Find Best Server buttons.
        /// </summary>
        private void PingCheckThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {

            _selectedProfile.Server = _bestServer;
            ClearDatabindings();
            AddDatabindings();
            TwitchFindBestServerButton.Enabled = true;
            HitboxFindBestServerButton.Enabled = true;
        }

        /// <summary>
        /// Checks _url with one short FFmpeg run that sends silent audio. On success it sets
        /// _lastVerifiedUrl; otherwise it leaves a message in _verifyExtraFailInfo. The URL is
        /// copied at the start, so later changes to _url do not affect a run in progress.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void VerifyThread_DoWork(object sender, DoWorkEventArgs e) {
            _verifyExtraFailInfo = "";
            string url = _url;
            if (!File.Exists(_ffmpegLocation)) {
                _verifyExtraFailInfo = "Unable to find FFmpeg.";
                return;
            }

            // Rejects local paths and anything without a scheme. "/x", ":x" and ".x" fail by their
            // first character, "C:\x" fails because its colon is at index 1, and "host/app" fails
            // for having no "://".
            if (url.StartsWith("/") || url.StartsWith(":") || url.StartsWith(".") || url.IndexOf(":") == 1 || url.IndexOf("://") == -1) {
                _verifyExtraFailInfo = "Invalid server URL.";
                return;
            }
            // For Twitch the bandwidth-test query is appended, so only the copy in url changes and
            // not _url.
            if (_selectedProfile.Service == "Twitch.tv") {
                url += "?bandwidthtest";
            }

            using (var p = new Process()) {
                p.StartInfo.FileName = _ffmpegLocation;
                // -y overwrites, lavfi with aevalsrc=0 makes a silent source, -vn drops video, -t
                // 0 asks for zero duration, and -f flv sends to the URL. Quotes are stripped from
                // the URL before it is wrapped in one quoted argument with the flashver option.
                p.StartInfo.Arguments = "-y -f lavfi -i aevalsrc=0 -vn -t 0 -f flv ";
                p.StartInfo.Arguments += "\"" + url.Replace("\"", "") + " flashver=FMLE/3.0\\20(compatible;\\20FMSc\\201.0)\"";
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.Verb = "runas";
                p.StartInfo.WorkingDirectory = Settings.WorkLocation;
                p.Start();
                // Start time in ticks for the watchdog below. A tick is 100 ns, so adding
                // 150000000 gives 15 seconds.
                long startTime = DateTime.UtcNow.Ticks;
                //timeout
                Task.Run(async () => {
                    while (true) {
                        await Task.Delay(100);
                        if (p == null || p.HasExited) {
                            break;
                        }
                        if (DateTime.UtcNow.Ticks >= startTime + 150000000) {
                            p.Kill();
                            _verifyExtraFailInfo = "Connection timeout.";
                            break;
                        }
                    }
                });
                // Blocks until FFmpeg closes standard error, that is, until it exits or the
                // watchdog kills it.
                string output = p.StandardError.ReadToEnd();
                Console.WriteLine(output);
                // ReSharper disable once ConvertIfStatementToSwitchStatement
                if (output.IndexOf("Press [q] to stop, [?] for help") != -1) {
                    _lastVerifiedUrl = _url;
                    return;
                }
                // The first match wins, so order matters. The socket error ending in 10013 is
                // tested before the general "failed to connect socket", and both come before the
                // broad group that also matches "Permission denied".
                if (output.IndexOf("Failed to resolve hostname") != -1) {
                    _verifyExtraFailInfo = "Failed to resolve hostname.";
                } else if (output.IndexOf("Cannot open connection") != -1) {
                    _verifyExtraFailInfo = "Cannot open connection.";
                } else if (output.IndexOf("RTMP_Connect0, failed to connect socket. 10013") != -1) {
                    _verifyExtraFailInfo = "Permission denied (connection blocked).";
                } else if (output.IndexOf("failed to connect socket") != -1) {
                    _verifyExtraFailInfo = "Failed to connect socket.";
                } else if (output.IndexOf("Server error: Authentication Failed") != -1) {
                    _verifyExtraFailInfo = "Invalid stream key.";
                } else if (output.IndexOf("unsupported authentication method") != -1) {
                    _verifyExtraFailInfo = "Unsupported authentication method.";
                } else if (output.IndexOf("Protocol not found") != -1) {
                    _verifyExtraFailInfo = "Unknown protocol.";
                } else if (output.IndexOf("No such file or directory") != -1 || output.IndexOf("Permission denied") != -1 || output.IndexOf("Invalid argument") != -1 || output.IndexOf("At least one output file must be specified") != -1) {
                    _verifyExtraFailInfo = "Invalid server URL.";
                } else if (output.IndexOf("failed to read RTMP packet header") != -1) {
                    _verifyExtraFailInfo = "Invalid stream key.";
                } else if (output.IndexOf("Problem accessing the DNS") != -1) {
                    _verifyExtraFailInfo = "Unknown server address.";
                }
            }
        }
        /// <summary>
        /// Enables both panels again after a verify run, whatever its result.
        /// </summary>
        private void VerifyThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            OutputTopPanel.Enabled = true;
            OutputProfileBotPanel.Enabled = true;
        }

        /// <summary>
        /// Recomputes the sample path shown on the local-recording page. The one-millisecond await
        /// lets the current event finish first, so a value the binding writes in that same event is
        /// included.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private async void LocalRecordingUpdatePathLabel() {
            await Task.Delay(1);
            // The control may have been disposed by the time this continues.
            if (!IsDisposed) {
                LocalRecordFormattedFilenameLabel.Text = StreamService.BuildFilepath(_selectedProfile);
            }
        }
        /// <summary>
        /// The dialog opens at the current path. The choice is written both to the text box and
        /// straight to the profile, then the label is refreshed.
        /// </summary>
        private void LocalRecordBrowseButton_Click(object sender, EventArgs e) {
            var path = new FolderBrowserDialog();
            path.SelectedPath = LocalRecordSavePathTextBox.Text;
            if (path.ShowDialog(Global.Main) == DialogResult.OK) {
                LocalRecordSavePathTextBox.Text = path.SelectedPath;
                _selectedProfile.SavePath = path.SelectedPath;
                LocalRecordingUpdatePathLabel();
            }
        }
        private void LocalRecordSavePathTextBox_TextChanged(object sender, EventArgs e) {
            LocalRecordingUpdatePathLabel();
        }
        private void LocalRecordFilenamePrefixTextBox_TextChanged(object sender, EventArgs e) {
            LocalRecordingUpdatePathLabel();
        }
        private void LocalRecordFileFormatComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            // A selection in a drop-down list may raise no TextChanged (Mono), so the Text
            // binding is written here.
            foreach (Binding binding in LocalRecordFileFormatComboBox.DataBindings) binding.WriteValue();
            LocalRecordingUpdatePathLabel();
        }
        private void LocalRecordTimestampComboBox_TextChanged(object sender, EventArgs e) {
            LocalRecordingUpdatePathLabel();
        }
        private void LocalRecordOrganizeByDateComboBox_TextChanged(object sender, EventArgs e) {
            LocalRecordingUpdatePathLabel();
        }
        private void LocalRecordOrganizeByDateCheckBox_CheckedChanged(object sender, EventArgs e) {
            LocalRecordingUpdatePathLabel();
        }
        /// <summary>
        /// Each hide check box switches password masking on its own page's key box. The Custom
        /// check box has no binding to HideStreamKey, so it changes only by clicks.
        /// </summary>
        private void TwitchHideStreamKeyCheckBox_CheckedChanged(object sender, EventArgs e) {
            TwitchStreamKeyTextBox.UseSystemPasswordChar = TwitchHideStreamKeyCheckBox.Checked;
        }
        private void HitboxHideStreamKeyCheckBox_CheckedChanged(object sender, EventArgs e) {
            HitboxStreamKeyTextBox.UseSystemPasswordChar = HitboxHideStreamKeyCheckBox.Checked;
        }
        private void YoutubeHideStreamKeyCheckBox_CheckedChanged(object sender, EventArgs e) {
            YoutubeStreamKeyTextBox.UseSystemPasswordChar = YoutubeHideStreamKeyCheckBox.Checked;
        }
        private void UstreamHideStreamKeyCheckBox_CheckedChanged(object sender, EventArgs e) {
            UstreamStreamKeyTextBox.UseSystemPasswordChar = UstreamHideStreamKeyCheckBox.Checked;
        }
        private void HashdHideStreamKeyCheckBox_CheckedChanged(object sender, EventArgs e) {
            HashdStreamKeyTextBox.UseSystemPasswordChar = HashdHideStreamKeyCheckBox.Checked;
        }
        private void VaughnliveHideStreamKeyCheckBox_CheckedChanged(object sender, EventArgs e) {
            VaughnliveStreamKeyTextBox.UseSystemPasswordChar = VaughnliveHideStreamKeyCheckBox.Checked;
        }
        private void InstagibHideStreamKeyCheckBox_CheckedChanged(object sender, EventArgs e) {
            InstagibStreamKeyTextBox.UseSystemPasswordChar = InstagibHideStreamKeyCheckBox.Checked;
        }
        private void DailymotionHideStreamKeyCheckBox_CheckedChanged(object sender, EventArgs e) {
            DailymotionStreamKeyTextBox.UseSystemPasswordChar = DailymotionHideStreamKeyCheckBox.Checked;
        }
        private void CustomHideStreamKeyCheckBox_CheckedChanged(object sender, EventArgs e) {
            CustomStreamKeyTextBox.UseSystemPasswordChar = CustomHideStreamKeyCheckBox.Checked;
        }

        /// <summary>
        /// When the channel name is blank or whitespace, it is filled from the username after the
        /// username field validates. A channel name already typed is kept.
        /// </summary>
        private void LivestreamUsernameTextBox_Validated(object sender, EventArgs e) {
            if (string.IsNullOrWhiteSpace(LivestreamChannelNameTextBox.Text)) {
                LivestreamChannelNameTextBox.Text = LivestreamUsernameTextBox.Text;
            }
        }
        /// <summary>
        /// Opens the Ustream page named in the help label on the same tab.
        /// </summary>
        private void UstreamChannelPageLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Url.Open("http://www.ustream.tv/manage-show");
        }

        /// <summary>
        /// Opens Twitch's stream key page for users who enter the key by hand.
        /// </summary>
        private void TwitchStreamKeyLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Url.Open("http://www.twitch.tv/broadcast/dashboard/streamkey");
        }

        /// <summary>
        /// Container for components such as toolTip1. It is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private Panel OutputTopPanel;
        private Label OutputProfileLabel;
        private Button DeleteOutputButton;
        private ComboBox OutputProfileBox;
        private Button NewOutputButton;
        private Panel OutputProfileBotPanel;
        private Button ImportFMLEButton;
        private Button TwitchConnectButton;
        private ComboBox OutputTypeComboBox;
        private Button TwitchFindBestServerButton;
        private Label OutputTypeLabel;
        /// <summary>
        /// One worker shared by the Twitch and hitbox Find Best Server buttons and by TwitchAuth.
        /// Its handlers are attached in InitializeComponent.
        /// </summary>
        private BackgroundWorker PingCheckThread;
        private BackgroundWorker VerifyThread;
        private LightLabel OutputProfileHeaderLabel;
        private Button TwitchFancyConnectButton;
        /// <summary>
        /// The order in which pages are added sets both the page indexes and the order of
        /// OutputTypeComboBox items built from them.
        /// </summary>
        private TablessControl OutputTablessControl;
        private TabPage twitchPage;
        private ComboBox TwitchServerComboBox;
        private Label TwitchStreamKeyLabel;
        private TextBox TwitchStreamKeyTextBox;
        private Label TwitchServerLabel;
        private Label TwitchChannelExplanationLabel;
        private Label TwitchChannelNameLabel;
        private TextBox TwitchChannelNameTextBox;
        private CheckBox TwitchHideStreamKeyCheckBox;
        private Label TwitchEnterKeyManuallyLabel;
        private TabPage hitboxPage;
        private TabPage youtubePage;
        private TabPage ustreamPage;
        private TabPage hashdPage;
        private TabPage vaughnPage;
        private TabPage instagibPage;
        private TabPage dailymotionPage;
        private TabPage livestreamPage;
        private TabPage customPage;
        private CheckBox HitboxHideStreamKeyCheckBox;
        private Label HitboxStreamKeyLabel;
        private TextBox HitboxStreamKeyTextBox;
        private Label HitboxServerLabel;
        private ComboBox HitboxServerComboBox;
        private CheckBox YoutubeHideStreamKeyCheckBox;
        private Label YoutubeStreamKeyLabel;
        private TextBox YoutubeStreamKeyTextBox;
        private Label YoutubeServerLabel;
        private ComboBox YoutubeServerComboBox;
        private CheckBox UstreamHideStreamKeyCheckBox;
        private Label UstreamStreamKeyLabel;
        private TextBox UstreamStreamKeyTextBox;
        private Label UstreamRtmpUrlLabel;
        private Label HashdChannelNameLabel;
        private TextBox HashdChannelNameTextBox;
        private CheckBox HashdHideStreamKeyCheckBox;
        private Label HashdStreamKeyLabel;
        private TextBox HashdStreamKeyTextBox;
        private Label HashdServerLabel;
        private ComboBox HashdServerComboBox;
        private Label LivestreamUsernameLabel;
        private TextBox LivestreamUsernameTextBox;
        private Label LivestreamPasswordLabel;
        private TextBox LivestreamPasswordTextBox;
        private CheckBox VaughnliveHideStreamKeyCheckBox;
        private Label VaughnliveStreamKeyLabel;
        private TextBox VaughnliveStreamKeyTextBox;
        private Label VaughnliveServerLabel;
        private ComboBox VaughnliveServerComboBox;
        private CheckBox InstagibHideStreamKeyCheckBox;
        private Label InstagibStreamKeyLabel;
        private TextBox InstagibStreamKeyTextBox;
        private Label InstagibServerLabel;
        private ComboBox InstagibServerComboBox;
        private CheckBox DailymotionHideStreamKeyCheckBox;
        private Label DailymotionStreamKeyLabel;
        private TextBox DailymotionStreamKeyTextBox;
        private Label DailymotionServerLabel;
        private ComboBox DailymotionServerComboBox;
        private Label CustomServerUrlLabel;
        private TextBox CustomServerUrlTextBox;
        private CheckBox CustomHideStreamKeyCheckBox;
        private Label CustomStreamKeyLabel;
        private TextBox CustomStreamKeyTextBox;
        private Label LivestreamServerLabel;
        private ComboBox LivestreamServerComboBox;
        private CheckBox LivestreamAutoRecordCheckBox;
        private CheckBox LivestreamAutoPilotCheckBox;
        private CheckBox LivestreamAutoOnDemandCheckBox;
        private CheckBox LivestreamAutoLiveCheckBox;
        private Label LivestreamChannelNameLabel;
        private TextBox LivestreamChannelNameTextBox;
        private ToolTip toolTip1;
        private Label UstreamHelpLabel;
        private LinkLabel UstreamChannelPageLinkLabel;
        private TextBox UstreamRtmpUrlTextBox;
        private LinkLabel TwitchStreamKeyLinkLabel;
        private TabPage localRecordingPage;
        private Label CustomHelpLabel;
        private TextBox LocalRecordSavePathTextBox;
        private ComboBox LocalRecordOrganizeByDateComboBox;
        private ComboBox LocalRecordFileFormatComboBox;
        private Button LocalRecordBrowseButton;
        private Label LocalRecordSavePathLabel;
        private Label LocalRecordFormattedFilenameLabel;
        private TextBox LocalRecordFilenamePrefixTextBox;
        private Label LocalRecordFileFormatLabel;
        private Label LocalRecordOrganizeLabel;
        private Label LocalRecordFilenamePrefixLabel;
        private CheckBox LocalRecordOrganizeByDateCheckBox;
        private ComboBox LocalRecordTimestampComboBox;
        private Label label1;
        private Button HitboxFindBestServerButton;

        /// <summary>
        /// Disposes the component container with the control when disposing is true, then lets the
        /// base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and attaches the event handlers named above. The order in which
        /// pages are added fixes the type combo mapping. The "Server" tags drive the server preset
        /// in the page handler. Both Twitch connect buttons sit at the same spot and share one
        /// click handler. Designer defaults such as checked Livestream boxes are replaced by
        /// profile values once bindings are added.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            OutputTopPanel = new Panel();
            OutputProfileLabel = new Label();
            DeleteOutputButton = new Button();
            OutputProfileBox = new ComboBox();
            NewOutputButton = new Button();
            OutputProfileBotPanel = new Panel();
            OutputTypeLabel = new Label();
            OutputTypeComboBox = new ComboBox();
            ImportFMLEButton = new Button();
            OutputTablessControl = new TablessControl();
            localRecordingPage = new TabPage();
            label1 = new Label();
            LocalRecordTimestampComboBox = new ComboBox();
            LocalRecordOrganizeByDateCheckBox = new CheckBox();
            LocalRecordFormattedFilenameLabel = new Label();
            LocalRecordFilenamePrefixTextBox = new TextBox();
            LocalRecordFileFormatLabel = new Label();
            LocalRecordOrganizeLabel = new Label();
            LocalRecordFilenamePrefixLabel = new Label();
            LocalRecordSavePathLabel = new Label();
            LocalRecordBrowseButton = new Button();
            LocalRecordFileFormatComboBox = new ComboBox();
            LocalRecordOrganizeByDateComboBox = new ComboBox();
            LocalRecordSavePathTextBox = new TextBox();
            twitchPage = new TabPage();
            TwitchStreamKeyLinkLabel = new LinkLabel();
            TwitchChannelExplanationLabel = new Label();
            TwitchChannelNameLabel = new Label();
            TwitchChannelNameTextBox = new TextBox();
            TwitchHideStreamKeyCheckBox = new CheckBox();
            TwitchEnterKeyManuallyLabel = new Label();
            TwitchStreamKeyLabel = new Label();
            TwitchStreamKeyTextBox = new TextBox();
            TwitchServerLabel = new Label();
            TwitchServerComboBox = new ComboBox();
            TwitchFancyConnectButton = new Button();
            TwitchFindBestServerButton = new Button();
            TwitchConnectButton = new Button();
            hitboxPage = new TabPage();
            HitboxHideStreamKeyCheckBox = new CheckBox();
            HitboxStreamKeyLabel = new Label();
            HitboxStreamKeyTextBox = new TextBox();
            HitboxServerLabel = new Label();
            HitboxServerComboBox = new ComboBox();
            youtubePage = new TabPage();
            YoutubeHideStreamKeyCheckBox = new CheckBox();
            YoutubeStreamKeyLabel = new Label();
            YoutubeStreamKeyTextBox = new TextBox();
            YoutubeServerLabel = new Label();
            YoutubeServerComboBox = new ComboBox();
            ustreamPage = new TabPage();
            UstreamChannelPageLinkLabel = new LinkLabel();
            UstreamHelpLabel = new Label();
            UstreamRtmpUrlTextBox = new TextBox();
            UstreamHideStreamKeyCheckBox = new CheckBox();
            UstreamStreamKeyLabel = new Label();
            UstreamStreamKeyTextBox = new TextBox();
            UstreamRtmpUrlLabel = new Label();
            livestreamPage = new TabPage();
            LivestreamChannelNameLabel = new Label();
            LivestreamChannelNameTextBox = new TextBox();
            LivestreamAutoRecordCheckBox = new CheckBox();
            LivestreamAutoPilotCheckBox = new CheckBox();
            LivestreamAutoOnDemandCheckBox = new CheckBox();
            LivestreamAutoLiveCheckBox = new CheckBox();
            LivestreamServerLabel = new Label();
            LivestreamServerComboBox = new ComboBox();
            LivestreamUsernameLabel = new Label();
            LivestreamUsernameTextBox = new TextBox();
            LivestreamPasswordLabel = new Label();
            LivestreamPasswordTextBox = new TextBox();
            hashdPage = new TabPage();
            HashdChannelNameLabel = new Label();
            HashdChannelNameTextBox = new TextBox();
            HashdHideStreamKeyCheckBox = new CheckBox();
            HashdStreamKeyLabel = new Label();
            HashdStreamKeyTextBox = new TextBox();
            HashdServerLabel = new Label();
            HashdServerComboBox = new ComboBox();
            vaughnPage = new TabPage();
            VaughnliveHideStreamKeyCheckBox = new CheckBox();
            VaughnliveStreamKeyLabel = new Label();
            VaughnliveStreamKeyTextBox = new TextBox();
            VaughnliveServerLabel = new Label();
            VaughnliveServerComboBox = new ComboBox();
            instagibPage = new TabPage();
            InstagibHideStreamKeyCheckBox = new CheckBox();
            InstagibStreamKeyLabel = new Label();
            InstagibStreamKeyTextBox = new TextBox();
            InstagibServerLabel = new Label();
            InstagibServerComboBox = new ComboBox();
            dailymotionPage = new TabPage();
            DailymotionHideStreamKeyCheckBox = new CheckBox();
            DailymotionStreamKeyLabel = new Label();
            DailymotionStreamKeyTextBox = new TextBox();
            DailymotionServerLabel = new Label();
            DailymotionServerComboBox = new ComboBox();
            customPage = new TabPage();
            CustomHelpLabel = new Label();
            CustomServerUrlLabel = new Label();
            CustomServerUrlTextBox = new TextBox();
            CustomHideStreamKeyCheckBox = new CheckBox();
            CustomStreamKeyLabel = new Label();
            CustomStreamKeyTextBox = new TextBox();
            OutputProfileHeaderLabel = new LightLabel();
            PingCheckThread = new BackgroundWorker();
            VerifyThread = new BackgroundWorker();
            toolTip1 = new ToolTip(components);
            HitboxFindBestServerButton = new Button();
            OutputTopPanel.SuspendLayout();
            OutputProfileBotPanel.SuspendLayout();
            OutputTablessControl.SuspendLayout();
            localRecordingPage.SuspendLayout();
            twitchPage.SuspendLayout();
            hitboxPage.SuspendLayout();
            youtubePage.SuspendLayout();
            ustreamPage.SuspendLayout();
            livestreamPage.SuspendLayout();
            hashdPage.SuspendLayout();
            vaughnPage.SuspendLayout();
            instagibPage.SuspendLayout();
            dailymotionPage.SuspendLayout();
            customPage.SuspendLayout();
            SuspendLayout();
            // OutputTopPanel
            OutputTopPanel.Controls.Add(OutputProfileLabel);
            OutputTopPanel.Controls.Add(DeleteOutputButton);
            OutputTopPanel.Controls.Add(OutputProfileBox);
            OutputTopPanel.Controls.Add(NewOutputButton);
            OutputTopPanel.Dock = DockStyle.Top;
            OutputTopPanel.Location = new Point(0, 0);
            OutputTopPanel.Name = "OutputTopPanel";
            OutputTopPanel.Size = new Size(588, 29);
            OutputTopPanel.TabIndex = 39;
            // OutputProfileLabel
            OutputProfileLabel.Location = new Point(29, 2);
            OutputProfileLabel.Name = "OutputProfileLabel";
            OutputProfileLabel.RightToLeft = RightToLeft.No;
            OutputProfileLabel.Size = new Size(86, 23);
            OutputProfileLabel.TabIndex = 56;
            OutputProfileLabel.Text = "Output Profile:";
            OutputProfileLabel.TextAlign = ContentAlignment.MiddleRight;
            // DeleteOutputButton
            DeleteOutputButton.FlatAppearance.BorderColor = Color.Black;
            DeleteOutputButton.FlatAppearance.BorderSize = 0;
            DeleteOutputButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            DeleteOutputButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            DeleteOutputButton.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            DeleteOutputButton.Location = new Point(522, 2);
            DeleteOutputButton.Name = "DeleteOutputButton";
            DeleteOutputButton.Size = new Size(54, 23);
            DeleteOutputButton.TabIndex = 33;
            DeleteOutputButton.Text = "Delete";
            DeleteOutputButton.Click += DeleteOutputButton_Click;
            // OutputProfileBox
            OutputProfileBox.FormattingEnabled = true;
            OutputProfileBox.Location = new Point(120, 2);
            OutputProfileBox.Name = "OutputProfileBox";
            OutputProfileBox.Size = new Size(334, 21);
            OutputProfileBox.TabIndex = 35;
            OutputProfileBox.SelectedIndexChanged += OutputProfileBox_SelectedIndexChanged;
            // NewOutputButton
            NewOutputButton.FlatAppearance.BorderColor = Color.Black;
            NewOutputButton.FlatAppearance.BorderSize = 0;
            NewOutputButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            NewOutputButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            NewOutputButton.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            NewOutputButton.Location = new Point(462, 2);
            NewOutputButton.Name = "NewOutputButton";
            NewOutputButton.Size = new Size(54, 23);
            NewOutputButton.TabIndex = 34;
            NewOutputButton.Text = "New";
            NewOutputButton.Click += NewOutputButton_Click;
            // OutputProfileBotPanel
            OutputProfileBotPanel.Controls.Add(OutputTypeLabel);
            OutputProfileBotPanel.Controls.Add(OutputTypeComboBox);
            OutputProfileBotPanel.Controls.Add(ImportFMLEButton);
            OutputProfileBotPanel.Controls.Add(OutputTablessControl);
            OutputProfileBotPanel.Controls.Add(OutputProfileHeaderLabel);
            OutputProfileBotPanel.Dock = DockStyle.Bottom;
            OutputProfileBotPanel.Location = new Point(0, 29);
            OutputProfileBotPanel.Name = "OutputProfileBotPanel";
            OutputProfileBotPanel.Size = new Size(588, 366);
            OutputProfileBotPanel.TabIndex = 40;
            // OutputTypeLabel
            OutputTypeLabel.FlatStyle = FlatStyle.Flat;
            OutputTypeLabel.Location = new Point(3, 35);
            OutputTypeLabel.Name = "OutputTypeLabel";
            OutputTypeLabel.RightToLeft = RightToLeft.No;
            OutputTypeLabel.Size = new Size(112, 23);
            OutputTypeLabel.TabIndex = 29;
            OutputTypeLabel.Text = "Output Type:";
            OutputTypeLabel.TextAlign = ContentAlignment.MiddleRight;
            // OutputTypeComboBox
            OutputTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            OutputTypeComboBox.FormattingEnabled = true;
            OutputTypeComboBox.Location = new Point(120, 36);
            OutputTypeComboBox.Name = "OutputTypeComboBox";
            OutputTypeComboBox.Size = new Size(334, 21);
            OutputTypeComboBox.TabIndex = 0;
            OutputTypeComboBox.SelectedIndexChanged += OutputTypeComboBox_SelectedIndexChanged;
            // ImportFMLEButton
            ImportFMLEButton.FlatAppearance.BorderColor = Color.Black;
            ImportFMLEButton.FlatAppearance.BorderSize = 0;
            ImportFMLEButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            ImportFMLEButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            ImportFMLEButton.Location = new Point(461, 35);
            ImportFMLEButton.Name = "ImportFMLEButton";
            ImportFMLEButton.Size = new Size(115, 23);
            ImportFMLEButton.TabIndex = 1;
            ImportFMLEButton.Text = "Import FMLE XML...";
            ImportFMLEButton.Click += ImportFMLEButton_Click;
            // OutputTablessControl
            OutputTablessControl.Alignment = TabAlignment.Bottom;
            OutputTablessControl.Controls.Add(localRecordingPage);
            OutputTablessControl.Controls.Add(twitchPage);
            OutputTablessControl.Controls.Add(hitboxPage);
            OutputTablessControl.Controls.Add(youtubePage);
            OutputTablessControl.Controls.Add(ustreamPage);
            OutputTablessControl.Controls.Add(livestreamPage);
            OutputTablessControl.Controls.Add(hashdPage);
            OutputTablessControl.Controls.Add(vaughnPage);
            OutputTablessControl.Controls.Add(instagibPage);
            OutputTablessControl.Controls.Add(dailymotionPage);
            OutputTablessControl.Controls.Add(customPage);
            OutputTablessControl.ItemSize = new Size(61, 11);
            OutputTablessControl.Location = new Point(0, 58);
            OutputTablessControl.Margin = new Padding(0);
            OutputTablessControl.Multiline = true;
            OutputTablessControl.Name = "OutputTablessControl";
            OutputTablessControl.SelectedIndex = 0;
            OutputTablessControl.Size = new Size(588, 308);
            OutputTablessControl.TabIndex = 99999;
            OutputTablessControl.SelectedIndexChanged += OutputTablessControl_SelectedIndexChanged;
            // localRecordingPage
            localRecordingPage.Controls.Add(label1);
            localRecordingPage.Controls.Add(LocalRecordTimestampComboBox);
            localRecordingPage.Controls.Add(LocalRecordOrganizeByDateCheckBox);
            localRecordingPage.Controls.Add(LocalRecordFormattedFilenameLabel);
            localRecordingPage.Controls.Add(LocalRecordFilenamePrefixTextBox);
            localRecordingPage.Controls.Add(LocalRecordFileFormatLabel);
            localRecordingPage.Controls.Add(LocalRecordOrganizeLabel);
            localRecordingPage.Controls.Add(LocalRecordFilenamePrefixLabel);
            localRecordingPage.Controls.Add(LocalRecordSavePathLabel);
            localRecordingPage.Controls.Add(LocalRecordBrowseButton);
            localRecordingPage.Controls.Add(LocalRecordFileFormatComboBox);
            localRecordingPage.Controls.Add(LocalRecordOrganizeByDateComboBox);
            localRecordingPage.Controls.Add(LocalRecordSavePathTextBox);
            localRecordingPage.Location = new Point(4, 4);
            localRecordingPage.Name = "localRecordingPage";
            localRecordingPage.Size = new Size(580, 278);
            localRecordingPage.TabIndex = 11;
            localRecordingPage.Text = "Local Recording";
            localRecordingPage.UseVisualStyleBackColor = true;
            // label1
            label1.Location = new Point(17, 111);
            label1.Name = "label1";
            label1.Size = new Size(97, 21);
            label1.TabIndex = 15;
            label1.Text = "Timestamp:";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // LocalRecordTimestampComboBox
            LocalRecordTimestampComboBox.FormattingEnabled = true;
            LocalRecordTimestampComboBox.Items.AddRange(new object[] { "", "-yyMMdd-HHmmss", "-yyyyMMdd-HHmmss", "-HHmmss" });
            LocalRecordTimestampComboBox.Location = new Point(120, 111);
            LocalRecordTimestampComboBox.Name = "LocalRecordTimestampComboBox";
            LocalRecordTimestampComboBox.Size = new Size(147, 21);
            LocalRecordTimestampComboBox.TabIndex = 4;
            LocalRecordTimestampComboBox.Text = "-yyMMdd-HHmmss";
            LocalRecordTimestampComboBox.TextChanged += LocalRecordTimestampComboBox_TextChanged;
            // LocalRecordOrganizeByDateCheckBox
            LocalRecordOrganizeByDateCheckBox.AutoSize = true;
            LocalRecordOrganizeByDateCheckBox.Location = new Point(50, 179);
            LocalRecordOrganizeByDateCheckBox.Name = "LocalRecordOrganizeByDateCheckBox";
            LocalRecordOrganizeByDateCheckBox.Size = new Size(67, 17);
            LocalRecordOrganizeByDateCheckBox.TabIndex = 5;
            LocalRecordOrganizeByDateCheckBox.Text = "By Date:";
            LocalRecordOrganizeByDateCheckBox.UseVisualStyleBackColor = true;
            LocalRecordOrganizeByDateCheckBox.CheckedChanged += LocalRecordOrganizeByDateCheckBox_CheckedChanged;
            // LocalRecordFormattedFilenameLabel
            LocalRecordFormattedFilenameLabel.Location = new Point(120, 18);
            LocalRecordFormattedFilenameLabel.Name = "LocalRecordFormattedFilenameLabel";
            LocalRecordFormattedFilenameLabel.Size = new Size(334, 21);
            LocalRecordFormattedFilenameLabel.TabIndex = 11;
            LocalRecordFormattedFilenameLabel.Text = @"C:\Fully\formatted\filename\goes\here.flv";
            LocalRecordFormattedFilenameLabel.TextAlign = ContentAlignment.MiddleLeft;
            // LocalRecordFilenamePrefixTextBox
            LocalRecordFilenamePrefixTextBox.Location = new Point(120, 77);
            LocalRecordFilenamePrefixTextBox.Name = "LocalRecordFilenamePrefixTextBox";
            LocalRecordFilenamePrefixTextBox.Size = new Size(147, 20);
            LocalRecordFilenamePrefixTextBox.TabIndex = 2;
            LocalRecordFilenamePrefixTextBox.Text = "FFsplit";
            LocalRecordFilenamePrefixTextBox.TextChanged += LocalRecordFilenamePrefixTextBox_TextChanged;
            // LocalRecordFileFormatLabel
            LocalRecordFileFormatLabel.Location = new Point(269, 77);
            LocalRecordFileFormatLabel.Name = "LocalRecordFileFormatLabel";
            LocalRecordFileFormatLabel.Size = new Size(83, 20);
            LocalRecordFileFormatLabel.TabIndex = 8;
            LocalRecordFileFormatLabel.Text = "File format:";
            LocalRecordFileFormatLabel.TextAlign = ContentAlignment.MiddleRight;
            // LocalRecordOrganizeLabel
            LocalRecordOrganizeLabel.Location = new Point(21, 149);
            LocalRecordOrganizeLabel.Name = "LocalRecordOrganizeLabel";
            LocalRecordOrganizeLabel.Size = new Size(188, 20);
            LocalRecordOrganizeLabel.TabIndex = 7;
            LocalRecordOrganizeLabel.Text = "Organize files to subfolders:";
            LocalRecordOrganizeLabel.TextAlign = ContentAlignment.MiddleLeft;
            // LocalRecordFilenamePrefixLabel
            LocalRecordFilenamePrefixLabel.Location = new Point(14, 76);
            LocalRecordFilenamePrefixLabel.Name = "LocalRecordFilenamePrefixLabel";
            LocalRecordFilenamePrefixLabel.Size = new Size(100, 20);
            LocalRecordFilenamePrefixLabel.TabIndex = 6;
            LocalRecordFilenamePrefixLabel.Text = "Filename prefix:";
            LocalRecordFilenamePrefixLabel.TextAlign = ContentAlignment.MiddleRight;
            // LocalRecordSavePathLabel
            LocalRecordSavePathLabel.Location = new Point(14, 42);
            LocalRecordSavePathLabel.Name = "LocalRecordSavePathLabel";
            LocalRecordSavePathLabel.Size = new Size(100, 20);
            LocalRecordSavePathLabel.TabIndex = 5;
            LocalRecordSavePathLabel.Text = "Save Folder Path:";
            LocalRecordSavePathLabel.TextAlign = ContentAlignment.MiddleRight;
            // LocalRecordBrowseButton
            LocalRecordBrowseButton.Location = new Point(460, 40);
            LocalRecordBrowseButton.Name = "LocalRecordBrowseButton";
            LocalRecordBrowseButton.Size = new Size(75, 23);
            LocalRecordBrowseButton.TabIndex = 1;
            LocalRecordBrowseButton.Text = "Browse...";
            LocalRecordBrowseButton.UseVisualStyleBackColor = true;
            LocalRecordBrowseButton.Click += LocalRecordBrowseButton_Click;
            // LocalRecordFileFormatComboBox
            LocalRecordFileFormatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            LocalRecordFileFormatComboBox.FormattingEnabled = true;
            LocalRecordFileFormatComboBox.Items.AddRange(new object[] { "FLV", "MKV", "MP4" });
            LocalRecordFileFormatComboBox.Location = new Point(358, 77);
            LocalRecordFileFormatComboBox.Name = "LocalRecordFileFormatComboBox";
            LocalRecordFileFormatComboBox.Size = new Size(92, 21);
            LocalRecordFileFormatComboBox.TabIndex = 3;
            LocalRecordFileFormatComboBox.SelectedIndexChanged += LocalRecordFileFormatComboBox_SelectedIndexChanged;
            // LocalRecordOrganizeByDateComboBox
            LocalRecordOrganizeByDateComboBox.FormattingEnabled = true;
            LocalRecordOrganizeByDateComboBox.Items.AddRange(new object[] { "yyyy-MM-dd", "yy-MM-dd" });
            LocalRecordOrganizeByDateComboBox.Location = new Point(123, 177);
            LocalRecordOrganizeByDateComboBox.Name = "LocalRecordOrganizeByDateComboBox";
            LocalRecordOrganizeByDateComboBox.Size = new Size(144, 21);
            LocalRecordOrganizeByDateComboBox.TabIndex = 6;
            LocalRecordOrganizeByDateComboBox.Text = "yyyy-MM-dd";
            LocalRecordOrganizeByDateComboBox.TextChanged += LocalRecordOrganizeByDateComboBox_TextChanged;
            // LocalRecordSavePathTextBox
            LocalRecordSavePathTextBox.Location = new Point(120, 42);
            LocalRecordSavePathTextBox.Name = "LocalRecordSavePathTextBox";
            LocalRecordSavePathTextBox.Size = new Size(334, 20);
            LocalRecordSavePathTextBox.TabIndex = 0;
            LocalRecordSavePathTextBox.TextChanged += LocalRecordSavePathTextBox_TextChanged;
            // twitchPage
            twitchPage.Controls.Add(TwitchStreamKeyLinkLabel);
            twitchPage.Controls.Add(TwitchChannelExplanationLabel);
            twitchPage.Controls.Add(TwitchChannelNameLabel);
            twitchPage.Controls.Add(TwitchChannelNameTextBox);
            twitchPage.Controls.Add(TwitchHideStreamKeyCheckBox);
            twitchPage.Controls.Add(TwitchEnterKeyManuallyLabel);
            twitchPage.Controls.Add(TwitchStreamKeyLabel);
            twitchPage.Controls.Add(TwitchStreamKeyTextBox);
            twitchPage.Controls.Add(TwitchServerLabel);
            twitchPage.Controls.Add(TwitchServerComboBox);
            twitchPage.Controls.Add(TwitchFancyConnectButton);
            twitchPage.Controls.Add(TwitchFindBestServerButton);
            twitchPage.Controls.Add(TwitchConnectButton);
            twitchPage.Location = new Point(4, 4);
            twitchPage.Margin = new Padding(0);
            twitchPage.Name = "twitchPage";
            twitchPage.Padding = new Padding(3);
            twitchPage.Size = new Size(580, 278);
            twitchPage.TabIndex = 0;
            twitchPage.Text = "Twitch.tv";
            twitchPage.UseVisualStyleBackColor = true;
            // TwitchStreamKeyLinkLabel
            TwitchStreamKeyLinkLabel.Location = new Point(480, 61);
            TwitchStreamKeyLinkLabel.Name = "TwitchStreamKeyLinkLabel";
            TwitchStreamKeyLinkLabel.Size = new Size(92, 23);
            TwitchStreamKeyLinkLabel.TabIndex = 3;
            TwitchStreamKeyLinkLabel.TabStop = true;
            TwitchStreamKeyLinkLabel.Text = "Stream Key...";
            TwitchStreamKeyLinkLabel.LinkClicked += TwitchStreamKeyLinkLabel_LinkClicked;
            // TwitchChannelExplanationLabel
            TwitchChannelExplanationLabel.Location = new Point(11, 248);
            TwitchChannelExplanationLabel.Name = "TwitchChannelExplanationLabel";
            TwitchChannelExplanationLabel.Size = new Size(561, 18);
            TwitchChannelExplanationLabel.TabIndex = 66;
            TwitchChannelExplanationLabel.Text = "* Optional, only required to enable viewer count tracking";
            // TwitchChannelNameLabel
            TwitchChannelNameLabel.Location = new Point(12, 128);
            TwitchChannelNameLabel.Name = "TwitchChannelNameLabel";
            TwitchChannelNameLabel.Size = new Size(102, 20);
            TwitchChannelNameLabel.TabIndex = 65;
            TwitchChannelNameLabel.Text = "Channel Name*:";
            TwitchChannelNameLabel.TextAlign = ContentAlignment.MiddleRight;
            // TwitchChannelNameTextBox
            TwitchChannelNameTextBox.Location = new Point(120, 128);
            TwitchChannelNameTextBox.Name = "TwitchChannelNameTextBox";
            TwitchChannelNameTextBox.Size = new Size(334, 20);
            TwitchChannelNameTextBox.TabIndex = 5;
            // TwitchHideStreamKeyCheckBox
            TwitchHideStreamKeyCheckBox.CheckAlign = ContentAlignment.TopLeft;
            TwitchHideStreamKeyCheckBox.Location = new Point(460, 95);
            TwitchHideStreamKeyCheckBox.Name = "TwitchHideStreamKeyCheckBox";
            TwitchHideStreamKeyCheckBox.Size = new Size(120, 51);
            TwitchHideStreamKeyCheckBox.TabIndex = 6;
            TwitchHideStreamKeyCheckBox.Text = "Hide Stream Key";
            TwitchHideStreamKeyCheckBox.TextAlign = ContentAlignment.TopLeft;
            TwitchHideStreamKeyCheckBox.UseVisualStyleBackColor = true;
            TwitchHideStreamKeyCheckBox.CheckedChanged += TwitchHideStreamKeyCheckBox_CheckedChanged;
            // TwitchEnterKeyManuallyLabel
            TwitchEnterKeyManuallyLabel.Location = new Point(295, 62);
            TwitchEnterKeyManuallyLabel.Name = "TwitchEnterKeyManuallyLabel";
            TwitchEnterKeyManuallyLabel.Size = new Size(277, 22);
            TwitchEnterKeyManuallyLabel.TabIndex = 62;
            TwitchEnterKeyManuallyLabel.Text = "...Or enter Stream Key manually:";
            // TwitchStreamKeyLabel
            TwitchStreamKeyLabel.Location = new Point(12, 93);
            TwitchStreamKeyLabel.Name = "TwitchStreamKeyLabel";
            TwitchStreamKeyLabel.Size = new Size(102, 20);
            TwitchStreamKeyLabel.TabIndex = 3;
            TwitchStreamKeyLabel.Text = "Stream Key:";
            TwitchStreamKeyLabel.TextAlign = ContentAlignment.MiddleRight;
            // TwitchStreamKeyTextBox
            TwitchStreamKeyTextBox.Location = new Point(120, 93);
            TwitchStreamKeyTextBox.Name = "TwitchStreamKeyTextBox";
            TwitchStreamKeyTextBox.Size = new Size(334, 20);
            TwitchStreamKeyTextBox.TabIndex = 4;
            // TwitchServerLabel
            TwitchServerLabel.Location = new Point(6, 18);
            TwitchServerLabel.Name = "TwitchServerLabel";
            TwitchServerLabel.Size = new Size(108, 21);
            TwitchServerLabel.TabIndex = 1;
            TwitchServerLabel.Text = "Server:";
            TwitchServerLabel.TextAlign = ContentAlignment.MiddleRight;
            // TwitchServerComboBox
            TwitchServerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            TwitchServerComboBox.FormattingEnabled = true;
            TwitchServerComboBox.Location = new Point(120, 18);
            TwitchServerComboBox.Name = "TwitchServerComboBox";
            TwitchServerComboBox.Size = new Size(334, 21);
            TwitchServerComboBox.TabIndex = 0;
            TwitchServerComboBox.Tag = "Server";
            // TwitchFancyConnectButton
            TwitchFancyConnectButton.AutoSize = true;
            TwitchFancyConnectButton.BackColor = Color.Transparent;
            TwitchFancyConnectButton.BackgroundImage = Properties.Resources.ConnectWithTwitch;
            TwitchFancyConnectButton.BackgroundImageLayout = ImageLayout.Center;
            TwitchFancyConnectButton.FlatAppearance.BorderColor = Color.DimGray;
            TwitchFancyConnectButton.FlatAppearance.BorderSize = 0;
            TwitchFancyConnectButton.FlatAppearance.MouseDownBackColor = Color.DimGray;
            TwitchFancyConnectButton.FlatAppearance.MouseOverBackColor = Color.DimGray;
            TwitchFancyConnectButton.FlatStyle = FlatStyle.Flat;
            TwitchFancyConnectButton.Location = new Point(122, 52);
            TwitchFancyConnectButton.Margin = new Padding(0);
            TwitchFancyConnectButton.Name = "TwitchFancyConnectButton";
            TwitchFancyConnectButton.Size = new Size(170, 32);
            TwitchFancyConnectButton.TabIndex = 2;
            TwitchFancyConnectButton.UseVisualStyleBackColor = false;
            TwitchFancyConnectButton.Click += ConnectTwitchButton_Click;
            TwitchFancyConnectButton.MouseEnter += ConnectTwitchButton_MouseEnter;
            TwitchFancyConnectButton.MouseLeave += ConnectTwitchButton_MouseLeave;
            // TwitchFindBestServerButton
            TwitchFindBestServerButton.FlatAppearance.BorderColor = Color.Black;
            TwitchFindBestServerButton.FlatAppearance.BorderSize = 0;
            TwitchFindBestServerButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            TwitchFindBestServerButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            TwitchFindBestServerButton.Location = new Point(460, 17);
            TwitchFindBestServerButton.Name = "TwitchFindBestServerButton";
            TwitchFindBestServerButton.Size = new Size(115, 23);
            TwitchFindBestServerButton.TabIndex = 1;
            TwitchFindBestServerButton.Text = "Find Best Server";
            TwitchFindBestServerButton.Click += TwitchBestServerButton_Click;
            // TwitchConnectButton
            TwitchConnectButton.FlatAppearance.BorderColor = Color.Black;
            TwitchConnectButton.FlatAppearance.BorderSize = 0;
            TwitchConnectButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            TwitchConnectButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            TwitchConnectButton.Location = new Point(122, 52);
            TwitchConnectButton.Margin = new Padding(0);
            TwitchConnectButton.Name = "TwitchConnectButton";
            TwitchConnectButton.Size = new Size(170, 32);
            TwitchConnectButton.TabIndex = 45;
            TwitchConnectButton.Text = "Connect with Twitch...";
            TwitchConnectButton.Click += ConnectTwitchButton_Click;
            // hitboxPage
            hitboxPage.Controls.Add(HitboxFindBestServerButton);
            hitboxPage.Controls.Add(HitboxHideStreamKeyCheckBox);
            hitboxPage.Controls.Add(HitboxStreamKeyLabel);
            hitboxPage.Controls.Add(HitboxStreamKeyTextBox);
            hitboxPage.Controls.Add(HitboxServerLabel);
            hitboxPage.Controls.Add(HitboxServerComboBox);
            hitboxPage.Location = new Point(4, 4);
            hitboxPage.Name = "hitboxPage";
            hitboxPage.Size = new Size(580, 278);
            hitboxPage.TabIndex = 2;
            hitboxPage.Text = "hitbox.tv";
            hitboxPage.UseVisualStyleBackColor = true;
            // HitboxHideStreamKeyCheckBox
            HitboxHideStreamKeyCheckBox.CheckAlign = ContentAlignment.TopLeft;
            HitboxHideStreamKeyCheckBox.Location = new Point(460, 56);
            HitboxHideStreamKeyCheckBox.Name = "HitboxHideStreamKeyCheckBox";
            HitboxHideStreamKeyCheckBox.Size = new Size(121, 51);
            HitboxHideStreamKeyCheckBox.TabIndex = 2;
            HitboxHideStreamKeyCheckBox.Text = "Hide Stream Key";
            HitboxHideStreamKeyCheckBox.TextAlign = ContentAlignment.TopLeft;
            HitboxHideStreamKeyCheckBox.UseVisualStyleBackColor = true;
            HitboxHideStreamKeyCheckBox.CheckedChanged += HitboxHideStreamKeyCheckBox_CheckedChanged;
            // HitboxStreamKeyLabel
            HitboxStreamKeyLabel.Location = new Point(12, 54);
            HitboxStreamKeyLabel.Name = "HitboxStreamKeyLabel";
            HitboxStreamKeyLabel.Size = new Size(102, 20);
            HitboxStreamKeyLabel.TabIndex = 73;
            HitboxStreamKeyLabel.Text = "Stream Key:";
            HitboxStreamKeyLabel.TextAlign = ContentAlignment.MiddleRight;
            // HitboxStreamKeyTextBox
            HitboxStreamKeyTextBox.Location = new Point(120, 54);
            HitboxStreamKeyTextBox.Name = "HitboxStreamKeyTextBox";
            HitboxStreamKeyTextBox.Size = new Size(334, 20);
            HitboxStreamKeyTextBox.TabIndex = 1;
            // HitboxServerLabel
            HitboxServerLabel.Location = new Point(6, 18);
            HitboxServerLabel.Name = "HitboxServerLabel";
            HitboxServerLabel.Size = new Size(108, 21);
            HitboxServerLabel.TabIndex = 71;
            HitboxServerLabel.Text = "Server:";
            HitboxServerLabel.TextAlign = ContentAlignment.MiddleRight;
            // HitboxServerComboBox
            HitboxServerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            HitboxServerComboBox.FormattingEnabled = true;
            HitboxServerComboBox.Location = new Point(120, 18);
            HitboxServerComboBox.Name = "HitboxServerComboBox";
            HitboxServerComboBox.Size = new Size(334, 21);
            HitboxServerComboBox.TabIndex = 0;
            HitboxServerComboBox.Tag = "Server";
            // youtubePage
            youtubePage.Controls.Add(YoutubeHideStreamKeyCheckBox);
            youtubePage.Controls.Add(YoutubeStreamKeyLabel);
            youtubePage.Controls.Add(YoutubeStreamKeyTextBox);
            youtubePage.Controls.Add(YoutubeServerLabel);
            youtubePage.Controls.Add(YoutubeServerComboBox);
            youtubePage.Location = new Point(4, 4);
            youtubePage.Name = "youtubePage";
            youtubePage.Size = new Size(580, 278);
            youtubePage.TabIndex = 3;
            youtubePage.Text = "YouTube";
            youtubePage.UseVisualStyleBackColor = true;
            // YoutubeHideStreamKeyCheckBox
            YoutubeHideStreamKeyCheckBox.CheckAlign = ContentAlignment.TopLeft;
            YoutubeHideStreamKeyCheckBox.Location = new Point(460, 56);
            YoutubeHideStreamKeyCheckBox.Name = "YoutubeHideStreamKeyCheckBox";
            YoutubeHideStreamKeyCheckBox.Size = new Size(124, 51);
            YoutubeHideStreamKeyCheckBox.TabIndex = 2;
            YoutubeHideStreamKeyCheckBox.Text = "Hide Stream Key";
            YoutubeHideStreamKeyCheckBox.TextAlign = ContentAlignment.TopLeft;
            YoutubeHideStreamKeyCheckBox.UseVisualStyleBackColor = true;
            YoutubeHideStreamKeyCheckBox.CheckedChanged += YoutubeHideStreamKeyCheckBox_CheckedChanged;
            // YoutubeStreamKeyLabel
            YoutubeStreamKeyLabel.Location = new Point(12, 54);
            YoutubeStreamKeyLabel.Name = "YoutubeStreamKeyLabel";
            YoutubeStreamKeyLabel.Size = new Size(102, 20);
            YoutubeStreamKeyLabel.TabIndex = 78;
            YoutubeStreamKeyLabel.Text = "Stream Key:";
            YoutubeStreamKeyLabel.TextAlign = ContentAlignment.MiddleRight;
            // YoutubeStreamKeyTextBox
            YoutubeStreamKeyTextBox.Location = new Point(120, 54);
            YoutubeStreamKeyTextBox.Name = "YoutubeStreamKeyTextBox";
            YoutubeStreamKeyTextBox.Size = new Size(334, 20);
            YoutubeStreamKeyTextBox.TabIndex = 1;
            // YoutubeServerLabel
            YoutubeServerLabel.Location = new Point(6, 18);
            YoutubeServerLabel.Name = "YoutubeServerLabel";
            YoutubeServerLabel.Size = new Size(108, 21);
            YoutubeServerLabel.TabIndex = 76;
            YoutubeServerLabel.Text = "Server:";
            YoutubeServerLabel.TextAlign = ContentAlignment.MiddleRight;
            // YoutubeServerComboBox
            YoutubeServerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            YoutubeServerComboBox.FormattingEnabled = true;
            YoutubeServerComboBox.Location = new Point(120, 18);
            YoutubeServerComboBox.Name = "YoutubeServerComboBox";
            YoutubeServerComboBox.Size = new Size(334, 21);
            YoutubeServerComboBox.TabIndex = 0;
            YoutubeServerComboBox.Tag = "Server";
            // ustreamPage
            ustreamPage.Controls.Add(UstreamChannelPageLinkLabel);
            ustreamPage.Controls.Add(UstreamHelpLabel);
            ustreamPage.Controls.Add(UstreamRtmpUrlTextBox);
            ustreamPage.Controls.Add(UstreamHideStreamKeyCheckBox);
            ustreamPage.Controls.Add(UstreamStreamKeyLabel);
            ustreamPage.Controls.Add(UstreamStreamKeyTextBox);
            ustreamPage.Controls.Add(UstreamRtmpUrlLabel);
            ustreamPage.Location = new Point(4, 4);
            ustreamPage.Name = "ustreamPage";
            ustreamPage.Size = new Size(580, 278);
            ustreamPage.TabIndex = 4;
            ustreamPage.Text = "Ustream";
            ustreamPage.UseVisualStyleBackColor = true;
            // UstreamChannelPageLinkLabel
            UstreamChannelPageLinkLabel.Location = new Point(457, 110);
            UstreamChannelPageLinkLabel.Name = "UstreamChannelPageLinkLabel";
            UstreamChannelPageLinkLabel.Size = new Size(115, 25);
            UstreamChannelPageLinkLabel.TabIndex = 3;
            UstreamChannelPageLinkLabel.TabStop = true;
            UstreamChannelPageLinkLabel.Text = "Channel settings...";
            UstreamChannelPageLinkLabel.LinkClicked += UstreamChannelPageLinkLabel_LinkClicked;
            // UstreamHelpLabel
            UstreamHelpLabel.Location = new Point(12, 110);
            UstreamHelpLabel.Name = "UstreamHelpLabel";
            UstreamHelpLabel.Size = new Size(560, 24);
            UstreamHelpLabel.TabIndex = 86;
            UstreamHelpLabel.Text = "RTMP URL and Stream Key can be found under [Channel settings] -> Remote";
            // UstreamRtmpUrlTextBox
            UstreamRtmpUrlTextBox.Location = new Point(120, 18);
            UstreamRtmpUrlTextBox.Name = "UstreamRtmpUrlTextBox";
            UstreamRtmpUrlTextBox.Size = new Size(334, 20);
            UstreamRtmpUrlTextBox.TabIndex = 0;
            UstreamRtmpUrlTextBox.Tag = "Server";
            // UstreamHideStreamKeyCheckBox
            UstreamHideStreamKeyCheckBox.CheckAlign = ContentAlignment.TopLeft;
            UstreamHideStreamKeyCheckBox.Location = new Point(460, 56);
            UstreamHideStreamKeyCheckBox.Name = "UstreamHideStreamKeyCheckBox";
            UstreamHideStreamKeyCheckBox.Size = new Size(121, 51);
            UstreamHideStreamKeyCheckBox.TabIndex = 2;
            UstreamHideStreamKeyCheckBox.Text = "Hide Stream Key";
            UstreamHideStreamKeyCheckBox.TextAlign = ContentAlignment.TopLeft;
            UstreamHideStreamKeyCheckBox.UseVisualStyleBackColor = true;
            UstreamHideStreamKeyCheckBox.CheckedChanged += UstreamHideStreamKeyCheckBox_CheckedChanged;
            // UstreamStreamKeyLabel
            UstreamStreamKeyLabel.Location = new Point(12, 54);
            UstreamStreamKeyLabel.Name = "UstreamStreamKeyLabel";
            UstreamStreamKeyLabel.Size = new Size(102, 20);
            UstreamStreamKeyLabel.TabIndex = 83;
            UstreamStreamKeyLabel.Text = "Stream Key:";
            UstreamStreamKeyLabel.TextAlign = ContentAlignment.MiddleRight;
            // UstreamStreamKeyTextBox
            UstreamStreamKeyTextBox.Location = new Point(120, 54);
            UstreamStreamKeyTextBox.Name = "UstreamStreamKeyTextBox";
            UstreamStreamKeyTextBox.Size = new Size(334, 20);
            UstreamStreamKeyTextBox.TabIndex = 1;
            // UstreamRtmpUrlLabel
            UstreamRtmpUrlLabel.Location = new Point(6, 18);
            UstreamRtmpUrlLabel.Name = "UstreamRtmpUrlLabel";
            UstreamRtmpUrlLabel.Size = new Size(108, 20);
            UstreamRtmpUrlLabel.TabIndex = 81;
            UstreamRtmpUrlLabel.Text = "RTMP URL:";
            UstreamRtmpUrlLabel.TextAlign = ContentAlignment.MiddleRight;
            // livestreamPage
            livestreamPage.Controls.Add(LivestreamChannelNameLabel);
            livestreamPage.Controls.Add(LivestreamChannelNameTextBox);
            livestreamPage.Controls.Add(LivestreamAutoRecordCheckBox);
            livestreamPage.Controls.Add(LivestreamAutoPilotCheckBox);
            livestreamPage.Controls.Add(LivestreamAutoOnDemandCheckBox);
            livestreamPage.Controls.Add(LivestreamAutoLiveCheckBox);
            livestreamPage.Controls.Add(LivestreamServerLabel);
            livestreamPage.Controls.Add(LivestreamServerComboBox);
            livestreamPage.Controls.Add(LivestreamUsernameLabel);
            livestreamPage.Controls.Add(LivestreamUsernameTextBox);
            livestreamPage.Controls.Add(LivestreamPasswordLabel);
            livestreamPage.Controls.Add(LivestreamPasswordTextBox);
            livestreamPage.Location = new Point(4, 4);
            livestreamPage.Name = "livestreamPage";
            livestreamPage.Size = new Size(580, 278);
            livestreamPage.TabIndex = 9;
            livestreamPage.Text = "Livestream";
            livestreamPage.UseVisualStyleBackColor = true;
            // LivestreamChannelNameLabel
            LivestreamChannelNameLabel.Location = new Point(12, 123);
            LivestreamChannelNameLabel.Name = "LivestreamChannelNameLabel";
            LivestreamChannelNameLabel.Size = new Size(102, 20);
            LivestreamChannelNameLabel.TabIndex = 78;
            LivestreamChannelNameLabel.Text = "Channel Name:";
            LivestreamChannelNameLabel.TextAlign = ContentAlignment.MiddleRight;
            // LivestreamChannelNameTextBox
            LivestreamChannelNameTextBox.Location = new Point(120, 123);
            LivestreamChannelNameTextBox.Name = "LivestreamChannelNameTextBox";
            LivestreamChannelNameTextBox.Size = new Size(334, 20);
            LivestreamChannelNameTextBox.TabIndex = 3;
            // LivestreamAutoRecordCheckBox
            LivestreamAutoRecordCheckBox.AutoSize = true;
            LivestreamAutoRecordCheckBox.Checked = true;
            LivestreamAutoRecordCheckBox.CheckState = CheckState.Checked;
            LivestreamAutoRecordCheckBox.Location = new Point(120, 182);
            LivestreamAutoRecordCheckBox.Name = "LivestreamAutoRecordCheckBox";
            LivestreamAutoRecordCheckBox.Size = new Size(86, 17);
            LivestreamAutoRecordCheckBox.TabIndex = 6;
            LivestreamAutoRecordCheckBox.Text = "Auto Record";
            toolTip1.SetToolTip(LivestreamAutoRecordCheckBox, "Automatically record the broadcast to Livestream library?");
            LivestreamAutoRecordCheckBox.UseVisualStyleBackColor = true;
            // LivestreamAutoPilotCheckBox
            LivestreamAutoPilotCheckBox.AutoSize = true;
            LivestreamAutoPilotCheckBox.Checked = true;
            LivestreamAutoPilotCheckBox.CheckState = CheckState.Checked;
            LivestreamAutoPilotCheckBox.Location = new Point(231, 182);
            LivestreamAutoPilotCheckBox.Name = "LivestreamAutoPilotCheckBox";
            LivestreamAutoPilotCheckBox.Size = new Size(127, 17);
            LivestreamAutoPilotCheckBox.TabIndex = 7;
            LivestreamAutoPilotCheckBox.Text = "Auto add to auto-pilot";
            toolTip1.SetToolTip(LivestreamAutoPilotCheckBox, "Automatically add the broadcast to auto-pilot.");
            LivestreamAutoPilotCheckBox.UseVisualStyleBackColor = true;
            // LivestreamAutoOnDemandCheckBox
            LivestreamAutoOnDemandCheckBox.AutoSize = true;
            LivestreamAutoOnDemandCheckBox.Checked = true;
            LivestreamAutoOnDemandCheckBox.CheckState = CheckState.Checked;
            LivestreamAutoOnDemandCheckBox.Location = new Point(231, 159);
            LivestreamAutoOnDemandCheckBox.Name = "LivestreamAutoOnDemandCheckBox";
            LivestreamAutoOnDemandCheckBox.Size = new Size(104, 17);
            LivestreamAutoOnDemandCheckBox.TabIndex = 5;
            LivestreamAutoOnDemandCheckBox.Text = "Auto on-demand";
            toolTip1.SetToolTip(LivestreamAutoOnDemandCheckBox, "Automatically add the broadcast to on-demand library.");
            LivestreamAutoOnDemandCheckBox.UseVisualStyleBackColor = true;
            // LivestreamAutoLiveCheckBox
            LivestreamAutoLiveCheckBox.AutoSize = true;
            LivestreamAutoLiveCheckBox.Checked = true;
            LivestreamAutoLiveCheckBox.CheckState = CheckState.Checked;
            LivestreamAutoLiveCheckBox.Location = new Point(120, 159);
            LivestreamAutoLiveCheckBox.Name = "LivestreamAutoLiveCheckBox";
            LivestreamAutoLiveCheckBox.Size = new Size(71, 17);
            LivestreamAutoLiveCheckBox.TabIndex = 4;
            LivestreamAutoLiveCheckBox.Text = "Auto Live";
            toolTip1.SetToolTip(LivestreamAutoLiveCheckBox, "Go Live automatically.");
            LivestreamAutoLiveCheckBox.UseVisualStyleBackColor = true;
            // LivestreamServerLabel
            LivestreamServerLabel.Location = new Point(6, 18);
            LivestreamServerLabel.Name = "LivestreamServerLabel";
            LivestreamServerLabel.Size = new Size(108, 21);
            LivestreamServerLabel.TabIndex = 72;
            LivestreamServerLabel.Text = "Server:";
            LivestreamServerLabel.TextAlign = ContentAlignment.MiddleRight;
            // LivestreamServerComboBox
            LivestreamServerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            LivestreamServerComboBox.FormattingEnabled = true;
            LivestreamServerComboBox.Location = new Point(120, 18);
            LivestreamServerComboBox.Name = "LivestreamServerComboBox";
            LivestreamServerComboBox.Size = new Size(334, 21);
            LivestreamServerComboBox.TabIndex = 0;
            LivestreamServerComboBox.Tag = "Server";
            // LivestreamUsernameLabel
            LivestreamUsernameLabel.Location = new Point(12, 54);
            LivestreamUsernameLabel.Name = "LivestreamUsernameLabel";
            LivestreamUsernameLabel.Size = new Size(102, 20);
            LivestreamUsernameLabel.TabIndex = 70;
            LivestreamUsernameLabel.Text = "Username:";
            LivestreamUsernameLabel.TextAlign = ContentAlignment.MiddleRight;
            // LivestreamUsernameTextBox
            LivestreamUsernameTextBox.Location = new Point(120, 54);
            LivestreamUsernameTextBox.Name = "LivestreamUsernameTextBox";
            LivestreamUsernameTextBox.Size = new Size(335, 20);
            LivestreamUsernameTextBox.TabIndex = 1;
            LivestreamUsernameTextBox.Validated += LivestreamUsernameTextBox_Validated;
            // LivestreamPasswordLabel
            LivestreamPasswordLabel.Location = new Point(12, 84);
            LivestreamPasswordLabel.Name = "LivestreamPasswordLabel";
            LivestreamPasswordLabel.Size = new Size(102, 20);
            LivestreamPasswordLabel.TabIndex = 67;
            LivestreamPasswordLabel.Text = "Password:";
            LivestreamPasswordLabel.TextAlign = ContentAlignment.MiddleRight;
            // LivestreamPasswordTextBox
            LivestreamPasswordTextBox.Location = new Point(120, 84);
            LivestreamPasswordTextBox.Name = "LivestreamPasswordTextBox";
            LivestreamPasswordTextBox.Size = new Size(334, 20);
            LivestreamPasswordTextBox.TabIndex = 2;
            LivestreamPasswordTextBox.UseSystemPasswordChar = true;
            // hashdPage
            hashdPage.Controls.Add(HashdChannelNameLabel);
            hashdPage.Controls.Add(HashdChannelNameTextBox);
            hashdPage.Controls.Add(HashdHideStreamKeyCheckBox);
            hashdPage.Controls.Add(HashdStreamKeyLabel);
            hashdPage.Controls.Add(HashdStreamKeyTextBox);
            hashdPage.Controls.Add(HashdServerLabel);
            hashdPage.Controls.Add(HashdServerComboBox);
            hashdPage.Location = new Point(4, 4);
            hashdPage.Name = "hashdPage";
            hashdPage.Size = new Size(580, 278);
            hashdPage.TabIndex = 5;
            hashdPage.Text = "Hashd.tv";
            hashdPage.UseVisualStyleBackColor = true;
            // HashdChannelNameLabel
            HashdChannelNameLabel.Location = new Point(12, 84);
            HashdChannelNameLabel.Name = "HashdChannelNameLabel";
            HashdChannelNameLabel.Size = new Size(102, 20);
            HashdChannelNameLabel.TabIndex = 72;
            HashdChannelNameLabel.Text = "Channel Name:";
            HashdChannelNameLabel.TextAlign = ContentAlignment.MiddleRight;
            // HashdChannelNameTextBox
            HashdChannelNameTextBox.Location = new Point(120, 84);
            HashdChannelNameTextBox.Name = "HashdChannelNameTextBox";
            HashdChannelNameTextBox.Size = new Size(334, 20);
            HashdChannelNameTextBox.TabIndex = 1;
            // HashdHideStreamKeyCheckBox
            HashdHideStreamKeyCheckBox.CheckAlign = ContentAlignment.TopLeft;
            HashdHideStreamKeyCheckBox.Location = new Point(460, 56);
            HashdHideStreamKeyCheckBox.Name = "HashdHideStreamKeyCheckBox";
            HashdHideStreamKeyCheckBox.Size = new Size(121, 51);
            HashdHideStreamKeyCheckBox.TabIndex = 3;
            HashdHideStreamKeyCheckBox.Text = "Hide Stream Key";
            HashdHideStreamKeyCheckBox.TextAlign = ContentAlignment.TopLeft;
            HashdHideStreamKeyCheckBox.UseVisualStyleBackColor = true;
            HashdHideStreamKeyCheckBox.CheckedChanged += HashdHideStreamKeyCheckBox_CheckedChanged;
            // HashdStreamKeyLabel
            HashdStreamKeyLabel.Location = new Point(12, 54);
            HashdStreamKeyLabel.Name = "HashdStreamKeyLabel";
            HashdStreamKeyLabel.Size = new Size(102, 20);
            HashdStreamKeyLabel.TabIndex = 69;
            HashdStreamKeyLabel.Text = "Stream Key:";
            HashdStreamKeyLabel.TextAlign = ContentAlignment.MiddleRight;
            // HashdStreamKeyTextBox
            HashdStreamKeyTextBox.Location = new Point(120, 54);
            HashdStreamKeyTextBox.Name = "HashdStreamKeyTextBox";
            HashdStreamKeyTextBox.Size = new Size(334, 20);
            HashdStreamKeyTextBox.TabIndex = 2;
            // HashdServerLabel
            HashdServerLabel.Location = new Point(6, 18);
            HashdServerLabel.Name = "HashdServerLabel";
            HashdServerLabel.Size = new Size(108, 21);
            HashdServerLabel.TabIndex = 67;
            HashdServerLabel.Text = "Server:";
            HashdServerLabel.TextAlign = ContentAlignment.MiddleRight;
            // HashdServerComboBox
            HashdServerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            HashdServerComboBox.FormattingEnabled = true;
            HashdServerComboBox.Location = new Point(120, 18);
            HashdServerComboBox.Name = "HashdServerComboBox";
            HashdServerComboBox.Size = new Size(334, 21);
            HashdServerComboBox.TabIndex = 0;
            HashdServerComboBox.Tag = "Server";
            // vaughnPage
            vaughnPage.Controls.Add(VaughnliveHideStreamKeyCheckBox);
            vaughnPage.Controls.Add(VaughnliveStreamKeyLabel);
            vaughnPage.Controls.Add(VaughnliveStreamKeyTextBox);
            vaughnPage.Controls.Add(VaughnliveServerLabel);
            vaughnPage.Controls.Add(VaughnliveServerComboBox);
            vaughnPage.Location = new Point(4, 4);
            vaughnPage.Name = "vaughnPage";
            vaughnPage.Size = new Size(580, 278);
            vaughnPage.TabIndex = 6;
            vaughnPage.Text = "VaughnLive.tv";
            vaughnPage.UseVisualStyleBackColor = true;
            // VaughnliveHideStreamKeyCheckBox
            VaughnliveHideStreamKeyCheckBox.CheckAlign = ContentAlignment.TopLeft;
            VaughnliveHideStreamKeyCheckBox.Location = new Point(460, 56);
            VaughnliveHideStreamKeyCheckBox.Name = "VaughnliveHideStreamKeyCheckBox";
            VaughnliveHideStreamKeyCheckBox.Size = new Size(121, 51);
            VaughnliveHideStreamKeyCheckBox.TabIndex = 2;
            VaughnliveHideStreamKeyCheckBox.Text = "Hide Stream Key";
            VaughnliveHideStreamKeyCheckBox.TextAlign = ContentAlignment.TopLeft;
            VaughnliveHideStreamKeyCheckBox.UseVisualStyleBackColor = true;
            VaughnliveHideStreamKeyCheckBox.CheckedChanged += VaughnliveHideStreamKeyCheckBox_CheckedChanged;
            // VaughnliveStreamKeyLabel
            VaughnliveStreamKeyLabel.Location = new Point(12, 54);
            VaughnliveStreamKeyLabel.Name = "VaughnliveStreamKeyLabel";
            VaughnliveStreamKeyLabel.Size = new Size(102, 20);
            VaughnliveStreamKeyLabel.TabIndex = 88;
            VaughnliveStreamKeyLabel.Text = "Stream Key:";
            VaughnliveStreamKeyLabel.TextAlign = ContentAlignment.MiddleRight;
            // VaughnliveStreamKeyTextBox
            VaughnliveStreamKeyTextBox.Location = new Point(120, 54);
            VaughnliveStreamKeyTextBox.Name = "VaughnliveStreamKeyTextBox";
            VaughnliveStreamKeyTextBox.Size = new Size(334, 20);
            VaughnliveStreamKeyTextBox.TabIndex = 1;
            // VaughnliveServerLabel
            VaughnliveServerLabel.Location = new Point(6, 18);
            VaughnliveServerLabel.Name = "VaughnliveServerLabel";
            VaughnliveServerLabel.Size = new Size(108, 21);
            VaughnliveServerLabel.TabIndex = 86;
            VaughnliveServerLabel.Text = "Server:";
            VaughnliveServerLabel.TextAlign = ContentAlignment.MiddleRight;
            // VaughnliveServerComboBox
            VaughnliveServerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            VaughnliveServerComboBox.FormattingEnabled = true;
            VaughnliveServerComboBox.Location = new Point(120, 18);
            VaughnliveServerComboBox.Name = "VaughnliveServerComboBox";
            VaughnliveServerComboBox.Size = new Size(334, 21);
            VaughnliveServerComboBox.TabIndex = 0;
            VaughnliveServerComboBox.Tag = "Server";
            // instagibPage
            instagibPage.Controls.Add(InstagibHideStreamKeyCheckBox);
            instagibPage.Controls.Add(InstagibStreamKeyLabel);
            instagibPage.Controls.Add(InstagibStreamKeyTextBox);
            instagibPage.Controls.Add(InstagibServerLabel);
            instagibPage.Controls.Add(InstagibServerComboBox);
            instagibPage.Location = new Point(4, 4);
            instagibPage.Name = "instagibPage";
            instagibPage.Size = new Size(580, 278);
            instagibPage.TabIndex = 7;
            instagibPage.Text = "Instagib.tv";
            instagibPage.UseVisualStyleBackColor = true;
            // InstagibHideStreamKeyCheckBox
            InstagibHideStreamKeyCheckBox.CheckAlign = ContentAlignment.TopLeft;
            InstagibHideStreamKeyCheckBox.Location = new Point(460, 56);
            InstagibHideStreamKeyCheckBox.Name = "InstagibHideStreamKeyCheckBox";
            InstagibHideStreamKeyCheckBox.Size = new Size(121, 51);
            InstagibHideStreamKeyCheckBox.TabIndex = 2;
            InstagibHideStreamKeyCheckBox.Text = "Hide Stream Key";
            InstagibHideStreamKeyCheckBox.TextAlign = ContentAlignment.TopLeft;
            InstagibHideStreamKeyCheckBox.UseVisualStyleBackColor = true;
            InstagibHideStreamKeyCheckBox.CheckedChanged += InstagibHideStreamKeyCheckBox_CheckedChanged;
            // InstagibStreamKeyLabel
            InstagibStreamKeyLabel.Location = new Point(12, 54);
            InstagibStreamKeyLabel.Name = "InstagibStreamKeyLabel";
            InstagibStreamKeyLabel.Size = new Size(102, 20);
            InstagibStreamKeyLabel.TabIndex = 88;
            InstagibStreamKeyLabel.Text = "Stream Key:";
            InstagibStreamKeyLabel.TextAlign = ContentAlignment.MiddleRight;
            // InstagibStreamKeyTextBox
            InstagibStreamKeyTextBox.Location = new Point(120, 54);
            InstagibStreamKeyTextBox.Name = "InstagibStreamKeyTextBox";
            InstagibStreamKeyTextBox.Size = new Size(334, 20);
            InstagibStreamKeyTextBox.TabIndex = 1;
            // InstagibServerLabel
            InstagibServerLabel.Location = new Point(6, 18);
            InstagibServerLabel.Name = "InstagibServerLabel";
            InstagibServerLabel.Size = new Size(108, 21);
            InstagibServerLabel.TabIndex = 86;
            InstagibServerLabel.Text = "Server:";
            InstagibServerLabel.TextAlign = ContentAlignment.MiddleRight;
            // InstagibServerComboBox
            InstagibServerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            InstagibServerComboBox.FormattingEnabled = true;
            InstagibServerComboBox.Location = new Point(120, 18);
            InstagibServerComboBox.Name = "InstagibServerComboBox";
            InstagibServerComboBox.Size = new Size(334, 21);
            InstagibServerComboBox.TabIndex = 0;
            InstagibServerComboBox.Tag = "Server";
            // dailymotionPage
            dailymotionPage.Controls.Add(DailymotionHideStreamKeyCheckBox);
            dailymotionPage.Controls.Add(DailymotionStreamKeyLabel);
            dailymotionPage.Controls.Add(DailymotionStreamKeyTextBox);
            dailymotionPage.Controls.Add(DailymotionServerLabel);
            dailymotionPage.Controls.Add(DailymotionServerComboBox);
            dailymotionPage.Location = new Point(4, 4);
            dailymotionPage.Name = "dailymotionPage";
            dailymotionPage.Size = new Size(580, 278);
            dailymotionPage.TabIndex = 8;
            dailymotionPage.Text = "Dailymotion / GameCreds";
            dailymotionPage.UseVisualStyleBackColor = true;
            // DailymotionHideStreamKeyCheckBox
            DailymotionHideStreamKeyCheckBox.CheckAlign = ContentAlignment.TopLeft;
            DailymotionHideStreamKeyCheckBox.Location = new Point(460, 56);
            DailymotionHideStreamKeyCheckBox.Name = "DailymotionHideStreamKeyCheckBox";
            DailymotionHideStreamKeyCheckBox.Size = new Size(121, 51);
            DailymotionHideStreamKeyCheckBox.TabIndex = 2;
            DailymotionHideStreamKeyCheckBox.Text = "Hide Stream Key";
            DailymotionHideStreamKeyCheckBox.TextAlign = ContentAlignment.TopLeft;
            DailymotionHideStreamKeyCheckBox.UseVisualStyleBackColor = true;
            DailymotionHideStreamKeyCheckBox.CheckedChanged += DailymotionHideStreamKeyCheckBox_CheckedChanged;
            // DailymotionStreamKeyLabel
            DailymotionStreamKeyLabel.Location = new Point(12, 54);
            DailymotionStreamKeyLabel.Name = "DailymotionStreamKeyLabel";
            DailymotionStreamKeyLabel.Size = new Size(102, 20);
            DailymotionStreamKeyLabel.TabIndex = 93;
            DailymotionStreamKeyLabel.Text = "Stream Key:";
            DailymotionStreamKeyLabel.TextAlign = ContentAlignment.MiddleRight;
            // DailymotionStreamKeyTextBox
            DailymotionStreamKeyTextBox.Location = new Point(120, 54);
            DailymotionStreamKeyTextBox.Name = "DailymotionStreamKeyTextBox";
            DailymotionStreamKeyTextBox.Size = new Size(334, 20);
            DailymotionStreamKeyTextBox.TabIndex = 1;
            // DailymotionServerLabel
            DailymotionServerLabel.Location = new Point(6, 18);
            DailymotionServerLabel.Name = "DailymotionServerLabel";
            DailymotionServerLabel.Size = new Size(108, 21);
            DailymotionServerLabel.TabIndex = 91;
            DailymotionServerLabel.Text = "Server:";
            DailymotionServerLabel.TextAlign = ContentAlignment.MiddleRight;
            // DailymotionServerComboBox
            DailymotionServerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            DailymotionServerComboBox.FormattingEnabled = true;
            DailymotionServerComboBox.Location = new Point(120, 18);
            DailymotionServerComboBox.Name = "DailymotionServerComboBox";
            DailymotionServerComboBox.Size = new Size(334, 21);
            DailymotionServerComboBox.TabIndex = 0;
            DailymotionServerComboBox.Tag = "Server";
            // customPage
            customPage.Controls.Add(CustomHelpLabel);
            customPage.Controls.Add(CustomServerUrlLabel);
            customPage.Controls.Add(CustomServerUrlTextBox);
            customPage.Controls.Add(CustomHideStreamKeyCheckBox);
            customPage.Controls.Add(CustomStreamKeyLabel);
            customPage.Controls.Add(CustomStreamKeyTextBox);
            customPage.Location = new Point(4, 4);
            customPage.Name = "customPage";
            customPage.Size = new Size(580, 278);
            customPage.TabIndex = 10;
            customPage.Text = "Custom";
            customPage.UseVisualStyleBackColor = true;
            // CustomHelpLabel
            CustomHelpLabel.Location = new Point(15, 203);
            CustomHelpLabel.Name = "CustomHelpLabel";
            CustomHelpLabel.Size = new Size(557, 23);
            CustomHelpLabel.TabIndex = 78;
            CustomHelpLabel.Text = "Supported protocols: RTMP, RTSP. For more info about protocols, see FFmpeg documentation.";
            // CustomServerUrlLabel
            CustomServerUrlLabel.Location = new Point(12, 18);
            CustomServerUrlLabel.Name = "CustomServerUrlLabel";
            CustomServerUrlLabel.Size = new Size(102, 20);
            CustomServerUrlLabel.TabIndex = 77;
            CustomServerUrlLabel.Text = "Server:";
            CustomServerUrlLabel.TextAlign = ContentAlignment.MiddleRight;
            // CustomServerUrlTextBox
            CustomServerUrlTextBox.Location = new Point(120, 18);
            CustomServerUrlTextBox.Name = "CustomServerUrlTextBox";
            CustomServerUrlTextBox.Size = new Size(334, 20);
            CustomServerUrlTextBox.TabIndex = 0;
            CustomServerUrlTextBox.Tag = "Server";
            // CustomHideStreamKeyCheckBox
            CustomHideStreamKeyCheckBox.CheckAlign = ContentAlignment.TopLeft;
            CustomHideStreamKeyCheckBox.Location = new Point(460, 56);
            CustomHideStreamKeyCheckBox.Name = "CustomHideStreamKeyCheckBox";
            CustomHideStreamKeyCheckBox.Size = new Size(120, 51);
            CustomHideStreamKeyCheckBox.TabIndex = 2;
            CustomHideStreamKeyCheckBox.Text = "Hide Stream Key";
            CustomHideStreamKeyCheckBox.TextAlign = ContentAlignment.TopLeft;
            CustomHideStreamKeyCheckBox.UseVisualStyleBackColor = true;
            CustomHideStreamKeyCheckBox.CheckedChanged += CustomHideStreamKeyCheckBox_CheckedChanged;
            // CustomStreamKeyLabel
            CustomStreamKeyLabel.Location = new Point(12, 54);
            CustomStreamKeyLabel.Name = "CustomStreamKeyLabel";
            CustomStreamKeyLabel.Size = new Size(102, 20);
            CustomStreamKeyLabel.TabIndex = 74;
            CustomStreamKeyLabel.Text = "Stream Key:";
            CustomStreamKeyLabel.TextAlign = ContentAlignment.MiddleRight;
            // CustomStreamKeyTextBox
            CustomStreamKeyTextBox.Location = new Point(120, 54);
            CustomStreamKeyTextBox.Name = "CustomStreamKeyTextBox";
            CustomStreamKeyTextBox.Size = new Size(334, 20);
            CustomStreamKeyTextBox.TabIndex = 1;
            // OutputProfileHeaderLabel
            OutputProfileHeaderLabel.Dock = DockStyle.Top;
            OutputProfileHeaderLabel.Location = new Point(0, 0);
            OutputProfileHeaderLabel.Name = "OutputProfileHeaderLabel";
            OutputProfileHeaderLabel.Size = new Size(588, 23);
            OutputProfileHeaderLabel.TabIndex = 31;
            OutputProfileHeaderLabel.Text = "Output Profile";
            OutputProfileHeaderLabel.TextAlign = ContentAlignment.MiddleCenter;
            // PingCheckThread
            PingCheckThread.DoWork += PingCheckThread_DoWork;
            PingCheckThread.RunWorkerCompleted += PingCheckThread_RunWorkerCompleted;
            // VerifyThread
            VerifyThread.DoWork += VerifyThread_DoWork;
            VerifyThread.RunWorkerCompleted += VerifyThread_RunWorkerCompleted;
            // HitboxFindBestServerButton
            HitboxFindBestServerButton.Location = new Point(460, 17);
            HitboxFindBestServerButton.Name = "HitboxFindBestServerButton";
            HitboxFindBestServerButton.Size = new Size(115, 23);
            HitboxFindBestServerButton.TabIndex = 74;
            HitboxFindBestServerButton.Text = "Find Best Server";
            HitboxFindBestServerButton.UseVisualStyleBackColor = true;
            HitboxFindBestServerButton.Click += HitboxFindBestServerButton_Click;
            // OutputConfig
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(OutputProfileBotPanel);
            Controls.Add(OutputTopPanel);
            Name = "OutputConfig";
            Size = new Size(588, 395);
            OutputTopPanel.ResumeLayout(false);
            OutputProfileBotPanel.ResumeLayout(false);
            OutputTablessControl.ResumeLayout(false);
            localRecordingPage.ResumeLayout(false);
            localRecordingPage.PerformLayout();
            twitchPage.ResumeLayout(false);
            twitchPage.PerformLayout();
            hitboxPage.ResumeLayout(false);
            hitboxPage.PerformLayout();
            youtubePage.ResumeLayout(false);
            youtubePage.PerformLayout();
            ustreamPage.ResumeLayout(false);
            ustreamPage.PerformLayout();
            livestreamPage.ResumeLayout(false);
            livestreamPage.PerformLayout();
            hashdPage.ResumeLayout(false);
            hashdPage.PerformLayout();
            vaughnPage.ResumeLayout(false);
            vaughnPage.PerformLayout();
            instagibPage.ResumeLayout(false);
            instagibPage.PerformLayout();
            dailymotionPage.ResumeLayout(false);
            dailymotionPage.PerformLayout();
            customPage.ResumeLayout(false);
            customPage.PerformLayout();
            ResumeLayout(false);
        }
    }
}
