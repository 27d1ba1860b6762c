/*
 * Each test saves settings before Start, because the new window reads them then. It drops archives
 * from tests/data onto the window and clicks a password button, and the extraction has finished by
 * the time the click returns. The asserts then look at the files under Dir, the list entries and
 * the window. Folder dialogs are answered through Answer, registered before the click that opens
 * them.
 */
using System.IO;
using System.Windows.Forms;
using FileExtractor.Properties;
using Xunit;

namespace FileExtractor.Tests
{
    public class ExtractTests : ProgramTest
    {
        private string Text(params string[] path)
        {
            // Returns null for a missing file, so asserts can tell an archive that was not
            // extracted from wrong content.
            string file = Path.Combine(Dir, Path.Combine(path));
            return File.Exists(file) ? File.ReadAllText(file) : null;
        }

        [Fact]
        public void PasswordClickExtractsEachArchiveInItsSourceFolderWithTheChosenProgram()
        {
            // The run uses _useExeFile_Index 1 and a _rarPath folder that holds only a copy of
            // Unrar.exe from the stubs folder.
            var settings = new Settings { _pwString = "geheim", _delArchiveAfter = false, _copyLastDir = false,
                                          _rarPath = Path.Combine(Dir, "rar"), _useExeFile_Index = 1 };
            settings.Save();
            Directory.CreateDirectory(settings._rarPath);
            File.Copy(Path.Combine(Root, "stubs", "Unrar.exe"), Path.Combine(settings._rarPath, "Unrar.exe"));
            // With _extractInSourceDir and _createSubDir at their default true and _copyLastDir
            // off, quelle/plain.rar extracts into quelle/plain/.
            string[] archives = Copy("quelle", "plain.rar", "secret.rar");
            var form = Start();
            Drop(form, archives);

            ClickPassword(form, "geheim");

            Assert.Equal("Erste Datei\n", Text("quelle", "plain", "eins.txt"));
            Assert.Equal("Zweite Datei\n", Text("quelle", "secret", "zwei.txt"));
            // Successfully extracted archives leave the list; with _delArchiveAfter false the
            // archive file itself stays.
            Assert.Empty(ListEntries(form));
            Assert.True(File.Exists(archives[0]));
        }

        [Fact]
        public void AskedFolderIsRememberedForThePasswordAndOfferedAtTheNextStart()
        {
            // With _extractInSourceDir off the program asks for a target folder. _copyLastDir
            // keeps its default true, so serie/secret.rar lands in ziel/serie/secret.
            new Settings { _pwString = "geheim", _delArchiveAfter = false, _extractInSourceDir = false }.Save();
            string output = Path.Combine(Dir, "ziel");
            Directory.CreateDirectory(output);
            var form = Start();
            Drop(form, Copy("serie", "secret.rar"));

            // Registered before the click, which waits while the folder dialog is open.
            Answer(dialog => ChooseFolder(dialog, output));
            ClickPassword(form, "geheim");
            PressKey(form, Keys.Escape);

            Assert.Equal("Erste Datei\n", Text("ziel", "serie", "secret", "eins.txt"));
            // pwtodir.dat maps the password to the folder chosen for it.
            Assert.Equal(output, ReadPwToDirFile()["geheim"]);
            var next = Start();
            Drop(next, Copy("neu", "plain.rar"));
            // Pressing only OK at the next start works only if the dialog opens on the remembered
            // folder.
            Answer(dialog => PressButton(dialog, "OK"));
            ClickPassword(next, "geheim");
            Assert.Equal("Erste Datei\n", Text("ziel", "neu", "plain", "eins.txt"));
        }

        [Fact]
        public void DeleteAfterSuccessRemovesEveryVolumeAndAutoExitCloses()
        {
            // _delArchiveAfter and _createSubDir keep their default true, so the set extracts into
            // Dir/multi, which is the name with ".part1.rar" removed.
            new Settings { _pwString = "egal", _copyLastDir = false, _autoExit = true }.Save();
            string[] volumes = Copy("", "multi.part1.rar", "multi.part2.rar");
            var form = Start();
            Drop(form, volumes);

            ClickPassword(form, "egal");

            Assert.Equal(150000, new FileInfo(Path.Combine(Dir, "multi", "gross.bin")).Length);
            // Both volumes are gone, although only part 1 was listed.
            Assert.False(File.Exists(volumes[0]) || File.Exists(volumes[1]));
            // The list is empty after the run, so _autoExit closes the window.
            Assert.True(form.IsDisposed);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void WrongPasswordStopsTheRunOrIsSkippedWhenErrorsAreSuppressed(bool suppress)
        {
            // With _autoExit on, a window that is still visible at the end shows that the list was
            // not emptied.
            new Settings { _pwString = "falsch", _delArchiveAfter = false, _copyLastDir = false, _suppressErrorWindow = suppress, _autoExit = true }.Save();
            string[] archives = Copy("", "secret.rar", "plain.rar");
            var form = Start();
            Drop(form, archives);

            ClickPassword(form, "falsch");

            Assert.Null(Text("secret", "eins.txt"));
            // Without suppression, the run stops at secret.rar and plain.rar is not extracted.
            // With suppression, secret.rar is skipped, plain.rar is extracted, and only secret.rar
            // stays listed.
            Assert.Equal(suppress, Text("plain", "eins.txt") != null);
            Assert.Equal(suppress ? new[] { archives[0] } : archives, ListEntries(form));
            Assert.True(form.Visible);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ExistingFilesAreReplacedOnlyWhenChosen(bool replace)
        {
            // A file containing "alt" sits where plain.rar extracts eins.txt; it is replaced only
            // when _overrideExistingFiles is set.
            new Settings { _pwString = "egal", _delArchiveAfter = false, _copyLastDir = false, _overrideExistingFiles = replace }.Save();
            Directory.CreateDirectory(Path.Combine(Dir, "plain"));
            File.WriteAllText(Path.Combine(Dir, "plain", "eins.txt"), "alt");
            var form = Start();
            Drop(form, Copy("", "plain.rar"));

            ClickPassword(form, "egal");

            Assert.Equal(replace ? "Erste Datei\n" : "alt", Text("plain", "eins.txt"));
        }

        [Fact]
        public void PasswordClickWithAnEmptyListCopiesThePasswordAndCloses()
        {
            // With nothing listed, a password click copies the password to the clipboard and
            // closes the window.
            new Settings { _pwString = "geheim" }.Save();
            var form = Start();

            ClickPassword(form, "geheim");

            Assert.Equal("geheim", Clipboard.GetText());
            Assert.True(form.IsDisposed);
        }
    }
}
