using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FFsplit.Controls;
using FFsplit.Controls.Layer;
using FFsplit.Core;
using FFsplit.Forms;
using Xunit;
using static FFsplit.Core.Renderer;
using static FFsplit.Tests.MainFormTests;

namespace FFsplit.Tests
{
    public class LayersTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ffsplit-layers-tests")).FullName;
        private MainForm _form;

        // A closed main window stays subscribed to the renderer's static events.
        private static void Unsubscribe()
        {
            foreach (var field in typeof(Renderer).GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(EventHandler)))
                field.SetValue(null, null);
        }

        private MainForm Open(params BaseLayer[] layers)
        {
            Unsubscribe();
            var presentation = Settings.DefaultPresentation();
            presentation.CanvasList[0].LayerList.AddRange(layers);
            SaveQuietSettings(presentation);
            _form = new MainForm();
            _form.Show();
            Application.DoEvents();
            return _form;
        }

        public void Dispose()
        {
            _form.Close();
            Application.DoEvents();
            Unsubscribe();
        }

        private static void Call(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, Private).Invoke(owner, args);
        }

        private static void On(object owner, string handler)
        {
            Call(owner, handler, null, EventArgs.Empty);
        }

        // Answers the next modal window (dialog box, picker, file dialog) once it is open.
        private static void Answer(Action<Form> answer)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50, Enabled = true };
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).Take(1).ToList().ForEach(f => { timer.Dispose(); answer(f); });
        }

        private static void ChooseFile(Form dialog, string path)
        {
            var owner = Field<CommonDialog>(dialog, "owner");
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(owner)).Text = path;
            ((Button)typeof(FileDialog).GetField("openSaveButton", Private).GetValue(owner)).PerformClick();
        }

        // X and width of a layer in the stand-in renderer; width 0 when there is none.
        private static int[] XW(int index)
        {
            int x, y, width, height;
            FFsource.GetLayerOptions(index, out x, out y, out width, out height);
            return new[] { x, width };
        }

        private static int NativeCount()
        {
            var n = 0;
            while (XW(n)[1] > 0) n++;
            return n;
        }

        // The layer dialog as the New button, or the Edit button on the given layer, opens it.
        private LayerControl Dialog(string type = null, int edit = -1)
        {
            if (edit >= 0) Layer.Select(edit);
            Call(_form, edit >= 0 ? "EditLayer" : "NewLayer");
            var dialog = Field<LayerControl>(_form, "_layerControl");
            if (type != null) Field<ComboBox>(dialog, "layerTypeComboBox").SelectedItem = type;
            return dialog;
        }

        private static void Cancel(LayerControl dialog)
        {
            Field<Button>(dialog, "cancelButton").PerformClick();
        }

        private static LayerText Text(string text)
        {
            return new LayerText { LayerName = text, Text = text };
        }

        [Fact]
        public void NewLayerIsAddedOnceOnApplyAndNotOnCancel()
        {
            Open(Text("Base"));
            var dialog = Dialog();
            Field<ComboBox>(Field<LayerScreenControl>(dialog, "layerScreen"), "monitorComboBox").SelectedIndex = 0;
            Assert.Equal(2, NativeCount());
            // Another type drops the monitor preview; panels without a source offer no Add.
            foreach (var type in new[] { "Image", "Video Capture Device", "Text" })
            {
                Field<ComboBox>(dialog, "layerTypeComboBox").SelectedItem = type;
                Assert.False(dialog.AddLayerButton.Enabled);
            }
            foreach (var typed in new[] { "Hi", "Hi there", "Hello" }) Field<LayerTextControl>(dialog, "layerText").UserText = typed;
            dialog.AddLayerButton.PerformClick();
            Assert.Equal("Text Layer: \"Hello\"", Field<ListBoxExtended>(_form, "LayerListBox").Items[0].ToString());
            Assert.Equal(new[] { 24, 48 }, new[] { XW(0)[1], XW(1)[1] });
            Assert.Equal(2, Layer.Count);

            dialog = Dialog("Text");
            Field<LayerTextControl>(dialog, "layerText").UserText = "Bye";
            Cancel(dialog);
            Assert.Equal(2, NativeCount());
        }

        [Fact]
        public void EditShowsTheLayerChangesAtOnceAndCancelRestores()
        {
            File.WriteAllText(Path.Combine(Dir, "a.png"), "");
            var requests = 0;
            var url = "http://127.0.0.1:" + new Random().Next(20000, 40000) + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            ThreadPool.QueueUserWorkItem(state =>
            {
                try { while (true) { listener.GetContext().Response.Close(new byte[] { 1 }, false); Interlocked.Increment(ref requests); } }
                catch (Exception) { }
            });
            if (Directory.Exists(Settings.TempLocation)) Directory.Delete(Settings.TempLocation, true);
            Open(Text("Hello"), new LayerTextNowPlaying { LayerName = "Song", MediaPlayer = 3, ScrollSpeedY = 2 },
                new LayerImage { LayerName = "Image", FileLocation = Path.Combine(Dir, "a.png"), ImageType = 1 },
                new LayerImage { LayerName = "Remote", FileLocation = url, ImageType = 2, ReloadInterval = 1000 });
            var dialog = Dialog(edit: 0);
            Assert.Equal("Hello", Field<LayerTextControl>(dialog, "layerText").UserText);
            Field<LayerTextControl>(dialog, "layerText").UserText = "Hello world";
            FFsource.LayerResetSize(0);
            Assert.Equal(132, XW(0)[1]);
            // Scrolling offers back and forth; a vertical direction is saved on the Y axis.
            var text = Field<LayerTextControl>(dialog, "layerText");
            text.ScrollEnabled = true;
            Assert.True(Field<CheckBox>(text, "backAndForthCheckBox").Enabled);
            text.ScrollDirection = true;
            dialog.UpdateLayer();
            Assert.Equal(1, ((LayerText)MainForm.AddLayer).ScrollSpeedY);
            Cancel(dialog);
            FFsource.LayerResetSize(0);
            Assert.Equal(60, XW(0)[1]);

            dialog = Dialog(edit: 1);
            Assert.True(Field<LayerTextNowPlayingControl>(dialog, "layerTextNP").ScrollDirection);
            Assert.True(Field<CheckBox>(Field<LayerTextNowPlayingControl>(dialog, "layerTextNP"), "backAndForthCheckBox").Enabled);
            dialog.UpdateLayer();
            Assert.Equal(2, ((LayerTextNowPlaying)MainForm.AddLayer).ScrollSpeedY);
            Cancel(dialog);

            // A missing file fails the edit but leaves the layer.
            dialog = Dialog(edit: 2);
            foreach (var file in new[] { "missing.png", "a.png" })
            {
                Field<LayerImageControl>(dialog, "layerImage").FileLocation = Path.Combine(Dir, file);
                Assert.Equal(file == "a.png" ? 1 : -3, dialog.UpdateLayer());
            }
            Cancel(dialog);
            Assert.Equal(4, NativeCount());

            // The remote image was fetched; its edit shows the URL and reloads every second.
            dialog = Dialog(edit: 3);
            Assert.Equal(url, Field<LayerImageControl>(dialog, "layerImage").FileLocation);
            var before = requests;
            Thread.Sleep(1500);
            Assert.InRange(requests - before, 0, 4);
            Assert.NotEmpty(Directory.GetFiles(Settings.TempLocation));
            Cancel(dialog);
            RemoteFileFetcher.Remove(url);
            Thread.Sleep(1500);
            listener.Stop();
        }

        [Fact]
        public void ScreenRegionLeftOfThePrimaryKeepsItsSize()
        {
            Open();
            var dialog = Dialog();
            var screen = Field<LayerScreenControl>(dialog, "layerScreen");
            // A region on a monitor left of the primary ends at 0.
            Answer(f => { ((RegionSelectForm)f).Selection = new Rectangle(-300, 20, 300, 200); f.DialogResult = DialogResult.OK; });
            On(screen, "regionButton_Click");
            Assert.Equal("300", Field<TextBox>(screen, "widthTextBox").Text);
            Assert.True(dialog.AddLayerButton.Enabled);
        }

        [Fact]
        public void TypedTextEditedAfterItsAddIsSavedOnApply()
        {
            Open();
            var dialog = Dialog("Text");
            Field<LayerTextControl>(dialog, "layerText").UserText = "Hello";
            dialog.AddLayerButton.PerformClick();
            dialog = Dialog(edit: 0);
            // Under Mono a click reaches the text box only while the dialog holds the focus.
            Assert.True(dialog.ContainsFocus);
            Field<LayerTextControl>(dialog, "layerText").UserText = "Hello EDITED";
            dialog.AddLayerButton.PerformClick();
            Assert.Contains("Text=\"Hello EDITED\"", File.ReadAllText(Settings.WorkLocation + "settings.xml"));
        }

        [Fact]
        public void QuickAndDroppedLayersGetTheRenderersSize()
        {
            var files = new[] { Path.Combine(Dir, "a.png"), Path.Combine(Dir, "a.txt") };
            foreach (var file in files) File.WriteAllText(file, "");
            var form = Open();
            Answer(f => { ((DialogBox)f).UserText = "Hi"; f.AcceptButton.PerformClick(); });
            On(form, "QuickTextButton_Click");
            Answer(f => { ((RegionSelectForm)f).Selection = new Rectangle(10, 20, 300, 200); f.DialogResult = DialogResult.OK; });
            On(form, "QuickRegionButton_Click");
            Assert.Equal(new[] { 300, 24 }, Layer.LayerList.Select(layer => layer.Width));

            DragEventArgs Drop(string format, object data) => new DragEventArgs(new DataObject(format, data), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            Call(form, "MainForm_DragDrop", form, Drop(DataFormats.Text, "Dropped"));
            // Several files are added only when the question is answered Yes.
            foreach (var yes in new[] { false, true })
            {
                Answer(f => (yes ? f.AcceptButton : f.CancelButton).PerformClick());
                Call(form, "MainForm_DragDrop", form, Drop(DataFormats.FileDrop, files));
            }
            Assert.Equal(new[] { 12, 320, 84 }, Layer.LayerList.Take(3).Select(layer => layer.Width));
            Assert.Equal(5, NativeCount());
            Assert.Equal(5000, ((LayerText)Layer.LayerList[0]).ReloadInterval);
            Assert.Equal(1, ((LayerImage)Layer.LayerList[1]).ImageType);
        }

        [Fact]
        public void LayerActionsReachTheRendererUnlessLocked()
        {
            var form = Open(Text("One"), Text("Two"));
            var list = Field<ListBoxExtended>(form, "LayerListBox");
            Layer.Select(0);
            list.EditSelectedItem();
            list.Controls[0].Text = "First";
            Call(list, "BoxKeyEvent", list.Controls[0], new KeyEventArgs(Keys.Return));
            list.EditSelectedItem();
            list.Controls[0].Text = "Not saved";
            Call(list, "BoxKeyEvent", list.Controls[0], new KeyEventArgs(Keys.Escape));
            Assert.Equal("First", Layer.LayerList[0].LayerName);
            On(form, "LayerLockButton_Click");
            Field<NumericUpDown>(form, "XBox").Value = 100;
            Assert.Equal(0, XW(0)[0]);
            On(form, "LayerLockButton_Click");
            Field<NumericUpDown>(form, "XBox").Value = 100;
            Field<TrackBar>(form, "AlphaSlider").Value = 40;
            On(form, "LayerHideButton_Click");
            Layer.GetLayerData(0);
            var layer = Layer.Selected;
            Assert.Equal(new object[] { 100, false, false, 0.4f }, new object[] { layer.X, layer.Visible, layer.Locked, layer.Alpha });
            Layer.FitToCanvas();
            Assert.Equal(1080, XW(0)[1]);
            Layer.Reset();
            Layer.Center();
            Assert.Equal(new[] { 622, 36 }, XW(0));

            Layer.Copy();
            Layer.Paste();
            Layer.Paste();
            Layer.Select(3);
            Layer.Sort.Top();
            Assert.Equal(new[] { "Two", "First", "First", "First" }, Layer.LayerList.Select(l => l.LayerName));
            Assert.Equal(4, Layer.LayerList.Distinct().Count());

            Answer(f => { Field<CheckBox>(f, "_dontAskCheckBox").Checked = true; f.AcceptButton.PerformClick(); });
            Call(form, "DeleteSelectedLayer");
            Layer.Cut();
            Layer.Select(-1);
            Layer.DeleteSelected();
            Assert.Equal(2, NativeCount());
            Assert.False(Settings.Current.Main.ShowDeleteLayerDialogs);
        }

        [Fact]
        public void PreviewClickSelectsDragMovesAndOutsideDeselects()
        {
            var form = Open(new LayerScreen { LayerName = "Region", CaptureType = 2, RegionRight = 320, RegionBottom = 200 });
            var panel = Field<Panel>(form, "previewPanel");
            Action<string, MouseButtons, int, int> mouse = (handler, button, x, y) =>
            {
                Cursor.Position = panel.PointToScreen(new Point(x * (panel.Width - 2) / 1280, y * (panel.Height - 2) / 720));
                Call(form, handler, panel, new MouseEventArgs(button, 1, 0, 0, 0));
            };
            mouse("previewPanel_MouseMove", MouseButtons.None, 100, 100);
            mouse("previewPanel_MouseDown", MouseButtons.Left, 100, 100);
            Assert.Equal(0, Layer.SelectedIndex);
            mouse("previewPanel_MouseMove", MouseButtons.Left, 500, 300);
            mouse("previewPanel_MouseUp", MouseButtons.Left, 500, 300);
            Assert.InRange(XW(0)[0], 390, 410);
            mouse("previewPanel_MouseUp", MouseButtons.Right, 500, 300);
            Assert.True(Field<ContextMenuStrip>(form, "LayerMenuContext").Visible);
            Field<ContextMenuStrip>(form, "LayerMenuContext").Close();
            mouse("midPanel_MouseClick", MouseButtons.Left, 0, 0);
            Assert.Equal(-1, Layer.SelectedIndex);
        }

        [Fact]
        public void CanvasActionsAndPresentationExportImport()
        {
            var file = Path.Combine(Dir, "presentation.xml");
            File.Delete(file);
            var form = Open(Text("Layer"));
            Answer(f => ChooseFile(f, file));
            On(form, "ExportPresentationItem_Click");
            Scene.New();
            Scene.SelectEdit(0);
            Scene.Duplicate();
            Scene.Copy();
            Scene.Paste();
            Scene.Paste();
            Scene.Sort.Bottom();
            Assert.Equal(new[] { "Canvas 1", "Canvas 1", "Canvas 1", "Canvas 2", "Canvas 1" }, GetSceneNames);
            Assert.NotSame(Scene.SceneList[1], Scene.SceneList[2]);
            Assert.Equal(1, NativeCount());
            Scene.Cut();
            Answer(f => f.AcceptButton.PerformClick());
            On(form, "DelCanvasButton_Click");
            Assert.Equal(3, Scene.Count);

            var menu = Field<ToolStripMenuItem>(form, "setCanvasHotkeyMenu");
            Scene.Hotkey.Set(new Hotkey { Key = "F5" });
            Call(form, "CanvasMenuContext_Opening", null, new CancelEventArgs());
            Assert.Equal("Set &Hotkey (Current: F5)", menu.Text);
            Scene.Hotkey.Clear();
            Call(form, "CanvasMenuContext_Opening", null, new CancelEventArgs());
            Assert.Equal("Set &Hotkey", menu.Text);
            Call(form, "EncoderContextMenuItem_Click", new ToolStripMenuItem { Tag = 0 }, EventArgs.Empty);
            Assert.Equal(1, NativeCount());

            Answer(f => ChooseFile(f, file));
            On(form, "ImportPresentationItem_Click");
            Assert.Equal(new[] { "Canvas 1" }, GetSceneNames);
            Assert.Equal(1, NativeCount());
            Assert.Same(Renderer.Presentation, Settings.Current.PresentationList[0]);

            // Duplicate to All Canvases puts one copy into each other canvas.
            Scene.New();
            Scene.SelectEdit(0);
            Layer.Select(0);
            On(form, "duplicateLayer_Click");
            Assert.Equal(new[] { 1, 1 }, Scene.SceneList.Select(canvas => canvas.LayerList.Count));
            // A duplicate of the last canvas is edited next.
            Scene.SelectEdit(1);
            Scene.Duplicate();
            Assert.Equal(2, Scene.SelectedEditIndex);
        }
    }
}
