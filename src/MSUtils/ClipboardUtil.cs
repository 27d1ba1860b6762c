using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MSUtils
{
    public static class ClipboardUtil
    {
        /// <summary>
        /// Puts the text on the clipboard, trying a second time when the first try fails (the clipboard may be busy).
        /// </summary>
        public static bool tryToSetClipboardTextTwice(string text)
        {
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    Clipboard.SetText(text);
                    return true;
                }
                catch (ExternalException)
                {
                }
            }
            return false;
        }
    }
}
