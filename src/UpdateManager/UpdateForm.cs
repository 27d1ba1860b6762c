/*
 * The constructor only builds the window. The Shown event starts a one-shot timer, and its tick
 * runs checkForUpdate after startDelay. checkForUpdate asks download for each address in turn,
 * takes the first answer, parses its first line as a Version and compares it with the current
 * version. It writes the outcome into labelStatus and, if wanted, the news into textNews. All of
 * this runs on the UI thread, so the window does not respond while a download waits, which can
 * take up to timeout per address.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using UpdateManager.Data;

namespace UpdateManagerGui
{
    /// <summary>
    /// Reads update.txt (its first line the newest version, the rest what is new in it) from the first update
    /// address that answers and tells whether a newer version than the program's own is there.
    /// </summary>
    public class UpdateForm : Form
    {
        private readonly DownloadParams downloadParams;
        /// <summary>
        /// Milliseconds, used both for getting the response and for reading its body.
        /// </summary>
        private readonly int timeout;
        private readonly bool showNews;
        private readonly Label labelStatus;
        private readonly TextBox textNews;
        private readonly Timer startTimer;

        /// <param name="timeout">milliseconds to wait for each address</param>
        /// <param name="startDelay">milliseconds between showing the window and starting the check</param>
        /// <param name="showNews">show what update.txt says about the newer version</param>
        /// <param name="width">width of the window</param>
        public UpdateForm(DownloadParams downloadParams, int timeout, int startDelay, bool checkOnShow, bool showNews,
                          bool allowClose, bool closeWhenCurrent, int width)
        {
            this.downloadParams = downloadParams;
            this.timeout = timeout;
            this.showNews = showNews;
            Text = "Update - " + downloadParams.AppName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            // Height is fixed at 200 and the controls are placed from width with 12-pixel margins.
            // For example, width 400 gives 376-pixel-wide boxes and puts the button at x 300.
            ClientSize = new Size(width, 200);
            labelStatus = new Label { Name = "labelStatus", Text = "Suche nach Updates...", Location = new Point(12, 12), Size = new Size(width - 24, 36) };
            textNews = new TextBox { Name = "textNews", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(12, 52), Size = new Size(width - 24, 100) };
            var close = new Button { Text = "Schließen", DialogResult = DialogResult.Cancel, Location = new Point(width - 100, 162) };
            // DialogResult alone closes the window only when it was shown modally; this handler
            // closes it in either case.
            close.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { labelStatus, textNews, close });
            CancelButton = close;

            // Interval must be positive, so a delay of 0 or less becomes 1 millisecond.
            startTimer = new Timer { Interval = Math.Max(1, startDelay) };
            startTimer.Tick += delegate
            {
                // Stopped first so the check runs once, not on every interval.
                startTimer.Stop();
                checkForUpdate();
            };
            // Starting on Shown lets the window appear with its searching text before the blocking
            // check begins.
            Shown += delegate { startTimer.Start(); };
        }

        private void checkForUpdate()
        {
            string updateText = null;
            // Addresses are tried in list order. Any non-null body ends the search, even an empty
            // one, which then fails the version parse below. An empty list leads to the
            // unreachable message.
            foreach (string link in downloadParams.Links)
            {
                updateText = download(link);
                if (updateText != null)
                    break;
            }
            if (updateText == null)
            {
                labelStatus.Text = "Keine der Update-Adressen war erreichbar.";
                return;
            }

            string[] lines = updateText.Split(new[] { "\r\n", "\n" }, 2, StringSplitOptions.None);
            Version newest;
            // Version.TryParse needs two to four numeric parts; Trim removes surrounding white
            // space first.
            if (!Version.TryParse(lines[0].Trim(), out newest))
            {
                labelStatus.Text = "Die Update-Datei enthält keine gültige Version.";
                return;
            }
            // Versions compare part by part, and a missing part counts as lower than 0, so "1.0"
            // is not newer than 1.0.0.0.
            if (newest > downloadParams.CurrentVersion)
            {
                labelStatus.Text = "Eine neuere Version ist verfügbar: " + newest + " (installiert: " + downloadParams.CurrentVersion + ")";
                // First "\r\n" becomes "\n", so the second replace does not double the "\r". Then
                // every break becomes Environment.NewLine, which the multiline TextBox shows as a
                // line break.
                if (showNews && lines.Length > 1)
                    textNews.Text = lines[1].Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            }
            else
            {
                labelStatus.Text = "Sie verwenden die aktuelle Version " + downloadParams.CurrentVersion + ".";
            }
        }

        private string download(string link)
        {
            try
            {
                var request = (HttpWebRequest) WebRequest.Create(link);
                request.Timeout = timeout;
                request.ReadWriteTimeout = timeout;
                using (WebResponse response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (WebException)
            {
                // Unreachable hosts, timeouts and HTTP error answers, such as a missing
                // update.txt, raise WebException. Returning null lets checkForUpdate try the next
                // address.
                return null;
            }
        }
    }
}
