/*
 * Edits a single render layer. A combo box picks one of five layer kinds and shows only the
 * matching sub-control; UpdateLayer builds a fresh layer object from that control's values and
 * renders it at index 0 the first time, then edits it in place at _layerIndex. Load chooses new or
 * edit mode from MainForm.LayerEdit, and in edit mode it clones the current layer into _oldLayer
 * and fills the sub-control from it. MainForm.AddLayer holds the layer in progress. Cancel, a type
 * switch or disposal calls RevertLayerChanges to restore the clone or delete the new layer. Apply
 * clears that state first, so the revert run by Dispose does nothing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FFsplit.Core;
using FFsplit.Forms;
using Screen = System.Windows.Forms.Screen;

namespace FFsplit.Controls.Layer
{
    public partial class LayerControl : UserControl
    {
        /// <summary>
        /// False while Load sets up controls and after Apply or Cancel; while false, UpdateLayer
        /// returns -99 and RevertLayerChanges does nothing.
        /// </summary>
        private bool _allowUpdating;
        /// <summary>
        /// True once the layer exists in the renderer; it decides between Render and Edit in
        /// UpdateLayer, and between restoring and deleting in RevertLayerChanges.
        /// </summary>
        private bool _layerAlreadyAdded;
        /// <summary>
        /// Stops the LayerName setter from overwriting a name; any TextChanged on the name box sets
        /// it, including text assigned by code.
        /// </summary>
        private bool _layerNameSetByUser;
        /// <summary>
        /// Starts at -1; new-layer mode forces 0, matching the Render(0) and DeleteAt(0) calls,
        /// while edit mode keeps the index passed to the constructor.
        /// </summary>
        private int _layerIndex = -1;
        /// <summary>
        /// Working layer: the one passed in, a blank BaseLayer in new mode, or the object
        /// UpdateLayer built last.
        /// </summary>
        private BaseLayer _layer;
        /// <summary>
        /// Snapshot cloned on entering edit mode so changes can be undone; null in new mode and
        /// after Apply or a revert.
        /// </summary>
        private BaseLayer _oldLayer;
        public LayerControl(BaseLayer layer = null)
        {
            _layer = layer;
            InitializeComponent();
            // Runs after InitializeComponent so the child controls it adjusts already exist.
            Style.ApplyDpiCorrection(this);
        }

        /// <summary>
        /// Same as the other constructor but also records the index that Edit and the revert target
        /// in edit mode.
        /// </summary>
        public LayerControl(BaseLayer layer = null, int layerindex = -1)
        {
            _layer = layer;
            _layerIndex = layerindex;
            InitializeComponent();
            Style.ApplyDpiCorrection(this);
        }

        public int LayerIndex => _layerIndex;

        /// <summary>
        /// Write-only; an automatic name is shown only until the user has typed one.
        /// </summary>
        public string LayerName
        {
            set
            {
                if (_layerNameSetByUser == false)
                {
                    LayerNameBox.Text = value;
                    // Needed because assigning Text above raises TextChanged, whose handler sets
                    // the flag to true; without this reset, one automatic name would block all
                    // later ones.
                    _layerNameSetByUser = false;
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                // Undoes unapplied changes whenever the control is disposed; Apply and Cancel
                // clear _allowUpdating first, so this returns at once on those paths.
                RevertLayerChanges();
            }
            base.Dispose(disposing);
        }
        public event EventHandler LayerChanged;

        /// <summary>
        /// All sub-controls are hidden and stacked at one point, because only one is shown at a
        /// time and SelectedIndexChanged picks it.
        /// </summary>
        private void LayerForm_Load(object sender, EventArgs e)
        {
            layerScreen.Visible = false;
            layerDShow.Visible = false;
            layerImage.Visible = false;
            layerText.Visible = false;
            layerTextNP.Visible = false;
            AddLayerButton.Enabled = true;
            // Kept false so that setting the combo selection below, which raises
            // SelectedIndexChanged, does not revert anything during setup.
            _allowUpdating = false;
            var tl = new Point(3, 3);
            layerScreen.Location = tl;
            layerDShow.Location = tl;
            layerImage.Location = tl;
            layerText.Location = tl;
            layerTextNP.Location = tl;
            AddLayerButton.DialogResult = DialogResult.OK;
            // New-layer mode: starts from a blank BaseLayer that UpdateLayer later replaces with a
            // concrete layer type.
            if (MainForm.LayerEdit == false)
            {
                AddLayerButton.Text = "Add Layer";
                layerTypeComboBox.Enabled = true;
                _layer = new BaseLayer();
                Text = "New Layer";
                LayerNameBox.Text = "New Layer";
                LayerNameBox.SelectAll();
                LayerNameBox.Focus();
                // Reset because assigning "New Layer" above already ran LayerNameBox_TextChanged,
                // which sets this flag.
                _layerNameSetByUser = false;
                _layerAlreadyAdded = false;
                // Raises SelectedIndexChanged, which shows and loads the Screen sub-control as the
                // default kind.
                layerTypeComboBox.SelectedIndex = 0;
                _oldLayer = null;
                _layerIndex = 0;
            }
            else
            {
                AddLayerButton.Text = "Apply";
                // The kind of an existing layer is fixed, so the selector is locked in edit mode.
                layerTypeComboBox.Enabled = false;
                Text = $"Edit Layer: ";
                LayerNameBox.Text = _layer.LayerName;
                // As for a new layer the dialog takes the focus; under Mono a click into an
                // unfocused dialog does not reach the text boxes.
                LayerNameBox.Focus();
                Console.WriteLine($"break!");
                // The existing layer's name is treated as chosen, so LayerName will not replace
                // it.
                _layerNameSetByUser = true;
                _layerAlreadyAdded = true;
                // Snapshot taken before any control changes can rebuild _layer.
                _oldLayer = (BaseLayer)_layer.Clone();
                // Reads the public static LayerDisplayName field of the layer's runtime type
                // (GetValue(null) needs a static field); its text must equal one of the combo
                // items so that the right sub-control is shown.
                layerTypeComboBox.SelectedItem = _layer.GetType().GetField("LayerDisplayName").GetValue(null);
                // Runs after the selection above, so values go into the sub-control that
                // SelectedIndexChanged has just made visible and loaded.
                PopulateUserControls(_layer.GetType());
            }

            _allowUpdating = true;
        }

        /// <summary>
        /// Chooses a branch by exact runtime type, so a subclass of a layer type matches no branch
        /// and leaves the controls unchanged.
        /// </summary>
        private void PopulateUserControls(Type t)
        {
            if (t == typeof(LayerScreen))
            {
                var sl = _layer as LayerScreen;
                if (sl != null)
                {
                    layerScreen.SetCaptureType(sl.CaptureType);
                    layerScreen.CaptureMouse = sl.CaptureCursor;
                    layerScreen.CaptureLayeredWindow = sl.CaptureLayered;
                    switch (sl.CaptureType)
                    {
                        case 1: // Monitor
                            {
                                // The layer stores edges, but Rectangle takes width and height:
                                // left 1920, top 0, right 3840, bottom 1080 gives (1920, 0, 1920,
                                // 1080).
                                var r = new Rectangle(sl.RegionLeft, sl.RegionTop, sl.RegionRight - sl.RegionLeft, sl.RegionBottom - sl.RegionTop);
                                // Only a monitor whose Bounds equal the stored region exactly is
                                // selected; if none match, no monitor selection is made.
                                foreach (var screen in Screen.AllScreens.Where(monitor => r == monitor.Bounds))
                                    layerScreen.SetMonitorSelection(screen);
                                break;
                            }
                        case 3: // Window
                            {
                                layerScreen.WindowName = sl.WindowName;
                                layerScreen.WindowProcess = sl.WindowProcessName;
                                layerScreen.WindowClientArea = sl.WindowClientArea;
                                layerScreen.WindowAsRegion = sl.WindowAsRegion;
                                layerScreen.SetWindowSelection(layerScreen.WindowName, layerScreen.WindowProcess);
                                break;
                            }
                    }

                    // The four edges are copied for every capture type after the type-specific
                    // setup.
                    layerScreen.CaptureTop = sl.RegionTop;
                    layerScreen.CaptureBottom = sl.RegionBottom;
                    layerScreen.CaptureLeft = sl.RegionLeft;
                    layerScreen.CaptureRight = sl.RegionRight;
                }
                else
                    MessageBox.Show("Error in layer!");
            }
            else if (t == typeof(LayerImage))
            {
                var il = _layer as LayerImage;
                if (il != null)
                {
                    // Type 2 is a remote source, picked here from the "http" prefix; 1 is a local
                    // file. It is set first, because choosing the type clears the location box.
                    layerImage.Type = il.FileLocation.StartsWith("http") ? 2 : 1;
                    layerImage.FileLocation = il.FileLocation;
                    layerImage.IgnoreAlpha = il.IgnoreAlpha;
                    // The layer stores milliseconds and the control seconds; 5000 becomes 5, and
                    // integer division turns 2500 into 2. At 0 the reload option is left
                    // untouched.
                    if (il.ReloadInterval != 0)
                    {
                        layerImage.UpdateInterval = il.ReloadInterval / 1000;
                        layerImage.UpdateImage = true;
                    }
                }
                else
                    MessageBox.Show("Error in Layer!");
            }
            else if (t == typeof(LayerDirectShow))
            {
                var dl = _layer as LayerDirectShow;
                if (dl != null)
                {
                    layerDShow.SelectBoxes(dl.SourceName, dl.SourceWidth, dl.SourceHeight, dl.SourceFramerate, dl.SourcePixelFormat, dl.SourceInputPin, dl.SourceOutputPin);
                    layerDShow.FlipHorizontal = dl.SourceFlipHorizontal;
                    layerDShow.FlipVertical = dl.SourceFlipVertical;
                }
                else
                    MessageBox.Show("Error in Layer");
            }
            else if (t == typeof(LayerText))
            {
                var tl = _layer as LayerText;
                if (tl != null)
                {
                    layerText.FontName = tl.FontName;
                    layerText.FontColor = tl.FontColor;
                    layerText.FontBold = tl.FontBold;
                    layerText.FontItalic = tl.FontItalic;
                    // A file location means kind 2 for an "http" prefix and 1 otherwise; with no
                    // location the text was typed in, kind 3.
                    if (string.IsNullOrEmpty(tl.FileLocation) == false)
                    {
                        layerText.Type = tl.FileLocation.StartsWith("http") ? 2 : 1;
                        layerText.Source = tl.FileLocation;
                    }
                    else
                    {
                        layerText.Type = 3;
                        layerText.UserText = tl.Text;
                        layerText.Source = tl.FileLocation;
                    }

                    if (tl.ReloadInterval != 0)
                    {
                        layerText.UpdateInterval = tl.ReloadInterval / 1000;
                        layerText.UpdateText = true;
                    }

                    // Only one axis is nonzero when saved, so X+Y recovers the speed and a nonzero
                    // Y means vertical: X 0, Y 40 gives speed 40 with ScrollDirection true.
                    if (tl.ScrollSpeedX != 0d || tl.ScrollSpeedY != 0d)
                    {
                        layerText.ScrollEnabled = true;
                        layerText.ScrollSpeed = tl.ScrollSpeedX + tl.ScrollSpeedY;
                        layerText.ScrollDirection = tl.ScrollSpeedY != 0d;
                        layerText.HoldTime = tl.ScrollHoldTime;
                        layerText.BackForth = tl.ScrollBackAndForth;
                    }

                    // An outline size of 0 is how UpdateLayer stores a disabled outline, so the
                    // control keeps its defaults in that case.
                    if (tl.OutlineSize != 0d)
                    {
                        layerText.OutlineColor = tl.OutlineColor;
                        layerText.OutlineSize = tl.OutlineSize;
                    }
                }
            }
            else if (t == typeof(LayerTextNowPlaying))
            {
                // Same font, scroll and outline mapping as the plain text branch, plus player and
                // formatting settings; this kind has no file source or reload interval.
                var npl = _layer as LayerTextNowPlaying;
                if (npl != null)
                {
                    layerTextNP.FontName = npl.FontName;
                    layerTextNP.FontColor = npl.FontColor;
                    layerTextNP.FontBold = npl.FontBold;
                    layerTextNP.FontItalic = npl.FontItalic;
                    layerTextNP.MediaPlayer = npl.MediaPlayer;
                    layerTextNP.UseTextFormatting = npl.UseTextFormatting;
                    layerTextNP.TextFormatting = npl.TextFormatting;
                    if (npl.ScrollSpeedX != 0d || npl.ScrollSpeedY != 0d)
                    {
                        layerTextNP.ScrollEnabled = true;
                        layerTextNP.ScrollSpeed = npl.ScrollSpeedX + npl.ScrollSpeedY;
                        layerTextNP.ScrollDirection = npl.ScrollSpeedY != 0d;
                        layerTextNP.HoldTime = npl.ScrollHoldTime;
                        layerTextNP.BackForth = npl.ScrollBackAndForth;
                    }

                    if (npl.OutlineSize != 0d)
                    {
                        layerTextNP.OutlineColor = npl.OutlineColor;
                        layerTextNP.OutlineSize = npl.OutlineSize;
                    }
                }
            }
        }

        /// <summary>
        /// Undoes a preview. In edit mode the snapshot is written back to the renderer and made
        /// MainForm.AddLayer again; in new mode a layer that was already rendered is deleted from
        /// slot 0.
        /// </summary>
        private void RevertLayerChanges()
        {
            if (_allowUpdating == false)
            {
                return;
            }

            // Snapshot present: editing an existing layer, so it is restored rather than removed.
            if (MainForm.LayerEdit && _oldLayer != null)
            {
                if (_oldLayer.GetType() == typeof(LayerText))
                {
                    // If the snapshot had a remote source (type 2), the current layer's location
                    // is removed from RemoteFileFetcher before the snapshot is reapplied.
                    if (_oldLayer is LayerText ol && ol.TextType == 2)
                    {
                        if (MainForm.AddLayer is LayerText ml)
                            RemoteFileFetcher.Remove(ml.FileLocation);
                    }
                }
                else if (_oldLayer.GetType() == typeof(LayerImage))
                {
                    if (_oldLayer is LayerImage ol && ol.ImageType == 2)
                    {
                        if (MainForm.AddLayer is LayerImage ml)
                            RemoteFileFetcher.Remove(ml.FileLocation);
                    }
                }
                // Edit rewrites the slot at _layerIndex; Render is used only if the layer had not
                // been added to the renderer.
                if (_layerAlreadyAdded)
                    _oldLayer.Edit(_layerIndex);
                else
                    _oldLayer.Render(_layerIndex);
                MainForm.AddLayer = _oldLayer;
                LayerChanged?.Invoke(this, new EventArgs());
            }
            // revert layer back by removing it if MainForm.AddLayer does not equal null
            else if (MainForm.LayerEdit == false & _layerAlreadyAdded & MainForm.AddLayer != null)
            {
                // A remote text or image source of the cancelled layer is dropped from the
                // fetcher before the layer itself is deleted.
                if (MainForm.AddLayer is LayerText ml && ml.TextType == 2)
                    RemoteFileFetcher.Remove(ml.FileLocation);
                else if (MainForm.AddLayer is LayerImage mi && mi.ImageType == 2)
                    RemoteFileFetcher.Remove(mi.FileLocation);

                // Slot 0 is where UpdateLayer renders a new layer the first time.
                Renderer.Layer.DeleteAt(0);
                MainForm.AddLayer = null;
                MainForm.LayerAdded = false;
                // Cleared so the next UpdateLayer renders afresh instead of editing a slot that is
                // now gone.
                _layerAlreadyAdded = false;
                LayerChanged?.Invoke(this, new EventArgs());
            }

            // Cleared so a later call cannot restore the same snapshot twice.
            _oldLayer = null;
        }

        /// <summary>
        /// Switching kinds first reverts any preview layer of the previous kind, then shows and
        /// loads only the chosen sub-control.
        /// </summary>
        private void layerTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_allowUpdating)
                RevertLayerChanges();
            // Layout is suspended so that hiding five controls and showing one causes a single
            // relayout.
            SuspendLayout();
            layerScreen.Visible = false;
            layerText.Visible = false;
            layerTextNP.Visible = false;
            layerImage.Visible = false;
            layerDShow.Visible = false;
            // Item text must match the strings added to the combo box in InitializeComponent; an
            // unmatched item leaves every sub-control hidden.
            switch (layerTypeComboBox.SelectedItem.ToString())
            {
                case "Screen":
                    {
                        layerScreen.Visible = true;
                        layerScreen.LoadControl(this);
                        break;
                    }
                case "Text":
                    {
                        layerText.Visible = true;
                        layerText.LoadControl(this);
                        break;
                    }
                case "Text - Now Playing":
                    {
                        layerTextNP.Visible = true;
                        layerTextNP.LoadControl(this);
                        break;
                    }
                case "Image":
                    {
                        layerImage.Visible = true;
                        layerImage.LoadControl(this);
                        break;
                    }
                case "Video Capture Device":
                    {
                        layerDShow.Visible = true;
                        layerDShow.LoadControl(this);
                        break;
                    }
            }

            ResumeLayout();
        }

        /// <summary>
        /// Apply: listeners are notified, then AddLayer, the snapshot and _allowUpdating are
        /// cleared so the revert run by Dispose returns at once and the layer stays.
        /// </summary>
        private void AddLayerButton_Click(object sender, EventArgs e)
        {
            LayerChanged?.Invoke(this, new EventArgs());
            MainForm.AddLayer = null;
            _oldLayer = null;
            _allowUpdating = false;
            Dispose();
        }

        /// <summary>
        /// Rebuilds _layer from the visible sub-control and sends it to the renderer; returns -99
        /// while updates are blocked, otherwise the Render or Edit result, where a value above 0
        /// means success.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public int UpdateLayer()
        {
            if (_allowUpdating == false)
            {
                return -99;
            }

            switch (layerTypeComboBox.SelectedItem.ToString())
            {
                case "Screen":
                    {
                        // A new object is built on each call; the previous _layer is replaced, not
                        // changed.
                        var sl = new LayerScreen
                        {
                            LayerName = LayerNameBox.Text,
                            CaptureType = layerScreen.Type,
                            RegionTop = layerScreen.CaptureTop,
                            RegionBottom = layerScreen.CaptureBottom,
                            RegionLeft = layerScreen.CaptureLeft,
                            RegionRight = layerScreen.CaptureRight,
                            WindowName = layerScreen.WindowName,
                            WindowProcessName = layerScreen.WindowProcess,
                            WindowAsRegion = layerScreen.WindowAsRegion,
                            WindowClientArea = layerScreen.WindowClientArea,
                            CaptureCursor = layerScreen.CaptureMouse,
                            CaptureLayered = layerScreen.CaptureLayeredWindow
                        };
                        _layer = sl;
                        break;
                    }
                case "Text":
                    {
                        var tl = new LayerText
                        {
                            LayerName = LayerNameBox.Text,
                            FontName = layerText.FontName,
                            FontColor = layerText.FontColor,
                            OutlineColor = layerText.OutlineColor,
                            OutlineSize = layerText.OutlineEnabled ? layerText.OutlineSize : 0d,
                            ScrollBackAndForth = layerText.BackForth,
                            ScrollHoldTime = layerText.HoldTime,
                            FontBold = layerText.FontBold,
                            FontItalic = layerText.FontItalic,
                            Text = layerText.UserText,
                            FileLocation = layerText.Source,
                            TextType = layerText.Type
                        };
                        // Speed is stored on a single axis: ScrollDirection true selects Y. On
                        // load, X+Y restores the speed and Y != 0 selects vertical, so Y must be
                        // 0 when X is used, and the other way round.
                        if (layerText.ScrollEnabled)
                        {
                            if (layerText.ScrollDirection)
                                tl.ScrollSpeedY = layerText.ScrollSpeed;
                            else
                                tl.ScrollSpeedX = layerText.ScrollSpeed;
                        }

                        // Seconds to milliseconds: 5 becomes 5000; with reloading off the interval
                        // keeps its default.
                        if (layerText.UpdateText)
                            tl.ReloadInterval = layerText.UpdateInterval * 1000;
                        // Only a remote source (type 2) carries the local copy location from the
                        // control.
                        if (layerText.Type == 2)
                            tl.RemoteFileLocation = layerText.RemoteSourceInLocal;
                        _layer = tl;
                        break;
                    }
                case "Text - Now Playing":
                    {
                        var npl = new LayerTextNowPlaying
                        {
                            LayerName = LayerNameBox.Text,
                            FontName = layerTextNP.FontName,
                            FontColor = layerTextNP.FontColor,
                            OutlineColor = layerTextNP.OutlineColor,
                            OutlineSize = layerTextNP.OutlineEnabled ? layerTextNP.OutlineSize : 0d,
                            ScrollBackAndForth = layerTextNP.BackForth,
                            ScrollHoldTime = layerTextNP.HoldTime,
                            FontBold = layerTextNP.FontBold,
                            FontItalic = layerTextNP.FontItalic,
                            MediaPlayer = layerTextNP.MediaPlayer,
                            UseTextFormatting = layerTextNP.UseTextFormatting,
                            TextFormatting = layerTextNP.TextFormatting
                        };
                        if (layerTextNP.ScrollEnabled)
                        {
                            if (layerTextNP.ScrollDirection)
                                npl.ScrollSpeedY = layerTextNP.ScrollSpeed;
                            else
                                npl.ScrollSpeedX = layerTextNP.ScrollSpeed;
                        }

                        _layer = npl;
                        break;
                    }
                case "Image":
                    {
                        var il = new LayerImage
                        {
                            LayerName = LayerNameBox.Text,
                            FileLocation = layerImage.FileLocation,
                            IgnoreAlpha = layerImage.IgnoreAlpha,
                            ImageType = layerImage.Type
                        };
                        if (layerImage.UpdateImage)
                            il.ReloadInterval = layerImage.UpdateInterval * 1000;
                        if (layerImage.Type == 2)
                            il.RemoteFileLocation = layerImage.RemoteSourceInLocal;

                        _layer = il;
                        break;
                    }
                case "Video Capture Device":
                    {
                        var dl = new LayerDirectShow
                        {
                            LayerName = LayerNameBox.Text,
                            SourceName = layerDShow.SourceName,
                            SourceWidth = layerDShow.SourceWidth,
                            SourceHeight = layerDShow.SourceHeight,
                            SourceFramerate = layerDShow.SourceFramerate,
                            SourcePixelFormat = layerDShow.SourcePixelFormat,
                            SourceInputPin = layerDShow.SourceInputPin,
                            SourceOutputPin = layerDShow.SourceOutputPin,
                            SourceFlipHorizontal = layerDShow.FlipHorizontal,
                            SourceFlipVertical = layerDShow.FlipVertical
                        };
                        _layer = dl;
                        break;
                    }
            }

            // In edit mode the lock and visibility flags come from the snapshot, since the control
            // has no inputs for them.
            if (_oldLayer != null)
            {
                _layer.Locked = _oldLayer.Locked;
                _layer.Visible = _oldLayer.Visible;
            }

            int ret;
            // The first successful call renders into slot 0; later calls edit _layerIndex, which
            // new-layer mode has set to 0, so they hit the same slot.
            if (_layerAlreadyAdded == false)
            {
                ret = _layer.Render(0);
            }
            else
            {
                ret = _layer.Edit(_layerIndex);
            }

            // Success publishes the layer; the event is raised only on the first add. A failed
            // edit disables Apply, while a failed first render leaves the button as it was.
            if (ret > 0)
            {
                MainForm.AddLayer = _layer;
                if (_layerAlreadyAdded == false)
                    LayerChanged?.Invoke(this, new EventArgs());
                AddLayerButton.Enabled = true;
                _layerAlreadyAdded = true;
            }
            else if (_layerAlreadyAdded)
                AddLayerButton.Enabled = false;
            return ret;
        }

        /// <summary>
        /// Reverts first and then blocks updates, so the revert run by Dispose does nothing a
        /// second time.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            RevertLayerChanges();
            _allowUpdating = false;
            Dispose();
        }

        /// <summary>
        /// Any change, including text set by code, marks the name as user-chosen and pushes it into
        /// the current layer. Listeners are told at once only in edit mode.
        /// </summary>
        private void LayerNameBox_TextChanged(object sender, EventArgs e)
        {
            _layerNameSetByUser = true;
            _layer.LayerName = LayerNameBox.Text;
            MainForm.AddLayer = _layer;
            if (MainForm.LayerEdit)
                LayerChanged?.Invoke(this, new EventArgs());
        }
    }
}
