/*
 * Pairs a display text with a checked flag, and ToString returns the text so list controls show
 * it.
 */
namespace FFsplit.Objects
{
    public class CheckItem
    {
        public string Text { get; set; }
        public bool Checked { get; set; }

        public override string ToString()
        {
            return Text;
        }

        public CheckItem(string text, bool check)
        {
            Text = text;
            Checked = check;
        }
    }
}
