/*
 * Checks the About window and the update check. The update check runs against a local Python
 * server: update.txt files are laid out under Dir/updates, the server is handed that folder, and
 * the default web proxy sends the program's requests to the server.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using UpdateManagerGui;
using Xunit;

namespace FileExtractor.Tests
{
    public class HelpTests : ProgramTest
    {
        [Fact]
        public void F1OpensAboutWithTheProgramsNameAndVersion()
        {
            var form = Start();
            string[] shown = null;
            // Registered before F1, so the dialog's texts are collected and the dialog is then
            // closed with OK.
            Answer(dialog =>
            {
                shown = All(dialog).Select(c => c.Text).ToArray();
                PressButton(dialog, "OK");
            });

            PressKey(form, Keys.F1);

            Assert.Contains("File-Extractor", shown);
            // The version line carries the assembly version.
            Assert.Contains("Version: 1.0.0.0", shown);
        }

        [Theory]
        [InlineData("2.0.0.0\nNeu in 2.0", null, "Eine neuere Version ist verfügbar: 2.0.0.0")]
        [InlineData("1.0.0.0", null, "Sie verwenden die aktuelle Version 1.0.0.0.")]
        [InlineData(null, "1.0.0.1", "Eine neuere Version ist verfügbar: 1.0.0.1")]
        public void UpdateCheckComparesTheVersionOfTheFirstAddressThatAnswers(string first, string second, string expected)
        {
            // A null text creates the folder without an update.txt, so that address yields no
            // update file.
            Publish("www.updates.example/_progs_/file_extractor", first);
            Publish("software.updates.example/downloads/cs/file_extractor", second);
            var server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Root, "stubs", "update_server.py") + "\" \"" + Path.Combine(Dir, "updates") + "\"")
                                       { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                // Blocks until the server prints its first line, whose second word is the port it
                // listens on.
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", int.Parse(server.StandardOutput.ReadLine().Split(' ')[1]));
                var form = Start();

                Menu(form, "nachUpdatesSuchenToolStripMenuItem").PerformClick();

                // Exactly one update window must be open after the menu click.
                Label status = Find<Label>(Application.OpenForms.OfType<UpdateForm>().Single(), "labelStatus");
                // The check starts only after the window's start delay, so messages are pumped
                // until the status text changes or 15 seconds pass.
                WaitUntil(() => status.Text != "Suche nach Updates...");
                // StartsWith is used because the newer-version text goes on with the installed
                // version.
                Assert.StartsWith(expected, status.Text);
            }
            finally
            {
                // In finally, so the server stops even when an assert fails.
                server.Kill();
            }
        }

        private void Publish(string address, string updateText)
        {
            string folder = Path.Combine(Dir, "updates", address);
            Directory.CreateDirectory(folder);
            if (updateText != null)
                File.WriteAllText(Path.Combine(folder, "update.txt"), updateText);
        }
    }
}
