/*
 * Turns drag-and-drop, mouse input on the preview and menu clicks into changes to the renderer,
 * the FFsource editor and the saved settings. Dropped text and supported files become new layers.
 * Each add and render is bracketed by clearing and then restoring LayerFlag. Mouse down and mouse
 * up on the preview set the button state first and then re-run the move handler, so FFsource
 * receives the current canvas position after every press or release. Session menus are rebuilt on
 * each opening, and their item Tags hold indices into the settings lists, which the click handlers
 * later use to look up the chosen profile. The popout preview form and its one-time
 * secondary-preview setup are tracked together through _previewForm and _hasInitSecondaryPreview.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

using FFsplit.Core;
using FFsplit.Controls;
using FFsplit.Utilities;
using FFsplit.API;

namespace FFsplit.Forms
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Decides the drag effect before a drop. Files are checked in order, and the first one
        /// with a supported image extension or "txt" returns Copy. An unsupported file sets None,
        /// but the loop keeps going. For example, dragging "a.exe" and "b.PNG" first sets None,
        /// then finds "png" and returns Copy. When no file list or text is present, the effect is
        /// left unchanged.
        /// </summary>
        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            // The following will accept only what is in the list array. String, image files and text files.
            /// Image files ///
            string[] ffImageTypes = { "bmp", "jpg", "jpeg", "png", "dds", "tiff", "tif", "gif", "hdp", "jxr", "wdp" };

            // The file list is tested before plain text. A drag that carries both formats is
            // judged only by its files.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] data = (string[])e.Data.GetData(DataFormats.FileDrop);

                foreach (string s in data)
                {
                    // Normalises the extension for the lookup, so "Photo.JPG" gives "jpg". A path
                    // with no extension gives an empty string, which matches nothing and falls
                    // through to None.
                    string extension = Path.GetExtension(s).TrimStart('.').ToLowerInvariant();

                    if (ffImageTypes.Contains(extension))
                    {
                        e.Effect = DragDropEffects.Copy;
                        return;
                    }
                    else if (extension == "txt")
                    {
                        e.Effect = DragDropEffects.Copy;
                        return;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
            }
            else if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
        }

        /// <summary>
        /// Adds one layer for the dropped text and one layer per supported file. The two blocks are
        /// independent, so data that carries both text and a file list produces both kinds of
        /// layer.
        /// </summary>
        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            // This list must stay in step with the one in MainForm_DragEnter. Otherwise a file
            // could be accepted on enter and then ignored on drop.
            string[] ffImageTypes = { "bmp", "jpg", "jpeg", "png", "dds", "tiff", "tif", "gif", "hdp", "jxr", "wdp" };

            // Dropped text becomes a text layer.
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                // LayerFlag stays false from before the add until after the render, so anything
                // that reads it sees the layer list as mid-change.
                LayerFlag = false;

                // Settings for dropped text.
                LayerText layer_t = new LayerText
                {
                    LayerName = "Dropped Text Layer",
                    Visible = true,
                    Locked = false,
                    FontColor = Color.White.ToArgb(), 
                    FontName = "Segoe UI",
                    Wrap = false,
                    Text = e.Data.GetData(DataFormats.Text).ToString()
                };

                Renderer.Layer.Add(layer_t);

                // Render(0) runs straight after each add, so every new layer is drawn at once
                // rather than after the whole drop finishes.
                Renderer.Layer.Render(0);
                LayerFlag = true;
            }


            // Dropped files.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] data = (string[])e.Data.GetData(DataFormats.FileDrop);

                // Asks for confirmation only when more than one file is dropped. Answering No
                // abandons every file. Any other result adds them all.
                if (data.Count() > 1)
                {
                    DialogBox message = new DialogBox("Warning!", "You are about to add several files at once.\nAre you sure you wish to continue ?", MessageBoxButtons.YesNo);
                    if (message.ShowDialog(Global.Main) == DialogResult.No)
                        return;
                }

                // Each supported file becomes its own layer, in drop order. Files with other
                // extensions are skipped without any message.
                foreach (string s in data)
                {
                    string extension = Path.GetExtension(s).TrimStart('.').ToLowerInvariant();

                    if (ffImageTypes.Contains(extension))
                    {
                        LayerFlag = false;

                        // An image layer only records the file path in FileLocation; this handler
                        // does not open the file.
                        LayerImage layer_i = new LayerImage
                        {
                            LayerName = "Dropped Image File",
                            Visible = true,
                            Locked = false,
                            FileLocation = s,
                            ImageType = 1
                        };

                        Renderer.Layer.Add(layer_i);
                        Renderer.Layer.Render(0);
                        LayerFlag = true;
                    }
                    else if (extension == "txt")
                    {
                        LayerFlag = false;

                        // A dropped text file is kept by path and given a ReloadInterval of 5000,
                        // so its content comes from the file and not from the drag data.
                        LayerText layer_t = new LayerText
                        {
                            LayerName = "Dropped Text File",
                            Visible = true,
                            Locked = false,
                            FontColor = Color.White.ToArgb(), 
                            FontName = "Segoe UI",
                            Wrap = false,
                            FileLocation = s,
                            ReloadInterval = 5000,
                            TextType = 1
                        };

                        Renderer.Layer.Add(layer_t);
                        Renderer.Layer.Render(0);                        
                        LayerFlag = true;
                    }
                }
            }
        }

        /// <summary>
        /// Starts the renderer first, then sets up audio level capture, then sizes the preview
        /// panel. The last step does nothing while the form is not visible.
        /// </summary>
        private void StartRenderer()
        {
            Renderer.Start();
            SetupAudioLevelCapture();
            MaintainAspectRatio();
        }

        /// <summary>
        /// Only the renderer is stopped here. The audio capture set up in StartRenderer is not
        /// touched.
        /// </summary>
        private void StopRenderer()
        {
            Renderer.Stop();
        }

        /// <summary>
        /// Maps the editor's mouse-state code to a window cursor. Several codes share the same
        /// cursor. Any code outside 0 to 10 returns early and leaves the current cursor as it is.
        /// </summary>
        private void UpdateEditorCursor()
        {
            int mouseState = FFsource.GetEditorMouseState();
            switch (mouseState)
            {
                case 0:
                    this.Cursor = Cursors.Default;
                    break;
                case 1:
                    this.Cursor = Cursors.SizeAll;
                    break;
                case 2:
                    this.Cursor = Cursors.SizeNWSE;
                    break;
                case 4:
                    this.Cursor = Cursors.SizeNESW;
                    break;
                case 7:
                    this.Cursor = Cursors.SizeNESW;
                    break;
                case 9:
                    this.Cursor = Cursors.SizeNWSE;
                    break;
                case 3:
                    this.Cursor = Cursors.SizeNS;
                    break;
                case 5:
                    this.Cursor = Cursors.SizeWE;
                    break;
                case 6:
                    this.Cursor = Cursors.SizeWE;
                    break;
                case 8:
                    this.Cursor = Cursors.SizeNS;
                    break;
                case 10:
                    this.Cursor = Cursors.IBeam;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Forwards the pointer position to the FFsource editor in canvas coordinates. The panel is
        /// 2 pixels larger than the drawn area in each direction, so 2 is taken off before scaling.
        /// For example, with a 1920x1080 canvas and a 962x542 panel, a client X of 480 maps to
        /// 480*1920/960 = 960.
        /// </summary>
        private void previewPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (Settings.Current.Capture.VideoInput != "FFsource")
                return;

            EncodeProfile profile = Settings.GetEncodeProfile();

            // Reads the global cursor position instead of the event's Location. This is what lets
            // MouseDown and MouseUp call this handler with their own arguments.
            Point localClientPos = previewPanel.PointToClient(Cursor.Position);
            Point canvasRes = new Point(Convert.ToInt32(profile.Width), Convert.ToInt32(profile.Height));
            int editorX = (int)(Math.Round((double)localClientPos.X * canvasRes.X / (previewPanel.Width - 2)) + 0.0001f);
            int editorY = (int)(Math.Round((double)localClientPos.Y * canvasRes.Y / (previewPanel.Height - 2)) + 0.0001f);

            // Each modifier is compared with ==, so a flag is set only when that key is pressed
            // alone. With Shift+Ctrl held, keep-aspect stays true and force-move and Alt are both
            // false.
            FFsource.SetEditKeepAspectRatio(ModifierKeys != Keys.Shift);
            FFsource.SetEditForceMove(ModifierKeys == Keys.Control);
            FFsource.SetEditKeyModifierAlt(ModifierKeys == Keys.Alt);
            FFsource.EditorMouseMove(editorX, editorY);

            // While dragging with the left button, the selection is refreshed from the renderer
            // and the layer panel and buttons are updated through events.
            if (e.Button == MouseButtons.Left)
            {
                Renderer.Layer.GetSelectedLayer();
                Trigger.Event(LayerDataChanged);
                Trigger.Event(SetLayerButtonStates);
            }

            // With any button held and a layer selected, the selected layer's data is pulled back
            // after the editor has moved it.
            if (Renderer.Layer.SelectedIndex != -1 && e.Button != MouseButtons.None)
                Renderer.Layer.GetLayerData(Renderer.Layer.SelectedIndex);

            // The cursor is updated last, so it reflects the editor state produced by this move.
            UpdateEditorCursor();
        }

        /// <summary>
        /// When the pointer leaves while the layer context menu is open, the cursor is reset but
        /// the editor is not told about the leave.
        /// </summary>
        private void previewPanel_MouseLeave(object sender, EventArgs e)
        {
            if (Settings.Current.Capture.VideoInput != "FFsource")
                return;

            this.Cursor = Cursors.Default;
            if (!LayerMenuContext.Visible)
            {
                FFsource.EditorMouseLeave();
            }
        }

        /// <summary>
        /// Records which button went down before calling EditorMouseDown. A middle click sets
        /// neither flag but still calls EditorMouseDown. The move handler then sends the current
        /// position.
        /// </summary>
        private void previewPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (Settings.Current.Capture.VideoInput != "FFsource")
                return;

            if (e.Button == MouseButtons.Left)
            {
                FFsource.SetMouseLeft(true);
            }
            else if (e.Button == MouseButtons.Right)
            {
                FFsource.SetMouseRight(true);
            }

            FFsource.EditorMouseDown();
            previewPanel_MouseMove(sender, e);
        }

        /// <summary>
        /// On release, a right click opens the layer context menu at the pointer, but only for a
        /// selected layer whose Base is not locked. The right-button flag is cleared after the menu
        /// is shown.
        /// </summary>
        private void previewPanel_MouseUp(object sender, MouseEventArgs e)
        {
            if (Settings.Current.Capture.VideoInput != "FFsource")
                return;

            if (e.Button == MouseButtons.Left)
            {
                FFsource.SetMouseLeft(false);
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (Renderer.Layer.Selected != null && !Renderer.Layer.Base.Locked)
                {
                    LayerMenuContext.Show(previewPanel.PointToScreen(e.Location));
                    LayerMenuContext.Hide();
                    LayerMenuContext.Show(previewPanel.PointToScreen(e.Location));
                }
                FFsource.SetMouseRight(false);
            }

            // Re-runs the move handler after the release so the editor and the layer data catch up
            // with the final position.
            FFsource.EditorMouseUp();
            previewPanel_MouseMove(sender, e);
        }

        /// <summary>
        /// Fits the preview panel inside midPanel at the canvas aspect ratio, then centres it. For
        /// example, a 1000x500 midPanel (ratio 2) and a 1920x1080 canvas (ratio about 1.78) give a
        /// height of 500, a width of 889, and a left offset of 55.
        /// </summary>
        private void MaintainAspectRatio()
        {
            if (!this.Visible)
                return;

            float fRatioMaintain = (float)midPanel.Width / (float)midPanel.Height;
            // For any nonzero ratio this padding term works out to zero, so the panel fills the
            // limiting dimension completely.
            int controlPaddingHeight = Convert.ToInt32(0f / fRatioMaintain);
            EncodeProfile profile = Settings.GetEncodeProfile();

            float canvasWidth = Convert.ToInt32(profile.Width);
            float canvasHeight = Convert.ToInt32(profile.Height);
            float canvasRatio = canvasWidth / canvasHeight;
            if (fRatioMaintain > canvasRatio)
            {
                previewPanel.Height = (midPanel.Height - (controlPaddingHeight));
                previewPanel.Width = Convert.ToInt32((midPanel.Height * canvasRatio) - 0f);
            }
            else
            {
                previewPanel.Width = midPanel.Width;
                previewPanel.Height = Convert.ToInt32((midPanel.Width / canvasRatio) - controlPaddingHeight);
            }
            // Without overstretch, a panel larger than the canvas plus its 2-pixel border in both
            // dimensions is shrunk to exactly that size. For example, a 1280x720 canvas in a
            // 1600x900 midPanel first sizes to 1600x900, then shrinks to 1282x722, placed at
            // offset 159, 89. If only one dimension is larger, nothing is shrunk.
            if (!Renderer.Overstretch)
            {
                if (previewPanel.Width > (canvasWidth + 2.0f))
                {
                    if (previewPanel.Height > (canvasHeight + 2.0f))
                    {
                        previewPanel.Width = 2 + (int)canvasWidth;
                        previewPanel.Height = 2 + (int)canvasHeight;
                    }
                }
            }
            int paddingWidth = (midPanel.Width - previewPanel.Width) / 2;
            int paddingHeight = (midPanel.Height - previewPanel.Height) / 2;
            // The timer's Elapsed handler passes the panel size on to FFsource. The panel is then
            // moved to the centred offsets computed above.
            RendererUpdateTimer.Start();
            previewPanel.Location = new Point(paddingWidth, paddingHeight);
            LayerListBox.Refresh();
        }

        /// <summary>
        /// Gives FFsource the drawable size without the 2-pixel border. This matches the divisor
        /// the mouse-move handler uses to map pointer positions.
        /// </summary>
        private void RendererUpdateTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            FFsource.SetPreviewSize(previewPanel.Width - 2, previewPanel.Height - 2);
        }

        /// <summary>
        /// A click on the area around the preview clears the selection, ends any editor hover and
        /// refreshes the layer panel and buttons.
        /// </summary>
        private void midPanel_MouseClick(object sender, MouseEventArgs e)
        {
            Renderer.Layer.Select(-1);
            FFsource.EditorMouseLeave();
            Trigger.Event(LayerDataChanged);
            Trigger.Event(SetLayerButtonStates);
        }

        /// <summary>
        /// Shift alone plus a double-click fits the selected layer to the canvas. Nothing happens
        /// when no layer is selected or a different modifier is held.
        /// </summary>
        private void previewPanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (Settings.Current.Capture.VideoInput != "FFsource")
                return;

            if (Renderer.Layer.SelectedIndex == -1)
                return;

            if (ModifierKeys == Keys.Shift)
            {
                Renderer.Layer.FitToCanvas();
            }
        }
        #region menu actions

        /// <summary>
        /// Reads a Presentation from XML and loads it into the renderer. The renderer's
        /// presentation then replaces the first entry of PresentationList, and the renderer
        /// restarts. If deserialization throws, the settings are left as they were and the error is
        /// logged and shown.
        /// </summary>
        private void ImportPresentationItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog importDb = new OpenFileDialog()
            {
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                Filter = "XML files (*.XML)|*.XML|All files (*.*)|*.*",
                Title = "Select presentation to import"
            };

            if (importDb.ShowDialog(Global.Main) == DialogResult.OK)
            {
                try
                {
                    // Deserialize presentation
                    XmlSerializer sr = new XmlSerializer(typeof(Presentation));
                    StreamReader reader = new StreamReader(importDb.FileName);
                    Renderer.LoadPresentation((Presentation)sr.Deserialize(reader));
                    Settings.Current.PresentationList[0] = Renderer.Presentation;
                    Renderer.Restart();
                }
                catch (Exception ex)
                {
                    Log.Add("Something went wrong while importing the presentation!", ex, Log.Type.Error);

                    DialogBox message = new DialogBox("Error!", "Something went wrong while importing the presentation!", MessageBoxButtons.OKCancel);
                    message.ShowDialog(Global.Main);
                }
            }
        }

        /// <summary>
        /// Writes the renderer's current presentation as indented XML. The writer is closed by the
        /// using block even when serialization fails. Failures are logged and shown to the user.
        /// </summary>
        private void ExportPresentationItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog exportDb = new SaveFileDialog()
            {
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                Filter = "XML file (*.XML)|*.XML",
                Title = "Select where to export your presentation"
            };

            if (exportDb.ShowDialog(Global.Main) == DialogResult.OK)
            {
                try
                {
                    // Export presentation as XML
                    using (XmlWriter writer = XmlWriter.Create(exportDb.FileName, new XmlWriterSettings { Indent = true }))
                    {
                        XmlSerializer sr = new XmlSerializer(typeof(Presentation));
                        sr.Serialize(writer, Renderer.Presentation);
                    }
                }
                catch (Exception ex)
                {
                    Log.Add("Something went wrong while exporting the presentation!", ex, Log.Type.Error);

                    DialogBox message = new DialogBox("Error!", "Something went wrong while exporting the presentation!", MessageBoxButtons.OKCancel);
                    message.ShowDialog(Global.Main);
                }
            }
        }

        /// <summary>
        /// Copies the generated debug log to the clipboard and confirms with a dialog.
        /// </summary>
        private void DebugClipboardItem_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(Log.CreateDebugLog());

            DialogBox message = new DialogBox("Debuglog", "Debug Log copied to clipboard", MessageBoxButtons.OK);
            message.ShowDialog(Global.Main);
        }

        /// <summary>
        /// Shows a non-modal wait box while the upload runs on this thread. The box is then
        /// replaced by a modal one whose message depends on the result. A result that begins with
        /// "Error:" counts as a failure, and the raw log is copied instead of a link.
        /// </summary>
        private void DebugPastebinItem_Click(object sender, EventArgs e)
        {
            string DebugLog = Log.CreateDebugLog();

            DialogBox message = new DialogBox("Debuglog", "Please Wait...", MessageBoxButtons.OK);
            message.Show(Global.Main);

            string pastebinUrl = Pastebin.Upload(DebugLog);

            message.Dispose();
            // The new box starts with the wait text, which is overwritten in either branch below
            // before it is shown.
            message = new DialogBox("Debuglog", "Please Wait...", MessageBoxButtons.OK);

            if (!pastebinUrl.StartsWith("Error:"))
            {
                Clipboard.SetText(pastebinUrl);
                message.Message = "Debug Log posted to pastebin.\nUrl copied to clipboard.";
            }
            else
            {
                Clipboard.SetText(DebugLog);
                message.Message = "Error while uploading to Pastebin.\nDebug Log Copied to Clipboard.\nPlease try a manual upload at http://www.pastebin.com.";
            }

            message.ShowDialog(Global.Main);
            message.Dispose();
        }

        private void LogViewerItem_Click(object sender, EventArgs e)
        {
            Log.Show();
        }

        /// <summary>
        /// Opens the save folder of the first active local-recording profile, falling back to the
        /// first local-recording profile of any state. With no such profile, or a blank path,
        /// nothing happens. A missing folder is created before the shell opens it.
        /// </summary>
        private void OpenRecordingItem_Click(object sender, EventArgs e)
        {
            List<ServiceProfile> services = Settings.Current.ServiceProfileList.Where(profile => profile.Active && profile.Service == "Local Recording").ToList();
            if (services.Count == 0)
                services = Settings.Current.ServiceProfileList.Where(profile => profile.Service == "Local Recording").ToList();

            if (services.Count == 0 || string.IsNullOrWhiteSpace(services[0].SavePath))
                return;

            Process recordingFolder = new Process();
            recordingFolder.StartInfo.UseShellExecute = true;
            recordingFolder.StartInfo.FileName = services[0].SavePath;

            if (!Directory.Exists(services[0].SavePath))
                Directory.CreateDirectory(services[0].SavePath);

            recordingFolder.Start();
        }

        /// <summary>
        /// Opens the logs folder under the work location through the shell, creating the folder
        /// first if it does not exist.
        /// </summary>
        private void OpenLogItem_Click(object sender, EventArgs e)
        {
            Process recordingFolder = new Process();
            recordingFolder.StartInfo.UseShellExecute = true;
            recordingFolder.StartInfo.FileName = Settings.WorkLocation + @"\logs";

            if (!Directory.Exists(Settings.WorkLocation + @"\logs"))
                Directory.CreateDirectory(Settings.WorkLocation + @"\logs");

            recordingFolder.Start();
        }

        private void OptionsItem_Click(object sender, EventArgs e)
        {
            OpenOptions(ConfigForm.StartPanel.Session);
        }

        private void ExitItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SessionMenu_DropDownOpened(object sender, EventArgs e)
        {
            PopulateSessionMenu();
        }

        /// <summary>
        /// Rebuilds the encoder and service dropdowns each time the session menu opens, so their
        /// check marks match the current settings. Each encoder item's Tag is its index in
        /// EncodeProfileList. The item is checked when that index equals PrimaryEncodeProfile.
        /// </summary>
        private void PopulateSessionMenu()
        {
            // Locals
            List<ServiceProfile> services = Settings.Current.ServiceProfileList;
            List<EncodeProfile> encoders = Settings.Current.EncodeProfileList;
            SessionSettings sessionsettings = Settings.Current.Session;

            ContextMenuStrip menuStreams = new ContextMenuStrip();
            ContextMenuStrip menuEncoders = new ContextMenuStrip();

            // Add encoder profiles
            int tag = 0;
            foreach (EncodeProfile profile in encoders)
            {
                menuEncoders.Items.Add(String.Format("{0} - ({1}x{2})", profile.Name, profile.Width, profile.Height));

                // Set checked state
                if (encoders.IndexOf(profile) == sessionsettings.PrimaryEncodeProfile)
                    ((ToolStripMenuItem)menuEncoders.Items[menuEncoders.Items.Count - 1]).Checked = true;

                // Set tag and assign callback
                menuEncoders.Items[menuEncoders.Items.Count - 1].Tag = tag++;
                menuEncoders.Items[menuEncoders.Items.Count - 1].Click += new EventHandler(EncoderContextMenuItem_Click);
            }
            menuEncoders.Items.Add(new ToolStripSeparator());
            menuEncoders.Items.Add("Configure");
            menuEncoders.Items[menuEncoders.Items.Count - 1].Click += new EventHandler(OpenEncoderConfig);

            // Add streaming profiles
            tag = 0;
            // The tag counter advances for every service, including skipped ones, so each Tag
            // stays an index into the full ServiceProfileList. With [Local Recording A, Stream B,
            // Stream C], the streams section shows B=1 and C=2, and the recording section after
            // the separator shows A=0.
            foreach (ServiceProfile profile in services)
            {
                if (profile.Service != "Local Recording")
                {
                    menuStreams.Items.Add(profile.ProfileName);

                    // Set active state
                    if (profile.Active) ((ToolStripMenuItem)menuStreams.Items[menuStreams.Items.Count - 1]).Checked = true;

                    // Set tag and assign callback
                    menuStreams.Items[menuStreams.Items.Count - 1].Tag = tag;
                    menuStreams.Items[menuStreams.Items.Count - 1].Click += new EventHandler(ServiceContextMenuItem_Click);
                }
                tag++;
            }

            menuStreams.Items.Add(new ToolStripSeparator());

            // Add recording profiles
            tag = 0;
            foreach (ServiceProfile profile in services)
            {
                if (profile.Service == "Local Recording")
                {
                    menuStreams.Items.Add(profile.ProfileName);

                    // Set active state
                    if (profile.Active)
                        ((ToolStripMenuItem)menuStreams.Items[menuStreams.Items.Count - 1]).Checked = true;

                    // Set tag and assign callback
                    menuStreams.Items[menuStreams.Items.Count - 1].Tag = tag;
                    menuStreams.Items[menuStreams.Items.Count - 1].Click += new EventHandler(ServiceContextMenuItem_Click);
                }
                tag++;
            }
            menuStreams.Items.Add(new ToolStripSeparator());
            // The Configure entries carry no Tag. They use their own handlers, which open the
            // options window on the matching panel.
            menuStreams.Items.Add("Configure");
            menuStreams.Items[menuStreams.Items.Count - 1].Click += new EventHandler(OpenServiceConfig);

            // Apply styles
            menuStreams.Renderer = new StyledToolStripRenderer();
            menuEncoders.Renderer = new StyledToolStripRenderer();

            // Finally assign the new menus
            ServiceMenu.DropDown = menuStreams;
            EncoderMenu.DropDown = menuEncoders;
        }

        /// <summary>
        /// Uses the clicked item's Tag as an index into ServiceProfileList and flips that profile's
        /// Active state. The change is applied whether or not a session is running. The warning
        /// only tells the user it will not take effect until a restart.
        /// </summary>
        private void ServiceContextMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripDropDownItem item = sender as ToolStripDropDownItem;
            if (item == null)
                return;

            int Selected = Convert.ToInt32(item.Tag);
            List<ServiceProfile> services = Settings.Current.ServiceProfileList;

            // Toggle active state for current profile
            services[Selected].Active = !services[Selected].Active;

            // Only show restart message if streaming or recording
            if (_session == null || !_session.IsBusy)
                return;

            DialogBox message = new DialogBox("Warning!", "Stream restart required before these settings take effect!", MessageBoxButtons.OK);
            message.ShowDialog(Global.Main);
        }

        /// <summary>
        /// Stores the chosen encoder index as the primary profile. When idle, FFsource capture
        /// restarts the renderer so the preview resizes to the new profile. Other inputs stop the
        /// renderer and empty the canvas and layer lists. While a session is busy, the kind of
        /// restart owed is recorded in _restartRendererLater and the user is warned.
        /// </summary>
        private void EncoderContextMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripDropDownItem item = sender as ToolStripDropDownItem;
            if (item == null)
                return;

            // Lookup selected encoder
            int selected = Convert.ToInt32(item.Tag);
            Settings.Current.Session.PrimaryEncodeProfile = selected;

            // Only show restart message if streaming or recording
            if (_session == null || !_session.IsBusy)
            {
                if (Settings.Current.Capture.VideoInput == "FFsource")
                {
                    StopRenderer();
                    StartRenderer();
                    return;
                }
                StopRenderer();
                CanvasListBox.Items.Clear();
                LayerListBox.Items.Clear();
                return;
            }

            if (_session != null && _session.IsBusy)
            {
                _restartRendererLater = (Settings.Current.Capture.VideoInput == "FFsource") ? RendererRestartEnum.Restart : RendererRestartEnum.NoFFsource;

                DialogBox message = new DialogBox("Warning!", "Stream restart is required before these settings will take effect!", MessageBoxButtons.OK);
                message.ShowDialog(Global.Main);
            }
        }

        private void OpenServiceConfig(object sender, EventArgs e)
        {
            OpenOptions(ConfigForm.StartPanel.Service);
        }

        private void OpenEncoderConfig(object sender, EventArgs e)
        {
            OpenOptions(ConfigForm.StartPanel.Encoder);
        }

        /// <summary>
        /// Syncs the check marks with the renderer's current flags every time the menu opens,
        /// because the items themselves only toggle those flags.
        /// </summary>
        private void ViewportMenu_DropDownOpened(object sender, EventArgs e)
        {
            ViewportPreviewItem.Checked = Renderer.Preview;
            ViewportSnapItem.Checked = Renderer.Snapping;
            ViewportOverstretch.Checked = Renderer.Overstretch;
        }

        private void ViewportPreviewItem_Click(object sender, EventArgs e)
        {
            Renderer.Preview = !Renderer.Preview;
        }

        private void ViewportSnapItem_Click(object sender, EventArgs e)
        {
            Renderer.Snapping = !Renderer.Snapping;
        }

        private void ViewportOverstretch_Click(object sender, EventArgs e)
        {
            Renderer.Overstretch = !Renderer.Overstretch;
        }

        /// <summary>
        /// Creates a new preview form when none exists or the old one was disposed, and resets the
        /// init flag with it. FFsource is bound to the form's panel handle only once per form
        /// instance. An already visible form is left as it is.
        /// </summary>
        private void popoutPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_previewForm == null || _previewForm.IsDisposed)
            {
                _previewForm = new PreviewForm();
                _hasInitSecondaryPreview = false;
            }

            // The secondary preview is initialised on the form's panel handle only once for each
            // preview form.
            if (!_previewForm.Visible)
            {
                if (!_hasInitSecondaryPreview)
                {
                    FFsource.RendererInitSecondaryPreview(_previewForm.previewPanel.Handle);
                    _hasInitSecondaryPreview = true;
                }

                _previewForm.Show();
            }
        }

        private void CanvasSwitcherMenu_DropDownOpened(object sender, EventArgs e)
        {
            EnableItem.Checked = Settings.Current.Main.SwitcherEnabled;
        }

        /// <summary>
        /// The switcher form runs modally. Afterwards the renderer takes its switcher state from
        /// the setting that the form may have changed.
        /// </summary>
        private void ConfigureItem_Click(object sender, EventArgs e)
        {
            SceneSwitcherForm Switcher = new SceneSwitcherForm();
            Switcher.ShowDialog(Global.Main);
            Switcher.Dispose();
            Renderer.Switcher = Settings.Current.Main.SwitcherEnabled;
        }

        /// <summary>
        /// Flips the renderer's switcher and the check mark together, based on the item's current
        /// check state.
        /// </summary>
        private void EnableItem_Click(object sender, EventArgs e)
        {
            bool flag = !EnableItem.Checked;
            Renderer.Switcher = flag;
            EnableItem.Checked = flag;
        }

        private void GettingStartedItem_Click(object sender, EventArgs e)
        {
            Url.Open(@"http://www.broadcaster-app.example/forum/index.php?threads/quick-start-guide.1658/");
        }

        private void LiveSupportItem_Click(object sender, EventArgs e)
        {
            Url.Open(@"http://www.broadcaster-app.example/irc-support/");
        }

        private void ReportBugsItem_Click(object sender, EventArgs e)
        {
            Url.Open("http://www.broadcaster-app.example/ccount/click.php?id=9");
        }

        private void AboutItem_Click(object sender, EventArgs e)
        {
            AboutForm Form = new AboutForm();
            Form.ShowDialog(Global.Main);
        }

        #endregion

        #region layers

        /// <summary>
        /// Selects the row under the pointer, or nothing when the pointer is below the last row,
        /// where IndexFromPoint gives -1. Left clicks inside a row's lock or hide square toggle
        /// that state. For example, with ItemHeight 24 and a row at (0,48), the lock square is
        /// (7,50,20,20) and the hide square is (36,50,20,20).
        /// </summary>
        private void LayerListBox_MouseUp(object sender, MouseEventArgs e)
        {
            Point ClientPoint = LayerListBox.PointToClient(Control.MousePosition);
            Rectangle InvalidateBounds = LayerListBox.ClientRectangle;
            InvalidateBounds.Height = LayerListBox.Items.Count * LayerListBox.ItemHeight;

            int selected = LayerListBox.IndexFromPoint(ClientPoint.X, ClientPoint.Y);
            Renderer.Layer.Select(selected);

            if (e.Button == MouseButtons.Left)
            {
                // A left click on empty space also clears the list's own highlight, so the list
                // and the renderer agree that nothing is selected.
                if (Renderer.Layer.SelectedIndex == -1)
                {
                    LayerListBox.ClearSelected();
                    return;
                }

                // Determine item and button position in rectangles
                Rectangle ItemBounds = LayerListBox.GetItemRectangle(selected);
                int LockButtonLeft = ItemBounds.X + 5;
                int LockButtonTop = ItemBounds.Y;
                int HideButtonLeft = ItemBounds.X + 10 + LayerListBox.ItemHeight;
                int HideButtonTop = ItemBounds.Y;

                // Add padding to buttons
                Rectangle LockButtonBounds = new Rectangle(LockButtonLeft + 2, LockButtonTop + 2, LayerListBox.ItemHeight - 4, LayerListBox.ItemHeight - 4);
                Rectangle HideButtonBounds = new Rectangle(HideButtonLeft + 2, HideButtonTop + 2, LayerListBox.ItemHeight - 4, LayerListBox.ItemHeight - 4);

                // Handle toggle if mouse within either bounds on left click
                if (LockButtonBounds.Contains(ClientPoint))
                {
                    Renderer.Layer.ToggleLock();
                    LayerListBox.Refresh();
                }
                else if (HideButtonBounds.Contains(ClientPoint))
                {
                    Renderer.Layer.ToggleVisibility();
                    LayerListBox.Refresh();
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Because the row under the pointer is selected first, the context menu acts on
                // that row. Unlike the preview, the menu opens here even for a locked layer.
                LayerMenuContext.Show(LayerListBox.PointToScreen(e.Location));
                LayerMenuContext.Hide();
                LayerMenuContext.Show(LayerListBox.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Brings the layer buttons and panels in line with the renderer's selection. With no
        /// selection, the controls are disabled, and during streaming or recording the stats view
        /// is switched on. With a selection, the list highlight follows SelectedIndex. The hide
        /// button is checked when the layer is not visible.
        /// </summary>
        private void SetLayerButtonStates(object sender, EventArgs e)
        {
            if (Renderer.Layer.SelectedIndex == -1)
            {
                EditLayerButton.Enabled = false;
                DelLayerButton.Enabled = false;
                LayerLockButton.Checked = false;
                LayerLockButton.Enabled = false;
                LayerHideButton.Checked = false;
                LayerHideButton.Enabled = false;
                LayerRadioButton.Enabled = false;
                LayerInfoPanel.Enabled = false;

                if (_sessionStreaming || _sessionRecording)
                {
                    StreamStatsRadioButton.Enabled = true;
                    StreamStatsRadioButton.Checked = true;
                }

                LayerListBox.ClearSelected();
                return;
            }

            Trigger.Event(LayerDataChanged);
            LayerListBox.SelectedIndex = Renderer.Layer.SelectedIndex;
            LayerInfoPanel.Enabled = true;
            LayerRadioButton.Enabled = true;
            LayerRadioButton.Checked = true;
            EditLayerButton.Enabled = true;
            DelLayerButton.Enabled = true;
            LayerLockButton.Enabled = true;
            LayerHideButton.Enabled = true;
            LayerLockButton.Checked = Renderer.Layer.Base.Locked;
            LayerHideButton.Checked = !Renderer.Layer.Base.Visible;
        }
        #endregion
    }
}
