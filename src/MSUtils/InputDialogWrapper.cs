/*
 * Asks the user for one line of text. showDialog builds a fixed-size modal form with a prompt, a
 * text box and OK and Cancel buttons, waits until it closes and packs the outcome into an
 * InputDialogResult. The form is created and disposed within that one call.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MSUtils
{
    public class InputDialogResult
    {
        /// <summary>
        /// Both values are set once by the constructor and are read-only afterwards.
        /// </summary>
        public bool PressedOk { get; private set; }
        public string Text { get; private set; }

        public InputDialogResult(bool pressedOk, string text)
        {
            PressedOk = pressedOk;
            Text = text;
        }
    }

    /// <summary>
    /// A small modal dialog that asks for one line of text.
    /// </summary>
    public class InputDialogWrapper
    {
        public InputDialogResult showDialog(string prompt, string title)
        {
            // The text box is read before the using block ends, while the form is not yet
            // disposed.
            using (var form = new Form())
            {
                var label = new Label { Text = prompt, Location = new Point(10, 10), AutoSize = true };
                var textBox = new TextBox { Name = "textBox", Location = new Point(10, 32), Width = 280 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(134, 64) };
                var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(215, 64) };
                form.Text = title;
                form.ClientSize = new Size(300, 96);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.Controls.AddRange(new Control[] { label, textBox, ok, cancel });
                form.AcceptButton = ok;
                // Enter presses OK and Escape presses Cancel; closing by the title bar also gives
                // a result other than OK.
                form.CancelButton = cancel;
                bool pressedOk = form.ShowDialog() == DialogResult.OK;
                // The typed text comes back even after Cancel, so PressedOk decides whether it
                // counts.
                return new InputDialogResult(pressedOk, textBox.Text);
            }
        }
    }
}
