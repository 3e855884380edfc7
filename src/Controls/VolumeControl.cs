/*
 * Vertical volume slider that holds a clamped Value between Minimum and Maximum, plus a separate
 * CurrentVolume level drawn as a filled wedge. Arrow and paging keys, the mouse wheel, dragging
 * the thumb and holding a click on the track all change Value through its setter. The setter
 * clamps, and when the value changes it moves the thumb through LayoutTrackBarParts and raises
 * ValueChanged. LayoutTrackBarParts maps Value to a Y position with the maximum at the top, and
 * ValueFromPoint maps a pointer Y back to a value using its own margins. Holding a click uses a
 * timer, created on first use, that steps by LargeChange until a limit or the pointer's value is
 * passed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FFsplit.Properties;

namespace FFsplit.Controls
{
    [DefaultProperty("Value")]
    [DefaultEvent("ValueChanged")]
    [ToolboxBitmap(typeof (TrackBar))]
    public sealed class VolumeControl : Control
    {
        private readonly Bitmap VolumeBitmap = Resources.LlamaVolumePip;
        /// <summary>
        /// The wheel settings are read once, when the control is constructed.
        /// </summary>
        private readonly int _wheelDelta = SystemInformation.MouseWheelScrollDelta;
        private readonly int _wheelLines = SystemInformation.MouseWheelScrollLines;
        /// <summary>
        /// OnPaint reads this as a percentage of the height to reveal. It is independent of Value
        /// and is not clamped.
        /// </summary>
        private int _currentvolume;
        private int _largeChange = 5;
        private int _maximum = 10;
        private int _minimum;
        private int _smallChange = 1;
        private Timer _scrollTimer;
        private bool _scrollUp;
        /// <summary>
        /// Thumb bounds in client coordinates, used for drawing, hit testing and choosing the
        /// paging direction.
        /// </summary>
        private Rectangle _thumb;
        private bool _thumbDragging;
        /// <summary>
        /// Can lie outside the range after Minimum or Maximum changes, because those setters do not
        /// rewrite it. The Value getter clamps on read.
        /// </summary>
        private int _value;
        private Border3DStyle _channelbounds = Border3DStyle.Sunken;

        public VolumeControl()
        {
            // Selectable lets the control take focus for key input, and UserMouse has it handle
            // mouse input itself.
            SetStyle(ControlStyles.Selectable | ControlStyles.UserMouse | ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
            _thumb = new Rectangle();
            // Places the thumb before the first paint. Size and visibility changes place it again
            // later.
            LayoutTrackBarParts();
        }

        protected override Size DefaultSize
        {
            get { return new Size(100, 60); }
        }

        [Category("Appearance")]
        public bool TestMode { get; set; }

        public event EventHandler ValueChanged;

        [Category("Behavior")]
        public int CurrentVolume
        {
            get { return _currentvolume; }
            set
            {
                _currentvolume = value;
                Invalidate();
            }
        }

        [Category("Behavior")]
        [DefaultValue(0)]
        [RefreshProperties(RefreshProperties.All)]
        public int Minimum
        {
            get { return _minimum; }
            set
            {
                if (_minimum != value)
                {
                    _minimum = value;
                    // Pushes Maximum up when it is not above the new Minimum. For example, with a
                    // range of 0 to 10, setting Minimum to 12 sets Maximum to 12. Maximum's setter
                    // then calls Minimum = 12, which changes nothing and ends the recursion.
                    if (_maximum <= value)
                    {
                        Maximum = value;
                    }
                    LayoutTrackBarParts();
                    Invalidate();
                }
            }
        }

        [DefaultValue(10)]
        [Category("Behavior")]
        public int Maximum
        {
            get { return _maximum; }
            set
            {
                if (_maximum != value)
                {
                    _maximum = value;
                    // Mirror of Minimum: lowering Maximum to or below Minimum pulls Minimum down
                    // to the same value.
                    if (_minimum >= value)
                    {
                        Minimum = value;
                    }
                    LayoutTrackBarParts();
                    Invalidate();
                }
            }
        }

        [DefaultValue(1)]
        [Category("Behavior")]
        public int SmallChange
        {
            get { return _smallChange; }
            set { _smallChange = value; }
        }

        [DefaultValue(5)]
        [Category("Behavior")]
        public int LargeChange
        {
            get { return _largeChange; }
            set { _largeChange = value; }
        }

        [Category("Behavior")]
        public int Value
        {
            get
            {
                // Clamps on read, so a stale _value outside a narrowed range never leaks out.
                if (_value < _minimum)
                {
                    return _minimum;
                }
                return _value > _maximum ? _maximum : _value;
            }
            set
            {
                if (value < _minimum)
                {
                    value = _minimum;
                }
                if (value > _maximum)
                {
                    value = _maximum;
                }
                // An unchanged value, including one clamped to its current limit, raises no event
                // and skips layout.
                if (value == _value) return;

                _value = value;
                LayoutTrackBarParts();
                OnValueChanged(EventArgs.Empty);
            }
        }

        [DefaultValue(false)]
        public new bool TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }

        [DefaultValue("")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string Text { get { return base.Text; } set { base.Text = value; } }

        /// <summary>
        /// Follows the designer's ShouldSerialize convention, so Value is written to designer code
        /// only when it differs from Minimum.
        /// </summary>
        private bool ShouldSerializeValue()
        {
            return !(_value == _minimum);
        }

        private void ResetValue()
        {
            // Writes the field directly, so resetting raises no ValueChanged and does not move the
            // thumb.
            _value = _minimum;
        }

        private bool ThumbDragging
        {
            get { return _thumbDragging; }
            set
            {
                // Repaints only when the drag state actually changes.
                if (_thumbDragging == value) return;
                _thumbDragging = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        public Border3DStyle ChannelBounds
        {
            get { return _channelbounds; }
            set { _channelbounds = value; }
        }

        [Category("Appearance")]
        public bool BandedGradient { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            e.Graphics.Clear(BackColor);

            if (TestMode)
                _currentvolume = 10*(int) Math.Round(Value/2f);

            // A right triangle: its vertical edge runs down the centre line, and its top edge runs
            // from the centre to three quarters of the width, so it narrows toward the bottom.
            var points = new[]
                         {
                             new Point(ClientRectangle.X + ClientRectangle.Width/2, ClientRectangle.Y),
                             new Point(ClientRectangle.X + ClientRectangle.Width/2, ClientRectangle.Y + ClientRectangle.Height),
                             new Point(ClientRectangle.X + ClientRectangle.Width/4*3, ClientRectangle.Y)
                         };


            e.Graphics.FillPolygon(new SolidBrush(Color.FromArgb(45, 158, 195)), points);

            // Example: height 60 and CurrentVolume 40 give end = 60 / 100 * 60 = 36. The fill
            // below covers the top 36 pixels, leaving the bottom 40 percent of the wedge visible.
            float end = ClientRectangle.Y + ClientRectangle.Height/100f*(100 - _currentvolume);
            e.Graphics.FillRectangle(new SolidBrush(BackColor), ClientRectangle.X, ClientRectangle.Y - 1,
                                     ClientRectangle.X + ClientRectangle.Width, end);

            // A 4-pixel channel placed 19 / 4 * 3 = 12 pixels from the left, computed with integer
            // division.
            var channel = new Rectangle(ClientRectangle.X + _thumb.Size.Width/4*3, ClientRectangle.Y, 4,
                                        ClientRectangle.Height);

            e.Graphics.FillRectangle(new SolidBrush(Color.White), channel);
            // Shortened by one pixel so the outline's bottom edge falls inside the client area.
            channel.Height -= 1;
            e.Graphics.DrawRectangle(new Pen(Color.Gray), channel);

            // The thumb is drawn last so it sits over the channel.
            e.Graphics.DrawImage(VolumeBitmap, _thumb);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Without this, arrow keys would move focus and never reach OnKeyDown.
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                // Left and Up raise the value, because the top of the control is the maximum.
                case Keys.Left:
                case Keys.Up:
                    Value += _smallChange;
                    break;
                case Keys.Right:
                case Keys.Down:
                    Value += -_smallChange;
                    break;
                case Keys.PageDown:
                    Value += -_largeChange;
                    break;
                case Keys.PageUp:
                    Value += _largeChange;
                    break;
                case Keys.Home:
                    Value = _maximum;
                    break;
                case Keys.End:
                    Value = _minimum;
                    break;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Uses integer division; a 120 delta with a 120 system delta and 3 lines adds 3, while
            // a 60 delta adds 0.
            Value += e.Delta/_wheelDelta*_wheelLines;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;

            // A press on the thumb starts dragging and no paging happens.
            ThumbDragging = _thumb.Contains(e.Location);
            if (ThumbDragging)
                return;

            // A press above the thumb pages up toward Maximum; a press below pages down.
            _scrollUp = e.Y < _thumb.Top;

            if (_scrollTimer == null)
                InitTimer();

            // The first step comes only after the timer's first 500 ms interval.
            if (_scrollTimer != null)
                _scrollTimer.Start();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing the button ends both dragging and paging.
            ThumbDragging = false;
            if (_scrollTimer != null)
            {
                _scrollTimer.Stop();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (ThumbDragging)
            {
                // The pointer is converted to a value, and the setter clamps it to the range.
                Value = ValueFromPoint(e.Location);
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                // The thumb position depends on Height, so layout is redone whenever the control
                // becomes visible.
                LayoutTrackBarParts();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutTrackBarParts();
        }

        private void OnValueChanged(EventArgs eventArgs)
        {
            if (ValueChanged != null)
            {
                // Raised before the thumb is moved and repainted.
                ValueChanged(this, eventArgs);
            }

            LayoutTrackBarParts();
            Invalidate();
        }

        /// <summary>
        /// Example: with Height 60 and a range of 0 to 10, each step is (60 - 10) / 10 = 5 pixels,
        /// so Value 4 puts the thumb top at 50 - 20 = 30. Maximum puts it at 0. An empty range puts
        /// it at Height - 10. X is 19 / 5 * 2 = 6.
        /// </summary>
        private void LayoutTrackBarParts()
        {
            _thumb.Size = new Size(19, 11);

            float yMin = Height - 10;
            float yMax = Maximum - Minimum;

            float widthPerNotch = yMax > 0 ? yMin/yMax : 0;

            float notchOffset = widthPerNotch*(Value - _minimum);

            _thumb.Location = new Point(ClientRectangle.X + _thumb.Size.Width/5*2, (int) (yMin - notchOffset));
        }

        private void InitTimer()
        {
            _scrollTimer = new Timer {Interval = 500};
            _scrollTimer.Tick += scrollTimer_Tick;
        }

        private void scrollTimer_Tick(object sender, EventArgs e)
        {
            // Adds LargeChange when paging up and subtracts it when paging down; the setter clamps
            // the result.
            Value += _scrollUp ? _largeChange : -_largeChange;

            // Stops once a limit is reached, since further steps would change nothing.
            if (_value == _minimum || _value == _maximum)
                _scrollTimer.Stop();

            // Stops once stepping has passed the value under the cursor, so holding the button
            // pages toward the pointer and no further.
            int pointValue = ValueFromPoint(PointToClient(Cursor.Position));

            if (_scrollUp && (_value > pointValue))
                _scrollTimer.Stop();

            if (!_scrollUp && (_value < pointValue))
                _scrollTimer.Stop();
        }

        /// <summary>
        /// Example: Height 60 with a range of 0 to 10 gives 34 / 10 = 3.4 pixels per step. A
        /// pointer at y 24 becomes 17 after the 7-pixel offset, and 17 / 3.4 = 5 gives 10 - 5 = 5.
        /// The result is truncated and not clamped here.
        /// </summary>
        private int ValueFromPoint(Point point)
        {
            float yMin = Height - 26;
            float yMax = _maximum - _minimum;

            float widthPerNotch = yMax > 0 ? yMin/yMax : 0;

            point.Offset(0, -7);

            int yPos = point.Y;
            return _maximum - (int) (yPos/widthPerNotch);
        }
    }
}
