/*
 * Hosts a layer editor that either builds a new overlay layer or edits an existing one, previewing
 * each change live and undoing the preview on cancel. LayerForm_Load picks new or edit mode from
 * MainForm.LayerEdit, snapshots the edited layer into _oldLayer and fills the sub-control for its
 * type. The type combo box shows one of five sub-controls, and UpdateLayer turns that
 * sub-control's settings into a new layer object, then renders or edits it at _layerIndex.
 * MainForm.AddLayer carries the working layer to LayerChanged listeners. RevertLayerChanges
 * restores the snapshot or removes the preview, and Dispose runs it too.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FFsplit.Classes;

namespace FFsplit.Controls
{
    public partial class LayerControl : UserControl
    {
        /// <summary>
        /// _layerNameSetByUser stops LayerName from overwriting a typed name; _layerAlreadyAdded
        /// chooses Edit over Render in UpdateLayer; _allowUpdating stays false while Load fills
        /// controls, so the handlers it triggers neither revert nor rebuild.
        /// </summary>
        bool _layerNameSetByUser, _layerAlreadyAdded, _allowUpdating;
        /// <summary>
        /// Stays -1 until Load sets it to 0 for a new layer or to MainForm.EditLayerIndex when
        /// editing.
        /// </summary>
        private int _layerIndex = -1;

        /// <summary>
        /// Raised after the working layer is placed in MainForm.AddLayer, so handlers can read it
        /// there.
        /// </summary>
        public event EventHandler LayerChanged;

        /// <summary>
        /// _layer is the layer being built or edited; _oldLayer is a clone taken when editing
        /// starts and is used to restore the layer on cancel or type change.
        /// </summary>
        private BaseLayer _layer, _oldLayer;

        /// <summary>
        /// The layer must be given when editing, because Load reads its name and type without a
        /// null check; new-layer mode replaces it with a fresh BaseLayer.
        /// </summary>
        public LayerControl(BaseLayer layer = null)
        {
            _layer = layer;
            InitializeComponent();
            Classes.Style.ApplyDpiCorrection(this);
        }

        /// <summary>
        /// Read-only; reports the index the preview is rendered at.
        /// </summary>
        public int LayerIndex
        {
            get { return _layerIndex; }
        }

        public string LayerName
        {
            // Applies an automatic name only while the user has not typed one.
            set
            {
                if (_layerNameSetByUser == false)
                {
                    // Setting Text raises LayerNameBox_TextChanged, which marks the name as
                    // user-set; the next line undoes that so automatic names keep applying.
                    LayerNameBox.Text = value;
                    _layerNameSetByUser = false;
                }
            }
        }

        /// <summary>
        /// Disposing also reverts any preview; callers that want to keep the layer clear _oldLayer
        /// and MainForm.AddLayer first, as AddLayerButton_Click does.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                RevertLayerChanges();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every combo box change below runs with _allowUpdating false, so the SelectedIndexChanged
        /// handler only swaps the visible sub-control and does not revert anything.
        /// </summary>
        private void LayerForm_Load(object sender, EventArgs e)
        {

            layerScreen.Visible = false;
            layerDShow.Visible = false;
            layerImage.Visible = false;
            layerText.Visible = false;
            layerTextNP.Visible = false;

            AddLayerButton.Enabled = true;

            _allowUpdating = false;

            // All sub-controls share one spot, since only one is visible at a time.
            var loc = new Point(3, 3);
            layerScreen.Location = loc;
            layerDShow.Location = loc;
            layerImage.Location = loc;
            layerText.Location = loc;
            layerTextNP.Location = loc;

            AddLayerButton.DialogResult = DialogResult.OK;

            if (MainForm.LayerEdit == false)
            {
                AddLayerButton.Text = @"Add Layer";
                layerTypeComboBox.Enabled = true;

                // Must exist before the name box is set, because its TextChanged handler writes
                // the name into _layer.
                _layer = new BaseLayer();

                Text = @"New Layer";
                LayerNameBox.Text = @"New Layer";

                LayerNameBox.SelectAll();
                LayerNameBox.Focus();

                // Resets the flag that the Text assignment above set through TextChanged, so "New
                // Layer" still counts as an automatic name.
                _layerNameSetByUser = false;
                _layerAlreadyAdded = false;

                // Shows the Screen sub-control first; index 0 is "Screen" in the item list.
                layerTypeComboBox.SelectedIndex = 0;

                _oldLayer = null;

                // A new layer is previewed at index 0, the same index RevertLayerChanges removes.
                _layerIndex = 0;
                _allowUpdating = true;
            }
            else
            {
                AddLayerButton.Text = @"Apply";
                layerTypeComboBox.Enabled = false;

                Text = @"Edit Layer: ";
                LayerNameBox.Text = _layer.LayerName;

                Console.WriteLine("break!");

                // An existing name counts as user-chosen, so LayerName will not replace it.
                _layerNameSetByUser = true;
                _layerAlreadyAdded = true;

                // Snapshot taken before any edit so RevertLayerChanges can put the layer back.
                _oldLayer = (BaseLayer)_layer.Clone();
                _layerIndex = MainForm.EditLayerIndex;

                // Reads the static LayerDisplayName field of the layer's concrete type by
                // reflection; its value must match a combo box item, and the combo box is locked
                // so the type cannot change while editing.
                layerTypeComboBox.SelectedItem = _layer.GetType().GetField("LayerDisplayName").GetValue(null);

                PopulateUserControls(_layer.GetType());

                _allowUpdating = true;
            }
        }

        /// <summary>
        /// Copies the settings of _layer into the sub-control matching type t; t is the concrete
        /// type, and the as-casts below check that _layer really has that type.
        /// </summary>
        private void PopulateUserControls(Type t)
        {
            if (t == typeof(LayerScreen))
            {
                var ls = _layer as LayerScreen;

                if (ls != null)
                {
                    layerScreen.SetCaptureType(ls.CaptureType);
                    layerScreen.CaptureMouse = ls.CaptureCursor;
                    layerScreen.CaptureLayeredWindow = ls.CaptureLayered;

                    var region = new Rectangle();

                    switch (ls.CaptureType)
                    {
                        case (int)Classes.Capture.Region:
                            // Converts edges to a size, e.g. left 1920, top 0, right 3840, bottom
                            // 1080 gives a 1920x1080 rectangle at (1920, 0), which is then
                            // compared to each monitor's bounds.
                            region = new Rectangle(ls.RegionLeft, ls.RegionTop, ls.RegionRight - ls.RegionLeft,
                                ls.RegionBottom - ls.RegionTop);

                            // Only a region that exactly matches a monitor's bounds selects that
                            // monitor; otherwise no monitor selection is made.
                            foreach (var s in Screen.AllScreens.Where(monitor => region == monitor.Bounds))
                            {
                                layerScreen.SetMonitorSelection(s);
                            }

                            break; // We want to show this incase user clicks the regionBox after editing layer
                        case (int)Classes.Capture.CustomArea:
                            layerScreen.CaptureTop = ls.RegionTop;
                            layerScreen.CaptureBottom = ls.RegionBottom;
                            layerScreen.CaptureLeft = ls.RegionLeft;
                            layerScreen.CaptureRight = ls.RegionRight;
                            break;
                        case (int)Classes.Capture.Window:
                            layerScreen.WindowName = ls.WindowName;
                            layerScreen.WindowProcess = ls.WindowProcessName;
                            layerScreen.WindowClientArea = ls.WindowClientArea;

                            // Uses the values just assigned so the sub-control can find the
                            // matching window in its list.
                            layerScreen.SetWindowSelection(layerScreen.WindowName, layerScreen.WindowProcess);

                            break;
                    }
                }
                else
                {
                    MessageBox.Show(@"Error in layer!");
                }
            }
            else if (t == typeof(LayerImage))
            {
                var lm = _layer as LayerImage;

                if (lm != null)
                {
                    layerImage.FileLocation = lm.FileLocation;
                    layerImage.IgnoreAlpha = lm.IgnoreAlpha;

                    // A location starting with "http" counts as remote; anything else is a local
                    // file.
                    layerImage.Type = lm.FileLocation.StartsWith("http") ? (int)SourceType.RemoteFile : (int)SourceType.LocalFile;

                    // Zero means no reload; otherwise milliseconds become seconds, e.g. 5000 gives
                    // 5.
                    if (lm.ReloadInterval != 0)
                    {
                        layerImage.UpdateInterval = lm.ReloadInterval / 1000;
                        layerImage.UpdateImage = true;
                    }
                }
                else
                {
                    MessageBox.Show(@"Error in Layer!");
                }
            }
            else if (t == typeof(LayerDirectShow))
            {
                var dshow = _layer as LayerDirectShow;

                if (dshow != null)
                {
                    layerDShow.SelectBoxes(dshow.SourceName, dshow.SourceWidth, dshow.SourceHeight, dshow.SourceFramerate, dshow.SourcePixelFormat, dshow.SourceInputPin, dshow.SourceOutputPin);
                    layerDShow.FlipHorizontal = dshow.SourceFlipHorizontal;
                    layerDShow.FlipVertical = dshow.SourceFlipVertical;
                }
                else
                {
                    MessageBox.Show(@"Error in Layer");
                }
            }
            else if (t == typeof(LayerText))
            {
                var text = _layer as LayerText;

                if (text != null)
                {
                    layerText.FontName = text.FontName;
                    layerText.FontColor = text.FontColor;
                    layerText.FontBold = text.FontBold;
                    layerText.FontItalic = text.FontItalic;

                    // A file location means the text comes from a file; an empty or null one means
                    // typed text, shown as user input.
                    if (!String.IsNullOrEmpty(text.FileLocation))
                    {
                        layerText.Type = text.FileLocation.StartsWith("http") ? (int)SourceType.RemoteFile : (int)SourceType.LocalFile;
                        layerText.Source = text.FileLocation;
                    }
                    else
                    {
                        layerText.Type = (int)SourceType.UserInput;
                        layerText.UserText = text.Text;
                        layerText.Source = text.FileLocation;
                    }


                    if (text.ReloadInterval != 0)
                    {
                        layerText.UpdateInterval = text.ReloadInterval / 1000;
                        layerText.UpdateText = true;
                    }

                    // UpdateLayer stores speed on only one axis, so the sum is that axis's speed;
                    // a nonzero Y speed marks the direction flag as true.
                    if (text.ScrollSpeedX != 0 || text.ScrollSpeedY != 0)
                    {
                        layerText.ScrollEnabled = true;
                        layerText.ScrollSpeed = text.ScrollSpeedX + text.ScrollSpeedY;
                        layerText.ScrollDirection = (text.ScrollSpeedY != 0);
                        layerText.HoldTime = text.ScrollHoldTime;
                        layerText.BackForth = text.ScrollBackAndForth;
                    }

                    // An outline size of 0 is how UpdateLayer stores a disabled outline; in that
                    // case the sub-control keeps whatever outline values it already holds.
                    if (text.OutlineSize != 0)
                    {
                        layerText.OutlineColor = text.OutlineColor;
                        layerText.OutlineSize = text.OutlineSize;
                    }
                }
            }
            else if (t == typeof(LayerTextNowPlaying))
            {
                var tnp = _layer as LayerTextNowPlaying;

                if (tnp != null)
                {
                    layerTextNP.FontName = tnp.FontName;
                    layerTextNP.FontColor = tnp.FontColor;
                    layerTextNP.FontBold = tnp.FontBold;
                    layerTextNP.FontItalic = tnp.FontItalic;


                    layerTextNP.MediaPlayer = tnp.MediaPlayer;

                    layerTextNP.UseTextFormatting = tnp.UseTextFormatting;
                    layerTextNP.TextFormatting = tnp.TextFormatting;

                    // Same single-axis speed encoding as the text layer above.
                    if (tnp.ScrollSpeedX != 0 || tnp.ScrollSpeedY != 0)
                    {
                        layerTextNP.ScrollEnabled = true;
                        layerTextNP.ScrollSpeed = tnp.ScrollSpeedX + tnp.ScrollSpeedY;
                        layerTextNP.ScrollDirection = (tnp.ScrollSpeedY != 0);
                        layerTextNP.HoldTime = tnp.ScrollHoldTime;
                        layerTextNP.BackForth = tnp.ScrollBackAndForth;
                    }

                    if (tnp.OutlineSize != 0)
                    {
                        layerTextNP.OutlineColor = tnp.OutlineColor;
                        layerTextNP.OutlineSize = tnp.OutlineSize;
                    }
                }
            }

        }

        /// <summary>
        /// Undoes the live preview: in edit mode it re-applies the snapshot, and in new mode it
        /// removes the preview layer. It returns at once while Load is still filling controls.
        /// </summary>
        private void RevertLayerChanges()
        {
            if (_allowUpdating == false)
            {
                return;
            }
            // _oldLayer is null after Apply or after an earlier revert, which makes a second call,
            // such as the one from Dispose after cancel, fall to the else branch and do nothing in
            // edit mode.
            if (MainForm.LayerEdit && _oldLayer != null)
            {
                if (_oldLayer.GetType() == typeof(LayerText))
                {
                    var text = _oldLayer as LayerText;
                    if (text != null && text.TextType == (int)SourceType.RemoteFile)
                    {
                        // When the snapshot is a remote text layer, the remote entry for the layer
                        // currently in MainForm.AddLayer is dropped from RemoteFileFetcher.
                        var launchedText = MainForm.AddLayer as LayerText;
                        if (launchedText != null) 
                            RemoteFileFetcher.Remove(launchedText.FileLocation);
                    }
                }
                else if (_oldLayer.GetType() == typeof(LayerImage))
                {
                    var image = _oldLayer as LayerImage;
                    if (image != null && image.ImageType == (int)SourceType.RemoteFile)
                    {
                        var launchedImage = MainForm.AddLayer as LayerImage;
                        if (launchedImage != null) 
                            RemoteFileFetcher.Remove(launchedImage.FileLocation);
                    }
                }

                // A failed Edit in UpdateLayer clears _layerAlreadyAdded, so the snapshot is
                // rendered again instead of edited.
                if (_layerAlreadyAdded)
                {
                    _oldLayer.Edit(_layerIndex);
                }
                else
                {
                    _oldLayer.Render(_layerIndex);
                }

                MainForm.AddLayer = _oldLayer;
                if (LayerChanged != null) 
                    LayerChanged(this, new EventArgs());
            }
            else
            {
                // Only a new layer that was actually rendered needs removing; after Add Layer,
                // MainForm.AddLayer is null and this branch is skipped.
                if (MainForm.LayerEdit == false && _layerAlreadyAdded && MainForm.AddLayer != null)
                {
                    if (MainForm.AddLayer.GetType() == typeof(LayerText))
                    {
                        var text = MainForm.AddLayer as LayerText;
                        if (text != null && text.TextType == (int)SourceType.RemoteFile) 
                            RemoteFileFetcher.Remove(text.FileLocation);
                    }
                    else if (MainForm.AddLayer.GetType() == typeof(LayerImage))
                    {
                        var image = MainForm.AddLayer as LayerImage;
                        if (image != null && image.ImageType == (int)SourceType.RemoteFile) 
                            RemoteFileFetcher.Remove(image.FileLocation);
                    }

                    // Index 0 is where Load placed the new layer's preview.
                    DllHook.RemoveLayer(0);
                    MainForm.AddLayer = null;
                    _layerAlreadyAdded = false;

                    if (LayerChanged != null) 
                        LayerChanged(this, new EventArgs());
                }
            }
            // Clearing the snapshot makes a later call, such as the one from Dispose, skip the
            // restore.
            _oldLayer = null;
        }

        #region Combo Box

        /// <summary>
        /// Switching type first undoes the preview of the old type, then shows the chosen
        /// sub-control and hands it this control through LoadControl.
        /// </summary>
        private void layerTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_allowUpdating == true)
            {
                RevertLayerChanges();
            }

            // Layout is suspended so hiding and showing the five sub-controls causes a single
            // layout pass.
            SuspendLayout();

            layerScreen.Visible = false;
            layerText.Visible = false;
            layerTextNP.Visible = false;
            layerImage.Visible = false;
            layerDShow.Visible = false;

            switch (layerTypeComboBox.SelectedItem.ToString())
            {
                case "Screen":
                    layerScreen.Visible = true;
                    layerScreen.LoadControl(this);
                    break;
                case "Text":
                    layerText.Visible = true;
                    layerText.LoadControl(this);
                    break;
                case "Text - Now Playing":
                    layerTextNP.Visible = true;
                    layerTextNP.LoadControl(this);
                    break;
                case "Image":
                    layerImage.Visible = true;
                    layerImage.LoadControl(this);
                    break;
                case "Video Capture Device":
                    layerDShow.Visible = true;
                    layerDShow.LoadControl(this);
                    break;
            }

            ResumeLayout();
        }

        #endregion

        #region Button Actions

        /// <summary>
        /// Publishes the final layer to LayerChanged handlers, then clears MainForm.AddLayer and
        /// _oldLayer so the revert run by Dispose keeps the applied layer.
        /// </summary>
        private void AddLayerButton_Click(object sender, EventArgs e)
        {
            MainForm.AddLayer = _layer;
            if (LayerChanged != null) 
                LayerChanged(this, new EventArgs());
            MainForm.AddLayer = null;
            _oldLayer = null;
           Dispose();
        }

        /// <summary>
        /// Builds a fresh layer from the visible sub-control and renders or edits it at
        /// _layerIndex. It returns -99 while updates are blocked, 0 for a screen region with no
        /// area, and otherwise the Render or Edit result, where a value above 0 counts as success.
        /// </summary>
        public int UpdateLayer()
        {
            if (_allowUpdating == false)
            {
                return -99;
            }

            switch (layerTypeComboBox.SelectedItem.ToString())
            {
                case "Screen":
                    var scrn = new LayerScreen
                    {
                        LayerName = LayerNameBox.Text,
                        CaptureType = layerScreen.Type,
                        RegionTop = layerScreen.CaptureTop,
                        RegionBottom = layerScreen.CaptureBottom,
                        RegionLeft = layerScreen.CaptureLeft,
                        RegionRight = layerScreen.CaptureRight,
                        WindowName = layerScreen.WindowName,
                        WindowProcessName = layerScreen.WindowProcess,
                        WindowClientArea = layerScreen.WindowClientArea,
                        CaptureCursor = layerScreen.CaptureMouse,
                        CaptureLayered = layerScreen.CaptureLayeredWindow
                    };

                    // A zero width or height gives a zero product, e.g. left 1920 and right 1920;
                    // such a layer is not stored or sent.
                    if (((scrn.RegionBottom - scrn.RegionTop) * (scrn.RegionRight - scrn.RegionLeft)) == 0)
                        return 0;

                    _layer = scrn;

                    break;
                case "Text":
                    var text = new LayerText
                        {
                            LayerName = LayerNameBox.Text,
                            FontName = layerText.FontName,
                            FontColor = layerText.FontColor,
                            OutlineColor = layerText.OutlineColor,
                            OutlineSize = (layerText.OutlineEnabled == true ? layerText.OutlineSize : 0),
                            ScrollBackAndForth = layerText.BackForth,
                            ScrollHoldTime = layerText.HoldTime,
                            FontBold = layerText.FontBold,
                            FontItalic = layerText.FontItalic,
                            Text = layerText.UserText,
                            FileLocation = layerText.Source,
                            TextType = (int)layerText.Type
                        };

                    // Speed goes on exactly one axis: Y when the direction flag is true, X
                    // otherwise; the other axis stays at its default.
                    if (layerText.ScrollEnabled)
                    {
                        if (layerText.ScrollDirection)
                        {
                            text.ScrollSpeedY = layerText.ScrollSpeed;
                        }
                        else
                        {
                            text.ScrollSpeedX = layerText.ScrollSpeed;
                        }
                    }

                    if (layerText.UpdateText)
                    {
                        // Seconds become milliseconds, e.g. 5 gives 5000; PopulateUserControls
                        // divides it back.
                        text.ReloadInterval = layerText.UpdateInterval * 1000;
                    }

                    if ((int)layerText.Type == (int)SourceType.RemoteFile)
                    {
                        // A remote text layer also gets the sub-control's local copy of the remote
                        // source.
                        text.RemoteFileLocation = layerText.RemoteSourceInLocal;
                    }

                    _layer = text;

                    break;

                case "Text - Now Playing":
                    var tnp = new LayerTextNowPlaying
                        {
                            LayerName = LayerNameBox.Text,
                            FontName = layerTextNP.FontName,
                            FontColor = layerTextNP.FontColor,

                            OutlineColor = layerTextNP.OutlineColor,
                            OutlineSize = layerTextNP.OutlineEnabled == true ? layerTextNP.OutlineSize : 0,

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
                        {
                            tnp.ScrollSpeedY = layerTextNP.ScrollSpeed;
                        }
                        else
                        {
                            tnp.ScrollSpeedX = layerTextNP.ScrollSpeed;
                        }
                    }

                    _layer = tnp;

                    break;

                case "Image":
                    var img = new LayerImage
                        {
                            LayerName = LayerNameBox.Text,
                            FileLocation = layerImage.FileLocation,
                            IgnoreAlpha = layerImage.IgnoreAlpha,
                            ImageType = layerImage.Type
                        };

                    if (layerImage.UpdateImage)
                    {
                        img.ReloadInterval = layerImage.UpdateInterval * 1000;
                    }

                    if (layerImage.Type == (int)SourceType.RemoteFile)
                    {
                        img.RemoteFileLocation = layerImage.RemoteSourceInLocal;
                    }

                    _layer = img;

                    break;

                case "Video Capture Device":
                    var dshow = new LayerDirectShow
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

                    _layer = dshow;

                    break;
            }

            // When editing, the new object replaces the old one, so its lock and visibility state
            // is carried over.
            if (_oldLayer != null)
            {
                _layer.Locked = _oldLayer.Locked;
                _layer.Visible = _oldLayer.Visible;               
            }               

            var result = 0;

            // The first success switches later calls to Edit and selects the layer in the main
            // form; the Add button is enabled whatever Render returns.
            if (_layerAlreadyAdded == false)
            {
                // The layer goes in at its own index, which is 0 for a new layer.
                result = _layer.Render(_layerIndex);

                if (result > 0)
                {
                    _layerAlreadyAdded = true;

                    MainForm.SelectedLayerIndex = _layerIndex;

                    AddLayerButton.Enabled = true;
                }
                else
                {
                    AddLayerButton.Enabled = true;
                }
            }
            else
            {
                // If Edit fails, the layer counts as not added, so the next call renders it again,
                // and the main form selection is cleared to -1.
                result = _layer.Edit(_layerIndex);

                if (result > 0)
                {
                    AddLayerButton.Enabled = true;
                }
                else
                {
                    AddLayerButton.Enabled = false;
                    _layerAlreadyAdded = false;

                    MainForm.SelectedLayerIndex = -1;
                }
            }

            return result;
        }

        /// <summary>
        /// Dispose calls RevertLayerChanges again, but by then _oldLayer is null and the new-layer
        /// flag is cleared, so the second call changes nothing.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            RevertLayerChanges();
            Dispose();
        }

        #endregion

        #region Textbox Changed

        /// <summary>
        /// Any change, including the ones made in code by Load or LayerName, marks the name as
        /// user-set and copies it into _layer. Only edit mode raises LayerChanged here.
        /// </summary>
        private void LayerNameBox_TextChanged(object sender, EventArgs e)
        {
            _layerNameSetByUser = true;
            _layer.LayerName = LayerNameBox.Text;
            MainForm.AddLayer = _layer;
            if (MainForm.LayerEdit && LayerChanged != null) 
                LayerChanged(this, new EventArgs());
        }

        #endregion
    }
}
