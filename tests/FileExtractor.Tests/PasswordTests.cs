/*
 * Checks the password buttons: adding with Alt+A, delete mode with Alt+D, and saving and loading
 * the list as a text file. Each change is checked both on the buttons and in _pwString, as read by
 * a new Settings instance.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FileExtractor.Properties;
using Xunit;

namespace FileExtractor.Tests
{
    public class PasswordTests : ProgramTest
    {
        [Fact]
        public void AddAsksForAPasswordAndIgnoresAnEmptyOrStoredOne()
        {
            // The three inputs cover a new password, an empty one and one that is already stored.
            new Settings { _pwString = "alt" }.Save();
            var form = Start();

            foreach (string typed in new[] { "neu", "", "alt" })
            {
                // Registered before each Alt+A, which waits while the input dialog is open; each
                // lambda keeps its own typed value.
                Answer(dialog =>
                {
                    Find<TextBox>(dialog, "textBox").Text = typed;
                    PressButton(dialog, "OK");
                });
                PressKey(form, Keys.Alt | Keys.A);
            }

            Assert.Equal(new[] { "alt", "neu" }, PasswordButtons(form));
            // Only "neu" was added, placed after the stored "alt".
            Assert.Equal("alt|neu", new Settings()._pwString);
        }

        [Fact]
        public void DeleteModeRemovesClickedPasswordsUntilTheMenuEndsIt()
        {
            new Settings { _pwString = "eins|zwei|drei" }.Save();
            var form = Start();

            // Alt+D starts delete mode, in which a click removes the password instead of using it.
            PressKey(form, Keys.Alt | Keys.D);
            ClickPassword(form, "zwei");

            Assert.Equal(new[] { "eins", "drei" }, PasswordButtons(form));
            Assert.Equal("eins|drei", new Settings()._pwString);
            // After the menu ends delete mode, a click acts normally again. With an empty list,
            // that click closes the window and leaves the stored list unchanged.
            Menu(form, "löschenToolStripMenuItem1").PerformClick();
            ClickPassword(form, "eins");
            Assert.True(form.IsDisposed);
            Assert.Equal("eins|drei", new Settings()._pwString);
        }

        [Fact]
        public void PasswordListIsSavedToAndOpenedFromATextFile()
        {
            new Settings { _pwString = "eins|zwei" }.Save();
            string file = Path.Combine(Dir, "liste.txt");
            var form = Start();

            Answer(dialog => ChooseFile(dialog, file, "Save"));
            Menu(form, "passwortlisteSpeichernToolStripMenuItem").PerformClick();
            // The file holds the same '|'-joined text as _pwString.
            Assert.Equal("eins|zwei", File.ReadAllText(file));

            File.WriteAllText(file, "a|b|c");
            Answer(dialog => ChooseFile(dialog, file, "Open"));
            Menu(form, "passwortlisteLadenToolStripMenuItem").PerformClick();
            // Loading replaces both the buttons and the stored list.
            Assert.Equal(new[] { "a", "b", "c" }, PasswordButtons(form));
            Assert.Equal("a|b|c", new Settings()._pwString);
        }

        private static void ChooseFile(Form dialog, string file, string button)
        {
            // The file name box is the first ComboBox of exactly that type, not a subclass, that
            // accepts typed text; the path goes there before the dialog's button is pressed.
            All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            PressButton(dialog, button);
        }
    }
}
