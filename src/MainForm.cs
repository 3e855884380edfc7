/*
 * Ties the main window to a native renderer and scene editor reached through DllHook.
 * StartRenderer hands the preview panel's handle and the encode profile's size and frame rate to
 * the renderer, then pushes every canvas and layer from the managed presentation into it. Mouse
 * events on the preview are scaled into canvas pixels and passed on; the native side owns
 * hit-testing and reports back the selected layer and a cursor shape. Layer selection is shared
 * state: SelectedLayerIndex, LayerListBox.SelectedIndex and the native selection are kept in step
 * by index. Menu handlers change the settings, rebuild the session menus each time they open, and
 * import or export the presentation as XML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FFsplit.Classes;
using FFsplit.Gui;
using Microsoft.Win32;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics;
using FFsplit.ConfigControls;
using FFsplit.ConfigControls.Controls;
using FFsplit.API;

namespace FFsplit
{
    public partial class MainForm : Form
    {
        #region Renderer
        /// <summary>
        /// Starts the renderer and fills it from _canvasListInstance; on a failed start it shows an
        /// error and exits the application. It can run again after StopRenderer, as
        /// EncoderContextMenuItem_Click does when the output size changes.
        /// </summary>
        private void StartRenderer()
        {
            previewPanel.Enabled = true;

            //populate canvas + layer lists
            if(CanvasListBox.Items.Count == 0)
            {
                PopulateCanvasListBox();
                CanvasListBox.SelectedIndex = 0;
                EditingCanvas = CanvasListBox.SelectedIndex;
                PopulateLayerListBox();
            }


            //add current settings

            EncodeProfile profile = Settings.GetEncodeProfile();
            // The log is set up before RendererStart so that start errors are written to it.
            DllHook.RendererInitLogger(Settings.WorkLocation + "FFsourceLog.txt");
            int rendererStatus = DllHook.RendererStart(
                    previewPanel.Handle,
                    Convert.ToInt32(profile.Width),
                    Convert.ToInt32(profile.Height),
                    Convert.ToInt32(profile.Framerate),
                    Settings.Current.Capture.VideoAdapter
                );
            
            
            // A status of 1 is success; each other value only selects the message shown to the
            // user.
            if (rendererStatus == 1)
            {
                _rendererRunning = true;
            }
            else //if an error occured during renderer initialization
            {
                _rendererRunning = false;
                string rendererInitMessage = "";
                switch (rendererStatus)
                {
                    case -1:
                        rendererInitMessage = "Could not find required DirectX runtime files, please install latest DirectX runtime libraries.";
                        break;
                    case -2:
                        rendererInitMessage = "Failed to initialize renderer, see %APPDATA%\\FFsplit\\FFsourcelog.txt for more information.";
                        break;
                    case -3:
                        rendererInitMessage = "Could not create text surfaces, see %APPDATA%\\FFsplit\\FFsourcelog.txt for more information.";
                        break;
                    default:
                        rendererInitMessage = "Unknown error while initializing renderer, see %APPDATA%\\FFsplit\\FFsourcelog.txt for more information.";
                        break;
                }

                DialogBox messageBox = new DialogBox(
                    "FFsplit Error", 
                    rendererInitMessage, 
                    MessageBoxButtons.OK);

                messageBox.ShowDialog(Global.Main);
                messageBox.Dispose();

                // Application.Exit does not stop this method, so the return keeps the layer and
                // audio setup from running against a renderer that did not start.
                Application.Exit();
                return;
            }

            // The loop below calls SetEditCanvas for each canvas, so the user's canvas and layer
            // are saved first and restored after it.
            DllHook.RendererShowStats(Settings.ShowRendererStats);


            //add layers
            int currentEditCanvas = CanvasListBox.SelectedIndex;
            int currentSelectedLayer = SelectedLayerIndex;
            int cn = 0;
            bool failedLayerAdd = false;
            // Canvases are added in list order, so cn is the native index of each canvas.
            foreach (Canvas canvas in _canvasListInstance)
            {
                DllHook.AddCanvas(cn);
                DllHook.SetEditCanvas(cn);

                // Layers are walked from the end of the list to its start, and every call passes
                // index 0.
                foreach (BaseLayer layer in canvas.LayerList.AsEnumerable().Reverse())
                {
                    // If a layer cannot render its own content, a layer with the same position and
                    // size is added in its place so it still takes its options. The failure sets
                    // one flag, so a single dialog covers all canvases.
                    int status = layer.Render(0);
                    if (status != 1)
                    {
                        failedLayerAdd = true;
                        status = DllHook.AddLayer(0, layer.X, layer.Y, layer.Width, layer.Height);
                    }

                    // Options are applied only when a layer was added, either by Render or by the
                    // fallback AddLayer.
                    if (status == 1)
                    {
                        DllHook.SetLayerOptions(0,
                            layer.X,
                            layer.Y,
                            layer.Width,
                            layer.Height,
                            layer.LayerAspectRatio,
                            layer.Visible,
                            layer.Locked,
                            layer.Alpha
                            );
                    }
                    
                }

                cn++;
            }

            DllHook.SetEditCanvas(currentEditCanvas);
            DllHook.SelectLayer(currentSelectedLayer);

            if (failedLayerAdd)
            {
                DialogBox messageBox = new DialogBox(
                    "FFsplit Error",
                    "Errors occured while adding layer to canvas, see %APPDATA%\\FFsplit\\FFsourcelog.txt for more information.",
                    MessageBoxButtons.OK);

                messageBox.ShowDialog(Global.Main);
                messageBox.Dispose();
            }

            // The preview is sized last, after the renderer exists, because MaintainAspectRatio
            // sends the panel size to it through SetPreviewSize.
            SetupAudioLevelCapture();

            MaintainAspectRatio();
        }

        /// <summary>
        /// RendererStop is called only while the renderer runs, so calling this twice, or after a
        /// failed start, does nothing native. The flag and the panel state are reset either way.
        /// </summary>
        private void StopRenderer()
        {
            if (_rendererRunning)
            {
                DllHook.RendererStop();
            }
            previewPanel.Enabled = false;
            _rendererRunning = false;
        }
        #endregion
        #region Editor Events
        /// <summary>
        /// The native editor returns a shape code for what is under the pointer, and the switch
        /// maps it to a cursor. Codes not listed leave the cursor as it was.
        /// </summary>
        private void UpdateEditorCursor()
        {
            int mouseShape = DllHook.GetEditorMouseState();

            switch (mouseShape)
            {
                case 0:
                    Cursor = Cursors.Default;
                    break;
                case 1:
                    Cursor = Cursors.SizeAll;
                    break;
                case 2:
                    Cursor = Cursors.SizeNWSE;
                    break;
                case 4:
                    Cursor = Cursors.SizeNESW;
                    break;
                case 7:
                    Cursor = Cursors.SizeNESW;
                    break;
                case 9:
                    Cursor = Cursors.SizeNWSE;
                    break;
                case 3:
                    Cursor = Cursors.SizeNS;
                    break;
                case 5:
                    Cursor = Cursors.SizeWE;
                    break;
                case 6:
                    Cursor = Cursors.SizeWE;
                    break;
                case 8:
                    Cursor = Cursors.SizeNS;
                    break;
                case 10:
                    Cursor = Cursors.IBeam;
                    break;
            }
        }

        /// <summary>
        /// Editing works only when the video input is "FFsource". Otherwise no native editor state
        /// is kept for these events.
        /// </summary>
        private void previewPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (Settings.Current.Capture.VideoInput != "FFsource")
                return;

            EncodeProfile profile = Settings.GetEncodeProfile();
 
            // The position is read from Cursor.Position and not from e, because MouseDown and
            // MouseUp also call this method with their own event args.
            Point difftest = previewPanel.PointToClient(Cursor.Position);

            Point res = new Point(Convert.ToInt32(profile.Width), Convert.ToInt32(profile.Height));
            // Panel pixels are scaled to canvas pixels, with 2 taken off the panel size.
            // MaintainAspectRatio caps the panel at the canvas size plus 2, so at that size the
            // mapping is one to one. Example: panel 642 wide, profile 1280 wide, pointer at X 320:
            // 320 * 1280 / 640 = 640.
            int newmousex = (int)(Math.Round((double)difftest.X * res.X / (previewPanel.Width - 2)) + 0.0001f);
            int newmousey = (int)(Math.Round((double)difftest.Y * res.Y / (previewPanel.Height - 2)) + 0.0001f);

            // Each test is an exact comparison. Aspect ratio is kept unless Shift is held alone,
            // and Ctrl or Alt count only when pressed alone, so Shift+Ctrl sets none of the three.
            DllHook.SetEditKeepAspectRatio(!(ModifierKeys == Keys.Shift));
            DllHook.SetEditForceMove(ModifierKeys == Keys.Control);
            DllHook.SetEditKeyModifierAlt(ModifierKeys == Keys.Alt);
            DllHook.EditorMouseMove(newmousex, newmousey);
            // The native editor decides the selection. The guard keeps an index past the managed
            // list out of LayerListBox, while -1 passes and clears the list selection.
            SelectedLayerIndex = DllHook.GetSelectedLayer();
            if (SelectedLayerIndex < _layerListInstance.Count)
            {
                LayerListBox.SelectedIndex = SelectedLayerIndex;

                // Layer data is read back only while a button is down, which is while the user
                // drags or resizes.
                if(SelectedLayerIndex != -1)
                    if(e.Button != MouseButtons.None)
                        UpdateLayerData(SelectedLayerIndex);
            }

            if (SelectedLayerIndex != -1)
                SetLayerInfoPanel();

            UpdateEditorCursor();
        }

        private void previewPanel_MouseLeave(object sender, EventArgs e)
        {
            if (Settings.Current.Capture.VideoInput != "FFsource")
                return;

            Cursor = Cursors.Default;
            DllHook.EditorMouseLeave();
        }

        /// <summary>
        /// The button state is set before EditorMouseDown. The move handler then sends the position
        /// and refreshes the selection and cursor.
        /// </summary>
        private void previewPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (Settings.Current.Capture.VideoInput != "FFsource")
                return;

            if (e.Button == MouseButtons.Left)
                DllHook.SetMouseLeft(true);
            else if (e.Button == MouseButtons.Right)
                DllHook.SetMouseRight(true);

            DllHook.EditorMouseDown();
            previewPanel_MouseMove(sender, e);
        }

        private void previewPanel_MouseUp(object sender, MouseEventArgs e)
        {
            if (Settings.Current.Capture.VideoInput != "FFsource")
                return;

            if (e.Button == MouseButtons.Left)
                DllHook.SetMouseLeft(false);
            else if (e.Button == MouseButtons.Right)
                DllHook.SetMouseRight(false);

            DllHook.EditorMouseUp();
            previewPanel_MouseMove(sender, e);
        }

        /// <summary>
        /// Letterboxes previewPanel inside midPanel at the encode aspect and centers it. Example:
        /// midPanel 1000x500 (aspect 2.0) with a 1280x720 profile (about 1.78): the panel is wider,
        /// so the height stays 500, the width becomes 889, and the panel sits at (55, 0).
        /// </summary>
        private void MaintainAspectRatio()
        {
            // Skipped while the form is hidden. StartRenderer calls this method again when it
            // finishes.
            if (!Visible)
                return;
            float panelAspect = (float)midPanel.Width / (float)midPanel.Height;
            var heightOffset = Convert.ToInt32(0f/(float)panelAspect);

            EncodeProfile profile = Settings.GetEncodeProfile();
            var width = Convert.ToInt32(profile.Width);
            var height = Convert.ToInt32(profile.Height);
            float encodeAspect = (float)width / (float)height;
            if (panelAspect > encodeAspect)
            {
                previewPanel.Height = midPanel.Height - heightOffset;
                previewPanel.Width = Convert.ToInt32((float)midPanel.Height * (float)encodeAspect - 0f);
            }
            else
            {
                previewPanel.Width = midPanel.Width;
                previewPanel.Height = Convert.ToInt32((float)midPanel.Width / (float)encodeAspect - (float)heightOffset);
            }

            // The preview never grows beyond the canvas size plus a 2-pixel margin. Example:
            // midPanel 2000x1200 with a 640x360 profile first gives 2000x1125, which is then
            // clamped to 642x362 and centered.
            if (previewPanel.Width > width + 2 && previewPanel.Height > height + 2)
            {
                previewPanel.Width = 2 + width;
                previewPanel.Height = 2 + height;
            }

            int PosX = (midPanel.Width - previewPanel.Width) / 2;
            int PosY = (midPanel.Height - previewPanel.Height) / 2;

            DllHook.SetPreviewSize(previewPanel.Width, previewPanel.Height);

            previewPanel.Location = new Point(PosX, PosY);

            LayerListBox.Refresh();
        }

        /// <summary>
        /// A click on the area around the preview clears the selection in the native editor and in
        /// the list box.
        /// </summary>
        private void midPanel_MouseClick(object sender, MouseEventArgs e)
        {
            SelectedLayerIndex = -1;
            DllHook.SelectLayer(SelectedLayerIndex);
            LayerListBox.SelectedIndex = -1;
        }

        private void previewPanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (Settings.Current.Capture.VideoInput != "FFsource")
                return;

            if (LayerListBox.SelectedIndex == -1)
                return;

            // Only Shift with a double click fits the selected layer to the canvas. A plain double
            // click does nothing here.
            if (ModifierKeys == Keys.Shift)
            {
                DllHook.LayerFitToCanvas(LayerListBox.SelectedIndex);
            }
        }
        #endregion
        
        #region Menu Events
        #region Session Menu
        /// <summary>
        /// Rebuilds both submenus from the current settings each time the Session menu opens, so
        /// check marks match settings changed elsewhere. Each profile item's Tag holds its position
        /// in its list, and the click handlers read it back as an index.
        /// </summary>
        private void PopulateSessionMenu()
        {
            //Populate session menu:
            List<ServiceProfile> serviceProfileList = Settings.Current.ServiceProfileList;
            List<EncodeProfile> encodeProfileList = Settings.Current.EncodeProfileList;
            SessionSettings session = Settings.Current.Session;

            ContextMenuStrip ServiceMenuList = new ContextMenuStrip();
            ContextMenuStrip EncoderMenuList = new ContextMenuStrip();

            int i = 0;
            foreach (EncodeProfile profile in encodeProfileList)
            {
                EncoderMenuList.Items.Add(String.Format("{0} - ({1}x{2})", profile.Name, profile.Width, profile.Height));
                // The encoder that matches PrimaryEncodeProfile by position is checked. Service
                // items are checked by their own Active flag, so several can be checked at once.
                if (encodeProfileList.IndexOf(profile) == session.PrimaryEncodeProfile)
                    ((ToolStripMenuItem)EncoderMenuList.Items[EncoderMenuList.Items.Count - 1]).Checked = true;
                EncoderMenuList.Items[EncoderMenuList.Items.Count - 1].Tag = i++;
                EncoderMenuList.Items[EncoderMenuList.Items.Count - 1].Click += new System.EventHandler(EncoderContextMenuItem_Click);
            }

            EncoderMenuList.Items.Add(new ToolStripSeparator());
            EncoderMenuList.Items.Add("Configure");
            EncoderMenuList.Items[EncoderMenuList.Items.Count - 1].Click += new System.EventHandler(OpenEncoderConfig);

            i = 0;
            foreach (ServiceProfile profile in serviceProfileList)
            {
                ServiceMenuList.Items.Add(profile.ProfileName);
                if (profile.Active)
                    ((ToolStripMenuItem)ServiceMenuList.Items[ServiceMenuList.Items.Count - 1]).Checked = true;
                ServiceMenuList.Items[ServiceMenuList.Items.Count - 1].Tag = i++;
                ServiceMenuList.Items[ServiceMenuList.Items.Count - 1].Click += new System.EventHandler(ServiceContextMenuItem_Click);
            }
            ServiceMenuList.Items.Add(new ToolStripSeparator());
            ServiceMenuList.Items.Add("Local Recording");
            ((ToolStripMenuItem)ServiceMenuList.Items[ServiceMenuList.Items.Count - 1]).Checked = session.RecordLocal;
            ServiceMenuList.Items[ServiceMenuList.Items.Count - 1].Click += new System.EventHandler(ToggleLocalRecording);
            ServiceMenuList.Items.Add(new ToolStripSeparator());
            ServiceMenuList.Items.Add("Configure");
            ServiceMenuList.Items[ServiceMenuList.Items.Count - 1].Click += new System.EventHandler(OpenServiceConfig);

            ServiceMenu.DropDown = ServiceMenuList;
            EncoderMenu.DropDown = EncoderMenuList;
        }

        /// <summary>
        /// Stores the chosen encoder index. When idle, the new size is applied at once: the
        /// renderer restarts for the "FFsource" input, and for other inputs it stops and the canvas
        /// and layer lists are cleared.
        /// </summary>
        private void EncoderContextMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripDropDownItem item = sender as ToolStripDropDownItem;
            if (item == null) return;

            Settings.Current.Session.PrimaryEncodeProfile = Convert.ToInt32(item.Tag);

            if (!Session.IsBusy)
            {
                if (Settings.Current.Capture.VideoInput == "FFsource")
                {
                    StopRenderer();
                    StartRenderer();
                }
                else
                {
                    StopRenderer();
                    CanvasListBox.Items.Clear();
                    LayerListBox.Items.Clear();
                }
            }
            else
            {
                if (Session.IsBusy)
                {
                    // While a session runs, nothing restarts now. The field records 1 for the
                    // "FFsource" input and 2 otherwise, and the user is told a restart is needed.
                    _restartRendererLater = (short)((Settings.Current.Capture.VideoInput == "FFsource") ? 1 : 2);
                    DialogBox dbox = new DialogBox("FFsplit Notice!", "Stream restart is required before these settings will take effect!", MessageBoxButtons.OK);
                    dbox.ShowDialog(Global.Main);
                }
            }
        }

        /// <summary>
        /// Toggles the tagged service's Active flag. Its check mark shows the new state the next
        /// time the menu is rebuilt. A warning appears only while a session runs.
        /// </summary>
        private void ServiceContextMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripDropDownItem item = sender as ToolStripDropDownItem;
            if (item == null) return;
            int index = Convert.ToInt32(item.Tag);
            Settings.Current.ServiceProfileList[index].Active = !Settings.Current.ServiceProfileList[index].Active;

            if (!Session.IsBusy) { return; }

            DialogBox dbox = new DialogBox("Warning!", "Stream restart required before these settings take effect!", MessageBoxButtons.OK);
            dbox.ShowDialog(Global.Main);
        }

        private void OpenEncoderConfig(object sender, EventArgs e)
        {
            OpenOptions(ConfigForm.StartPanel.Encoder);
        }

        private void OpenServiceConfig(object sender, EventArgs e)
        {
            OpenOptions(ConfigForm.StartPanel.Service);
        }

        /// <summary>
        /// The clicked item's check mark is set from the new setting so the two stay in step.
        /// </summary>
        private void ToggleLocalRecording(object sender, EventArgs e)
        {
            Settings.Current.Session.RecordLocal = !Settings.Current.Session.RecordLocal;
            var elem = sender as ToolStripMenuItem;
            if (elem != null) elem.Checked = Settings.Current.Session.RecordLocal;
        }
        #endregion
        #region Presentation Switcher Menu
        private void ConfigureItem_Click(object sender, EventArgs e)
        {
            // The switcher's enabled state is read back from the settings after the modal dialog
            // closes, since that dialog can change it.
            SceneSwitcherForm switcherForm = new SceneSwitcherForm();
            switcherForm.ShowDialog(Global.Main);
            SceneSwitcher.Enabled = Settings.Current.Main.SwitcherEnabled;
        }

        /// <summary>
        /// The checked state is flipped by hand. CanvasSwitcherMenu_DropDownOpened resets it from
        /// Settings.Current.Main.SwitcherEnabled each time the menu opens.
        /// </summary>
        private void EnableItem_Click(object sender, EventArgs e)
        {
            bool value = !EnableItem.Checked;
            SceneSwitcher.Enabled = value;
            EnableItem.Checked = value;
        }
        #endregion
        #region Info Menu
        private void DebugClipboardItem_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(Settings.CreateDebugLog());
            DialogBox dbox = new DialogBox("Debuglog", "Debug Log copied to clipboard", MessageBoxButtons.OK);
            dbox.ShowDialog(Global.Main);
        }

        /// <summary>
        /// Uploads the debug log and puts the result on the clipboard. The wait box is shown
        /// non-modally, since the upload blocks this thread.
        /// </summary>
        private void DebugPastebinItem_Click(object sender, EventArgs e)
        {
            string debugLog = Settings.CreateDebugLog();
            DialogBox dbox = 
                new DialogBox("Debuglog", "Please Wait...",
                MessageBoxButtons.OK);
            dbox.Show(Global.Main);
            
            string response = PastebinApi.Upload(debugLog);
            dbox.Dispose();
            dbox = new DialogBox("Debuglog", "Please Wait...",
            MessageBoxButtons.OK);

            // A reply starting with "Error:" counts as a failure, and the log text itself is
            // copied instead of the reply.
            if(!response.StartsWith("Error:"))
            {
                Clipboard.SetText(response);
                dbox.Message = "Debug Log posted to pastebin.\nUrl copied to clipboard.";
            }
            else
            {
                Clipboard.SetText(debugLog);
                dbox.Message = "Error while uploading to Pastebin.\nDebug Log Copied to Clipboard.\nPlease try a manual upload at http://www.pastebin.com.";
            }

            dbox.ShowDialog(Global.Main);
            dbox.Dispose();
        }
        #endregion
        #region File Menu
        /// <summary>
        /// Writes the whole presentation, with its canvases, layers and viewport options, as
        /// indented XML to the chosen file. Any exception ends in an error dialog.
        /// </summary>
        private void ExportPresentationItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveDialog.Filter = "XML file (*.XML)|*.XML";
            saveDialog.Title = "Select where to export your presentation";

            if (saveDialog.ShowDialog(Global.Main) == DialogResult.OK)
            {
                try
                {
                    var expobj = _presentationInstance;
                    XmlSerializer writer = new XmlSerializer(typeof(Presentation));
                    var settings = new System.Xml.XmlWriterSettings { Indent = true };
                    using (var file = System.Xml.XmlWriter.Create(saveDialog.FileName, settings))
                    {
                        writer.Serialize(file, expobj);
                    }
                }
                catch (Exception)
                {
                    var dbox = new DialogBox("Error!", "Something went wrong while exporting the presentation!",
                        MessageBoxButtons.OKCancel);
                    dbox.ShowDialog(Global.Main);
                }
            }
        }

        /// <summary>
        /// Replaces the presentation and canvas list with the file's contents and refills both list
        /// boxes. A file that fails to parse leaves the current presentation in place and shows an
        /// error.
        /// </summary>
        private void ImportPresentationItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog saveDialog = new OpenFileDialog();
            saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveDialog.Filter = "XML files (*.XML)|*.XML|All files (*.*)|*.*";
            saveDialog.Title = "Select presentation to import";

            if (saveDialog.ShowDialog(Global.Main) == DialogResult.OK)
            {
                try
                {
                    XmlSerializer reader = new XmlSerializer(typeof(Presentation));
                    var file = new StreamReader(saveDialog.FileName);
                    _presentationInstance = (Presentation)reader.Deserialize(file);
                    _canvasListInstance = _presentationInstance.CanvasList;
                    CanvasListBox.SelectedIndex = 0;
                    PopulateCanvasListBox();
                    PopulateLayerListBox();
                }
                catch (Exception)
                {
                    var dbox = new DialogBox("Error!", "Something went wrong while importing the presentation!",
                        MessageBoxButtons.OKCancel);
                    dbox.ShowDialog(Global.Main);
                }
            }
        }

        private void OptionsItem_Click(object sender, EventArgs e)
        {
            OpenOptions(ConfigForm.StartPanel.Session);
        }

        private void ExitItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
        #region Viewport Menu
        /// <summary>
        /// The preview setting goes to the native editor and to the presentation, so it is saved
        /// with an export, and the panel is hidden to match.
        /// </summary>
        private void ViewportPreviewItem_CheckedChanged(object sender, EventArgs e)
        {
            DllHook.SetEditPreview(ViewportPreviewItem.Checked);
            _presentationInstance.EnablePreview = ViewportPreviewItem.Checked;
            previewPanel.Visible = ViewportPreviewItem.Checked;
        }

        private void ViewportSnapItem_CheckedChanged(object sender, EventArgs e)
        {
            DllHook.SetEditSnapping(ViewportSnapItem.Checked);
            _presentationInstance.EnableSnapping = ViewportSnapItem.Checked;
        }
        #endregion
        #region Help Menu
        /// <summary>
        /// The folder is created first if it is missing, so the shell can open it. UseShellExecute
        /// opens the folder path in the default file browser.
        /// </summary>
        private void OpenRecordingItem_Click(object sender, EventArgs e)
        {
            Process FolderOpener = new Process();
            FolderOpener.StartInfo.UseShellExecute = true;
            FolderOpener.StartInfo.FileName = Settings.Current.Main.LocalRecordingFolder;
            if (!Directory.Exists(Settings.Current.Main.LocalRecordingFolder))
                Directory.CreateDirectory(Settings.Current.Main.LocalRecordingFolder);
            FolderOpener.Start();
        }

        private void OpenLogItem_Click(object sender, EventArgs e)
        {
            Process FolderOpener = new Process();
            FolderOpener.StartInfo.UseShellExecute = true;
            FolderOpener.StartInfo.FileName = Settings.WorkLocation + "\\logs";
            if (!Directory.Exists(Settings.WorkLocation + "\\logs"))
                Directory.CreateDirectory(Settings.WorkLocation + "\\logs");
            FolderOpener.Start();
        }

        #endregion
        #region Layer Menu
        /// <summary>
        /// Item-specific entries are enabled only when a layer is selected. The four move entries
        /// are only ever disabled here; this method never enables them.
        /// </summary>
        private void LayerMenu_DropDownOpening(object sender, EventArgs e)
        {
            int selectedItem = LayerListBox.SelectedIndex;

            if (selectedItem != -1)
            {
                editLayerMenu.Enabled = true;
                deleteLayerMenu.Enabled = true;
                renameLayerMenu.Enabled = true;
                visibleMenu.Enabled = true;
                lockedMenu.Enabled = true;
                fitToCanvasMenu.Enabled = true;
                centerMenu.Enabled = true;
                resetMenu.Enabled = true;
            }
            else
            {
                deleteLayerMenu.Enabled = false;
                editLayerMenu.Enabled = false;
                renameLayerMenu.Enabled = false;
                visibleMenu.Enabled = false;
                lockedMenu.Enabled = false;
                fitToCanvasMenu.Enabled = false;
                centerMenu.Enabled = false;
                resetMenu.Enabled = false;
                moveLayerDownMenu.Enabled = false;
                moveLayerUpMenu.Enabled = false;
                moveLayerToBottomMenu.Enabled = false;
                moveLayerToTopMenu.Enabled = false;
            }
        }

        private void LayerMenu_DropDownOpened(object sender, EventArgs e)
        {
            // While a menu is open its title uses the system text color, and it goes back to
            // Style.ForeColor when the menu closes. The other menus below do the same.
            LayerMenu.ForeColor = SystemColors.ControlText;
        }

        private void LayerMenu_DropDownClosed(object sender, EventArgs e)
        {
            LayerMenu.ForeColor = Style.ForeColor;
        }
        #endregion
        #region Canvas Menu
        private void CanvasMenu_DropDownOpened(object sender, EventArgs e)
        {
            CanvasMenu.ForeColor = SystemColors.ControlText;
        }

        private void CanvasMenu_DropDownClosed(object sender, EventArgs e)
        {
            CanvasMenu.ForeColor = Style.ForeColor;
        }
        #endregion
        #region Session Menu
        private void SessionMenu_DropDownOpened(object sender, EventArgs e)
        {
            SessionMenu.ForeColor = SystemColors.ControlText;
            // Rebuilding here keeps the encoder and service submenus current each time the menu
            // opens.
            PopulateSessionMenu();
        }

        private void SessionMenu_DropDownClosed(object sender, EventArgs e)
        {
            SessionMenu.ForeColor = Style.ForeColor;
        }
        #endregion
        #region File Menu
        private void FileMenu_DropDownOpened(object sender, EventArgs e)
        {
            FileMenu.ForeColor = SystemColors.ControlText;
        }

        private void FileMenu_DropDownClosed(object sender, EventArgs e)
        {
            FileMenu.ForeColor = Style.ForeColor;
        }
        #endregion
        #region Viewport Menu
        private void ViewportMenu_DropDownOpened(object sender, EventArgs e)
        {
            ViewportMenu.ForeColor = SystemColors.ControlText;
        }

        private void ViewportMenu_DropDownClosed(object sender, EventArgs e)
        {
            ViewportMenu.ForeColor = Style.ForeColor;
        }
        #endregion
        #region Help Menu
        private void HelpMenu_DropDownOpened(object sender, EventArgs e)
        {
            HelpMenu.ForeColor = SystemColors.ControlText;
        }

        private void HelpMenu_DropDownClosed(object sender, EventArgs e)
        {
            HelpMenu.ForeColor = Style.ForeColor;
        }
        #endregion
        #region Presentation Switcher Menu
        private void CanvasSwitcherMenu_DropDownOpened(object sender, EventArgs e)
        {
            CanvasSwitcherMenu.ForeColor = SystemColors.ControlText;
            EnableItem.Checked = Settings.Current.Main.SwitcherEnabled;
        }

        private void CanvasSwitcherMenu_DropDownClosed(object sender, EventArgs e)
        {
            CanvasSwitcherMenu.ForeColor = Style.ForeColor;
        }
        #endregion
        private void AboutItem_Click(object sender, EventArgs e)
        {
            AboutForm aboutFrm = new AboutForm();
            aboutFrm.ShowDialog(Global.Main);
        }

        private void LiveSupportItem_Click(object sender, EventArgs e)
        {
            Url.Open("http://www.streamsplitter.example/irc-support/");
        }

        private void GettingStartedItem_Click(object sender, EventArgs e)
        {
            Url.Open("http://www.streamsplitter.example/forum/index.php?threads/quick-start-guide.1658/");
        }

        private void ReportBugsItem_Click(object sender, EventArgs e)
        {
            Url.Open("http://www.streamsplitter.example/ccount/click.php?id=9");
        }
        #endregion

        /// <summary>
        /// Each row has a lock box and a visibility box, and a click in either toggles that flag
        /// without changing the selection. Example: ItemHeight 20 with the row at (0, 40) gives a
        /// lock box of (7, 42, 16, 16) and a visibility box of (32, 42, 16, 16).
        /// </summary>
        private void LayerListBox_Click(object sender, EventArgs e)
        {
            if (LayerListBox.SelectedIndex == -1)
                return;

            Rectangle selectedBounds = LayerListBox.GetItemRectangle(LayerListBox.SelectedIndex);
            int x1 = selectedBounds.X + 5;
            int y1 = selectedBounds.Y;

            int x2 = selectedBounds.X + 10 + LayerListBox.ItemHeight;
            int y2 = selectedBounds.Y;

            Rectangle lockBox = new Rectangle(x1 + 2, y1 + 2, LayerListBox.ItemHeight - 4, LayerListBox.ItemHeight - 4);
            Rectangle visibilityBox = new Rectangle(x2 + 2, y2 + 2, LayerListBox.ItemHeight - 4, LayerListBox.ItemHeight - 4);


            if(lockBox.Contains(LayerListBox.PointToClient(MousePosition)))
            {
                // The managed layer is changed first and the native one after, by the same index.
                // Refresh then redraws the row's icons.
                _layerListInstance[LayerListBox.SelectedIndex].Locked = !_layerListInstance[LayerListBox.SelectedIndex].Locked;
                DllHook.SetLayerLocked(LayerListBox.SelectedIndex, _layerListInstance[LayerListBox.SelectedIndex].Locked);
                LayerListBox.Refresh();
                return;
            }
            else if(visibilityBox.Contains(LayerListBox.PointToClient(MousePosition)))
            {
                _layerListInstance[LayerListBox.SelectedIndex].Visible = !_layerListInstance[LayerListBox.SelectedIndex].Visible;
                DllHook.SetLayerVisibility(LayerListBox.SelectedIndex, _layerListInstance[LayerListBox.SelectedIndex].Visible);
                LayerListBox.Refresh();
                return;
            }


            // A click on any row keeps the selection. A click on empty space below the last row
            // clears it.
            for (int i = 0; i < LayerListBox.Items.Count; i++)
            {
                if (LayerListBox.GetItemRectangle(i).Contains((LayerListBox.PointToClient(Cursor.Position))))
                    return;
            }
            LayerListBox.ClearSelected();
        }

        /// <summary>
        /// A right-click selects the row under the pointer, or clears the selection when there is
        /// none. It sets the same enabled states as LayerMenu_DropDownOpening before showing the
        /// context menu.
        /// </summary>
        private void LayerListBox_MouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                int indexOfItem = LayerListBox.IndexFromPoint(e.Location);
                LayerListBox.SelectedIndex = indexOfItem;
                if (indexOfItem != -1)
                {
                    editLayerMenu.Enabled = true;
                    deleteLayerMenu.Enabled = true;
                    renameLayerMenu.Enabled = true;
                    visibleMenu.Enabled = true;
                    lockedMenu.Enabled = true;
                    fitToCanvasMenu.Enabled = true;
                    centerMenu.Enabled = true;
                    resetMenu.Enabled = true;
                }
                else
                {
                    deleteLayerMenu.Enabled = false;
                    editLayerMenu.Enabled = false;
                    renameLayerMenu.Enabled = false;
                    visibleMenu.Enabled = false;
                    lockedMenu.Enabled = false;
                    fitToCanvasMenu.Enabled = false;
                    centerMenu.Enabled = false;
                    resetMenu.Enabled = false;
                    moveLayerDownMenu.Enabled = false;
                    moveLayerUpMenu.Enabled = false;
                    moveLayerToBottomMenu.Enabled = false;
                    moveLayerToTopMenu.Enabled = false;
                }
                LayerMenuContext.Show(LayerListBox.PointToScreen(e.Location));
                LayerMenuContext.Hide();
                LayerMenuContext.Show(LayerListBox.PointToScreen(e.Location));
            }
        }
    }
}
