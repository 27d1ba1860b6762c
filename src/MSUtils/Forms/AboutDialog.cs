/*
 * Builds the whole About window in its constructor. The form sizes itself to a top-down column
 * that holds an optional icon, the program name in bold, the version, file version and build date
 * lines, and an OK button. Nothing is read back from the dialog, and OK closes it with
 * DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MSUtils.Forms
{
    /// <summary>
    /// The About window: the program's name in large type beside its icon, its versions and its build date.
    /// </summary>
    public class AboutDialog : Form
    {
        public AboutDialog(string programName, bool showIcon, string title, string version, string fileVersion,
                           float nameFontSize, Icon icon, string buildDate)
        {
            Text = title;
            Icon = icon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            // With AutoSize and GrowAndShrink the window takes the size of its content, so a
            // larger nameFontSize or a longer version text widens it instead of clipping it.
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);

            // The column starts at (12, 12), matching the 12-pixel form padding.
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Location = new Point(12, 12) };
            if (showIcon)
                layout.Controls.Add(new PictureBox { Image = icon.ToBitmap(), Size = new Size(32, 32) });
            layout.Controls.Add(new Label { Name = "labelName", Text = programName, AutoSize = true,
                                            Font = new Font(Font.FontFamily, nameFontSize, FontStyle.Bold) });
            layout.Controls.Add(new Label { Name = "labelVersion", Text = "Version: " + version, AutoSize = true });
            layout.Controls.Add(new Label { Name = "labelFileVersion", Text = "Dateiversion: " + fileVersion, AutoSize = true });
            layout.Controls.Add(new Label { Name = "labelBuildDate", Text = "Erstellt: " + buildDate, AutoSize = true });
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            layout.Controls.Add(ok);
            Controls.Add(layout);
            // OK is both the accept and the cancel button, so Enter and Escape both close the
            // dialog with DialogResult.OK.
            AcceptButton = ok;
            CancelButton = ok;
        }
    }
}
