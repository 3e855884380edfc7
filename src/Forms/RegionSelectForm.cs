using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using FFsplit.Core;

namespace FFsplit.Forms
{
    /// <summary>
    /// Covers the screens to pick a capture source. Mode 0 drags a region, mode 1 clicks a window
    /// (Shift for the full window, else its client area). Escape cancels.
    /// </summary>
    public class RegionSelectForm : Form
    {
        private readonly int _mode;
        private Point _start;
        private bool _dragging;

        public Rectangle Selection { get; set; }
        public string WinName { get; set; }
        public string WinProcess { get; set; }
        public bool CaptureFullWindow { get; set; }

        public RegionSelectForm(int mode)
        {
            _mode = mode;
            Text = mode == 0 ? "Select a region" : "Select a window";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = SystemInformation.VirtualScreen;
            BackColor = Color.Black;
            Opacity = 0.4;
            TopMost = true;
            ShowInTaskbar = false;
            KeyPreview = true;
            Cursor = Cursors.Cross;
            DoubleBuffered = true;
        }

        public RegionSelectForm(int mode, int left, int top, int right, int bottom) : this(mode)
        {
            Selection = Rectangle.FromLTRB(left, top, right, bottom);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
            }
            else if (e.KeyCode == Keys.Enter && _mode == 0 && Selection.Width > 0 && Selection.Height > 0)
            {
                DialogResult = DialogResult.OK;
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            var point = PointToScreen(e.Location);

            if (_mode == 0)
            {
                _start = point;
                _dragging = true;
                return;
            }

            int left, top, right, bottom;
            var name = new StringBuilder(1024);
            var process = new StringBuilder(1024);
            var className = new StringBuilder(1024);
            CaptureFullWindow = (ModifierKeys & Keys.Shift) != 0;
            if (!FFsource.GetWindowRectFromPoint(Handle, CaptureFullWindow, point.X, point.Y, out left, out top, out right,
                out bottom, name, process, className)) return;

            Selection = Rectangle.FromLTRB(left, top, right, bottom);
            WinName = name.ToString();
            WinProcess = process.ToString();
            DialogResult = DialogResult.OK;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_dragging) return;
            var point = PointToScreen(e.Location);
            Selection = Rectangle.FromLTRB(Math.Min(_start.X, point.X), Math.Min(_start.Y, point.Y),
                Math.Max(_start.X, point.X), Math.Max(_start.Y, point.Y));
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!_dragging) return;
            _dragging = false;
            if (Selection.Width > 0 && Selection.Height > 0)
                DialogResult = DialogResult.OK;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Selection.Width <= 0 || Selection.Height <= 0) return;
            var rectangle = RectangleToClient(Selection);
            using (var pen = new Pen(Color.Red, 2))
                e.Graphics.DrawRectangle(pen, rectangle);
        }
    }
}
