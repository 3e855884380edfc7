/*
 * Main application window. On load it moves settings and FFmpeg files from the current directory
 * into Settings.WorkLocation, loads or creates settings, subscribes its handlers to the static
 * Renderer events, and starts the renderer, background updater, input listener and audio level
 * polling. On closing it disposes the layer control and updates layer data, then saves through
 * SaveEventHandler. It asks for confirmation if a session is busy or the exit dialog is enabled,
 * stops the session, writes the volumes to the registry and removes the temp folder.
 * Settings.Current, Global.Main and the static Renderer are the state shared with the rest of the
 * program; Load must run before any closing logic that relies on them.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FFsplit.Controls;
using FFsplit.Controls.Layer;
using FFsplit.Core;
using FFsplit.Utilities;
using Microsoft.Win32;
using Renderer = FFsplit.Core.Renderer;

#endregion

namespace FFsplit.Forms
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// When a session is busy at exit, the exit path sets the renderer restart request back to
        /// NoRestart so nothing restarts during shutdown.
        /// </summary>
        private bool _audioLevelsUpdate = true;
        private bool _audioLevelsMic;
        private string _audioLevelsMicDevice;
        private bool _audioLevelsPlayback;
        private string _audioLevelsPlaybackDevice;
        /// <summary>
        /// Backing field for KeyName. It is opened lazily on first access and then reused.
        /// </summary>
        private Microsoft.Win32.RegistryKey _keyname;
        private bool _layerflag = true;
        private LayerControl _layerControl;
        private PreviewForm _previewForm;
        private bool _hasInitSecondaryPreview = false;
        private RendererRestartEnum _restartRendererLater = RendererRestartEnum.NoRestart;
        private Session _session;
        private bool _sessionJustStarted;
        private bool _sessionRecording;
        private bool _sessionStreaming;
        private List<StatusBarMessage> _statusBarMessageList;
        private long _stopStartTime;
        private bool _toast;
        private string _toastmsg;
        public static bool LayerEdit;
        public static bool LayerAdded;
        public static BaseLayer AddLayer;
        private string _backgroundUpdaterStatus = "";

        /// <summary>
        /// Designer-created controls. InitializeComponent builds them, and the constructor then
        /// styles them.
        /// </summary>
        private IContainer components;
        private Panel BottomPanel;
        public ListBoxExtended CanvasListBox;
        private Label MicVolumeLabel;
        private Label MainVolumeLabel;
        private ContextMenuStrip CanvasMenuContext;
        private ContextMenuStrip LayerMenuContext;
        private ToolStripStatusLabel StatusText;
        private ToolStripMenuItem setCanvasHotkeyMenu;
        private Panel panel1;
        private Panel LayerButtonPanel;
        private Button OtherLayerButton;
        private Button EditLayerButton;
        private Button DelLayerButton;
        private Button NewLayerButton;
        private Panel statsBotPanel;
        private Panel CanvasButtonPanel;
        private Button DelCanvasButton;
        private Button NewCanvasButton;
        private ListBoxExtended LayerListBox;
        public Panel previewPanel;
        private Label label7;
        private Label label6;
        private NotifyIcon TrayIcon;
        private ToolStripMenuItem editLayerMenu;
        private ToolStripMenuItem deleteLayerMenu;
        private ToolStripMenuItem renameLayerMenu;
        private ToolStripSeparator Seperator1;
        private ToolStripSeparator Seperator2;
        private ToolStripMenuItem visibleMenu;
        private ToolStripMenuItem lockedMenu;
        private ToolStripSeparator Seperator3;
        private ToolStripMenuItem fitToCanvasMenu;
        private ToolStripMenuItem centerMenu;
        private ToolStripMenuItem resetMenu;
        private ToolStripMenuItem newCanvasMenu;
        private ToolStripMenuItem renameCanvasMenu;
        private ToolStripMenuItem deleteCanvasMenu;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem NewLayerMenu;
        private Panel QuickTopPanel;
        private Button QuickTextButton;
        private Button QuickWindowButton;
        private Button QuickRegionButton;
        private Panel StartPanel;
        private Button StartButton;
        private Button OptionsButton;
        private ToolStripMenuItem duplicateCanvasMenu;
        private System.Timers.Timer IntefaceUpdateTimer;
        private SessionTextBox sessionTextBox;
        private DarkPanel LayerInfoPanel;
        private LightLabel LayerInfoPanelLabel;
        private Label AlphaSliderValueLabel;
        private TrackBar AlphaSlider;
        private Label label9;
        private Label label8;
        private Label label5;
        private Label label4;
        private Label label3;
        private NumericUpDown HBox;
        private NumericUpDown WBox;
        private NumericUpDown YBox;
        private NumericUpDown XBox;
        private DarkPanel VolumePanel;
        private DarkCheckBox LayerHideButton;
        private DarkCheckBox LayerLockButton;
        private PaddingPanel midPanel;
        private DarkLabel fillerLabel1;
        private DarkCheckBox muteMicButton;
        private DarkCheckBox muteOutButton;
        private DarkRadioButton StreamStatsRadioButton;
        private DarkRadioButton LayerRadioButton;
        private PaddingPanel midBackPanel;
        private PaddingPanel MidLayerPanel;
        private PaddingPanel panel7;
        private PaddingPanel panel5;
        private PaddingPanel panel8;
        private PaddingPanel PaddingRightPanel;
        private PaddingPanel PaddingLeftPanel;
        private PaddingPanel PaddingBottomPanel;
        private PaddingPanel PaddingTopPanel;
        private DarkLabel label2;
        private DarkLabel label1;
        private DarkPanel LayerPanel;
        private DarkPanel statsTopPanel;
        private DarkPanel QuickPanel;
        private DarkPanel CanvasPanel;
        private DarkPanel StatsPanel;
        private Panel StatusbarPanel;
        private StatusStrip StatusBar;
        private ToolStripStatusLabel StatusBarInfoLabel;
        private ToolStripMenuItem LayerMenu;
        private MenuStrip MainMenu;
        private ToolStripMenuItem FileMenu;
        private ToolStripMenuItem ImportPresentationItem;
        private ToolStripMenuItem ExportPresentationItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem DebugLogMenu;
        private ToolStripMenuItem DebugClipboardItem;
        private ToolStripMenuItem DebugPastebinItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem OpenRecordingItem;
        private ToolStripMenuItem OpenLogItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem OptionsItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem ExitItem;
        private ToolStripMenuItem SessionMenu;
        private ToolStripMenuItem ServiceMenu;
        private ToolStripMenuItem EncoderMenu;
        private ToolStripMenuItem CanvasMenu;
        private ToolStripMenuItem ViewportMenu;
        private ToolStripMenuItem ViewportPreviewItem;
        private ToolStripMenuItem ViewportSnapItem;
        private ToolStripMenuItem LiveIndicatorItem;
        private ToolStripMenuItem CanvasSwitcherMenu;
        private ToolStripMenuItem EnableItem;
        private ToolStripMenuItem ConfigureItem;
        private ToolStripMenuItem HelpMenu;
        private ToolStripMenuItem GettingStartedItem;
        private ToolStripMenuItem LiveSupportItem;
        private ToolStripMenuItem ReportBugsItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem AboutItem;
        private ToolStripMenuItem ViewerCountItem;
        private VolumeControl MainVolumeControl;
        private VolumeControl MicVolumeControl;
        private DarkCheckBox SwitcherCheckBox;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem duplicateLayer;
        private ToolStripMenuItem toolStripMenuItem1;
        private System.Timers.Timer PTTdelaytimer;
        private ToolStripMenuItem ViewportOverstretch;
        private ToolStripMenuItem clearCanvasHotkeyMenu;
        private ToolStripMenuItem LogViewerItem;
        private ToolStripMenuItem moveCanvasMenuItem;
        private ToolStripMenuItem moveCanvasToTopMenu;
        private ToolStripMenuItem moveCanvasUpMenu;
        private ToolStripMenuItem moveCanvasDownMenu;
        private ToolStripMenuItem moveCanvasToBottomMenu;
        private ToolStripMenuItem moveLayerMenuItem;
        private ToolStripMenuItem moveLayerToTopMenu;
        private ToolStripMenuItem moveLayerUpMenu;
        private ToolStripMenuItem moveLayerDownMenu;
        private ToolStripMenuItem moveLayerToBottomMenu;
        private ToolStripMenuItem CopyCanvasMenuItem;
        private ToolStripMenuItem CutCanvasMenuItem;
        private ToolStripMenuItem PasteCanvasMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem CutLayerMenuItem;
        private ToolStripMenuItem CopyLayerMenuItem;
        private ToolStripMenuItem PasteLayerMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem popoutPreviewToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private System.Timers.Timer PreviewResizeTimer;
        /// <summary>
        /// Started when a window resize ends, so renderer work follows a finished resize rather
        /// than every intermediate size.
        /// </summary>
        private System.Timers.Timer RendererUpdateTimer;

        public MainForm()
        {
            // Must run first: the styling calls below walk controls and menus that only exist once
            // InitializeComponent has created them.
            InitializeComponent();
            Style.ApplyDpiCorrection(this);
            Style.ApplyColorScheme(this);
            // The menu bar and both context menus get their own StyledToolStripRenderer instance.
            MainMenu.Renderer = new StyledToolStripRenderer();
            CanvasMenuContext.Renderer = new StyledToolStripRenderer();
            LayerMenuContext.Renderer = new StyledToolStripRenderer();
        }

        /// <summary>
        ///     The internal use of Registry KeyName.
        /// </summary>
        private Microsoft.Win32.RegistryKey KeyName
        {
            // Opens HKCU\Software\FFSPLIT Overlay Filter with write access. If that key is absent
            // it creates it, and the handle is cached in _keyname for later calls.
            get
            {
                if (_keyname == null)
                {
                    var rk0 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software");
                    if (rk0 != null)
                    {
                        _keyname = rk0.OpenSubKey("FFSPLIT Overlay Filter", true);
                        // The parent "Software" key is only needed to reach the child key, so it
                        // is closed right away. The child handle is kept.
                        rk0.Close();
                    }

                    // This also covers the case where the "Software" key could not be opened at
                    // all.
                    if (_keyname == null)
                    {
                        _keyname =
                            Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\FFSPLIT Overlay Filter");
                    }
                }

                return _keyname;
            }
        }

        /// <summary>
        ///     Get or set the LayerFlag value.
        /// </summary>
        private bool LayerFlag
        {
            get { return _layerflag; }
            // Each assignment re-runs SetWindowState, even when the value is unchanged, so the
            // layout always matches the flag.
            set
            {
                _layerflag = value;
                SetWindowState();
            }
        }

        /// <summary>
        /// True while either recording or streaming. A session that is only being set up counts as
        /// inactive here.
        /// </summary>
        public bool IsSessionActive()
        {
            return _sessionRecording || _sessionStreaming;
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs after the window has closed. The audio level call and the renderer stop happen
            // even if closing logic returned early.
            FFsource.GetAudioEndpointLevels(-1);
            StopRenderer();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without loaded settings there is nothing to save, so closing skips saving,
            // confirmation, registry writes and temp cleanup entirely.
            if (Settings.Current == null)
            {
                return;
            }

            if (_layerControl != null)
            {
                if (!_layerControl.IsDisposed)
                {
                    _layerControl.Dispose();
                }
            }

            // Layer data is refreshed before SaveSettings so the save sees the layers in their
            // current state.
            Renderer.Layer.UpdateAllLayerData();

            SaveSettings();

            // The dialog appears for a busy session even if the user turned the exit dialog off.
            // With no busy session and the dialog off, CleanSession and the wait loop are skipped.
            if ((_session != null && _session.IsBusy) || Settings.Current.Main.ShowExitDialog)
            {
                string str;
                bool showCheckbox;

                // A busy session gets a warning with no "don't ask again" checkbox, so the warning
                // cannot be suppressed. Otherwise the checkbox is offered.
                if (_session != null && _session.IsBusy)
                {
                    str = "You are still streaming, are you sure you wish to exit? All changes will be saved.";
                    showCheckbox = false;
                }
                else
                {
                    str = "Are you sure you wish to exit? All changes will be saved.";
                    showCheckbox = true;
                }

                DialogResult confirmExit;

                {
                    var itemize = new DialogBox("Confirm Exit", str, MessageBoxButtons.YesNo, showCheckbox);

                    confirmExit = itemize.ShowDialog(Global.Main);
                }

                if (confirmExit == DialogResult.No)
                {
                    // Cancelling the close leaves the form open. The settings were already saved
                    // above.
                    e.Cancel = true;
                    return;
                }

                // DialogResult.Ignore comes from the checkbox case. It is treated as Yes and also
                // turns off future exit dialogs.
                if (confirmExit == DialogResult.Ignore)
                {
                    Settings.Current.Main.ShowExitDialog = false;
                    confirmExit = DialogResult.Yes;
                }

                if (confirmExit == DialogResult.Yes)
                {
                    // Saved again so the possibly changed ShowExitDialog flag is persisted.
                    Settings.SaveSettings();

                    _restartRendererLater = RendererRestartEnum.NoRestart;

                    CleanSession();

                    // Start time in ticks (100 ns units) for the shutdown wait.
                    var num = DateTime.UtcNow.Ticks;

                    while (_session != null && _session.IsBusy)
                    {
                        Thread.Sleep(1000);

                        // 250*10000*10 ticks is 2.5 seconds. With 1 s sleeps, the checks at about
                        // 1 s and 2 s keep waiting, and from about 3 s on each iteration calls
                        // KillSession until the session is no longer busy.
                        if (DateTime.UtcNow.Ticks < num + 250*10000*10)
                        {
                            continue;
                        }

                        KillSession();
                    }
                }
            }

            if (KeyName != null)
            {
                // Volumes are stored as DWORDs scaled by 10, so a control value of 7 is written as
                // 70.
                KeyName.SetValue("Volume", MainVolumeControl.Value*10, RegistryValueKind.DWord);
                KeyName.SetValue("MicVolume", MicVolumeControl.Value*10, RegistryValueKind.DWord);
                // Closes the handle cached in _keyname.
                KeyName.Close();
            }

            try
            {
                // Removes the FFsplit folder under the user temp path. Failures are only logged so
                // the exit still completes.
                if (Directory.Exists(Path.Combine(Path.GetTempPath(), "FFsplit")))
                {
                    Directory.Delete(Path.Combine(Path.GetTempPath(), "FFsplit"), true);
                }
            }
            catch (Exception exception)
            {
                Log.Add("Error", exception, Log.Type.Error);
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Set first because later dialogs in this method use Global.Main as their owner.
            Global.Main = this;
            Renderer.OutputDisplayPanel = previewPanel;

            Text = Global.NameDecorate;
            // NumericUpDown rejects values outside Minimum..Maximum, so the layer position and
            // size boxes are widened to the full decimal range to accept any layer coordinates.
            XBox.Maximum = Decimal.MaxValue;
            YBox.Maximum = Decimal.MaxValue;
            WBox.Maximum = Decimal.MaxValue;
            HBox.Maximum = Decimal.MaxValue;
            XBox.Minimum = Decimal.MinValue;
            YBox.Minimum = Decimal.MinValue;
            WBox.Minimum = Decimal.MinValue;
            HBox.Minimum = Decimal.MinValue;
            Hacks.SetNotifyIconText(TrayIcon, Global.NameDecorate);
            PaddingTopPanel.Height = 15;
            PaddingBottomPanel.Height = 15;
            PaddingLeftPanel.Width = 15;
            PaddingRightPanel.Width = 13; //Removed 2 pixels so it fit with canvas Dropdown menu.
            MidLayerPanel.AutoSize = true;
            CenterToScreen();

            // The current directory is treated as the old data location, and Settings.WorkLocation
            // as the new one.
            string oldWorkLocation = Environment.CurrentDirectory + "\\";

            var oldSettingsFile = oldWorkLocation + "settings.xml";
            var newSettingsFile = Settings.WorkLocation + "settings.xml";

            // Migration only happens when settings are not being reset, an old settings file
            // exists, no new one exists yet, and Settings.IsSettingsFile accepts the old file.
            if (!Settings.ResetSettings)
            {
                if (File.Exists(oldSettingsFile))
                {
                    if (!Directory.Exists(Settings.WorkLocation))
                    {
                        Directory.CreateDirectory(Settings.WorkLocation);
                    }

                    if (!File.Exists(newSettingsFile))
                    {
                        if (Settings.IsSettingsFile(oldSettingsFile) == true)
                        {
                            // The copy sits outside the try, so only failures while removing the
                            // old settings, log file and logs folder are caught and logged.
                            File.Copy(oldSettingsFile, newSettingsFile);
                            try
                            {
                                if (File.Exists(newSettingsFile)) File.Delete(oldSettingsFile);
                                if (File.Exists(oldWorkLocation + "FFsourceLog.txt"))
                                    File.Delete(oldWorkLocation + "FFsourceLog.txt");
                                if (Directory.Exists(oldWorkLocation + "logs"))
                                    Directory.Delete((oldWorkLocation + "logs"), true);
                            }
                            catch (Exception ex)
                            {
                                Log.Add("Error", ex, Log.Type.Error);
                            }
                        }
                    }
                }
            }

            // When the current directory already is the work location there is nothing to move, so
            // both FFmpeg steps are skipped.
            if (!Equals(oldWorkLocation, Settings.WorkLocation))
            {
                // If both locations hold an ffmpeg folder, exactly one is deleted so that only one
                // copy remains.
                if (Directory.Exists(Settings.WorkLocation + "ffmpeg") &&
                    Directory.Exists(oldWorkLocation + "ffmpeg"))
                {
                    try
                    {
                        int oldFFmpegVersion =
                            Settings.ParseFfmpegVersionString(Settings.GetFfmpegVersion(oldWorkLocation +
                                                                                        "ffmpeg\\bin\\ffmpeg.exe"));
                        int newFFmpegVersion =
                            Settings.ParseFfmpegVersionString(Settings.GetFfmpegVersion(Settings.WorkLocation +
                                                                                        "ffmpeg\\bin\\ffmpeg.exe"));

                        // Version 0 counts as unknown. Examples: old 3, new 2 deletes the new
                        // copy; old 0, new 5 deletes the old copy; both 0 deletes the new copy.
                        // When the new copy is deleted, the block below then copies the old one
                        // over.
                        if (newFFmpegVersion == 0 || (oldFFmpegVersion != 0 && oldFFmpegVersion > newFFmpegVersion))
                        {
                            Directory.Delete((Settings.WorkLocation + "ffmpeg"), true);
                        }
                        else
                        {
                            Directory.Delete((oldWorkLocation + "ffmpeg"), true);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Add("Failed to compare existing ffmpeg versions", ex, Log.Type.Error);
                    }
                }

                // Copies the old ffmpeg tree into the work location. It first recreates every
                // subdirectory, then copies every file by its path relative to the old ffmpeg
                // folder.
                if (!Directory.Exists(Settings.WorkLocation + "ffmpeg") && Directory.Exists(oldWorkLocation + "ffmpeg"))
                {
                    try
                    {
                        Directory.CreateDirectory(Settings.WorkLocation + "ffmpeg");
                        var subdirs = Directory.GetDirectories(oldWorkLocation + "ffmpeg", "*", SearchOption.AllDirectories);
                        // Stripping the old "ffmpeg\" prefix gives a relative path, e.g. "bin"
                        // from "<old>\ffmpeg\bin", which is then rebuilt under the new ffmpeg
                        // folder.
                        foreach (var subdir in subdirs.Select(directory => directory.Replace(oldWorkLocation + "ffmpeg\\", "")))
                        {
                            try
                            {
                                Directory.CreateDirectory(Settings.WorkLocation + "ffmpeg\\" + subdir);
                            }
                            catch (Exception ex)
                            {
                                Log.Add("Failed to create ffmpeg folder", ex, Log.Type.Error);
                            }
                        }
                        var files = Directory.GetFiles(oldWorkLocation + "ffmpeg", "*", SearchOption.AllDirectories);
                        foreach (var file in files.Select(filename=>filename.Replace(oldWorkLocation + "ffmpeg\\", "")))
                        {
                            try
                            {
                                // File.Copy does not overwrite, so a file already present at the
                                // target fails and is logged. The loop then moves on to the next
                                // file.
                                File.Copy(oldWorkLocation + "ffmpeg\\" + file, Settings.WorkLocation + "ffmpeg\\" + file);
                            }
                            catch (Exception ex)
                            {
                                Log.Add("Failed to copy files", ex, Log.Type.Error);
                            }
                        }
                        // The old tree is deleted after both loops, even if some items failed to
                        // copy.
                        Directory.Delete((oldWorkLocation + "ffmpeg"), true);
                    }
                    catch (Exception ex)
                    {
                        Log.Add("Error while copying FFmpeg files to APPDATA", ex, Log.Type.Error);
                    }
                }
            }

            // Hooks the real save into SaveEventHandler; SaveSettings on this form only raises
            // that event.
            SaveEventHandler += SaveEventHandlerEvent;

            // Without FFmpeg, a modal FFmpegForm is shown before settings are loaded.
            if (!Settings.FFmpegExists())
            {
                {
                    var form = new FFmpegForm();
                    form.ShowDialog(Global.Main);
                }
            }

            {
                // On a reset or a failed load, the configuration dialog opens on the Session panel
                // and settings are loaded again afterwards. The result of that second load is not
                // checked.
                if (Settings.ResetSettings || !Settings.LoadSettings())
                {
                    Settings.ResetSettings = false;
                    var configForm = new ConfigForm(ConfigForm.StartPanel.Session);
                    configForm.ShowDialog(Global.Main);

                    Settings.LoadSettings();
                }

                // A configured FFmpeg path that no longer points to a file is cleared.
                if (!File.Exists(Settings.Current.Main.FfmpegLocation))
                {
                    Settings.Current.Main.FfmpegLocation = "";
                }

                InitializeVolumeControls();

                // Ensures at least one presentation exists. A first presentation with no canvases
                // is replaced by the default, because the renderer is loaded from index 0.
                if (Settings.Current.PresentationList.Count == 0)
                {
                    Settings.Current.PresentationList.Add(Settings.DefaultPresentation());
                }

                if (Settings.Current.PresentationList[0].CanvasList.Count == 0)
                {
                    Settings.Current.PresentationList[0] = Settings.DefaultPresentation();
                }

                // These handlers are attached before the presentation is loaded and the renderer
                // started, so any change events raised during loading reach the list boxes.
                Renderer.OverstretchChanged += OverstretchChanged;
                Renderer.CanvasListChanged += PopulateCanvasListBox;
                Renderer.SelectedEditCanvasIndexChanged += SelectedEditIndexChanged;
                Renderer.SelectedOutputCanvasIndexChanged += SelectedOutputIndexChanged;
                Renderer.CanvasNameChanged += CanvasNameChanged;
                Renderer.SelectedLayerIndexChanged += SetLayerButtonStates;
                Renderer.LayerListChanged += PopulateLayerListBox;
                Renderer.LayerDataChanged += LayerDataChanged;
                Renderer.LayerVisibilityChanged += VisibilityChanged;
                Renderer.LayerLockedChanged += LockedChanged;

                    // Only the FFsource video input loads a presentation and starts the renderer.
                    // The canvas list then selects the renderer's current edit canvas.
                    if (Settings.Current.Capture.VideoInput == "FFsource")
                    {
                        Renderer.LoadPresentation(Settings.Current.PresentationList[0]);
                        StartRenderer();
                        CanvasListBox.SelectedIndex = Renderer.Scene.SelectedEditIndex;
                    }

                    BackgroundUpdater();

                    SetWindowState();

                    StreamStatsRadioButton.Checked = true;

                    SwitcherCheckBox.Checked = Settings.Current.Main.SwitcherEnabled;
                    Renderer.Switcher = Settings.Current.Main.SwitcherEnabled;

                    //Initializing key and controller binding.
                    InitializeInputListener();
                    // Start is only called if the listener is not already running, so reloading
                    // does not start it twice.
                    if (!InputListener.Enabled)
                    {
                        InputListener.Start();
                    }

                    AudioLevelsTimer();

                    // Assigning each property to itself runs its setter again, applying the stored
                    // value now that the window and renderer are set up.
                    Renderer.Preview = Renderer.Preview;
                    Renderer.Snapping = Renderer.Snapping;
                    Renderer.Overstretch = Renderer.Overstretch;
            }

            SetStatusMessages();

            // Called once directly, as if the mouse had just left the status bar, to put it in its
            // resting state.
            StatusMouseLeave(this, new EventArgs());
        }

        private void InitializeVolumeControls()
        {
            // The range grows by 10 per boost step: boost 0 gives a maximum of 20, and boost 3
            // gives 50. The maximum is set before the stored level is applied.
            MainVolumeControl.Maximum = 20 + Settings.Current.Capture.AudioBoost*10;
            MicVolumeControl.Maximum = 20 + Settings.Current.Capture.MicBoost*10;

            MainVolumeControl.Value = Settings.Current.Capture.AudioLevel;
            MicVolumeControl.Value = Settings.Current.Capture.MicLevel;

            muteOutButton.Checked = (Settings.Current.Capture.AudioMute);
            muteOutButton.Text = Settings.Current.Capture.AudioMute ? "Unmute" : "Mute";
            muteMicButton.Checked = (Settings.Current.Capture.MicMute);

            // In push-to-talk mode the button shows whether the mic is live: checked means MicMute
            // is false and the text reads "ON". In normal mode the button is checked when muted
            // and offers the opposite action.
            if (Settings.Current.Capture.PushToTalk)
            {
                muteMicButton.Text = Settings.Current.Capture.MicMute ? "OFF" : "ON";
                muteMicButton.Checked = !Settings.Current.Capture.MicMute;
            }
            else
            {
                muteMicButton.Text = Settings.Current.Capture.MicMute
                                         ? "Unmute"
                                         : "Mute";
            }

            // Applies the values to the volume controls and then writes them to the registry.
            SetVolumeControl();
            UpdateRegistry();
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Minimizing hides the window to the tray only when MinimizeToTray is set. Otherwise
            // it minimizes normally.
            if (WindowState == FormWindowState.Minimized)
            {
                if (Settings.Current.Main.MinimizeToTray)
                {
                    TrayIcon.Visible = true;
                    Hide();
                }
            }
            else
            {
                // On any restore or size change the preview keeps its aspect ratio, the layout is
                // refreshed, and the filler label stretches to the right edge of the layer button
                // panel.
                MaintainAspectRatio();
                SetWindowState();
                fillerLabel1.Width = LayerButtonPanel.Width - fillerLabel1.Location.X;
                TrayIcon.Visible = false;
            }
        }
        private void MainForm_ResizeEnd(object sender, EventArgs e)
        {
            // The renderer is updated through a timer once resizing ends, rather than on each
            // Resize event.
            RendererUpdateTimer.Start();
        }

        public event EventHandler SaveEventHandler;

        private void SaveEventHandlerEvent(object sender, EventArgs e)
        {
            // Detached while saving so that a SaveSettings call made during the save does not run
            // this handler again. It is reattached afterwards.
            SaveEventHandler -= SaveEventHandlerEvent;

            Settings.SaveSettings();

            SaveEventHandler += SaveEventHandlerEvent;
        }

        private void SaveSettings()
        {
            // Does nothing if the handler was never attached, which happens only once Load has
            // run.
            if (SaveEventHandler != null)
            {
                SaveEventHandler(this, new EventArgs());
            }
        }
    }
}
