/*
 * Connects the layer list, the canvas list, their context menus and toolbar buttons to the
 * Renderer's Layer and Scene objects, with most handlers forwarding to a single call there. Adding
 * or editing a layer opens a LayerControl inside MidLayerPanel. LayerFlag, LayerEdit and
 * LayerAdded are set before it opens, and LayerChanged_Event and LayerIsDisposed consult or
 * restore them to decide whether AddLayer is appended or replaces the selection. The layer info
 * panel copies the selected layer's position, size and alpha into its controls and writes edits
 * back. OpenOptions pauses hotkeys and audio updates around the settings dialog, then restarts,
 * stops or defers the renderer depending on what changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using FFsplit.Controls;
using FFsplit.Controls.Layer;
using FFsplit.Core;
using FFsplit.Properties;
using FFsplit.Utilities;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FFsplit.Forms
{
    public partial class MainForm : Form
    {
        #region Layer Events
        /// <summary>
        /// Owner-draws each layer row as two icons: a lock or unlock icon at the left and an eye
        /// icon beside it. When the layer is hidden, a white diagonal line is drawn across the eye.
        /// </summary>
        private void LayerListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The index is checked against Renderer.Layer.Count rather than the list's own item
            // count. This skips rows that have no matching renderer layer, and skips the -1 index
            // that owner-draw lists can send.
            if (e.Index == -1 || e.Index >= Renderer.Layer.Count)
            {
                return;
            }

            Rectangle bounds = e.Bounds;
            BaseLayer Layer = (BaseLayer)LayerListBox.Items[e.Index];
            // Worked layout with bounds.X 0 and ItemHeight 20: x is 5, so the lock icon sits at 7
            // with size 16x16. x2 is 30, so the eye icon sits at 32, also 16x16. Each icon is
            // inset by 2 pixels on every side of a square slot.
            int x = bounds.X + 5;
            int y = bounds.Y;
            int x2 = bounds.X + LayerListBox.ItemHeight + 10;
            int y2 = bounds.Y;
            Rectangle lockedBounds = new Rectangle(x + 2, y + 2, LayerListBox.ItemHeight - 4, LayerListBox.ItemHeight - 4);
            Rectangle visibleBounds = new Rectangle(x2 + 2, y2 + 2, LayerListBox.ItemHeight - 4, LayerListBox.ItemHeight - 4);

            e.Graphics.DrawImage(Layer.Locked ? Resources.LlamaLock : Resources.LlamaUnLock, lockedBounds);
            e.Graphics.DrawImage(Resources.LlamaEye, visibleBounds);

            if (!Layer.Visible)
            {
                e.Graphics.DrawLine(new Pen(Color.White, 2), visibleBounds.Left, visibleBounds.Bottom, visibleBounds.Right, visibleBounds.Top);
            }
        }

        /// <summary>
        /// Ctrl with Up, Down, Home or End reorders the selected layer. Plain Up and Down move the
        /// selection, Delete removes the layer and Insert opens a new-layer editor. Every path ends
        /// with Handled set, so the list box's own key handling does not act, and selection changes
        /// only through Renderer.Layer.Select.
        /// </summary>
        private void LayerListBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.Up: //Move Up
                        Renderer.Layer.Sort.Up();
                        break;
                    case Keys.Down: //Move Down
                        Renderer.Layer.Sort.Down();
                        break;
                    case Keys.Home: //Move to Top
                        Renderer.Layer.Sort.Top();
                        break;
                    case Keys.End: //Move to Bottom
                        Renderer.Layer.Sort.Bottom();
                        break;
                }
                // Ctrl with any other key is also swallowed here, so it never reaches the
                // plain-key switch below.
                e.Handled = true;
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    DeleteSelectedLayer();
                    break;
                case Keys.Insert:
                    NewLayer();
                    break;
                case Keys.Up:
                    // The bounds check keeps the selection inside 0..Count-1. For example, with
                    // index 0 selected, Up computes -1, which fails the test, so the first layer
                    // stays selected.
                    if (Renderer.Layer.SelectedIndex - 1 > -1)
                    {
                        Renderer.Layer.Select(Renderer.Layer.SelectedIndex - 1);
                    }
                    break;
                case Keys.Down:
                    if (Renderer.Layer.SelectedIndex + 1 < Renderer.Layer.Count)
                    {
                        Renderer.Layer.Select(Renderer.Layer.SelectedIndex + 1);
                    }
                    break;
                // Right is listed only so that it falls through to the shared Handled line. It
                // performs no action.
                case Keys.Right:
                    break;
                // Any key not listed, such as a letter, is swallowed. This stops the list box from
                // jumping to an item by its first character.
                default:
                    e.Handled = true;
                    return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// The edited text arrives as the sender's string form. It is applied to the selected
        /// renderer layer and persisted at once, and nothing happens while no row is selected.
        /// </summary>
        private void LayerListBox_ItemEdited(object sender, EventArgs e)
        {
            if (LayerListBox.SelectedIndex == -1)
            {
                return;
            }

            Renderer.Layer.Rename(sender.ToString());
            SaveSettings();
        }

        /// <summary>
        /// Every layer-specific item, including Paste, is enabled only while a layer is selected.
        /// Movement items are then narrowed by position: index 0 cannot move up, and the last index
        /// cannot move down.
        /// </summary>
        private void LayerMenuContext_Opening(object sender, CancelEventArgs e)
        {
            int selectedLayerIndex = Renderer.Layer.SelectedIndex;

            editLayerMenu.Enabled = selectedLayerIndex != -1;
            deleteLayerMenu.Enabled = selectedLayerIndex != -1;
            renameLayerMenu.Enabled = selectedLayerIndex != -1;
            visibleMenu.Enabled = selectedLayerIndex != -1;
            lockedMenu.Enabled = selectedLayerIndex != -1;
            fitToCanvasMenu.Enabled = selectedLayerIndex != -1;
            centerMenu.Enabled = selectedLayerIndex != -1;
            resetMenu.Enabled = selectedLayerIndex != -1;

            moveLayerMenuItem.Enabled = selectedLayerIndex != -1;
            moveLayerToTopMenu.Enabled = selectedLayerIndex != -1;
            moveLayerUpMenu.Enabled = selectedLayerIndex != -1;
            moveLayerDownMenu.Enabled = selectedLayerIndex != -1;
            moveLayerToBottomMenu.Enabled = selectedLayerIndex != -1;
            CutLayerMenuItem.Enabled = selectedLayerIndex != -1;
            CopyLayerMenuItem.Enabled = selectedLayerIndex != -1;
            PasteLayerMenuItem.Enabled = selectedLayerIndex != -1;
            duplicateLayer.Enabled = selectedLayerIndex != -1;


            if (selectedLayerIndex != -1)
            {
                if (selectedLayerIndex == 0)
                {
                    moveLayerToTopMenu.Enabled = false;
                    moveLayerUpMenu.Enabled = false;
                }
                else if (selectedLayerIndex == Renderer.Layer.Count - 1)
                {
                    moveLayerDownMenu.Enabled = false;
                    moveLayerToBottomMenu.Enabled = false;
                }

                // The Visible and Locked check marks are read from Renderer.Layer.Base, the
                // selected layer's state. With no selection they are cleared, so a stale check is
                // not shown on disabled items.
                visibleMenu.Checked = Renderer.Layer.Base.Visible;
                lockedMenu.Checked = Renderer.Layer.Base.Locked;
            }
            else
            {
                visibleMenu.Checked = false;
                lockedMenu.Checked = false;
            }
        }

        private void NewLayerMenu_Click(object sender, EventArgs e)
        {
            NewLayer();
        }

        private void editLayerMenu_Click(object sender, EventArgs e)
        {
            EditLayer();
        }

        private void deleteLayerMenu_Click(object sender, EventArgs e)
        {
            DeleteSelectedLayer();
        }

        private void renameLayerMenu_Click(object sender, EventArgs e)
        {
            LayerListBox.EditSelectedItem();
        }
        /// <summary>
        /// The layer cut, copy, paste, move, fit, center, reset and duplicate items below do not
        /// save on their own. Settings are written when the menu closes, in
        /// LayerMenuContext_Closed.
        /// </summary>
        private void CutLayerMenuItem_Click(object sender, EventArgs e)
        {
            Renderer.Layer.Cut();
        }

        private void CopyLayerMenuItem_Click(object sender, EventArgs e)
        {
            Renderer.Layer.Copy();
        }

        private void PasteLayerMenuItem_Click(object sender, EventArgs e)
        {
            Renderer.Layer.Paste();
        }

        private void moveToTopMenu_Click(object sender, EventArgs e)
        {
            Renderer.Layer.Sort.Top();
        }

        private void moveUpMenu_Click(object sender, EventArgs e)
        {
            Renderer.Layer.Sort.Up();
        }

        private void moveDownMenu_Click(object sender, EventArgs e)
        {
            Renderer.Layer.Sort.Down();
        }

        private void moveToBottomMenu_Click(object sender, EventArgs e)
        {
            Renderer.Layer.Sort.Bottom();
        }

        /// <summary>
        /// The list is redrawn straight after toggling so the row's lock or eye icon matches the
        /// new state.
        /// </summary>
        private void visibleMenu_Click(object sender, EventArgs e)
        {
            Renderer.Layer.ToggleVisibility();
            LayerListBox.Refresh();
        }

        private void lockedMenu_Click(object sender, EventArgs e)
        {
            Renderer.Layer.ToggleLock();
            LayerListBox.Refresh();
        }

        private void fitToCanvasMenu_Click(object sender, EventArgs e)
        {
            Renderer.Layer.FitToCanvas();
        }

        private void centerMenu_Click(object sender, EventArgs e)
        {
            Renderer.Layer.Center();
        }

        private void resetMenu_Click(object sender, EventArgs e)
        {
            Renderer.Layer.Reset();
        }

        private void duplicateLayer_Click(object sender, EventArgs e)
        {
            Renderer.Layer.DuplicateLayer();
        }

        /// <summary>
        /// Saving on close covers every action taken from this menu, because the individual item
        /// handlers do not call SaveSettings.
        /// </summary>
        private void LayerMenuContext_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            SaveSettings();
            FFsource.EditorMouseLeave();
        }

        private void NewLayerButton_Click(object sender, EventArgs e)
        {
            NewLayer();
        }

        private void EditLayerButton_Click(object sender, EventArgs e)
        {
            EditLayer();
        }

        private void DelLayerButton_Click(object sender, EventArgs e)
        {
            DeleteSelectedLayer();
        }

        /// <summary>
        /// Unlike the menu items, these toolbar toggles do not redraw the list themselves.
        /// VisibilityChanged and LockedChanged update the button check state and refresh the list.
        /// </summary>
        private void LayerHideButton_Click(object sender, EventArgs e)
        {
            Renderer.Layer.ToggleVisibility();
        }

        private void LayerLockButton_Click(object sender, EventArgs e)
        {
            Renderer.Layer.ToggleLock();
        }

        private void LockedChanged(object sender, EventArgs e)
        {
            LayerLockButton.Checked = Renderer.Layer.Base.Locked;
            LayerListBox.Refresh();
        }

        private void VisibilityChanged(object sender, EventArgs e)
        {
            // The hide button is checked when the layer is not visible, which is why the Visible
            // flag is negated.
            LayerHideButton.Checked = !Renderer.Layer.Base.Visible;
            LayerListBox.Refresh();
        }
        #endregion

        #region Layer Actions
        /// <summary>
        /// Opens an empty LayerControl, built with a null layer, filling MidLayerPanel above the
        /// other controls. Clearing LayerEdit and LayerAdded makes the first LayerChanged_Event
        /// append AddLayer as a new layer. Inline renaming and LayerFlag stay off until the control
        /// reports a change or is disposed.
        /// </summary>
        private void NewLayer()
        {
            LayerFlag = false;
            LayerEdit = false;
            LayerAdded = false;
            LayerListBox.AllowEditing = false;
            _layerControl = new LayerControl(null)
            {
                Dock = DockStyle.Fill
            };
            _layerControl.LayerChanged += LayerChanged_Event;
            _layerControl.Disposed += LayerIsDisposed;

            MidLayerPanel.Controls.Add(_layerControl);

            _layerControl.BringToFront();

            MaintainAspectRatio();
        }

        /// <summary>
        /// Opens the LayerControl on the selected layer and its index. Setting both LayerEdit and
        /// LayerAdded makes LayerChanged_Event overwrite the selected entry instead of appending a
        /// copy. Nothing opens when no row is selected.
        /// </summary>
        private void EditLayer()
        {
            if (LayerListBox.SelectedIndex == -1)
            {
                return;
            }

            LayerFlag = false;
            LayerEdit = true;
            LayerAdded = true;
            LayerListBox.AllowEditing = false;

            _layerControl = new LayerControl(Renderer.Layer.Selected, Renderer.Layer.SelectedIndex)
            {
                Dock = DockStyle.Fill
            };
            _layerControl.LayerChanged += LayerChanged_Event;
            _layerControl.Disposed += LayerIsDisposed;

            MidLayerPanel.Controls.Add(_layerControl);
            _layerControl.BringToFront();

            MaintainAspectRatio();
        }

        /// <summary>
        /// Without a selection nothing is deleted. When confirmation prompts are turned off, dr
        /// stays Yes and the layer is removed without asking.
        /// </summary>
        private void DeleteSelectedLayer()
        {
            if (Renderer.Layer.SelectedIndex == -1)
            {
                return;
            }

            DialogResult dr = DialogResult.Yes;
            if (Settings.Current.Main.ShowDeleteLayerDialogs)
            {
                DialogBox dilog = new DialogBox("Delete Layer?", "Are you sure you want to delete this Layer: " + Renderer.Layer.Selected.LayerName + "?", MessageBoxButtons.YesNo, true);
                dr = dilog.ShowDialog(Global.Main);
                // Ignore is how the dialog reports its extra option. It turns off future delete
                // prompts and counts as a confirmation for this deletion.
                if (dr == DialogResult.Ignore)
                {
                    Settings.Current.Main.ShowDeleteLayerDialogs = false;
                    dr = DialogResult.Yes;
                }
            }

            if (dr == DialogResult.Yes)
            {
                Renderer.Layer.DeleteSelected();
            }
        }

        /// <summary>
        /// Runs whenever the editor control is disposed, whether or not it ever raised
        /// LayerChanged. It restores LayerFlag and inline renaming in either case.
        /// </summary>
        private void LayerIsDisposed(Object sender, EventArgs e)
        {
            LayerFlag = true;
            LayerListBox.AllowEditing = true;
            MaintainAspectRatio();
        }

        /// <summary>
        /// A null AddLayer skips straight to the data refresh and save. In an edit session, or
        /// after a first append, AddLayer replaces the selected layer. Otherwise Add's return value
        /// is selected and LayerAdded is set. Example: after NewLayer, a first change appends and
        /// selects the new layer, and a second change from the same control overwrites that layer
        /// rather than adding another.
        /// </summary>
        private void LayerChanged_Event(Object sender, EventArgs e)
        {
            if (AddLayer != null)
            {
                if (LayerEdit || LayerAdded)
                {
                    Renderer.Layer.Selected = AddLayer;
                }
                else
                {
                    Renderer.Layer.Select(Renderer.Layer.Add(AddLayer));
                    LayerAdded = true;
                }
            }
            Renderer.Layer.UpdateAllLayerData();
            LayerListBox.AllowEditing = true;
            LayerFlag = true;
            SaveSettings();
        }

        /// <summary>
        /// LayerFlag is held false while the modal region picker is open and restored whether or
        /// not a region was chosen. Only an OK result creates a layer.
        /// </summary>
        private void QuickRegionButton_Click(object sender, EventArgs e)
        {
            LayerFlag = false;
            RegionSelectForm regionselect = new RegionSelectForm(0);
            if (regionselect.ShowDialog(Global.Main) == DialogResult.OK)
            {
                Rectangle selectRegion = regionselect.Selection;
                // The region edges come straight from the selected Rectangle, where Right is Left
                // plus Width. Example: a 1280x720 selection at 100,50 gives Right 1380, Bottom
                // 770, and an aspect ratio of 1280/720, about 1.778.
                LayerScreen Layer = new LayerScreen
                {
                    LayerName = "Quick Region Layer",
                    Visible = true,
                    Locked = false,
                    RegionTop = selectRegion.Top,
                    RegionBottom = selectRegion.Bottom,
                    RegionLeft = selectRegion.Left,
                    RegionRight = selectRegion.Right,
                    CaptureCursor = true,
                    CaptureLayered = true,
                    CaptureType = 2,
                    Width = selectRegion.Width,
                    Height = selectRegion.Height,
                    LayerAspectRatio = (float)selectRegion.Width / (float)selectRegion.Height
                };
                Renderer.Layer.Add(Layer);
                Renderer.Layer.Render(0);
            }
            LayerFlag = true;
        }

        private void QuickWindowButton_Click(object sender, EventArgs e)
        {
            LayerFlag = false;
            RegionSelectForm windowSelect = new RegionSelectForm(1);
            if (windowSelect.ShowDialog(Global.Main) == DialogResult.OK)
            {
                // Strips the last extension from the process name. "game.exe" becomes "game" and
                // "my.app.exe" becomes "my.app". The > 0 test leaves names without a dot, or whose
                // only dot is the first character such as ".exe", unchanged.
                int winProcessTrim = windowSelect.WinProcess.LastIndexOf(".", StringComparison.Ordinal);
                if (winProcessTrim > 0)
                {
                    windowSelect.WinProcess = windowSelect.WinProcess.Substring(0, winProcessTrim);
                }

                // Returns keyboard focus to the main form after the window picker closes.
                Focus();
                LayerScreen Layer = new LayerScreen
                {
                    LayerName = "Quick Window Layer",
                    Visible = true,
                    Locked = false,
                    WindowName = windowSelect.WinName,
                    WindowProcessName = windowSelect.WinProcess,
                    WindowClientArea = true,
                    CaptureCursor = true,
                    CaptureLayered = false,
                    CaptureType = 3
                };
                Renderer.Layer.Add(Layer);
                Renderer.Layer.Render(0);
            }
            LayerFlag = true;
        }

        private void QuickTextButton_Click(object sender, EventArgs e)
        {
            LayerFlag = false;
            DialogBox dialog = new DialogBox("Quick Text", "", MessageBoxButtons.OKCancel, false, true);

            if (dialog.ShowDialog(Global.Main) == DialogResult.OK)
            {
                // The text layer starts white, unwrapped and in Segoe UI, holding whatever the
                // user typed in the dialog.
                LayerText Layer = new LayerText
                {
                    LayerName = "Quick Text Layer",
                    Visible = true,
                    Locked = false,
                    FontColor = Color.White.ToArgb(),
                    FontName = "Segoe UI",
                    Wrap = false,
                    Text = dialog.UserText,
                };

                Renderer.Layer.Add(Layer);
                Renderer.Layer.Render(0);
            }
            LayerFlag = true;
        }
        #endregion

        #region Canvas Events
        /// <summary>
        /// Mirrors the layer key handling for canvases, working on the edit selection through
        /// SelectedEditIndex and SelectEdit. Insert creates a canvas immediately, without any
        /// dialog.
        /// </summary>
        private void CanvasListBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.Up: //Move Up
                        Renderer.Scene.Sort.Up();
                        break;
                    case Keys.Down: //Move Down
                        Renderer.Scene.Sort.Down();
                        break;
                    case Keys.Home: //Move to Top
                        Renderer.Scene.Sort.Top();
                        break;
                    case Keys.End: //Move to Bottom
                        Renderer.Scene.Sort.Bottom();
                        break;
                }
                e.Handled = true;
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    DeleteSelectedCanvas();
                    break;
                case Keys.Insert:
                    Renderer.Scene.New();
                    break;
                case Keys.Up:
                    if (Renderer.Scene.SelectedEditIndex - 1 > -1)
                    {
                        Renderer.Scene.SelectEdit(Renderer.Scene.SelectedEditIndex - 1);
                    }
                    break;
                case Keys.Down:
                    if (Renderer.Scene.SelectedEditIndex + 1 < Renderer.Scene.Count)
                    {
                        Renderer.Scene.SelectEdit(Renderer.Scene.SelectedEditIndex + 1);
                    }
                    break;
                case Keys.Right:
                    break;
                default:
                    e.Handled = true;
                    return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// The item under the cursor is selected before the menu is shown. A right-click on a
        /// canvas therefore makes the menu act on that canvas, while a click on empty space keeps
        /// the previous selection.
        /// </summary>
        private void CanvasListBox_MouseUp(object sender, MouseEventArgs e)
        {
            Point loc = CanvasListBox.PointToClient(Control.MousePosition);
            int index = CanvasListBox.IndexFromPoint(loc);
            if (index != -1)
            {
                Renderer.Scene.SelectEdit(index);
            }

            if (e.Button == MouseButtons.Right)
            {
                CanvasMenuContext.Show(CanvasListBox.PointToScreen(e.Location));
                CanvasMenuContext.Hide();
                CanvasMenuContext.Show(CanvasListBox.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Renames the edit-selected canvas from the sender's text. Saving happens in
        /// CanvasNameChanged, which also redraws the list.
        /// </summary>
        private void CanvasListBox_ItemEdited(object sender, EventArgs e)
        {
            Renderer.Scene.Rename(sender.ToString());
        }

        private void CanvasNameChanged(object sender, EventArgs e)
        {
            CanvasListBox.Refresh();
            SaveSettings();
        }

        private void NewCanvasButton_Click(object sender, EventArgs e)
        {
            Renderer.Scene.New();
        }

        private void DelCanvasButton_Click(object sender, EventArgs e)
        {
            DeleteSelectedCanvas();
        }

        /// <summary>
        /// With no selected row the method returns before any caption or movement item is updated.
        /// The menu then keeps whatever states the previous opening left.
        /// </summary>
        private void CanvasMenuContext_Opening(object sender, CancelEventArgs e)
        {
            if (CanvasListBox.SelectedIndex == -1)
            {
                return;
            }

            Hotkey key = Renderer.Scene.Hotkey.Get();
            // The menu caption shows the current hotkey when a key is set. The modifier is
            // prefixed as "Mod + Key" only when present.
            if (key != null && !string.IsNullOrEmpty(key.Key))
            {
                // Example: ModKey "Ctrl" and Key "F1" give "Set &Hotkey (Current: Ctrl + F1)",
                // while Key "F1" alone gives "Current: F1". The & marks H as the menu mnemonic.
                String cHotkey = "";
                if (!string.IsNullOrEmpty(key.ModKey))
                {
                    cHotkey = cHotkey + key.ModKey + " + ";
                }
                cHotkey += key.Key;
                setCanvasHotkeyMenu.Text = string.Format("Set &Hotkey (Current: {0})", cHotkey);
            }
            else
            {
                setCanvasHotkeyMenu.Text = "Set &Hotkey";
            }

            // All four movement items are re-enabled first because an earlier opening may have
            // disabled them. The two position checks are independent, so a lone canvas, which is
            // both first and last, has all four disabled.
            moveCanvasToTopMenu.Enabled = true;
            moveCanvasUpMenu.Enabled = true;
            moveCanvasDownMenu.Enabled = true;
            moveCanvasToBottomMenu.Enabled = true;

            int selectedCanvasIndex = Renderer.Scene.SelectedEditIndex;

            if (selectedCanvasIndex == 0)
            {
                moveCanvasToTopMenu.Enabled = false;
                moveCanvasUpMenu.Enabled = false;
            }
            if (selectedCanvasIndex == Renderer.Scene.Count - 1)
            {
                moveCanvasDownMenu.Enabled = false;
                moveCanvasToBottomMenu.Enabled = false;
            }
        }

        private void newCanvasMenu_Click(object sender, EventArgs e)
        {
            Renderer.Scene.New();
        }

        private void renameCanvasMenu_Click(object sender, EventArgs e)
        {
            CanvasListBox.EditSelectedItem();
        }

        private void deleteCanvasMenu_Click(object sender, EventArgs e)
        {
            DeleteSelectedCanvas();
        }

        /// <summary>
        /// Duplicating saves right away, while the other canvas menu actions rely on
        /// CanvasMenuContext_Closed to save.
        /// </summary>
        private void duplicateCanvasMenu_Click(object sender, EventArgs e)
        {
            Renderer.Scene.Duplicate();
            SaveSettings();
        }

        private void CopyCanvasMenuItem_Click(object sender, EventArgs e)
        {
            Renderer.Scene.Copy();
        }

        private void CutCanvasMenuItem_Click(object sender, EventArgs e)
        {
            Renderer.Scene.Cut();
        }

        private void PasteCanvasMenuItem_Click(object sender, EventArgs e)
        {
            Renderer.Scene.Paste();
        }

        private void moveCanvasToTopMenu_Click(object sender, EventArgs e)
        {
            Renderer.Scene.Sort.Top();
        }

        private void moveCanvasUpMenu_Click(object sender, EventArgs e)
        {
            Renderer.Scene.Sort.Up();
        }

        private void moveCanvasDownMenu_Click(object sender, EventArgs e)
        {
            Renderer.Scene.Sort.Down();
        }

        private void moveCanvasToBottomMenu_Click(object sender, EventArgs e)
        {
            Renderer.Scene.Sort.Bottom();
        }

        private void setCanvasHotkeyMenu_Click(object sender, EventArgs e)
        {
            SetHotkey();
        }

        private void clearCanvasHotkeyMenu_Click(object sender, EventArgs e)
        {
            Renderer.Scene.Hotkey.Clear();
        }

        private void CanvasMenuContext_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Follows the same prompt rule as layer deletion, but reads and clears
        /// ShowDeleteCanvasDialogs. The prompt text reads the name of Renderer.Scene.SelectedEdit.
        /// </summary>
        private void DeleteSelectedCanvas()
        {
            DialogResult dr = DialogResult.Yes;
            if (Settings.Current.Main.ShowDeleteCanvasDialogs)
            {
                DialogBox dilog = new DialogBox("Delete Canvas?", "Are you sure you want to delete this Canvas: " + Renderer.Scene.SelectedEdit.CanvasName + "?", MessageBoxButtons.YesNo, true);
                dr = dilog.ShowDialog(Global.Main);
                if (dr == DialogResult.Ignore)
                {
                    Settings.Current.Main.ShowDeleteCanvasDialogs = false;
                    dr = DialogResult.Yes;
                }
            }

            if (dr == DialogResult.Yes)
            {
                Renderer.Scene.DeleteSelected();
            }
        }
        #endregion

        #region Layer Data Actions

        /// <summary>
        /// CheckedChanged also fires for the button being unchecked, so only the newly checked
        /// button changes the panels. The layer view drops the top panel's padding, while the
        /// stream-stats view restores 7 pixels.
        /// </summary>
        private void LayerRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!LayerRadioButton.Checked)
            {
                return;
            }

            LayerInfoPanel.Visible = true;
            sessionTextBox.Visible = false;
            statsTopPanel.Padding = new Padding(0);
        }

        private void StreamStatsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!StreamStatsRadioButton.Checked)
            {
                return;
            }

            LayerInfoPanel.Visible = false;
            sessionTextBox.Visible = true;
            statsTopPanel.Padding = new Padding(7);
        }

        /// <summary>
        /// With no selected layer the info panel is disabled and the view switches to stream stats,
        /// which hides the panel.
        /// </summary>
        private void LayerDataChanged(object sender, EventArgs e)
        {
            if (Renderer.Layer.SelectedIndex == -1 || Renderer.Layer.Selected == null)
            {
                LayerInfoPanel.Enabled = false;
                StreamStatsRadioButton.Checked = true;
                return;
            }

            LayerInfoPanel.Enabled = true;
            // The value handlers are detached while the boxes are filled. Otherwise each
            // assignment would run LayerInfoPanelChanged, write the values back and trigger this
            // method again.
            XBox.ValueChanged -= LayerInfoPanelChanged;
            YBox.ValueChanged -= LayerInfoPanelChanged;
            WBox.ValueChanged -= LayerInfoPanelChanged;
            HBox.ValueChanged -= LayerInfoPanelChanged;
            AlphaSlider.ValueChanged -= LayerInfoPanelChanged;

            BaseLayer baseLayer = Renderer.Layer.Selected;
            // Each layer value must lie within its box's Minimum and Maximum, because
            // NumericUpDown.Value throws for out-of-range values.
            XBox.Value = baseLayer.X;
            YBox.Value = baseLayer.Y;
            WBox.Value = baseLayer.Width;
            HBox.Value = baseLayer.Height;
            // Alpha is stored as 0..1 and shown as a whole percentage. For example, 0.456 rounds
            // to 46, and the label reads "46%".
            AlphaSlider.Value = (int)Math.Round(baseLayer.Alpha * 100);
            AlphaSliderValueLabel.Text = AlphaSlider.Value + "%";
            LayerInfoPanelLabel.Text = baseLayer.Locked ? "Layer (Locked)" : "Layer";

            XBox.ValueChanged += LayerInfoPanelChanged;
            YBox.ValueChanged += LayerInfoPanelChanged;
            WBox.ValueChanged += LayerInfoPanelChanged;
            HBox.ValueChanged += LayerInfoPanelChanged;
            AlphaSlider.ValueChanged += LayerInfoPanelChanged;

            LayerListBox.Refresh();
        }

        /// <summary>
        /// Writes the panel's values into the selected layer unless it is locked. LayerDataChanged
        /// is triggered in both cases, so for a locked layer the boxes are reset to the stored
        /// values.
        /// </summary>
        private void LayerInfoPanelChanged(object sender, EventArgs e)
        {
            if (Renderer.Layer.SelectedIndex == -1)
            {
                return;
            }

            if (Renderer.Layer.Selected == null)
            {
                return;
            }

            if (!Renderer.Layer.Base.Locked)
            {
                int newBaseLayerX = (int)XBox.Value;
                int newBaseLayerY = (int)YBox.Value;
                int newBaseLayerW = (int)WBox.Value;
                int newBaseLayerH = (int)HBox.Value;
                // The aspect ratio is taken from the width and height boxes as floats. For
                // example, 1920 by 1080 gives about 1.778, and a slider value of 75 becomes alpha
                // 0.75.
                float newBaseLayerAspect = (float)WBox.Value / (float)HBox.Value;
                float newBaseLayerAlpha = AlphaSlider.Value / 100f;

                Renderer.Layer.Base.Location.X = newBaseLayerX;
                Renderer.Layer.Base.Location.Y = newBaseLayerY;
                Renderer.Layer.Base.Size.Width = newBaseLayerW;
                Renderer.Layer.Base.Size.Height = newBaseLayerH;
                Renderer.Layer.Base.Size.AspectRatio = newBaseLayerAspect;
                Renderer.Layer.Base.Alpha = newBaseLayerAlpha;
                AlphaSliderValueLabel.Text = AlphaSlider.Value + "%";
            }

            Trigger.Event(LayerDataChanged);
        }
        #endregion

        #region Options
        private void OptionsButton_Click(object sender, EventArgs e)
        {
            OpenOptions(ConfigForm.StartPanel.Session);
        }

        /// <summary>
        /// Hotkey events and audio level updates are suspended while the settings dialog is open.
        /// The video input, encode profile and adapter are captured before it opens so they can be
        /// compared once it closes.
        /// </summary>
        private void OpenOptions(ConfigForm.StartPanel startPanel)
        {
            _audioLevelsUpdate = false;
            InputListener.HotkeyDownEvent -= HotKeyDown;
            InputListener.HotkeyUpEvent -= HotKeyUp;
            string inputBeforeOpening = Settings.Current.Capture.VideoInput;

            if (Settings.Current.Capture.PushToTalk)
            {
                PTTdelaytimer.Enabled = true;
                PTTdelaytimer.Interval = 1;
            }

            EncodeProfile encodeProfile = Settings.GetEncodeProfile();
            string beforeAdapter = Settings.Current.Capture.VideoAdapter;

            ConfigForm config = new ConfigForm(startPanel, false);
            config.ShowDialog(Global.Main);

            EncodeProfile encodeProfile2 = Settings.GetEncodeProfile();
            string afterAdapter = Settings.Current.Capture.VideoAdapter;
            // A restart is needed when the output width, height, framerate or video adapter
            // changed. Example: moving from 1280x720 at 30 to 1920x1080 at 30 sets restartNow.
            bool restartNow = encodeProfile.Width != encodeProfile2.Width || encodeProfile.Height != encodeProfile2.Height || encodeProfile.Framerate != encodeProfile2.Framerate || beforeAdapter != afterAdapter;

            // With no busy session, FFsource input restarts the renderer only if restartNow is set
            // or the input was switched to FFsource. Any other input stops the renderer and
            // empties both lists.
            if (_session == null || !_session.IsBusy)
            {
                string input = Settings.Current.Capture.VideoInput;
                if (input == "FFsource")
                {
                    if (restartNow || inputBeforeOpening != Settings.Current.Capture.VideoInput)
                    {
                        StopRenderer();
                        StartRenderer();
                    }
                }
                else
                {
                    StopRenderer();
                    CanvasListBox.Items.Clear();
                    LayerListBox.Items.Clear();
                }
            }
            else if (_session != null && _session.IsBusy)
            {
                // While a session is busy the renderer is not touched. The needed action is
                // recorded in _restartRendererLater: a restart if FFsource is still the input,
                // otherwise the no-FFsource case.
                _restartRendererLater = Settings.Current.Capture.VideoInput == "FFsource" ? RendererRestartEnum.Restart : RendererRestartEnum.NoFFsource;
            }

            // All keys are unregistered before the listener is rebuilt, so hotkeys changed in the
            // dialog are registered fresh rather than alongside the old ones.
            InputListener.UnregisterAllKeys();
            InitializeInputListener();
            _audioLevelsUpdate = true;

            // Audio capture, the level timer and the volume controls are set up again after the
            // dialog, picking up any device or volume settings it changed.
            SetupAudioLevelCapture();
            AudioLevelsTimer();
            InitializeVolumeControls();

            if (Settings.Current.Capture.PushToTalk)
            {
                PTTdelaytimer.Interval = 1;
                PTTdelaytimer.Enabled = true;
            }
            SetWindowState();
        }
        #endregion

        #region Timers
        /// <summary>
        /// Each tick of the interface timer refreshes the viewer count.
        /// </summary>
        private void IntefaceUpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            UpdateViewerCount();
        }
        #endregion
    }
}
