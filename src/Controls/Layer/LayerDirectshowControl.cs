/*
 * Lets the user pick a video capture device and its pixel format, resolution, framerate, flip and
 * crossbar pins, and passes each change to the owning LayerControl. LoadControl fills the device
 * list from FFsource. Picking a device reads its capability lines into _dShowList and its crossbar
 * pins into _dShowPinList, and those lists feed the dependent combo boxes. The boxes cascade: a
 * pixel format fills the resolutions, and a resolution fills the framerates, with each choice
 * stored in a Source property. Every path ends in UpdateLayer, which checks those properties, asks
 * the parent to rebuild the layer and enables its add button only on a positive result; a null
 * _parent or a set _suppressUpdate holds that call back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FFsplit.Core;
using FFsplit.Forms;

namespace FFsplit.Controls.Layer
{
    public class LayerDirectshowControl : UserControl
    {
        //Store DirectShow source lists
        readonly List<DirectShow> _dShowList = new List<DirectShow>();
        /// <summary>
        /// Crossbar pins of the selected device, with all input pins added before any output pin;
        /// it stays empty when the device has no crossbar or the layer index is negative.
        /// </summary>
        readonly List<DirectShowPin> _dShowPinList = new List<DirectShowPin>();
        /// <summary>
        /// Set by LoadControl. While it is null, UpdateLayer does nothing, so handlers clear it for
        /// a moment to stop nested layer updates.
        /// </summary>
        LayerControl _parent;
        /// <summary>
        /// Written by UpdateLayer after each attempt and preset to true on device selection; the
        /// crossbar query runs only while it is true.
        /// </summary>
        bool _success;
        // Set while settings are restored so the cascade makes no layer updates.
        bool _suppressUpdate;

        public LayerDirectshowControl()
        {
            // Builds the child controls and wires their handlers; this must run before any
            // property touches a combo box.
            InitializeComponent();
        }

        //### VARIABLES

        public int SourceWidth { get; set; }

        /// <summary>
        /// Zero until a resolution is chosen. UpdateLayer treats a zero width or height as an
        /// incomplete setup.
        /// </summary>
        public int SourceHeight { get; set; }

        public decimal SourceFramerate { get; set; }

        public string SourceName { get; set; }

        /// <summary>
        /// The crossbar pin id, or -1 for none. LoadControl and the crossbar handlers set it, and
        /// SelectBoxes restores pins only when both are non-negative.
        /// </summary>
        public int SourceInputPin { get; set; }

        public int SourceOutputPin { get; set; }

        public string SourcePixelFormat
        {
            get
            {
                // Returns "" when nothing is selected, and UpdateLayer counts "" as an incomplete
                // setup.
                return (pixelFormatComboBox.SelectedIndex != -1) ? pixelFormatComboBox.SelectedItem.ToString() : "";
            }
            set
            {
                // The old index is kept so the layer is rebuilt only when the selection actually
                // moves.
                int oldindex = pixelFormatComboBox.SelectedIndex;
                // A null value, or one that is not an exact item, clears the selection.
                if (value == null || !pixelFormatComboBox.Items.Contains(value))
                {
                    pixelFormatComboBox.SelectedIndex = -1;
                }
                else
                {
                    // Takes the first item whose text contains the value, matching by substring
                    // rather than exact text.
                    foreach (var item in pixelFormatComboBox.Items)
                    {
                        if (item.ToString().Contains(value))
                        {
                            pixelFormatComboBox.SelectedItem = item.ToString();
                            break;
                        }
                    }
                }

                //If PixelFormat changed, update the layer
                if (oldindex != pixelFormatComboBox.SelectedIndex)
                    UpdateLayer();
            }
        }

        /// <summary>
        /// Setting Checked raises CheckedChanged only when the value differs, and that handler
        /// calls UpdateLayer.
        /// </summary>
        public bool FlipHorizontal
        {
            get { return flipHorizontalCheckBox.Checked; }
            set { flipHorizontalCheckBox.Checked = value; }
        }

        public bool FlipVertical
        {
            get { return flipVerticalCheckBox.Checked; }
            set { flipVerticalCheckBox.Checked = value; }
        }

        //### HELPER METHODS

        #region Helper Methods

        private void UpdateLayer()
        {
            // Skips the update while no parent is attached or while settings are being restored.
            if (_parent != null && !_suppressUpdate)
            {
                //Make sure the values are valid
                if (SourceWidth * SourceHeight == 0 || SourceFramerate == 0 || SourceName == "" || SourcePixelFormat == "")
                {
                    // An incomplete setup disables adding without calling the parent. For example,
                    // width 1280 and height 0 give a product of 0.
                    _parent.AddLayerButton.Enabled = false;
                    _success = false;
                    return;
                }

                // The parent rebuilds the layer from this control's properties. A positive code is
                // success; other codes are failures, and only those listed below show a message.
                int result = _parent.UpdateLayer();

                // Codes such as -2 or -3 still disable the button but show no message.
                if (result > 0)
                {
                    _parent.AddLayerButton.Enabled = true;
                    _success = true;
                }
                else
                {
                    _parent.AddLayerButton.Enabled = false;
                    _success = false;
                }

                //Check if result was not 1
                if (result == 0)
                    MessageBox.Show("Error: Failed to capture device. See debug logs for more information.");
                else if (result == -6)
                    MessageBox.Show("Error: Device is already added to canvas with different settings or device is in use on another program.");
                else if (result == -1)
                    MessageBox.Show("Error: Selected color space format is not supported by the device.");
                else if (result == -4)
                    MessageBox.Show("Error: Selected resolution or framerate is not supported by the device.");
                else if (result == -5)
                    MessageBox.Show("Error: Could not find the selected Video Capture Device from your system.");
            }
        }

        /// <summary>
        /// Restores a saved configuration by driving the combo boxes, so their change handlers
        /// refill the dependent lists in order. Device errors and parameter errors are caught and
        /// reported separately.
        /// </summary>
        public void SelectBoxes(string name, int width, int height, decimal fps, string pixelformat, int inputPin, int outputPin)
        {
            try
            {
                // Clearing first forces SelectedIndexChanged even when the same device is chosen
                // again, so the capability and pin lists are rebuilt before the later steps match
                // against them.
                directshowSourceComboBox.SelectedIndex = -1;
                directshowSourceComboBox.SelectedItem = name;
            }
            catch (Exception ex)
            {
                FFsplit.Core.Log.Add("Device not found", ex, Log.Type.Error);
                var dialog = new DialogBox("Error!", "Device not found.", MessageBoxButtons.OK, false, false, 0);
                dialog.ShowDialog(Global.Main);
            }

            try
            {
                // This selection fires the pixel format handler, which repopulates resolutions and
                // framerates before the loops below search them.
                pixelFormatComboBox.SelectedItem = pixelformat;

                // Matches by substring of the "W x H" text; for example, width 1280 and height 720
                // look for "1280 x 720".
                foreach (var s in resolutionComboBox.Items)
                    if (s.ToString().Contains(width + " x " + height))
                    {
                        resolutionComboBox.SelectedItem = s;
                        break;
                    }

                // Matches the framerate's text as a substring of each item, so 30 looks for "30".
                foreach (var s in framerateComboBox.Items)
                    if (s.ToString().Contains(fps.ToString()))
                    {
                        framerateComboBox.SelectedItem = s;
                        break;
                    }

                // Pin items are found by the same "Id: Name" text the device handler builds, for
                // example "2: Name".
                if (inputPin >= 0 && outputPin >= 0)
                {
                    foreach (DirectShowPin pin in _dShowPinList)
                    {
                        if (pin.Input && pin.Id == inputPin) crossbarInputPinsComboBox.SelectedItem = pin.Id + ": " + pin.Name;
                        else if (!pin.Input && pin.Id == outputPin) crossbarOutputPinsComboBox.SelectedItem = pin.Id + ": " + pin.Name;
                    }
                }
            }
            catch (Exception ex)
            {
                FFsplit.Core.Log.Add("Unable to restore Device parameters.", ex, Log.Type.Error);
                var dialog = new DialogBox("Error!", "Unable to restore Device parameters.", MessageBoxButtons.OK, false, false, 0);
                dialog.ShowDialog(Global.Main);
            }
        }

        /// <summary>
        /// Must be called before use, because updates and crossbar queries depend on _parent. It
        /// resets the stored values and refills the device list.
        /// </summary>
        public void LoadControl(LayerControl parent)
        {
            _parent = parent;

            //Store the parent's information
            parent.LayerName = "Video Capture Device Layer";
            // Adding stays disabled until UpdateLayer gets a positive result from the parent.
            _parent.AddLayerButton.Enabled = false;
            SourceWidth = 0;
            SourceHeight = 0;
            // -1 marks "no crossbar pin" for both directions.
            SourceInputPin = -1;
            SourceOutputPin = -1;

            //Reset lists
            resolutionComboBox.Items.Clear();
            directshowSourceComboBox.Items.Clear();

            //Fill DirectShow source list
            FillDeviceList();

            // The crossbar and settings controls stay disabled until a selected device enables
            // them.
            settingsButton.Enabled = false;
            crossbarInputPinLabel.Enabled = false;
            crossbarOutputPinLabel.Enabled = false;
            crossbarSettingsLabel.Enabled = false;
            crossbarInputPinsComboBox.Enabled = false;
            crossbarOutputPinsComboBox.Enabled = false;
        }

        private void FillDeviceList()
        {
            // Adds device names in the order FFsource returns them; the device handler later uses
            // the selected name as the key into _dShowList.
            List<string> devices = FFsource.GetDirectShowVideoDeviceList(true);
            foreach (string s in devices)
            {
                directshowSourceComboBox.Items.Add(s);
            }
        }
        #endregion

        //### EVENTS

        #region Events

        //When selecting a DirectShow device
        private void FillDeviceCapabilityLists(string device)
        {
            //Clear Capabilities Lists
            _dShowList.Clear();
            // Pins are cleared here too, and the device handler refills them only when a crossbar
            // is found.
            _dShowPinList.Clear();

            crossbarInputPinsComboBox.Items.Clear();
            crossbarOutputPinsComboBox.Items.Clear();

            //Query device capabilities from filters
            StringBuilder sb = new StringBuilder(1024 * 12);   //12 kbytes
            // FFsource writes newline-separated capability lines into this 12 KB buffer; an empty
            // first line means the device reported none.
            FFsource.GetDirectShowDeviceResolutions(device, sb);

            //Fill resolutions and pixel format lists
            string[] resolutions = sb.ToString().Split('\n');

            //Check if there are any resolutions
            if (!string.IsNullOrEmpty(resolutions[0]))
            {
                //Fill DirectShow capabilities list
                foreach (var resolution in resolutions.Select(resolution => resolution.Split(' ')))
                {
                    // Tokens are split on spaces. For example, "1280", "x", "720", "(RGB24)", any
                    // fifth token, and "30fps" give Width 1280, Height 720, PixelFormat RGB24 and
                    // Framerate 30.
                    var capability = new DirectShow
                    {
                        Name = device,
                        Width = Convert.ToInt32(resolution[0]),
                        Height = Convert.ToInt32(resolution[2]),
                        PixelFormat = resolution[3].Replace("(", "").Replace(")", ""),
                        Framerate = Convert.ToDecimal(resolution[5].Replace("fps", ""))
                    };

                    //Skip if the image format already exists in the list
                    bool exists = _dShowList.Any(dshow => dshow.Name == capability.Name && dshow.Width == capability.Width && dshow.Height == capability.Height && dshow.PixelFormat == capability.PixelFormat && dshow.Framerate == capability.Framerate);
                    // Identical rows are dropped, so each device/format/size/rate combination is
                    // stored once.
                    if (!exists) _dShowList.Add(capability);
                }
            }
        }

        //Dialog name to populate width, height and framerates
        private void PopulateResolutionComboBox()
        {
            //Clear the lists
            resolutionComboBox.Items.Clear();

            //Populate lists
            foreach (var d in _dShowList.Where(capability => capability.Name == directshowSourceComboBox.SelectedItem.ToString() && capability.PixelFormat == SourcePixelFormat))
            {
                //Populate resolutionComboBox
                if (resolutionComboBox.FindStringExact(d.Width + " x " + d.Height) == -1)
                {
                    // Each distinct size is listed once for the current device and pixel format,
                    // in capability order.
                    resolutionComboBox.Items.Add(d.Width + " x " + d.Height);
                }
            }

            // Selecting the first size fires the resolution handler, which stores width and height
            // and fills the framerates; an empty list selects nothing.
            if (resolutionComboBox.Items.Count != 0)
                resolutionComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Lists each distinct pixel format of the selected device, then picks a default: an exact
        /// "RGB" item, else the first format FFsource reports as supported, else the first item.
        /// </summary>
        private void PopulatePixelFormatComboBox()
        {
            pixelFormatComboBox.Items.Clear();

            foreach (var d in _dShowList.Where(capability => capability.Name == directshowSourceComboBox.SelectedItem.ToString()))
            {
                // FindStringExact keeps duplicate formats out of the list.
                if (pixelFormatComboBox.FindStringExact(d.PixelFormat) == -1)
                    pixelFormatComboBox.Items.Add(d.PixelFormat);
            }

            //Check again if it exists (some bugged virtual cam drivers duplicate formats
            //in greater numbers than others which would then cause the selected index to be -1

            if (pixelFormatComboBox.Items.Count != 0)
            {
                //Set default to RGB or first new pixel format. 
                pixelFormatComboBox.SelectedItem = "RGB";
                // This fallback runs only when no exact "RGB" item exists.
                if (pixelFormatComboBox.SelectedIndex == -1)
                {
                    foreach (var o in pixelFormatComboBox.Items)
                    {
                        // FFsource decides which formats it can handle; the first one it accepts
                        // wins.
                        if (FFsource.IsSupportedPixelFormat(o.ToString()))
                        {
                            pixelFormatComboBox.SelectedItem = o.ToString();
                            break;
                        }
                    }

                    // If none is supported, the first format is used anyway so that a selection
                    // exists.
                    if (pixelFormatComboBox.SelectedIndex == -1)
                        pixelFormatComboBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Collects the distinct framerates for the selected device, pixel format and resolution,
        /// lists them highest first and selects the top one.
        /// </summary>
        private void PopulateFramerateComboBox()
        {
            framerateComboBox.Items.Clear();

            List<decimal> fps = new List<decimal>();
            decimal highestfps = 0;

            // Each match needs a selected device, pixel format and resolution, because
            // SelectedItem is read directly here.
            foreach (var capability in _dShowList)
            {
                //Filter out list to find matching Dialog name, width and height
                if (capability.Name == directshowSourceComboBox.SelectedItem.ToString()
                    && capability.PixelFormat == pixelFormatComboBox.SelectedItem.ToString())
                {
                    // "1280 x 720" splits into tokens 0 = "1280" and 2 = "720", which are compared
                    // as text with the capability's size.
                    var resolution = resolutionComboBox.SelectedItem.ToString().Split(' ');

                    if (resolution[0] == capability.Width.ToString())
                        if (resolution[2] == capability.Height.ToString())
                        {
                            if (!fps.Contains(capability.Framerate))
                                fps.Add(capability.Framerate);

                            if (capability.Framerate > highestfps)
                                highestfps = capability.Framerate;
                        }
                }
            }

            // Sorting and then reversing gives descending order; for example, 15, 30, 60 becomes
            // 60, 30, 15.
            fps.Sort();
            fps.Reverse(0, fps.Count);
            //Write the new list
            foreach (decimal f in fps)
            {
                framerateComboBox.Items.Add(f);
            }

            // Selecting index 0 picks the highest rate and fires the framerate handler, which
            // stores it and updates the layer.
            if (framerateComboBox.Items.Count != 0)
                framerateComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// The root of the cascade. It stores the device name, loads its capabilities, fills the
        /// boxes, then reads crossbar pins from the layer and preselects the current routing.
        /// </summary>
        private void directshowSourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if nothing is selected return //
            if (directshowSourceComboBox.SelectedIndex == -1)
            {
                // With no device selected, the settings button is disabled and the stored values
                // are left unchanged.
                settingsButton.Enabled = false;
                return;
            }

            // Set before the cascade below, whose UpdateLayer calls overwrite it. It is still true
            // at the crossbar check only if the last update succeeded or none ran.
            _success = true;

            //Store source name
            SourceWidth = 0;
            SourceHeight = 0;
            SourceName = directshowSourceComboBox.SelectedItem.ToString();
            FillDeviceCapabilityLists(SourceName);

            // The pixel format must come first, since resolutions are filtered by it; its handler
            // also fills the resolutions and framerates.
            PopulatePixelFormatComboBox();
            PopulateResolutionComboBox();

            //Update layer name to match selected Video Capture Device
            if (_parent != null)
                _parent.LayerName = "Video Capture Device Layer: " + SourceName;

            // The return value of this query sets whether the device settings button is usable.
            settingsButton.Enabled = FFsource.GetDirectShowVideoDeviceConfig(SourceName, false);

            //Check if device has a crossbar
            bool ccexists = false;

            // The crossbar is read from the live layer, so a parent, a successful update and an
            // existing layer index are all needed.
            if (_parent != null && _success && _parent.LayerIndex >= 0)
            {
                ccexists = FFsource.LayerDirectShowHasCrossbar(_parent.LayerIndex);
                if (ccexists)
                {
                    StringBuilder sb = new StringBuilder(1024);
                    if (FFsource.GetLayerDirectShowCrossbarPins(_parent.LayerIndex, sb))
                    {
                        // The text has "input:", "output:" and "routes:" sections in that order.
                        // Each Substring skips its header plus one character and ends one
                        // character before the next header.
                        int indexInput = sb.ToString().IndexOf("input:");
                        int indexOutput = sb.ToString().IndexOf("output:");
                        int indexRoutes = sb.ToString().IndexOf("routes:");

                        string[] pinsInput = sb.ToString().Substring(indexInput + 7, indexOutput - indexInput - 8).Split('\n');
                        string[] pinsOutput = sb.ToString().Substring(indexOutput + 8, indexRoutes - indexOutput - 9).Split('\n');
                        string[] pinsRoutes = sb.ToString().Substring(indexRoutes + 8, sb.ToString().Length - indexRoutes - 9).Split('\n');

                        DirectShowPin pin;

                        // An input line such as "2: Name" gives Id 2 and Name "Name", the text
                        // after the colon and one more character.
                        foreach (string s in pinsInput)
                        {
                            pin = new DirectShowPin
                            {
                                Input = true,
                                Id = Convert.ToInt32(s.Substring(0, s.IndexOf(":"))),
                                Name = s.Substring(s.IndexOf(":") + 2),
                                ConnectedTo = -1,
                                RoutesTo = new List<int>()
                            };

                            // A route line such as "2: 0,1" links input 2 to outputs 0 and 1.
                            foreach (string r in pinsRoutes)
                            {
                                int id = Convert.ToInt32(r.Substring(0, r.IndexOf(":")));
                                if (id == pin.Id)
                                {
                                    string[] routes = r.Substring(r.IndexOf(":") + 2).Split(',');
                                    foreach (string route in routes)
                                    {
                                        int n;
                                        // Entries that do not parse as integers are skipped.
                                        if (int.TryParse(route, out n)) pin.RoutesTo.Add(n);
                                    }
                                }
                            }
                            _dShowPinList.Add(pin);
                        }

                        // An output line such as "0: Name [2]" gives Id 0, Name "Name" (ending one
                        // character before the bracket) and ConnectedTo 2. RoutesTo is left unset.
                        foreach (string s in pinsOutput)
                        {
                            pin = new DirectShowPin
                            {
                                Input = false,
                                Id = Convert.ToInt32(s.Substring(0, s.IndexOf(":"))),
                                Name = s.Substring(s.IndexOf(":") + 2, s.IndexOf("[") - 1 - (s.IndexOf(":") + 2)),
                                ConnectedTo = Convert.ToInt32(s.Substring(s.IndexOf("[") + 1, s.IndexOf("]") - (s.IndexOf("[") + 1))),
                            };
                            _dShowPinList.Add(pin);
                        }
                    }
                }
            }

            // The crossbar controls are enabled only when the layer reported a crossbar.
            crossbarInputPinLabel.Enabled = ccexists;
            crossbarOutputPinLabel.Enabled = ccexists;
            crossbarSettingsLabel.Enabled = ccexists;
            crossbarInputPinsComboBox.Enabled = ccexists;
            crossbarOutputPinsComboBox.Enabled = ccexists;

            crossbarInputPinsComboBox.SelectedIndex = -1; // without this on device import sometimes throws an exception
            // Inputs come before outputs in the list, so every input item is already in the box
            // when an output's connection is used to select it.
            foreach (DirectShowPin pin in _dShowPinList)
            {
                if (pin.Input)
                {
                    crossbarInputPinsComboBox.Items.Add(pin.Id + ": " + pin.Name);
                }
                else if(crossbarInputPinsComboBox.SelectedIndex == -1 && pin.ConnectedTo != -1)
                {
                    // Only the first connected output found sets the selection, because the check
                    // above requires the index to still be -1.
                    foreach (var input in _dShowPinList)
                    {
                        // Select the input pin this output is currently connected to.
                        if (input.Input && input.Id == pin.ConnectedTo)
                        {
                            // This selection fires the input pin handler, which lists that input's
                            // routable outputs and selects the connected one.
                            crossbarInputPinsComboBox.SelectedItem = input.Id + ": " + input.Name;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the width and height from the "W x H" text, refills the framerates without
        /// updating, and then updates the layer once.
        /// </summary>
        private void resolutionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var resolution = resolutionComboBox.SelectedItem.ToString().Split(' ');

            //Store resolution
            SourceWidth = Convert.ToInt32(resolution[0]);
            SourceHeight = Convert.ToInt32(resolution[2]);

            // Halt here to prevent double update
            LayerControl parenttemp = _parent;
            // With _parent null, the framerate handler fired by the refill skips UpdateLayer, so
            // the layer is rebuilt only once below.
            _parent = null;
            PopulateFramerateComboBox();
            _parent = parenttemp;
            UpdateLayer();
        }

        /// <summary>
        /// Stores the selected framerate; the items are the decimals added by
        /// PopulateFramerateComboBox.
        /// </summary>
        private void framerateComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Store framerate
            SourceFramerate = Convert.ToDecimal(framerateComboBox.SelectedItem);

            //Update layer
            UpdateLayer();
        }

        private void pixelFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This writes the same item back through the setter, so the index normally does not
            // change and the setter triggers no update.
            SourcePixelFormat = pixelFormatComboBox.Items[pixelFormatComboBox.SelectedIndex].ToString();
            
            // Halt here to prevent double update
            LayerControl parenttemp = _parent;
            // _parent is cleared across both refills, so their nested handlers make no layer
            // update; the single update comes at the end.
            _parent = null;
            PopulateResolutionComboBox();
            PopulateFramerateComboBox();
            _parent = parenttemp;
            UpdateLayer();
        }

        /// <summary>
        /// Lists the outputs the chosen input can route to and selects the one it is currently
        /// connected to, or the first one when it has none.
        /// </summary>
        private void crossbarInputPinsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            crossbarOutputPinsComboBox.Items.Clear();
            // With no input selected, the output list stays empty and the input pin is stored as
            // -1.
            if (crossbarInputPinsComboBox.SelectedIndex < 0)
            {
                SourceInputPin = -1;
                return;
            }

            // The pin id is the text before the colon, so "3: Name" gives 3.
            SourceInputPin = Convert.ToInt32(crossbarInputPinsComboBox.SelectedItem.ToString().Substring(0,
                                             crossbarInputPinsComboBox.SelectedItem.ToString().IndexOf(":")));
            List<int> routesTo = null;
            int connectTo = -1;
            foreach (DirectShowPin pin in _dShowPinList)
            {
                if (pin.Input && pin.Id == SourceInputPin)
                {
                    routesTo = pin.RoutesTo;
                    connectTo = pin.ConnectedTo;
                    break;
                }
            }

            if (routesTo != null)
            {
                foreach (DirectShowPin pin in _dShowPinList)
                {
                    if (!pin.Input && routesTo.Contains(pin.Id))
                    {
                        crossbarOutputPinsComboBox.Items.Add(pin.Id + ": " + pin.Name);

                        // Selecting here fires the output handler, which applies the routing.
                        if (connectTo == pin.Id)
                        {
                            crossbarOutputPinsComboBox.SelectedItem = pin.Id + ": " + pin.Name;
                        }
                    }
                }
            }

            // Only an unconnected input defaults to the first output; a connected input whose
            // target is not routable leaves no output selected.
            if (crossbarOutputPinsComboBox.Items.Count > 0 && connectTo == -1)
                crossbarOutputPinsComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Stores the output pin and applies the input-to-output routing on the live layer,
        /// rebuilding the layer only if routing succeeds.
        /// </summary>
        private void crossbarOutputPinsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (crossbarOutputPinsComboBox.SelectedIndex < 0)
            {
                SourceOutputPin = -1;
                return;
            }

            SourceOutputPin = Convert.ToInt32(crossbarOutputPinsComboBox.SelectedItem.ToString().Substring(0,
                                              crossbarOutputPinsComboBox.SelectedItem.ToString().IndexOf(":")));

            if (_parent != null && _parent.LayerIndex >= 0)
            {
                // SourceInputPin must already be set, which holds when the input handler fills
                // this list.
                bool success = FFsource.SetLayerDirectShowCrossbarRouting(_parent.LayerIndex, SourceInputPin, SourceOutputPin);
                if (success) UpdateLayer();
            }
        }

        private void settingsButton_Click(object sender, EventArgs e)
        {
            //To capture properties in the UI, the DirectShow device must be running.
            //Capture here to get config settings
            FFsource.GetDirectShowVideoDeviceConfig(SourceName, true);

            // Re-selecting the device in SelectBoxes cascades through the handlers, which reset
            // SourceWidth/Height and the pins. Every value is copied out first so the previous
            // choices can be restored. Layer updates are held back so the cascade makes none.
            _suppressUpdate = true;
            int width = SourceWidth;
            int height = SourceHeight;
            string pixelFormat = SourcePixelFormat;
            decimal framerate = SourceFramerate;
            int inputPin = SourceInputPin;
            int outputPin = SourceOutputPin;
            SelectBoxes(SourceName, width, height, framerate, pixelFormat, inputPin, outputPin);
            _suppressUpdate = false;
            // One update with the restored values, once the flag no longer blocks it.
            UpdateLayer();
        }

        /// <summary>
        /// The flip state is read through the FlipHorizontal and FlipVertical properties, so each
        /// change rebuilds the layer.
        /// </summary>
        private void flipHorizontalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLayer();
        }

        private void flipVerticalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLayer();
        }
        #endregion

        #region Designer Code
        /// <summary>
        /// Disposes the container, which holds the tooltip, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, places and wires the child controls. The pixel format box starts with a single
        /// "N/A" item, which is replaced once a device is chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.directshowSourceComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.resolutionComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.flipHorizontalCheckBox = new System.Windows.Forms.CheckBox();
            this.flipVerticalCheckBox = new System.Windows.Forms.CheckBox();
            this.settingsButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.pixelFormatComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.framerateComboBox = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.crossbarOutputPinLabel = new System.Windows.Forms.Label();
            this.crossbarInputPinLabel = new System.Windows.Forms.Label();
            this.crossbarInputPinsComboBox = new System.Windows.Forms.ComboBox();
            this.crossbarOutputPinsComboBox = new System.Windows.Forms.ComboBox();
            this.crossbarSettingsLabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // directshowSourceComboBox
            // 
            this.directshowSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.directshowSourceComboBox.FormattingEnabled = true;
            this.directshowSourceComboBox.Location = new System.Drawing.Point(92, 14);
            this.directshowSourceComboBox.Name = "directshowSourceComboBox";
            this.directshowSourceComboBox.Size = new System.Drawing.Size(239, 23);
            this.directshowSourceComboBox.TabIndex = 0;
            this.toolTip1.SetToolTip(this.directshowSourceComboBox, "Select Video Capture Device to capture.");
            this.directshowSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.directshowSourceComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Source:";
            // 
            // resolutionComboBox
            // 
            this.resolutionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.resolutionComboBox.FormattingEnabled = true;
            this.resolutionComboBox.Location = new System.Drawing.Point(92, 50);
            this.resolutionComboBox.Name = "resolutionComboBox";
            this.resolutionComboBox.Size = new System.Drawing.Size(101, 23);
            this.resolutionComboBox.TabIndex = 2;
            this.toolTip1.SetToolTip(this.resolutionComboBox, "Select output resolution of the Video Capture Device.");
            this.resolutionComboBox.SelectedIndexChanged += new System.EventHandler(this.resolutionComboBox_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Resolution:";
            // 
            // flipHorizontalCheckBox
            // 
            this.flipHorizontalCheckBox.AutoSize = true;
            this.flipHorizontalCheckBox.Location = new System.Drawing.Point(16, 44);
            this.flipHorizontalCheckBox.Name = "flipHorizontalCheckBox";
            this.flipHorizontalCheckBox.Size = new System.Drawing.Size(112, 19);
            this.flipHorizontalCheckBox.TabIndex = 6;
            this.flipHorizontalCheckBox.Text = "Flip Horizontally";
            this.toolTip1.SetToolTip(this.flipHorizontalCheckBox, "Flip DirectShow image horizontally.");
            this.flipHorizontalCheckBox.UseVisualStyleBackColor = true;
            this.flipHorizontalCheckBox.CheckedChanged += new System.EventHandler(this.flipHorizontalCheckBox_CheckedChanged);
            // 
            // flipVerticalCheckBox
            // 
            this.flipVerticalCheckBox.AutoSize = true;
            this.flipVerticalCheckBox.Location = new System.Drawing.Point(134, 44);
            this.flipVerticalCheckBox.Name = "flipVerticalCheckBox";
            this.flipVerticalCheckBox.Size = new System.Drawing.Size(96, 19);
            this.flipVerticalCheckBox.TabIndex = 7;
            this.flipVerticalCheckBox.Text = "Flip Vertically";
            this.toolTip1.SetToolTip(this.flipVerticalCheckBox, "Flip DirectShow image vertically.");
            this.flipVerticalCheckBox.UseVisualStyleBackColor = true;
            this.flipVerticalCheckBox.CheckedChanged += new System.EventHandler(this.flipVerticalCheckBox_CheckedChanged);
            // 
            // settingsButton
            // 
            this.settingsButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.settingsButton.FlatAppearance.BorderSize = 0;
            this.settingsButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.settingsButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.settingsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.settingsButton.Location = new System.Drawing.Point(339, 12);
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Size = new System.Drawing.Size(76, 27);
            this.settingsButton.TabIndex = 8;
            this.settingsButton.Text = "Settings...";
            this.toolTip1.SetToolTip(this.settingsButton, "Open Video Capture Device settings if the device has one.");
            this.settingsButton.UseVisualStyleBackColor = false;
            this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 15);
            this.label3.TabIndex = 10;
            this.label3.Text = "Pixel Format:";
            this.toolTip1.SetToolTip(this.label3, "Select pixel format for DirectShow output. Recommended: RGB32");
            // 
            // pixelFormatComboBox
            // 
            this.pixelFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pixelFormatComboBox.FormattingEnabled = true;
            this.pixelFormatComboBox.Items.AddRange(new object[] {
            "N/A"});
            this.pixelFormatComboBox.Location = new System.Drawing.Point(94, 8);
            this.pixelFormatComboBox.Name = "pixelFormatComboBox";
            this.pixelFormatComboBox.Size = new System.Drawing.Size(81, 23);
            this.pixelFormatComboBox.TabIndex = 11;
            this.toolTip1.SetToolTip(this.pixelFormatComboBox, "Select pixel format for DirectShow output. Recommended: RGB32");
            this.pixelFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.pixelFormatComboBox_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(199, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 15);
            this.label4.TabIndex = 12;
            this.label4.Text = "Framerate:";
            // 
            // framerateComboBox
            // 
            this.framerateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.framerateComboBox.FormattingEnabled = true;
            this.framerateComboBox.Location = new System.Drawing.Point(268, 50);
            this.framerateComboBox.Name = "framerateComboBox";
            this.framerateComboBox.Size = new System.Drawing.Size(63, 23);
            this.framerateComboBox.TabIndex = 13;
            this.toolTip1.SetToolTip(this.framerateComboBox, "Select output framerate of the Video Capture Device. Highest value is the recommended value.");
            this.framerateComboBox.SelectedIndexChanged += new System.EventHandler(this.framerateComboBox_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.DimGray;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.crossbarOutputPinLabel);
            this.panel1.Controls.Add(this.crossbarInputPinLabel);
            this.panel1.Controls.Add(this.crossbarInputPinsComboBox);
            this.panel1.Controls.Add(this.crossbarOutputPinsComboBox);
            this.panel1.Controls.Add(this.crossbarSettingsLabel);
            this.panel1.Controls.Add(this.flipHorizontalCheckBox);
            this.panel1.Controls.Add(this.flipVerticalCheckBox);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.pixelFormatComboBox);
            this.panel1.Location = new System.Drawing.Point(17, 79);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(398, 170);
            this.panel1.TabIndex = 14;
            // 
            // crossbarOutputPinLabel
            // 
            this.crossbarOutputPinLabel.AutoSize = true;
            this.crossbarOutputPinLabel.Location = new System.Drawing.Point(20, 133);
            this.crossbarOutputPinLabel.Name = "crossbarOutputPinLabel";
            this.crossbarOutputPinLabel.Size = new System.Drawing.Size(68, 15);
            this.crossbarOutputPinLabel.TabIndex = 16;
            this.crossbarOutputPinLabel.Text = "Output Pin:";
            // 
            // crossbarInputPinLabel
            // 
            this.crossbarInputPinLabel.AutoSize = true;
            this.crossbarInputPinLabel.Location = new System.Drawing.Point(30, 104);
            this.crossbarInputPinLabel.Name = "crossbarInputPinLabel";
            this.crossbarInputPinLabel.Size = new System.Drawing.Size(58, 15);
            this.crossbarInputPinLabel.TabIndex = 15;
            this.crossbarInputPinLabel.Text = "Input Pin:";
            // 
            // crossbarInputPinsComboBox
            // 
            this.crossbarInputPinsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.crossbarInputPinsComboBox.FormattingEnabled = true;
            this.crossbarInputPinsComboBox.Location = new System.Drawing.Point(94, 101);
            this.crossbarInputPinsComboBox.Name = "crossbarInputPinsComboBox";
            this.crossbarInputPinsComboBox.Size = new System.Drawing.Size(219, 23);
            this.crossbarInputPinsComboBox.TabIndex = 14;
            this.crossbarInputPinsComboBox.SelectedIndexChanged += new System.EventHandler(this.crossbarInputPinsComboBox_SelectedIndexChanged);
            // 
            // crossbarOutputPinsComboBox
            // 
            this.crossbarOutputPinsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.crossbarOutputPinsComboBox.FormattingEnabled = true;
            this.crossbarOutputPinsComboBox.Location = new System.Drawing.Point(94, 130);
            this.crossbarOutputPinsComboBox.Name = "crossbarOutputPinsComboBox";
            this.crossbarOutputPinsComboBox.Size = new System.Drawing.Size(219, 23);
            this.crossbarOutputPinsComboBox.TabIndex = 13;
            this.crossbarOutputPinsComboBox.SelectedIndexChanged += new System.EventHandler(this.crossbarOutputPinsComboBox_SelectedIndexChanged);
            // 
            // crossbarSettingsLabel
            // 
            this.crossbarSettingsLabel.AutoSize = true;
            this.crossbarSettingsLabel.Location = new System.Drawing.Point(13, 75);
            this.crossbarSettingsLabel.Name = "crossbarSettingsLabel";
            this.crossbarSettingsLabel.Size = new System.Drawing.Size(101, 15);
            this.crossbarSettingsLabel.TabIndex = 12;
            this.crossbarSettingsLabel.Text = "Crossbar Settings:";
            // 
            // LayerDirectshowControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.framerateComboBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.settingsButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.resolutionComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.directshowSourceComboBox);
            this.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.MaximumSize = new System.Drawing.Size(432, 266);
            this.MinimumSize = new System.Drawing.Size(432, 169);
            this.Name = "LayerDirectshowControl";
            this.Padding = new System.Windows.Forms.Padding(14);
            this.Size = new System.Drawing.Size(432, 266);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Owns the tooltip component and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ComboBox directshowSourceComboBox;
        private Label label1;
        private ComboBox resolutionComboBox;
        private Label label2;
        private CheckBox flipHorizontalCheckBox;
        private CheckBox flipVerticalCheckBox;
        private Button settingsButton;
        private Label label3;
        private ComboBox pixelFormatComboBox;
        private Label label4;
        private ComboBox framerateComboBox;
        private Panel panel1;
        private ToolTip toolTip1;
        private Label crossbarOutputPinLabel;
        private Label crossbarInputPinLabel;
        private ComboBox crossbarInputPinsComboBox;
        private ComboBox crossbarOutputPinsComboBox;
        private Label crossbarSettingsLabel;

        // Internal classes
        private class DirectShow
        {
            /// <summary>
            /// One capability row parsed from FFsource: device name, pixel format, size and
            /// framerate.
            /// </summary>
            public string Name { get; set; }
            public string PixelFormat { get; set; }
            public int Width { get; set; }
            public int Height { get; set; }
            public decimal Framerate { get; set; }
        }
        /// <summary>
        /// One crossbar pin. Input pins come from the input section, output pins from the output
        /// section.
        /// </summary>
        private class DirectShowPin
        {
            public string Name { get; set; }
            public bool Input { get; set; }
            public int Id { get; set; }
            /// <summary>
            /// Filled only for input pins; output pins leave it null.
            /// </summary>
            public List<int> RoutesTo { get; set; }
            /// <summary>
            /// -1 for input pins; for an output pin, the input id given in brackets.
            /// </summary>
            public int ConnectedTo { get; set; }
        }
    }
}
