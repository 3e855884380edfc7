/*
 * Lets the user bind open windows to a canvas of the current presentation, turn the switcher on or
 * off and set its check interval. Each choice is written straight into Settings.Current.Main or
 * into the selected canvas's WindowList. On load, SceneSwitcher rebuilds its window list, both
 * list boxes are filled and the first canvas is selected, which in turn checks the windows bound
 * to it. The _user flag keeps checks made by code apart from user clicks.
 */
using FFsplit.Core;
using static FFsplit.Core.Renderer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace FFsplit.Forms
{
	public partial class SceneSwitcherForm : Form
	{
		/// <summary>
		/// Last valid canvas selection, restored when the list box reports no selection.
		/// </summary>
		int _oldindex;
		/// <summary>
		/// False while the form sets checkmarks itself, so WindowCheckedListBox_ItemCheck ignores
		/// them instead of treating them as user edits.
		/// </summary>
		bool _user = true;

		public SceneSwitcherForm()
		{
			InitializeComponent();
			Style.ApplyDpiCorrection(this);
			Style.ApplyColorScheme(this);
		}

		private void SceneSwitcherForm_Load(object sender, EventArgs e)
		{
			SceneSwitcher.GenerateWindowList();
			RefreshWindow();
			RefreshCanvas();
			SetSwitcherButton();
			// Setting the index raises CanvasListBox_SelectedIndexChanged, which checks the
			// windows already bound to the first canvas.
			CanvasListBox.SelectedIndex = 0;
			int pref = Settings.Current.Main.SwitcherUpdateInterval;
			// A stored interval of 0 is shown as 50 ms, and any other value is shown as stored.
			// The ValueChanged handler then writes the shown value back to the settings.
			UpdateIntervalCounter.Value = pref == 0 ? 50 : pref;
		}

		private void RefreshCanvas()
		{
			CanvasListBox.Items.Clear();
			CanvasListBox.Items.AddRange(Renderer.GetSceneNames);
		}

		private void RefreshWindow()
		{
			WindowCheckedListBox.Items.Clear();
			WindowCheckedListBox.Items.AddRange(SceneSwitcher.WindowNames());
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void SetSwitcherButton()
		{
			bool forkeep = true;
			bool loc = Settings.Current.Main.SwitcherEnabled;
			if (!loc)
				EnabledButton.Text = "Switcher: Disabled";
			else if (loc == forkeep)
				EnabledButton.Text = "Switcher: Enabled";
		}

		private void EnabledButton_Click(object sender, EventArgs e)
		{
			Settings.Current.Main.SwitcherEnabled = !Settings.Current.Main.SwitcherEnabled;
			SetSwitcherButton();
		}



		private void WindowCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (!_user) return;

			// Only the item under the mouse is tested here. A click on empty space below the
			// items, or an index past SceneSwitcher.WindowList, undoes the check. The edit itself
			// uses e.Index.
			int index = WindowCheckedListBox.IndexFromPoint(WindowCheckedListBox.PointToClient(Cursor.Position));
			if (index >= SceneSwitcher.WindowList.Count || index == -1)
			{
				e.NewValue = e.CurrentValue;
				return;
			}


			int cindex = CanvasListBox.SelectedIndex;
			if (e.NewValue == CheckState.Checked)
			{
				// A window whose process name already appears in SceneSwitcher.WatchList is
				// refused with a warning, and its check is undone.
				if (SceneSwitcher.WatchList.Any(watch => watch.Process.ProcessName == SceneSwitcher.WindowList[e.Index].ProcessName))
				{
					e.NewValue = e.CurrentValue;
					var tmpform = new DialogBox("Warning!", "This window has already been bound to a canvas.",
						MessageBoxButtons.OK, false);
					tmpform.ShowDialog(Global.Main);
					return;
				}
				// A canvas with no bindings may have a null WindowList, so it is created on first
				// use.
				if (Renderer.Presentation.CanvasList[cindex].WindowList == null)
					Renderer.Presentation.CanvasList[cindex].WindowList = new List<Window>();
				Renderer.Presentation.CanvasList[cindex].WindowList.Add(SceneSwitcher.WindowList[e.Index]);
			}
			else
			{
				Window win = SceneSwitcher.WindowList[e.Index];
				// Walks backward so that RemoveAt does not shift entries not yet visited. Every
				// entry with the same process name is removed, not just the first.
				for (var i = Renderer.Presentation.CanvasList[cindex].WindowList.Count - 1; i >= 0; i--)
				{
					if (Renderer.Presentation.CanvasList[cindex].WindowList[i].ProcessName == win.ProcessName)
					{
						Renderer.Presentation.CanvasList[cindex].WindowList.RemoveAt(i);
					}
				}
			}
		}

		private void CanvasListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Setting SelectedIndex here raises this handler again with the restored index, which
			// then takes the else branch.
			if (CanvasListBox.SelectedIndex == -1)
				CanvasListBox.SelectedIndex = _oldindex;
			else
				_oldindex = CanvasListBox.SelectedIndex;

			RefreshWindow();
			// RefreshWindow has cleared all checks, and the loop re-checks each listed window
			// whose process name matches a binding of this canvas. For example, two windows of one
			// bound process are both checked.
			_user = false;

			foreach (Window win in Renderer.Presentation.CanvasList[CanvasListBox.SelectedIndex].WindowList)
			{
				for (var i = 0; i < SceneSwitcher.WindowList.Count; i++)
				{
					if (win.ProcessName == SceneSwitcher.WindowList[i].ProcessName)
					{
						WindowCheckedListBox.SetItemCheckState(i, CheckState.Checked);
					}
				}
			}
			_user = true;
		}

		private void numericUpDown1_ValueChanged(object sender, EventArgs e)
		{
			Settings.Current.Main.SwitcherUpdateInterval = (int)UpdateIntervalCounter.Value;
		}
	}
}
