/*
 * Applies the dark color scheme and a DPI font correction to a control tree. ApplyColorScheme
 * walks all descendants once per control type and sets colors and flat styles from the static
 * palette. The marker subclasses at the end let labels, panels, radio buttons and check boxes be
 * told apart by type. Type matching is exact, so each subclass gets only its own pass, not its
 * base class's pass. ApplyDpiCorrection scales every descendant's font back toward its 96 DPI
 * size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FFsplit.Controls;

namespace FFsplit.Core
{
    public static class Style
    {
        //Basic Colors
        public static Color ForeColor = Color.White;
        private static readonly Color NormalBackColor = Color.DimGray;
        /// <summary>
        /// Public and mutable. StyleColors reads it on each access, so a change affects menus drawn
        /// afterwards, while controls already styled keep the old color.
        /// </summary>
        public static Color LightBackColor = Color.FromArgb(45, 158, 195); //Blue;
        private static readonly Color DarkBackColor = Color.FromArgb(47, 54, 63);

        //Derivative Colors
        private static readonly Color SelectBackColor = Color.Gray;

        /// <summary>
        /// Returns descendants at any depth whose runtime type is exactly type, deepest first, and
        /// never the control itself. For example, a LightLabel is not returned for typeof(Label),
        /// and a PaddingPanel is not returned for typeof(Panel).
        /// </summary>
        private static IEnumerable<Control> GetControlsByType(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>().ToArray();
            return controls.SelectMany(ctrl => GetControlsByType(ctrl, type))
                                      .Concat(controls).Where(c => c.GetType() == type);
        }

        /// <summary>
        /// Returns every descendant, with each child added after its own descendants; there is no
        /// type filter.
        /// </summary>
        private static IEnumerable<Control> GetAllControls(Control form)
        {
            var controls = new List<Control>();

            foreach (Control control in form.Controls)
            {
                controls.AddRange(GetAllControls(control));
                controls.Add(control);
            }

            return controls;
        }

        public static void ApplyColorScheme(Control control)
        {
            // Only the root gets these colors directly; descendants are styled by type below.
            control.BackColor = NormalBackColor;
            control.ForeColor = ForeColor;

            var buttons = GetControlsByType(control, typeof(Button));
            foreach (Button button in buttons)
            {
                // A button with this Name keeps its own look.
                if (button.Name != "ConnectTwitchButton")
                {
                    button.FlatStyle = FlatStyle.Flat;
                    button.FlatAppearance.BorderSize = 0;
                    button.BackColor = DarkBackColor;
                    button.ForeColor = ForeColor;
                    button.FlatAppearance.MouseDownBackColor = SelectBackColor;
                    button.FlatAppearance.MouseOverBackColor = LightBackColor;
                }
            }

            var darkPannels = GetControlsByType(control, typeof(DarkPanel));
            foreach (DarkPanel darkPannel in darkPannels)
            {
                darkPannel.BorderColor = NormalBackColor;
                darkPannel.BackColor = DarkBackColor;
                darkPannel.ForeColor = ForeColor;
            }

            // Matches plain Panel only; DarkPanels were styled above and keep their dark colors.
            var paddingPannels = GetControlsByType(control, typeof(Panel));
            foreach (Panel paddingPannel in paddingPannels)
            {
                paddingPannel.BackColor = NormalBackColor;
                paddingPannel.ForeColor = ForeColor;
            }

            var richtextboxes = GetControlsByType(control, typeof(RichTextBox));
            foreach (RichTextBox richtextbox in richtextboxes)
            {
                richtextbox.BackColor = NormalBackColor;
                richtextbox.ForeColor = ForeColor;
            }

            var radios = GetControlsByType(control, typeof(DarkRadioButton));
            foreach (DarkRadioButton radio in radios)
            {
                radio.FlatStyle = FlatStyle.Flat;
                radio.FlatAppearance.BorderSize = 0;
                radio.FlatAppearance.CheckedBackColor = LightBackColor;
                radio.FlatAppearance.MouseDownBackColor = SelectBackColor;
                radio.FlatAppearance.MouseOverBackColor = LightBackColor;
                radio.BackColor = DarkBackColor;
                radio.ForeColor = ForeColor;
            }

            var labels = GetControlsByType(control, typeof(Label));
            foreach (Label label in labels)
            {
                // Labels whose ForeColor was changed from the default keep it; only
                // default-colored labels are switched to ForeColor.
                if (label.ForeColor == Control.DefaultForeColor)
                {
                    label.ForeColor = ForeColor;
                }
            }

            var lightLabels = GetControlsByType(control, typeof(LightLabel));
            foreach (LightLabel label in lightLabels)
            {
                label.BackColor = LightBackColor;
            }

            var darkLabels = GetControlsByType(control, typeof(DarkLabel));
            foreach (DarkLabel darkLabel in darkLabels)
            {
                darkLabel.BackColor = DarkBackColor;
            }

            var checkbox = GetControlsByType(control, typeof(DarkCheckBox));
            foreach (DarkCheckBox c in checkbox)
            {
                c.FlatStyle = FlatStyle.Flat;
                c.FlatAppearance.BorderSize = 0;
                c.BackColor = DarkBackColor;
                c.ForeColor = ForeColor;
                c.FlatAppearance.MouseDownBackColor = SelectBackColor;
                c.FlatAppearance.MouseOverBackColor = LightBackColor;
                c.FlatAppearance.CheckedBackColor = LightBackColor;
            }
            
            //Special Items
            var sessiontextboxes = GetControlsByType(control, typeof(SessionTextBox));
            foreach (SessionTextBox textbox in sessiontextboxes)
            {
                textbox.BackColor = DarkBackColor;
                textbox.ForeColor = ForeColor;
            }

            var statusstrips = GetControlsByType(control, typeof(StatusStrip));
            foreach (StatusStrip strip in statusstrips)
            {
                strip.BackColor = DarkBackColor;
                strip.ForeColor = ForeColor;
            }

            var extendedlistboxes = GetControlsByType(control, typeof(ListBoxExtended));
            foreach (ListBoxExtended listbox in extendedlistboxes)
            {
                listbox.BackColor = DarkBackColor;
                listbox.ForeColor = ForeColor;
            }

            var trackbars = GetControlsByType(control, typeof(TrackBar));
            // Only the fore color is set here; track bars keep their back color.
            foreach (TrackBar bars in trackbars)
            {
                bars.ForeColor = ForeColor;
            }
        }

        public static void ApplyDpiCorrection(Control control)
        {
            // The using disposes the Graphics on the early return at 96 DPI as well.
            using (var g = control.CreateGraphics())
            {
                if (g.DpiX == 96) return;

                var scaledControls = GetAllControls(control);
                foreach (var item in scaledControls)
                {
                    if (item.GetType() == typeof(TrackBar))
                    {
                        item.AutoSize = false;
                        // Track bars stop auto-sizing and move left by a tenth of their width,
                        // scaled by 96/DPI. At 120 DPI, a 200-pixel-wide bar moves 0.8 × 200 × 0.1
                        // = 16 pixels.
                        item.Location = new Point((int)(item.Location.X - (((double)96 / g.DpiX) * (item.Size.Width)) * 0.1),
                            item.Location.Y);
                    }

                    // The font size is multiplied by 96/DPI, so a 9-point font at 120 DPI becomes
                    // 7.2 points. Running this again shrinks fonts again.
                    item.Font = new Font(item.Font.FontFamily, (item.Font.Size * 96) / g.DpiX);
                }
                
            }
        }
    }

    public class DarkRadioButton : RadioButton { }
    public class LightLabel : Label { }
    public class DarkLabel : Label { }
    public class DarkCheckBox : CheckBox { }
    public class DarkPanel : Panel
    {
        public Color BorderColor;

        public DarkPanel()
        {
            // With UserPaint, the control paints itself instead of leaving painting to the system.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
        }
    }
    public class PaddingPanel : Panel { }
}
