/*
 * xUnit tests that drive the main form through the ProgramTest helpers and check how saved
 * settings and option controls behave. Values written with Settings.Save appear on the next Start,
 * and changes made in a running form are read back either by a later Start or by a fresh Settings
 * object. Several tests close the form with Esc or the exit menu and then start again to see what
 * carried over.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FileExtractor.Properties;
using Xunit;

namespace FileExtractor.Tests
{
    public class StartAndSettingsTests : ProgramTest
    {
        [Fact]
        public void StartShowsTheSavedSettingsAndOneButtonPerStoredPassword()
        {
            // These settings are saved before Start so the form opens with them. With _useThreads
            // false, the thread box must be disabled but still show 3.
            var saved = new Settings();
            saved._pwString = "eins|zwei|drei";
            saved._createSubDir = false;
            saved._useThreads = false;
            saved._numOfThreads = 3;
            saved._useExeFile_Index = 2;
            saved._alwaysOnTop = true;
            saved._windowPosX = 120;
            saved._windowPosY = 90;
            saved.Save();

            var form = Start();

            // The pipe-separated _pwString "eins|zwei|drei" must yield three password buttons in
            // that order.
            Assert.Equal(new[] { "eins", "zwei", "drei" }, PasswordButtons(form));
            Assert.False(Find<CheckBox>(form, "cb_CreateSubDir").Checked);
            Assert.True(Find<CheckBox>(form, "cb_keepBrokenFiles").Checked);
            Assert.False(Find<NumericUpDown>(form, "numOfThreads").Enabled);
            Assert.Equal(3, Find<NumericUpDown>(form, "numOfThreads").Value);
            // _useExeFile_Index 2 is expected to show as the text "Winrar".
            Assert.Equal("Winrar", Find<ComboBox>(form, "cb_useExeFile").Text);
            Assert.True(form.TopMost);
            Assert.Equal(new Point(120, 90), form.Location);
        }

        [Fact]
        public void EscClosesTheWindowAndTheNextStartHasItsSettings()
        {
            var form = Start();
            Find<CheckBox>(form, "cb_keepBrokenFiles").Checked = false;
            Find<NumericUpDown>(form, "numOfThreads").Value = 4;
            Find<ComboBox>(form, "cb_showExeFile").SelectedIndex = 1;
            form.Location = new Point(150, 110);

            // Escape must dispose the form. The control values set above are expected to be saved
            // on the way, because the next Start reads them back.
            PressKey(form, Keys.Escape);

            Assert.True(form.IsDisposed);
            var next = Start();
            Assert.False(Find<CheckBox>(next, "cb_keepBrokenFiles").Checked);
            Assert.Equal(4, Find<NumericUpDown>(next, "numOfThreads").Value);
            // SelectedIndex 1 of cb_showExeFile reads back as "normal".
            Assert.Equal("normal", Find<ComboBox>(next, "cb_showExeFile").Text);
            Assert.Equal(new Point(150, 110), next.Location);
        }

        [Fact]
        public void AlwaysOnTopAndAutoExitToggleAndAreKeptBetweenRuns()
        {
            var form = Start();
            // Each menu click toggles its item. Two clicks in the first run turn both on, and two
            // in the second run turn them off again.
            Menu(form, "menue_alwaysOnTop").PerformClick();
            Menu(form, "menueAutoExit").PerformClick();
            Assert.True(form.TopMost);
            Menu(form, "exitToolStripMenuItem").PerformClick();
            Assert.True(form.IsDisposed);

            var next = Start();
            Assert.True(Menu(next, "menue_alwaysOnTop").Checked);
            Assert.True(Menu(next, "menueAutoExit").Checked);
            Assert.True(next.TopMost);
            Menu(next, "menue_alwaysOnTop").PerformClick();
            Menu(next, "menueAutoExit").PerformClick();
            Assert.False(next.TopMost);
            // The form is still open here, so the toggled-off _autoExit must already be saved when
            // a new Settings object loads it.
            Assert.False(new Settings()._autoExit);
        }

        [Fact]
        public void F3SavesTheChosenFolderOfTheRarPrograms()
        {
            var form = Start();
            // Answer registers the reply for the folder dialog that F3 opens, so that dialog
            // returns Dir.
            Answer(dialog => ChooseFolder(dialog, Dir));

            PressKey(form, Keys.F3);

            Assert.Equal(Dir, new Settings()._rarPath);
        }

        [Fact]
        public void OptionCheckboxesSwitchTheirIconAndThreadsEnablesItsNumberBox()
        {
            var form = Start();
            Drop(form, Copy("", "plain.rar"));
            string[,] optionIcons =
            {
                { "cb_extractInSourceDir", "pb_in_sourcedir" }, { "cb_CreateSubDir", "pb_add_filename_to_target_dir" },
                { "cb_CopyLastDir", "pb_CopyLastDir" }, { "cb_delArchiveAfter", "pb_delArchiveAfter" },
                { "cb_OverrideExistingFiles", "pb_OverrideExistingFiles" }, { "cb_keepBrokenFiles", "pb_keepBrokenFiles" },
                { "cb_IgnoreErrorsSuppressErrorWindow", "pb_suppressErrorWindow" }, { "cb_useThreads", "pb_use_threads" }
            };
            // Image references are compared, so each check of the box must put a different Image
            // object into the icon, not merely an equal-looking one.
            for (int i = 0; i < optionIcons.GetLength(0); i++)
            {
                var option = Find<CheckBox>(form, optionIcons[i, 0]);
                var icon = Find<PictureBox>(form, optionIcons[i, 1]);
                Image coloured = icon.Image;
                option.Checked = false;
                Image grey = icon.Image;
                Assert.NotSame(coloured, grey);
                option.Checked = true;
                Assert.NotSame(grey, icon.Image);
            }
            // Unlike the other options, cb_useThreads also switches whether numOfThreads can be
            // edited.
            var threads = Find<CheckBox>(form, "cb_useThreads");
            threads.Checked = false;
            Assert.False(Find<NumericUpDown>(form, "numOfThreads").Enabled);
            threads.Checked = true;
            Assert.True(Find<NumericUpDown>(form, "numOfThreads").Enabled);
        }
    }
}
