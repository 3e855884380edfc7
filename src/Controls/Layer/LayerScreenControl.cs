/*
 * Lets the user choose what a screen capture layer records and passes that choice to the owning
 * LayerControl. The source can be a whole monitor, a rectangle of the screen or one application
 * window. The capture rectangle lives in four edge properties whose setters also rewrite the x, y,
 * width and height boxes, while each combo box indexes into a list filled in step with its items.
 * Each input handler updates the edges or the window identity, calls SetCaptureType to check the
 * matching radio button and rename the layer, then calls UpdateLayer, which asks the parent to
 * rebuild the layer and switches its add button. LoadControl has to run before any of this,
 * because SetCaptureType reaches the parent through the field that LoadControl sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FFsplit.Core;
using FFsplit.Forms;
using FFsplit.Utilities;
using System.Diagnostics;

namespace FFsplit.Controls.Layer
{
    public class LayerScreenControl : UserControl
    {
        /// <summary>
        /// Passed to GetAncestor to ask for the root window; LoadControl compares that root with
        /// each process's main window handle.
        /// </summary>
        private const uint GA_ROOT = 2;

        /// <summary>
        /// Owning layer editor, set by LoadControl; it receives the layer name and the UpdateLayer
        /// call, and its add button is enabled or disabled from here.
        /// </summary>
        private LayerControl _parent;
        private IContainer components;
        private RadioButton monitorRadioButton;
        private RadioButton regionRadioButton;
        private RadioButton windowRadioButton;
        private ComboBox monitorComboBox;
        private Button regionButton;
        private TextBox xTextBox;
        private Button pointWindowButton;
        private ComboBox windowComboBox;
        private Label label1;
        private TextBox yTextBox;
        private TextBox heightTextBox;
        private TextBox widthTextBox;
        private CheckBox captureLayeredCheckBox;
        private CheckBox mouseCheckBox;
        private Panel settingsPanel;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private CheckBox clientAreaCheckBox;
        private Label infoAero2Label;
        private Label infoAeroLabel;
        private ToolTip toolTip1;
        private CheckBox captureAsRegionCheckbox;
        /// <summary>
        /// Bounds of each monitor in Screen.AllScreens order, so within one LoadControl run index i
        /// here matches item i of monitorComboBox.
        /// </summary>
        private readonly List<Rectangle> _screenList = new List<Rectangle>();
        /// <summary>
        /// Process name and window title for each windowComboBox item, added in the same order as
        /// the items, so the selected index reads straight into this list.
        /// </summary>
        private readonly List<Window> _windowList = new List<Window>();
        /// <summary>
        /// While false, UpdateLayer returns at once; handlers clear it around the block where they
        /// write monitor or selection bounds into the text boxes.
        /// </summary>
        private bool _layerValid = true;

        public LayerScreenControl()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Raw edges in screen coordinates, taken from Rectangle so Right and Bottom lie one past
        /// the last pixel; 0 in Right or Bottom is read as no size.
        /// </summary>
        private int _CaptureTop { get; set; }

        private int _CaptureBottom { get; set; }

        private int _CaptureLeft { get; set; }

        private int _CaptureRight { get; set; }

        public int CaptureTop
        {
            get { return _CaptureTop; }
            set
            {
                _CaptureTop = value;
                yTextBox.Text = value.ToString();
            }
        }

        /// <summary>
        /// The box shows the height, not Bottom, computed from the current Top, so Top must be set
        /// first; the handlers below keep that order.
        /// </summary>
        public int CaptureBottom
        {
            get { return _CaptureBottom; }
            set
            {
                _CaptureBottom = value;
                heightTextBox.Text = CaptureHeight.ToString();
            }
        }

        public int CaptureLeft
        {
            get { return _CaptureLeft; }
            set
            {
                _CaptureLeft = value;
                xTextBox.Text = value.ToString();
            }
        }

        /// <summary>
        /// The box shows the width computed from the current Left, so Left must be set before Right
        /// or the box shows a stale width.
        /// </summary>
        public int CaptureRight
        {
            get { return _CaptureRight; }
            set
            {
                _CaptureRight = value;
                widthTextBox.Text = CaptureWidth.ToString();
            }
        }

        /// <summary>
        /// Sizes are derived from the stored edges. A Right of 0 with a Left of 0 or more means no
        /// width, so Left 300 with Right 0 reads as 0, not -300, while a monitor left of the
        /// primary, Left -1920 with Right 0, reads as 1920. Left 100 with Right 740 reads as 640.
        /// </summary>
        public int CaptureWidth
        {
            get
            {
                if (CaptureRight == 0 && CaptureLeft >= 0)
                    return 0;
                return CaptureRight - CaptureLeft;
            }
            // Width 0 clears Right so the getter reports no width; any other value places Right
            // from the current Left, e.g. Left 100 and width 640 give Right 740, so Left must
            // already hold its final value.
            set
            {
                if (value == 0)
                {
                    CaptureRight = 0;
                    return;
                }
                CaptureRight = CaptureLeft + value;
            }
        }

        public int CaptureHeight
        {
            get
            {
                // Same rule as CaptureWidth on the vertical axis: Top 50 with Bottom 0 reads as 0,
                // Top -1080 with Bottom 0 reads as 1080.
                if (CaptureBottom == 0 && CaptureTop >= 0)
                    return 0;
                return CaptureBottom - CaptureTop;
            }
            set
            {
                if (value == 0)
                {
                    CaptureBottom = 0;
                    return;
                }
                CaptureBottom = CaptureTop + value;
            }
        }

        public bool CaptureLayeredWindow
        {
            get { return captureLayeredCheckBox.Checked; }
            set { captureLayeredCheckBox.Checked = value; }
        }

        public bool CaptureMouse
        {
            get { return mouseCheckBox.Checked; }
            set { mouseCheckBox.Checked = value; }
        }

        public bool WindowClientArea
        {
            get { return clientAreaCheckBox.Checked; }
            set { clientAreaCheckBox.Checked = value; }
        }

        public bool WindowAsRegion
        {
            get { return captureAsRegionCheckbox.Checked; }
            set { captureAsRegionCheckbox.Checked = value; }
        }

        /// <summary>
        /// Capture mode chosen by SetCaptureType: 1 monitor, 2 region, 3 window; LoadControl sets
        /// -1 just before SetCaptureType(1) so that call sees a change.
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// Set together with WindowName by the window handlers, from the window list or from the
        /// picker with the file extension removed.
        /// </summary>
        public string WindowProcess { get; set; }

        public string WindowName { get; set; }
        #endregion

        /// <summary>
        /// Update layer image on preview.
        /// </summary>
        private void UpdateLayer()
        {
            // A call before LoadControl, or while _layerValid is false, changes nothing.
            if (_parent != null)
            {
                if (!_layerValid)
                    return;

                // Update Text Box values
                xTextBox.Text = CaptureLeft.ToString();
                // Boxes are rewritten from the edges on each pass, which also replaces text a
                // validator left in place, such as an empty width box on a window layer.
                yTextBox.Text = CaptureTop.ToString();
                widthTextBox.Text = CaptureWidth.ToString();
                heightTextBox.Text = CaptureHeight.ToString();

                // Monitor
                if (monitorRadioButton.Checked && monitorComboBox.SelectedIndex == -1)
                {
                    // Disable add/update button
                    _parent.AddLayerButton.Enabled = false;
                    return;
                }

                // Window
                if (windowRadioButton.Checked && windowComboBox.SelectedIndex == -1)
                    return;

                // Region: the name follows the boxes as it does the picker.
                if (regionRadioButton.Checked)
                    SetCaptureType(2);
                // A region with zero width or height disables the button; e.g. width 640 with
                // height 0 gives area 0.
                if (regionRadioButton.Checked && CaptureWidth * CaptureHeight == 0)
                {
                    _parent.AddLayerButton.Enabled = false;
                    return;
                }

                // Update
                int s = _parent.UpdateLayer();
                // The parent's result can only enable the button here; a result of 0 or less
                // leaves it as it was.
                if (s > 0)
                    _parent.AddLayerButton.Enabled = true;
            }
        }

        /// <summary>
        /// Set monitor selection
        /// </summary>
        public void SetMonitorSelection(Screen screen)
        {
           // Win32 needs cb set to the structure size before EnumDisplayDevices fills it; on
           // success the adapter description replaces the device name, matching the text
           // LoadControl appended to each monitor item.
           NativeMethods.DISPLAY_DEVICE d = new NativeMethods.DISPLAY_DEVICE();
           d.cb = Marshal.SizeOf(d);

           string deviceName = screen.DeviceName;

            if (NativeMethods.EnumDisplayDevices(screen.DeviceName, 0, ref d, 0))
                deviceName = d.DeviceString;

            // Picks the first item containing that text, so with two monitors sharing one
            // description the first listed wins; no match leaves the selection unchanged.
            foreach (var item in monitorComboBox.Items)
            {
                if (item.ToString().Contains(deviceName))
                {
                    monitorComboBox.SelectedItem = item.ToString();
                    break;
                }
            }
        }

        /// <summary>
        /// Set window capture selection
        /// </summary>
        public void SetWindowSelection(string windowName, string processName)
        {
            // Among windows of the given process, an exact title match wins and stops the search;
            // otherwise the index found for the last same-process window is used. Untitled windows
            // are looked up under their bracketed process name, as LoadControl listed them.
            int s = -1;
            foreach (var window in _windowList)
            {
                if (window.ProcessName == processName)
                {
                    // Match window name
                    if (window.Name == windowName)
                    {
                        if (!String.IsNullOrEmpty(window.Name)) // Found window title
                            s = windowComboBox.FindStringExact(window.Name);
                        else // Search process instead
                            s = windowComboBox.FindStringExact("[" + window.ProcessName + "]");
                        break;
                    }
                    else
                        s = windowComboBox.FindStringExact(window.Name);
                }
            }
            if (s != -1)
                windowComboBox.SelectedIndex = s;
        }

        /// <summary>
        /// Checking a radio button raises its CheckedChanged handler, which calls back here with
        /// the same i; Type is stored only at the end, so the nested call checks the button again,
        /// but a button already checked raises no second event, so the recursion stops. Values
        /// other than 1 to 3 are still stored in Type.
        /// </summary>
        public void SetCaptureType(int i)
        {
            switch (i)
            {
                case 1:
                    if (Type != i)
                    {
                        monitorRadioButton.Checked = true;
                    }

                    string layerName = "Screen Monitor Layer: ";
                    if (monitorComboBox.SelectedItem != null)
                    {
                        // Drops the leading number and the primary marker: "2: [1920x1080] Display
                        // (Primary)" becomes "[1920x1080] Display".
                        layerName += monitorComboBox.SelectedItem.ToString().Substring(monitorComboBox.SelectedItem.ToString().IndexOf(": ") + 2).Replace(" (Primary)", "");
                    }
                    _parent.LayerName = layerName;

                    break;
                case 2:
                    if (Type != i)
                    {
                        regionRadioButton.Checked = true;
                    }

                    // Built from the box text, not the edges, so the name shows whatever the boxes
                    // hold at this moment.
                    _parent.LayerName = "Screen Region Layer: (" + xTextBox.Text + ", " + yTextBox.Text + ") " +
                            widthTextBox.Text + "x" + heightTextBox.Text;
                    break;
                case 3:
                    if (Type != i)
                    {
                        windowRadioButton.Checked = true;
                    }

                    _parent.LayerName = "Screen Window Layer: " + WindowName;
                    break;
                default:
                    break;
            }

            Type = i;
        }


        public void LoadControl(LayerControl parent)
        {
            // The mouse box already starts checked in the designer; assigning the same value
            // raises no event.
            CaptureMouse = true;

            // Without Aero support the layered option is disabled unless window mode is already
            // chosen; the window radio handler enables it again.
            if (!Aero.Supported && !windowRadioButton.Checked)
            {
                captureLayeredCheckBox.Enabled = Aero.Supported;
            }
            captureAsRegionCheckbox.Enabled = false;

            _parent = parent;
            _parent.LayerName = "Screen Capture Layer";

            // Disable add/update button
            _parent.AddLayerButton.Enabled = false;

            // Load Monitor config
            monitorComboBox.Items.Clear();


            // Item text example: "1: [1920x1080] " plus the adapter description, or the device
            // name if the lookup fails, plus " (Primary)" on the primary screen.
            int i = 1;
            // Add monitor name to comboBox
            foreach (var screen in Screen.AllScreens)
            {
                _screenList.Add(screen.Bounds);
                string item = String.Concat(new[] {i++ + ": ", "[", screen.Bounds.Size.Width + "x" + screen.Bounds.Size.Height, "] "});

                var s = new NativeMethods.DISPLAY_DEVICE();
                s.cb = Marshal.SizeOf(s);
                if (NativeMethods.EnumDisplayDevices(screen.DeviceName, 0, ref s, 0))
                    item += s.DeviceString;
                else
                    item += screen.DeviceName;

                if (screen.Primary)
                    item += " (Primary)";
                monitorComboBox.Items.Add(item);
            }

            // Load Window config & List
            Process[] procList = Process.GetProcesses();

            windowComboBox.Items.Clear();
            foreach (var item in procList)
            {
                // Only processes with a main window are listed; the combo item is the title, or
                // the process name in brackets for untitled windows, and the Window entry keeps
                // title and process apart for the selection handlers.
                if (item.MainWindowHandle != IntPtr.Zero)
                {
                    var itemProcName = Hacks.GetRealProcessName(item);

                    // Add found window to window list
                    windowComboBox.Items.Add(!String.IsNullOrWhiteSpace(item.MainWindowTitle)
                        ? item.MainWindowTitle
                        : "[" + itemProcName + "]");

                    // Add to window list
                    var wc = new Window
                    {
                        Name = item.MainWindowTitle,
                        ProcessName = itemProcName,
                    };
                    _windowList.Add(wc);

                    // A root window that differs from the main handle is only logged; the process
                    // stays listed.
                    var ra = NativeMethods.GetAncestor(item.MainWindowHandle, GA_ROOT);
                    if (ra != item.MainWindowHandle)
                        Log.Add("Window \"" + item.MainWindowTitle + "\" has another handle", Log.Type.Default);
                }
            }

            infoAero2Label.Visible = false;
            infoAero2Label.Hide();

            if (Aero.Enabled && Aero.Supported)
            {
                infoAeroLabel.Visible = true;
                infoAeroLabel.Show();
            }
            else
            {
                infoAeroLabel.Visible = false;
                infoAeroLabel.Hide();
            }

            // With Type at -1 the next call re-checks the monitor radio and names the layer
            // "Screen Monitor Layer: " with no monitor, since nothing is selected yet.
            monitorComboBox.SelectedIndex = -1;
            Type = -1;
            SetCaptureType(1);
        }

        #region Input events

        #region Monitor capture event
        /// <summary>
        /// Selected monitor from combobox
        /// </summary>
        private void monitorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rectangle gives Right = X + Width and Bottom = Y + Height, so a monitor at X -1920
            // with width 1920 stores Left -1920 and Right 0, which the width rule still reads as
            // 1920.
            var r = _screenList[monitorComboBox.SelectedIndex];

            // While the flag is off, any UpdateLayer reached returns early; the edge setters
            // below, run in Top, Bottom, Left, Right order, then rewrite the same boxes.
            _layerValid = false;
            xTextBox.Text = r.X.ToString();
            yTextBox.Text = r.Y.ToString();
            widthTextBox.Text = r.Width.ToString();
            heightTextBox.Text = r.Height.ToString();
            _layerValid = true;

            CaptureTop = r.Top;
            CaptureBottom = r.Bottom;
            CaptureLeft = r.Left;
            CaptureRight = r.Right;

            SetCaptureType(1);

            UpdateLayer();
        }
        #endregion

        #region Region capture event
        /// <summary>
        /// Open selection window for region
        /// </summary>
        private void regionButton_Click(object sender, EventArgs e)
        {
            // A previous region with both sizes set is handed to the picker as its starting
            // rectangle; otherwise the picker opens empty. Cancel leaves edges, name and layer
            // untouched.
            RegionSelectForm selectRect;
            if (CaptureWidth == 0 || CaptureHeight == 0)
                selectRect = new RegionSelectForm(0);
            else
                selectRect = new RegionSelectForm(0, CaptureLeft, CaptureTop, CaptureRight, CaptureBottom);

            if (selectRect.ShowDialog(Global.Main) == DialogResult.OK)
            {
                var r = selectRect.Selection;

                _layerValid = false;
                xTextBox.Text = r.X.ToString();
                yTextBox.Text = r.Y.ToString();
                widthTextBox.Text = r.Width.ToString();
                heightTextBox.Text = r.Height.ToString();
                _layerValid = true;

                CaptureTop = r.Top;
                CaptureBottom = r.Bottom;
                CaptureLeft = r.Left;
                CaptureRight = r.Right;

                SetCaptureType(2);

                UpdateLayer();
            }
        }
        #endregion

        #region Window capture events
        /// <summary>
        /// Open window select button top for capturing
        /// </summary>
        private void pointWindowButton_Click(object sender, EventArgs e)
        {
            // Mode 1 lets the user point at a window; the form reports its process file name,
            // title and a full-window flag that becomes the inverse of the client-area option.
            var ws = new RegionSelectForm(1);
            if (ws.ShowDialog(Global.Main) == DialogResult.OK)
            {
                // Update info
                WindowProcess = ws.WinProcess;
                // Strips the last extension, so "game.exe" becomes "game"; a name whose only dot
                // is at position 0 is kept whole.
                int i = ws.WinProcess.LastIndexOf(".", StringComparison.Ordinal);
                if (i > 0)
                    WindowProcess = ws.WinProcess.Substring(0, i);

                WindowName = ws.WinName;
                WindowClientArea = !ws.CaptureFullWindow;

                // Update combobox
                foreach (var window in _windowList)
                {
                    // The first list entry for that process, compared without case, is selected;
                    // when the index changes, windowComboBox_SelectedIndexChanged overwrites
                    // WindowProcess and WindowName with that entry's values.
                    if (window.ProcessName.ToLower() == WindowProcess.ToLower())
                    {
                        if (!String.IsNullOrEmpty(window.Name)) // Found window title
                            windowComboBox.SelectedIndex = windowComboBox.FindStringExact(window.Name);
                        else // Search process instead
                            windowComboBox.SelectedIndex = windowComboBox.FindStringExact("[" + window.ProcessName + "]");
                        break;
                    }
                }
            }

            // These run even when the dialog was cancelled, switching the control to window mode
            // with all four edges at 0, as window layers keep them.
            CaptureTop = 0;
            CaptureBottom = 0;
            CaptureLeft = 0;
            CaptureRight = 0;
            SetCaptureType(3);
            UpdateLayer();
        }

        /// <summary>
        /// Selected window from combobox list
        /// </summary>
        private void windowComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index reads the list filled by LoadControl; window layers carry no
            // rectangle, so the edges are zeroed.
            WindowProcess = _windowList[windowComboBox.SelectedIndex].ProcessName;
            WindowName = _windowList[windowComboBox.SelectedIndex].Name;
            CaptureTop = 0;
            CaptureBottom = 0;
            CaptureLeft = 0;
            CaptureRight = 0;

            SetCaptureType(3);
            UpdateLayer();

            // Set after UpdateLayer, so the button ends enabled whenever an entry is selected,
            // whatever the parent returned.
            _parent.AddLayerButton.Enabled = (windowComboBox.SelectedIndex != -1);
        }
        #endregion

        /// <summary>
        /// CheckedChanged also fires on the button being unchecked, so only the newly checked one
        /// does any work.
        /// </summary>
        private void monitorRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!monitorRadioButton.Checked)
                return;

            infoAero2Label.Visible = false;
            infoAero2Label.Hide();

            if (Aero.Enabled && Aero.Supported)
            {
                infoAeroLabel.Visible = true;
                infoAeroLabel.Show();
            }
            else
            {
                infoAeroLabel.Visible = false;
                infoAeroLabel.Hide();
            }

            // The layered option is enabled only with Aero support in monitor mode; the as-region
            // option is enabled only in window mode.
            captureLayeredCheckBox.Enabled = Aero.Supported;
            captureAsRegionCheckbox.Enabled = false;

            // Reloads the chosen monitor's bounds, since region or window mode may have changed
            // the edges.
            if (monitorComboBox.SelectedIndex != -1)
            {
                var r = _screenList[monitorComboBox.SelectedIndex];

                _layerValid = false;
                xTextBox.Text = r.X.ToString();
                yTextBox.Text = r.Y.ToString();
                widthTextBox.Text = r.Width.ToString();
                heightTextBox.Text = r.Height.ToString();
                _layerValid = true;

                CaptureTop = r.Top;
                CaptureBottom = r.Bottom;
                CaptureLeft = r.Left;
                CaptureRight = r.Right;
            }

            SetCaptureType(1);
            UpdateLayer();
        }

        private void regionRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!regionRadioButton.Checked)
                return;

            infoAero2Label.Visible = false;
            infoAero2Label.Hide();

            if (Aero.Enabled && Aero.Supported)
            {
                infoAeroLabel.Visible = true;
                infoAeroLabel.Show();
            }
            else
            {
                infoAeroLabel.Visible = false;
                infoAeroLabel.Hide();
            }

            captureLayeredCheckBox.Enabled = Aero.Supported;
            captureAsRegionCheckbox.Enabled = false;

            // Rebuilds edges from the boxes: Left and Top go first so the size setters place Right
            // and Bottom from them, e.g. x 100 and w 640 give Right 740, while w 0 gives Right 0.
            int w = Convert.ToInt32(widthTextBox.Text);
            int h = Convert.ToInt32(heightTextBox.Text);
            int x = Convert.ToInt32(xTextBox.Text);
            int y = Convert.ToInt32(yTextBox.Text);

            CaptureLeft = x;
            CaptureTop = y;
            CaptureWidth = w;
            CaptureHeight = h;

            SetCaptureType(2);
            UpdateLayer();
        }

        private void windowRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!windowRadioButton.Checked)
                return;

            infoAeroLabel.Visible = false;
            infoAeroLabel.Hide();

            // The hint flips in window mode: it asks to enable Aero when Aero is supported but
            // turned off.
            if (!Aero.Enabled && Aero.Supported)
            {
                infoAero2Label.Visible = true;
                infoAero2Label.Show();
            }
            else
            {
                infoAero2Label.Visible = false;
                infoAero2Label.Hide();
            }

            captureLayeredCheckBox.Enabled = true;
            captureAsRegionCheckbox.Enabled = true;

            CaptureTop = 0;
            CaptureBottom = 0;
            CaptureLeft = 0;
            CaptureRight = 0;
            SetCaptureType(3);
            UpdateLayer();

            // Button state follows the selection alone, replacing whatever UpdateLayer set.
            _parent.AddLayerButton.Enabled = (windowComboBox.SelectedIndex != -1);
        }

        private void clientAreaCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Assigning the box's own value back changes nothing; the UpdateLayer call is what
            // passes the new option on to the parent.
            WindowClientArea = clientAreaCheckBox.Checked;
            UpdateLayer();
        }

        private void mouseCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // As with the client-area box, only the UpdateLayer call has an effect.
            CaptureMouse = mouseCheckBox.Checked;
            UpdateLayer();
        }


        private void captureLayeredCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CaptureLayeredWindow = captureLayeredCheckBox.Checked;
            UpdateLayer();
        }

        private void captureAsRegionCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            WindowAsRegion = captureAsRegionCheckbox.Checked;
            UpdateLayer();
        }
        #endregion

        #region Position validation
        #region X/Left
        /// <summary>
        /// Lets through digits, backspace (8) and Enter (13); everything else, the minus sign
        /// included, is swallowed, so negative values cannot be typed.
        /// </summary>
        private void xTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            Char c = e.KeyChar;

            if (!Char.IsDigit(c) && c != 8 && c != 13)
            {
                e.Handled = true;
            }

            if (e.KeyChar == '\r') // Trigger validation immediately on 'enter key pressed'
                xTextBox_Validating(sender, new CancelEventArgs());
        }

        /// <summary>
        /// Leave and Validating can both run for one focus change; the second run finds Left
        /// unchanged, so Right shifts by 0.
        /// </summary>
        private void xTextBox_Leave(object sender, EventArgs e)
        {
            xTextBox_Validating(sender, new CancelEventArgs());
        }

        private void xTextBox_Validating(object sender, CancelEventArgs e)
        {
            int x;
            bool a = Int32.TryParse(xTextBox.Text, out x);
            if (a)
            {
                // Negative x is refused in window mode only; monitors and regions may start left
                // of the primary screen.
                if (x < 0 && Type == 3)
                    a = false;
                else
                {
                    // Moves the whole rectangle: Right shifts by as much as Left did, so width
                    // holds. Left 100, Right 740 and new x 300 give Right 940, width still 640; a
                    // Right of 0, meaning no width, stays 0.
                    var v = CaptureLeft;
                    CaptureLeft = x;
                    if (CaptureRight != 0)
                        CaptureRight += x - v;
                }
            }

            // Unparsable or refused input is replaced by the stored Left.
            if (!a)
                xTextBox.Text = CaptureLeft.ToString();
            UpdateLayer();
        }
        #endregion

        #region Y/Top
        private void yTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            Char c = e.KeyChar;

            if (!Char.IsDigit(c) && c != 8 && c != 13)
            {
                e.Handled = true;
            }

            if (e.KeyChar == '\r') // Trigger validation immediately on 'enter key pressed'
                yTextBox_Validating(sender, new CancelEventArgs());
        }

        private void yTextBox_Leave(object sender, EventArgs e)
        {
            yTextBox_Validating(sender, new CancelEventArgs());
        }

        private void yTextBox_Validating(object sender, CancelEventArgs e)
        {
            int y;
            bool a = Int32.TryParse(yTextBox.Text, out y);
            if (a)
            {
                // Same rules as x on the vertical axis: Top moves and Bottom follows by the same
                // amount unless it is 0.
                if (y < 0 && Type == 3)
                    a = false;
                else
                {
                    var v = CaptureTop;
                    CaptureTop = y;
                    if (CaptureBottom != 0)
                        CaptureBottom += y - v;
                }
            }

            if (!a)
                yTextBox.Text = CaptureTop.ToString();
            UpdateLayer();
        }
        #endregion

        #region Width
        private void widthTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            Char c = e.KeyChar;

            if (!Char.IsDigit(c) && c != 8 && c != 13)
            {
                e.Handled = true;
            }

            if (e.KeyChar == '\r') // Trigger validation immediately on 'enter key pressed'
                widthTextBox_Validating(sender, new CancelEventArgs());
        }

        private void widthTextBox_Leave(object sender, EventArgs e)
        {
            widthTextBox_Validating(sender, new CancelEventArgs());
        }

        private void widthTextBox_Validating(object sender, CancelEventArgs e)
        {
            int w;
            // A width of 0 clears Right; a positive width places Right from the current Left.
            if (Int32.TryParse(widthTextBox.Text, out w) && w >= 0)
                CaptureWidth = w;
            else
            {
                if (Type != 3) // Only reset text for all but window layers
                    widthTextBox.Text = CaptureWidth.ToString();
            }
            UpdateLayer();
        }
        #endregion

        #region Height
        private void heightTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            Char c = e.KeyChar;

            if (!Char.IsDigit(c) && c != 8 && c != 13)
            {
                e.Handled = true;
            }

            if (e.KeyChar == '\r') // Trigger validation immediately on 'enter key pressed'
                heightTextBox_Validating(sender, new CancelEventArgs());
        }

        private void heightTextBox_Leave(object sender, EventArgs e)
        {
            heightTextBox_Validating(sender, new CancelEventArgs());
        }

        private void heightTextBox_Validating(object sender, CancelEventArgs e)
        {
            int h;
            // As with width: 0 clears Bottom, any other value sets Bottom to Top plus the height.
            if (Int32.TryParse(heightTextBox.Text, out h) && h >= 0)
                CaptureHeight = h;
            else
            {
                if (Type != 3) // Only reset text for all but window layers
                    heightTextBox.Text = CaptureHeight.ToString();
            }
            UpdateLayer();
        }
        #endregion

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The components container owns the tooltip created in InitializeComponent, so disposing
        /// it releases the tooltip too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoValidate EnableAllowFocusChange runs Validating when focus leaves a box without
        /// being able to hold focus there. Checked values are set before their handlers are
        /// attached, so building the form raises no change events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.monitorRadioButton = new RadioButton();
            this.regionRadioButton = new RadioButton();
            this.windowRadioButton = new RadioButton();
            this.monitorComboBox = new ComboBox();
            this.regionButton = new Button();
            this.xTextBox = new TextBox();
            this.pointWindowButton = new Button();
            this.windowComboBox = new ComboBox();
            this.label1 = new Label();
            this.yTextBox = new TextBox();
            this.heightTextBox = new TextBox();
            this.widthTextBox = new TextBox();
            this.captureLayeredCheckBox = new CheckBox();
            this.mouseCheckBox = new CheckBox();
            this.settingsPanel = new Panel();
            this.captureAsRegionCheckbox = new CheckBox();
            this.infoAero2Label = new Label();
            this.infoAeroLabel = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.clientAreaCheckBox = new CheckBox();
            this.toolTip1 = new ToolTip(this.components);
            this.settingsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // monitorRadioButton
            // 
            this.monitorRadioButton.AutoSize = true;
            this.monitorRadioButton.Checked = true;
            this.monitorRadioButton.Location = new Point(19, 18);
            this.monitorRadioButton.Name = "monitorRadioButton";
            this.monitorRadioButton.Size = new Size(116, 19);
            this.monitorRadioButton.TabIndex = 0;
            this.monitorRadioButton.TabStop = true;
            this.monitorRadioButton.Text = "Capture Monitor:";
            this.toolTip1.SetToolTip(this.monitorRadioButton, "Capture whole screen.\r\n\r\nNote: Disable Aero for maximum performance!");
            this.monitorRadioButton.UseVisualStyleBackColor = true;
            this.monitorRadioButton.CheckedChanged += new EventHandler(this.monitorRadioButton_CheckedChanged);
            // 
            // regionRadioButton
            // 
            this.regionRadioButton.AutoSize = true;
            this.regionRadioButton.Location = new Point(19, 55);
            this.regionRadioButton.Name = "regionRadioButton";
            this.regionRadioButton.Size = new Size(110, 19);
            this.regionRadioButton.TabIndex = 1;
            this.regionRadioButton.Text = "Capture Region:";
            this.toolTip1.SetToolTip(this.regionRadioButton, "Capture region from screen.\r\n\r\nNote: Disable Aero for maximum performance!");
            this.regionRadioButton.UseVisualStyleBackColor = true;
            this.regionRadioButton.CheckedChanged += new EventHandler(this.regionRadioButton_CheckedChanged);
            // 
            // windowRadioButton
            // 
            this.windowRadioButton.AutoSize = true;
            this.windowRadioButton.Location = new Point(19, 89);
            this.windowRadioButton.Name = "windowRadioButton";
            this.windowRadioButton.Size = new Size(117, 19);
            this.windowRadioButton.TabIndex = 2;
            this.windowRadioButton.Text = "Capture Window:";
            this.toolTip1.SetToolTip(this.windowRadioButton, "Capture content of specific window.\r\n\r\nNote: Disabling Aero will disable background capturing.");
            this.windowRadioButton.UseVisualStyleBackColor = true;
            this.windowRadioButton.CheckedChanged += new EventHandler(this.windowRadioButton_CheckedChanged);
            // 
            // monitorComboBox
            // 
            this.monitorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.monitorComboBox.ForeColor = Color.Black;
            this.monitorComboBox.FormattingEnabled = true;
            this.monitorComboBox.Location = new Point(157, 17);
            this.monitorComboBox.Name = "monitorComboBox";
            this.monitorComboBox.Size = new Size(256, 23);
            this.monitorComboBox.TabIndex = 3;
            this.toolTip1.SetToolTip(this.monitorComboBox, "Capture whole screen.");
            this.monitorComboBox.SelectedIndexChanged += new EventHandler(this.monitorComboBox_SelectedIndexChanged);
            // 
            // regionButton
            // 
            this.regionButton.BackColor = Color.FromArgb(47, 54, 63);
            this.regionButton.FlatAppearance.BorderSize = 0;
            this.regionButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(45, 158, 195);
            this.regionButton.FlatAppearance.MouseOverBackColor = Color.Gray;
            this.regionButton.FlatStyle = FlatStyle.Flat;
            this.regionButton.ForeColor = Color.White;
            this.regionButton.Location = new Point(277, 51);
            this.regionButton.Name = "regionButton";
            this.regionButton.Size = new Size(136, 27);
            this.regionButton.TabIndex = 4;
            this.regionButton.Text = "Select Region...";
            this.toolTip1.SetToolTip(this.regionButton, "Paint capture region from screen.");
            this.regionButton.UseVisualStyleBackColor = false;
            this.regionButton.Click += new EventHandler(this.regionButton_Click);
            // 
            // xTextBox
            // 
            this.xTextBox.Location = new Point(259, 31);
            this.xTextBox.Name = "xTextBox";
            this.xTextBox.Size = new Size(46, 23);
            this.xTextBox.TabIndex = 5;
            this.xTextBox.Text = "0";
            this.xTextBox.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.xTextBox, "Capture region left position on screen.");
            this.xTextBox.KeyPress += new KeyPressEventHandler(this.xTextBox_KeyPress);
            this.xTextBox.Leave += new EventHandler(this.xTextBox_Leave);
            this.xTextBox.Validating += new CancelEventHandler(this.xTextBox_Validating);
            // 
            // pointWindowButton
            // 
            this.pointWindowButton.BackColor = Color.FromArgb(47, 54, 63);
            this.pointWindowButton.FlatAppearance.BorderSize = 0;
            this.pointWindowButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(45, 158, 195);
            this.pointWindowButton.FlatAppearance.MouseOverBackColor = Color.Gray;
            this.pointWindowButton.FlatStyle = FlatStyle.Flat;
            this.pointWindowButton.ForeColor = Color.White;
            this.pointWindowButton.Location = new Point(277, 117);
            this.pointWindowButton.Name = "pointWindowButton";
            this.pointWindowButton.Size = new Size(136, 27);
            this.pointWindowButton.TabIndex = 6;
            this.pointWindowButton.Text = "Select Window...";
            this.toolTip1.SetToolTip(this.pointWindowButton, "Target window with mouse cursor.");
            this.pointWindowButton.UseVisualStyleBackColor = false;
            this.pointWindowButton.Click += new EventHandler(this.pointWindowButton_Click);
            // 
            // windowComboBox
            // 
            this.windowComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.windowComboBox.ForeColor = Color.Black;
            this.windowComboBox.FormattingEnabled = true;
            this.windowComboBox.Location = new Point(157, 88);
            this.windowComboBox.Name = "windowComboBox";
            this.windowComboBox.Size = new Size(256, 23);
            this.windowComboBox.TabIndex = 7;
            this.toolTip1.SetToolTip(this.windowComboBox, "Select window from list.");
            this.windowComboBox.SelectedIndexChanged += new EventHandler(this.windowComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(199, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(74, 15);
            this.label1.TabIndex = 8;
            this.label1.Text = "Region Area:";
            // 
            // yTextBox
            // 
            this.yTextBox.Location = new Point(330, 31);
            this.yTextBox.Name = "yTextBox";
            this.yTextBox.Size = new Size(46, 23);
            this.yTextBox.TabIndex = 10;
            this.yTextBox.Text = "0";
            this.yTextBox.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.yTextBox, "Capture region top position on screen.");
            this.yTextBox.KeyPress += new KeyPressEventHandler(this.yTextBox_KeyPress);
            this.yTextBox.Leave += new EventHandler(this.yTextBox_Leave);
            this.yTextBox.Validating += new CancelEventHandler(this.yTextBox_Validating);
            // 
            // heightTextBox
            // 
            this.heightTextBox.Location = new Point(330, 63);
            this.heightTextBox.Name = "heightTextBox";
            this.heightTextBox.Size = new Size(46, 23);
            this.heightTextBox.TabIndex = 14;
            this.heightTextBox.Text = "0";
            this.heightTextBox.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.heightTextBox, "Capture region height.");
            this.heightTextBox.KeyPress += new KeyPressEventHandler(this.heightTextBox_KeyPress);
            this.heightTextBox.Leave += new EventHandler(this.heightTextBox_Leave);
            this.heightTextBox.Validating += new CancelEventHandler(this.heightTextBox_Validating);
            // 
            // widthTextBox
            // 
            this.widthTextBox.Location = new Point(259, 63);
            this.widthTextBox.Name = "widthTextBox";
            this.widthTextBox.Size = new Size(46, 23);
            this.widthTextBox.TabIndex = 11;
            this.widthTextBox.Text = "0";
            this.widthTextBox.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.widthTextBox, "Capture region width.");
            this.widthTextBox.KeyPress += new KeyPressEventHandler(this.widthTextBox_KeyPress);
            this.widthTextBox.Leave += new EventHandler(this.widthTextBox_Leave);
            this.widthTextBox.Validating += new CancelEventHandler(this.widthTextBox_Validating);
            // 
            // captureLayeredCheckBox
            // 
            this.captureLayeredCheckBox.AutoSize = true;
            this.captureLayeredCheckBox.Location = new Point(17, 42);
            this.captureLayeredCheckBox.Name = "captureLayeredCheckBox";
            this.captureLayeredCheckBox.Size = new Size(164, 19);
            this.captureLayeredCheckBox.TabIndex = 16;
            this.captureLayeredCheckBox.Text = "Capture Layered Windows";
            this.toolTip1.SetToolTip(this.captureLayeredCheckBox, "Show layered windows on layer. Checking this option will capture transparent windows too.\r\n\r\nNote: May cause mouse cursor flickering if enabled.");
            this.captureLayeredCheckBox.UseVisualStyleBackColor = true;
            this.captureLayeredCheckBox.CheckedChanged += new EventHandler(this.captureLayeredCheckBox_CheckedChanged);
            // 
            // mouseCheckBox
            // 
            this.mouseCheckBox.AutoSize = true;
            this.mouseCheckBox.Checked = true;
            this.mouseCheckBox.CheckState = CheckState.Checked;
            this.mouseCheckBox.Location = new Point(17, 17);
            this.mouseCheckBox.Name = "mouseCheckBox";
            this.mouseCheckBox.Size = new Size(132, 19);
            this.mouseCheckBox.TabIndex = 15;
            this.mouseCheckBox.Text = "Show Mouse Cursor";
            this.toolTip1.SetToolTip(this.mouseCheckBox, "Capture and show mouse cursor on layer.");
            this.mouseCheckBox.UseVisualStyleBackColor = true;
            this.mouseCheckBox.CheckedChanged += new EventHandler(this.mouseCheckBox_CheckedChanged);
            // 
            // settingsPanel
            // 
            this.settingsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.settingsPanel.BorderStyle = BorderStyle.FixedSingle;
            this.settingsPanel.Controls.Add(this.captureAsRegionCheckbox);
            this.settingsPanel.Controls.Add(this.infoAero2Label);
            this.settingsPanel.Controls.Add(this.infoAeroLabel);
            this.settingsPanel.Controls.Add(this.label5);
            this.settingsPanel.Controls.Add(this.label4);
            this.settingsPanel.Controls.Add(this.label3);
            this.settingsPanel.Controls.Add(this.label2);
            this.settingsPanel.Controls.Add(this.captureLayeredCheckBox);
            this.settingsPanel.Controls.Add(this.mouseCheckBox);
            this.settingsPanel.Controls.Add(this.yTextBox);
            this.settingsPanel.Controls.Add(this.heightTextBox);
            this.settingsPanel.Controls.Add(this.widthTextBox);
            this.settingsPanel.Controls.Add(this.xTextBox);
            this.settingsPanel.Controls.Add(this.label1);
            this.settingsPanel.Location = new Point(18, 150);
            this.settingsPanel.Name = "settingsPanel";
            this.settingsPanel.Padding = new Padding(14);
            this.settingsPanel.Size = new Size(395, 122);
            this.settingsPanel.TabIndex = 16;
            // 
            // captureAsRegionCheckbox
            // 
            this.captureAsRegionCheckbox.AutoSize = true;
            this.captureAsRegionCheckbox.Location = new Point(17, 67);
            this.captureAsRegionCheckbox.Name = "captureAsRegionCheckbox";
            this.captureAsRegionCheckbox.Size = new Size(122, 19);
            this.captureAsRegionCheckbox.TabIndex = 24;
            this.captureAsRegionCheckbox.Text = "Capture as Region";
            this.toolTip1.SetToolTip(this.captureAsRegionCheckbox, "Capture selected window as region capture, but with window position tracking. Enable if capture window doesn't display properly.\r\n\r\nNote: Disable Aero for maximum performance!");
            this.captureAsRegionCheckbox.UseVisualStyleBackColor = true;
            this.captureAsRegionCheckbox.CheckedChanged += new EventHandler(this.captureAsRegionCheckbox_CheckedChanged);
            // 
            // infoAero2Label
            // 
            this.infoAero2Label.AutoSize = true;
            this.infoAero2Label.Location = new Point(17, 96);
            this.infoAero2Label.Name = "infoAero2Label";
            this.infoAero2Label.Size = new Size(279, 15);
            this.infoAero2Label.TabIndex = 23;
            this.infoAero2Label.Text = "Enable Aero for best Window Capture performance!";
            this.toolTip1.SetToolTip(this.infoAero2Label, "Capture window as screen region with position tracking. Enable when window doesn't capture properly.\r\n\r\nNote: Disable Aero for maximum performance!");
            this.infoAero2Label.Visible = false;
            // 
            // infoAeroLabel
            // 
            this.infoAeroLabel.AutoSize = true;
            this.infoAeroLabel.Location = new Point(17, 96);
            this.infoAeroLabel.Name = "infoAeroLabel";
            this.infoAeroLabel.Size = new Size(273, 15);
            this.infoAeroLabel.TabIndex = 22;
            this.infoAeroLabel.Text = "Disable Aero for best Screen Capture performance!";
            this.infoAeroLabel.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(311, 66);
            this.label5.Name = "label5";
            this.label5.Size = new Size(17, 15);
            this.label5.TabIndex = 21;
            this.label5.Text = "h:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(234, 66);
            this.label4.Name = "label4";
            this.label4.Size = new Size(19, 15);
            this.label4.TabIndex = 20;
            this.label4.Text = "w:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(312, 36);
            this.label3.Name = "label3";
            this.label3.Size = new Size(16, 15);
            this.label3.TabIndex = 19;
            this.label3.Text = "y:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(238, 34);
            this.label2.Name = "label2";
            this.label2.Size = new Size(15, 15);
            this.label2.TabIndex = 18;
            this.label2.Text = "x:";
            // 
            // clientAreaCheckBox
            // 
            this.clientAreaCheckBox.AutoSize = true;
            this.clientAreaCheckBox.Checked = true;
            this.clientAreaCheckBox.CheckState = CheckState.Checked;
            this.clientAreaCheckBox.Location = new Point(157, 122);
            this.clientAreaCheckBox.Name = "clientAreaCheckBox";
            this.clientAreaCheckBox.Size = new Size(112, 19);
            this.clientAreaCheckBox.TabIndex = 17;
            this.clientAreaCheckBox.Text = "Only Client Area";
            this.toolTip1.SetToolTip(this.clientAreaCheckBox, "Capture only client area of the window. This option will leave out window borders and window handle from being captured.");
            this.clientAreaCheckBox.UseVisualStyleBackColor = true;
            this.clientAreaCheckBox.CheckedChanged += new EventHandler(this.clientAreaCheckBox_CheckedChanged);
            // 
            // LayerScreenControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.BackColor = Color.DimGray;
            this.Controls.Add(this.clientAreaCheckBox);
            this.Controls.Add(this.settingsPanel);
            this.Controls.Add(this.windowComboBox);
            this.Controls.Add(this.pointWindowButton);
            this.Controls.Add(this.regionButton);
            this.Controls.Add(this.monitorComboBox);
            this.Controls.Add(this.windowRadioButton);
            this.Controls.Add(this.regionRadioButton);
            this.Controls.Add(this.monitorRadioButton);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ForeColor = Color.White;
            this.MaximumSize = new Size(432, 318);
            this.MinimumSize = new Size(432, 289);
            this.Name = "LayerScreenControl";
            this.Padding = new Padding(14);
            this.Size = new Size(432, 289);
            this.settingsPanel.ResumeLayout(false);
            this.settingsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
