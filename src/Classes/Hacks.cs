/*
 * Sets a tray icon's tooltip by writing NotifyIcon's private text field through reflection, then
 * calls the private UpdateIcon method only when the private added flag is true.
 */
namespace FFsplit.Classes
{
    class Hacks
    {
        // http://stackoverflow.com/a/14405918
        public static void SetNotifyIconText(System.Windows.Forms.NotifyIcon ni, string text)
        {
            // NOTE: I'm changing the size of the text -before- copying it
            if (text.Length >= 128)
            {
                // Text of 128 or more characters keeps only its first 127, so a 200-character
                // string becomes 127 characters.
                text = text.Substring(0, 127);
            }
            System.Type t = typeof(System.Windows.Forms.NotifyIcon);
            System.Reflection.BindingFlags hidden = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            System.Reflection.FieldInfo textField = t.GetField("text", hidden);
            if (textField != null)
                textField.SetValue(ni, text);
            System.Reflection.FieldInfo addedField = t.GetField("added", hidden);
            if (addedField != null && (bool)addedField.GetValue(ni))
                t.GetMethod("UpdateIcon", hidden).Invoke(ni, new object[] { true });
        }
    }
}
