/*
 * Appends text in a given colour by collapsing the selection to the end of the box so the colour
 * applies to the new text, then restores the box's default colour and scrolls to the end.
 */
namespace ft232comm
{
    public static class RichTextBoxExtensions
    {
        public static void AppendTextColorful(this System.Windows.Forms.RichTextBox box, string text, System.Drawing.Color color, bool addNewLine)
        {
            box.SelectionStart = box.TextLength;
            box.SelectionLength = 0;
            box.SelectionColor = color;
            box.AppendText(addNewLine ? text + "\n" : text);
            box.SelectionColor = box.ForeColor;
            box.ScrollToCaret();
        }
    }
}
