/*
 * Shows a settings list of hotkeys and a list of scene hotkeys in one grid, and lets the user
 * rebind or clear the main or alternate key of any row. Clicking a cell records its row and
 * column. Binding waits for a key press, writes it to the matching Hotkey object and then rebuilds
 * the whole grid with Populate. Clearing blanks both the cell and the object directly. Grid rows
 * 0-5 map to the settings list and every later row maps to the scene list at row minus 6, so both
 * lists must stay in grid order.
 */
namespace FFsplit.Controls.Config
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Core;
    using Forms;

    public class HotkeyConfig : UserControl
    {
        private readonly SettingClass _settings;
        private readonly System.Collections.Generic.List<Hotkey> _canvasHotKeyList = Core.Renderer.Scene.Hotkey.All();
        /// <summary>
        /// The constructor replaces this default with the settings' own list, so rebinding changes
        /// the Hotkey objects held by the passed settings.
        /// </summary>
        private readonly System.Collections.Generic.List<Hotkey> _hotKeyList = Settings.DefaultHotkeyList();
        /// <summary>
        /// Both start at 0, so column 0 (Function) is selected until a click; SetKey and Clear
        /// ignore that column and do nothing.
        /// </summary>
        private int _selectedColumn;
        private int _selectedRow;
        private IContainer components;
        private Panel hotkeyTopPanel;
        private Panel hotkeyBotPanel;
        private Label HotkeyStatusBox;
        private Button BindButton;
        private Button ClearHotkeyButton;
        private LightLabel label35;
        private DataGridView HotKeyGrid;
        private DataGridViewTextBoxColumn FunctionColumn;
        private DataGridViewTextBoxColumn HotkeyColumn;
        private DataGridViewTextBoxColumn AltHotkeyColumn;
        private DataGridViewTextBoxColumn DescriptionColumn;

        public HotkeyConfig(SettingClass settingsClass, ConfigForm configform)
        {
            InitializeComponent();
            _settings = settingsClass;

            // Started here so the listener is running by the time a bind awaits GrabKey; it is not
            // started again if already enabled.
            if (!InputListener.Enabled)
            {
                InputListener.Start();
            }

            _hotKeyList = settingsClass.HotKeyList;
        }

        /// <summary>
        /// Clears and refills every row from both lists, so it can be called again after any edit
        /// without leaving duplicates.
        /// </summary>
        internal void Populate()
        {
            HotKeyGrid.Rows.Clear();

            foreach (var t in _hotKeyList)
            {
                HotKeyGrid.Rows.Add();
                // Each settings row is written at t.Id rather than at the index Add returned, so
                // Ids must run 0, 1, 2… in list order to land on the row just added.
                HotKeyGrid.Rows[t.Id].Cells[0].Value = t.Name;
                var altKey = string.Empty;
                var key = string.Empty;

                // A key shows as "Ctrl + F1" when ModKey is "Ctrl" and Key is "F1", as "F1" with
                // no modifier, and as an empty cell when both are empty.
                if (!string.IsNullOrEmpty(t.ModKey))
                {
                    key = t.ModKey + " + ";
                }

                key += t.Key;

                if (!string.IsNullOrEmpty(t.AltModKey))
                {
                    altKey = t.AltModKey + " + ";
                }

                altKey += t.AltKey;

                HotKeyGrid.Rows[t.Id].Cells[1].Value = key;
                HotKeyGrid.Rows[t.Id].Cells[2].Value = altKey;
                HotKeyGrid.Rows[t.Id].Cells[3].Value = t.Description;
            }

            // If canvases to hotkey list
            if (_canvasHotKeyList != null && _canvasHotKeyList.Any())
            {
                foreach (var t in _canvasHotKeyList)
                {
                    // Scene hotkey rows follow the six fixed rows in list order, which is the
                    // order SetKey and Clear read them back in (row 6 is list index 0).
                    var index = HotKeyGrid.Rows.Add();
                    HotKeyGrid.Rows[index].Cells[0].Value = t.Name;
                    var altKey = string.Empty;
                    var key = string.Empty;

                    if (!string.IsNullOrEmpty(t.ModKey))
                    {
                        key = t.ModKey + " + ";
                    }

                    key += t.Key;

                    if (!string.IsNullOrEmpty(t.AltModKey))
                    {
                        altKey = t.AltModKey + " + ";
                    }

                    altKey += t.AltKey;

                    HotKeyGrid.Rows[index].Cells[1].Value = key;
                    HotKeyGrid.Rows[index].Cells[2].Value = altKey;
                    HotKeyGrid.Rows[index].Cells[3].Value =
                        $"Switch to {t.Name}";
                }
            }

            // Applied after filling so every row, the scene rows included, uses black text.
            HotKeyGrid.DefaultCellStyle.ForeColor = Color.Black;
        }

        private async void SetKey()
        {
            // A header click leaves row -1, and a click on the Function or Description column
            // leaves column 0 or 3; both cases end the bind here.
            if (_selectedRow < 0 || (_selectedColumn != 1 && _selectedColumn != 2))
                return;

            HotkeyStatusBox.Text = "Press Any Key ...";
            // The row and column are captured before the await, so the cell selected when binding
            // started is the one that gets rebound.
            var row = _selectedRow;
            var column = _selectedColumn;
            var hotkey = await InputListener.GrabKey();

            // If no key comes back, nothing is changed and the grid is not rebuilt.
            if (hotkey == null || string.IsNullOrEmpty(hotkey.Key))
                return;

            // Row 6 and up maps to the scene list, e.g. row 8 updates _canvasHotKeyList[2].
            if (row < 6)
            {
                if (column == 1)
                {
                    _hotKeyList[row].Key = hotkey.Key;
                    _hotKeyList[row].ModKey = hotkey.ModKey;
                }
                else
                {
                    _hotKeyList[row].AltKey = hotkey.Key;
                    _hotKeyList[row].AltModKey = hotkey.ModKey;
                }
            }
            else
            {
                var index = row - 6;

                if (column == 1)
                {
                    _canvasHotKeyList[index].Key = hotkey.Key;
                    _canvasHotKeyList[index].ModKey = hotkey.ModKey;
                }
                else
                {
                    _canvasHotKeyList[index].AltKey = hotkey.Key;
                    _canvasHotKeyList[index].AltModKey = hotkey.ModKey;
                }
            }

            // Rebuilds the grid so the new "Mod + Key" text shows in the changed cell.
            Populate();
        }

        private void ClearHotkeyButton_Click(object sender, EventArgs e)
        {
            if ((_selectedColumn != 1 && _selectedColumn != 2) || _selectedRow < 0)
                return;

            // Both the cell and the object are blanked here, so the grid is updated without
            // calling Populate.
            HotKeyGrid.Rows[_selectedRow].Cells[_selectedColumn].Value = "";

            // Uses the same mapping as SetKey: rows 0-5 go to the settings list and later rows go
            // to the scene list at row minus 6.
            if (_selectedRow < 6)
            {
                if (_selectedColumn == 1)
                {
                    _hotKeyList[_selectedRow].Key = "";
                    _hotKeyList[_selectedRow].ModKey = "";
                }
                else
                {
                    _hotKeyList[_selectedRow].AltKey = "";
                    _hotKeyList[_selectedRow].AltModKey = "";
                }
            }
            else
            {
                var index = _selectedRow - 6;

                if (_selectedColumn == 1)
                {
                    _canvasHotKeyList[index].Key = "";
                    _canvasHotKeyList[index].ModKey = "";
                }
                else
                {
                    _canvasHotKeyList[index].AltKey = "";
                    _canvasHotKeyList[index].AltModKey = "";
                }
            }
        }

        /// <summary>
        /// Only columns 1 and 2 of data rows stay highlighted, but CellClick still records any cell
        /// that was clicked.
        /// </summary>
        private void HotKeyGrid_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            // Prevent cells from being selected other than the hotkey
            if ((e.Cell.ColumnIndex != 1 && e.Cell.ColumnIndex != 2) || e.Cell.RowIndex == -1)
            {
                e.Cell.Selected = false;
            }
        }

        private void HotKeyGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            _selectedRow = e.RowIndex;
            _selectedColumn = e.ColumnIndex;
        }

        /// <summary>
        /// A double click on a hotkey cell binds it at once, with the same checks as the Bind
        /// button.
        /// </summary>
        private void HotKeyGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            _selectedRow = e.RowIndex;
            _selectedColumn = e.ColumnIndex;

            SetKey();
        }

        private void BindButton_Click(object sender, EventArgs e)
        {
            SetKey();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is ReadOnly and in EditProgrammatically mode, so cell text changes only through
        /// Populate and Clear, never by typing. MultiSelect is off, so at most one cell is selected
        /// at a time.
        /// </summary>
        private void InitializeComponent()
        {
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.hotkeyTopPanel = new System.Windows.Forms.Panel();
            this.hotkeyBotPanel = new System.Windows.Forms.Panel();
            this.HotkeyStatusBox = new System.Windows.Forms.Label();
            this.BindButton = new System.Windows.Forms.Button();
            this.label35 = new FFsplit.Core.LightLabel();
            this.HotKeyGrid = new System.Windows.Forms.DataGridView();
            this.FunctionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HotkeyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AltHotkeyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DescriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClearHotkeyButton = new System.Windows.Forms.Button();
            this.hotkeyBotPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HotKeyGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // hotkeyTopPanel
            // 
            this.hotkeyTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.hotkeyTopPanel.Location = new System.Drawing.Point(0, 0);
            this.hotkeyTopPanel.Margin = new System.Windows.Forms.Padding(0);
            this.hotkeyTopPanel.Name = "hotkeyTopPanel";
            this.hotkeyTopPanel.Size = new System.Drawing.Size(588, 29);
            this.hotkeyTopPanel.TabIndex = 1;
            // 
            // hotkeyBotPanel
            // 
            this.hotkeyBotPanel.Controls.Add(this.HotkeyStatusBox);
            this.hotkeyBotPanel.Controls.Add(this.BindButton);
            this.hotkeyBotPanel.Controls.Add(this.label35);
            this.hotkeyBotPanel.Controls.Add(this.HotKeyGrid);
            this.hotkeyBotPanel.Controls.Add(this.ClearHotkeyButton);
            this.hotkeyBotPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hotkeyBotPanel.Location = new System.Drawing.Point(0, 29);
            this.hotkeyBotPanel.Margin = new System.Windows.Forms.Padding(0);
            this.hotkeyBotPanel.Name = "hotkeyBotPanel";
            this.hotkeyBotPanel.Size = new System.Drawing.Size(588, 366);
            this.hotkeyBotPanel.TabIndex = 62;
            // 
            // HotkeyStatusBox
            // 
            this.HotkeyStatusBox.AutoSize = true;
            this.HotkeyStatusBox.Location = new System.Drawing.Point(8, 39);
            this.HotkeyStatusBox.Name = "HotkeyStatusBox";
            this.HotkeyStatusBox.Size = new System.Drawing.Size(269, 13);
            this.HotkeyStatusBox.TabIndex = 40;
            this.HotkeyStatusBox.Text = "Select a hotkey and press Bind Hotkey (or double click)";
            // 
            // BindButton
            // 
            this.BindButton.FlatAppearance.BorderSize = 0;
            this.BindButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.BindButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.BindButton.Location = new System.Drawing.Point(326, 35);
            this.BindButton.Name = "BindButton";
            this.BindButton.Size = new System.Drawing.Size(115, 23);
            this.BindButton.TabIndex = 11;
            this.BindButton.Text = "Bind Hotkey";
            this.BindButton.Click += new System.EventHandler(this.BindButton_Click);
            // 
            // label35
            // 
            this.label35.Dock = System.Windows.Forms.DockStyle.Top;
            this.label35.Location = new System.Drawing.Point(0, 0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(588, 23);
            this.label35.TabIndex = 56;
            this.label35.Text = "Hotkeys";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // HotKeyGrid
            // 
            this.HotKeyGrid.AllowUserToAddRows = false;
            this.HotKeyGrid.AllowUserToDeleteRows = false;
            this.HotKeyGrid.AllowUserToResizeColumns = false;
            this.HotKeyGrid.AllowUserToResizeRows = false;
            this.HotKeyGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.HotKeyGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.HotKeyGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.HotKeyGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.HotKeyGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.HotKeyGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.HotKeyGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FunctionColumn,
            this.HotkeyColumn,
            this.AltHotkeyColumn,
            this.DescriptionColumn});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.HotKeyGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.HotKeyGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.HotKeyGrid.EnableHeadersVisualStyles = false;
            this.HotKeyGrid.Location = new System.Drawing.Point(11, 70);
            this.HotKeyGrid.MultiSelect = false;
            this.HotKeyGrid.Name = "HotKeyGrid";
            this.HotKeyGrid.ReadOnly = true;
            this.HotKeyGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.HotKeyGrid.RowHeadersVisible = false;
            this.HotKeyGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.HotKeyGrid.Size = new System.Drawing.Size(567, 286);
            this.HotKeyGrid.TabIndex = 39;
            this.HotKeyGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.HotKeyGrid_CellClick);
            this.HotKeyGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.HotKeyGrid_CellDoubleClick);
            this.HotKeyGrid.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.HotKeyGrid_CellStateChanged);
            // 
            // FunctionColumn
            // 
            this.FunctionColumn.HeaderText = "Function";
            this.FunctionColumn.Name = "FunctionColumn";
            this.FunctionColumn.ReadOnly = true;
            this.FunctionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.FunctionColumn.Width = 53;
            // 
            // HotkeyColumn
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.HotkeyColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.HotkeyColumn.HeaderText = "Hotkey";
            this.HotkeyColumn.Name = "HotkeyColumn";
            this.HotkeyColumn.ReadOnly = true;
            this.HotkeyColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.HotkeyColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.HotkeyColumn.Width = 46;
            // 
            // AltHotkeyColumn
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.AltHotkeyColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.AltHotkeyColumn.HeaderText = "Alternate";
            this.AltHotkeyColumn.Name = "AltHotkeyColumn";
            this.AltHotkeyColumn.ReadOnly = true;
            this.AltHotkeyColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AltHotkeyColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AltHotkeyColumn.Width = 54;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DescriptionColumn.HeaderText = "Description";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.ReadOnly = true;
            this.DescriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ClearHotkeyButton
            // 
            this.ClearHotkeyButton.FlatAppearance.BorderSize = 0;
            this.ClearHotkeyButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.ClearHotkeyButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.ClearHotkeyButton.Location = new System.Drawing.Point(463, 35);
            this.ClearHotkeyButton.Name = "ClearHotkeyButton";
            this.ClearHotkeyButton.Size = new System.Drawing.Size(115, 23);
            this.ClearHotkeyButton.TabIndex = 12;
            this.ClearHotkeyButton.Text = "Clear";
            this.ClearHotkeyButton.Click += new System.EventHandler(this.ClearHotkeyButton_Click);
            // 
            // HotkeyConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.hotkeyBotPanel);
            this.Controls.Add(this.hotkeyTopPanel);
            this.Name = "HotkeyConfig";
            this.Size = new System.Drawing.Size(588, 395);
            this.hotkeyBotPanel.ResumeLayout(false);
            this.hotkeyBotPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HotKeyGrid)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
