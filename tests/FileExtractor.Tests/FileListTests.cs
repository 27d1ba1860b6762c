/*
 * Checks how the file list filters dropped paths and how its entries can be shown in full and
 * deleted. Drops go to the list's label, the list itself and the window, and the menus, keys and
 * double click act on the selected entry.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace FileExtractor.Tests
{
    public class FileListTests : ProgramTest
    {
        [Fact]
        public void DropKeepsEachRarArchiveOnceAndOfAVolumeSetTheFirstAndShortensLongPaths()
        {
            // part2 is dropped before part1, and the folder Dir and a text file come along, yet
            // only plain.rar and multi.part1.rar are kept.
            string[] archives = Copy("", "plain.rar", "multi.part1.rar", "multi.part2.rar");
            // The 80-character folder name makes this path longer than a list entry may be.
            string deep = Copy(new string('x', 80), "secret.rar")[0];
            string text = Path.Combine(Dir, "notes.txt");
            File.WriteAllText(text, "");
            var form = Start();

            Drop(Find<Label>(form, "labelListboxFiles"), Dir, text, archives[0], archives[2], archives[1]);
            // Dropping plain.rar a second time adds nothing.
            Drop(Find<ListBox>(form, "listboxFiles"), archives[0]);
            Drop(form, deep);

            // The long path is shown as its first 72 characters plus "...", 75 characters in all.
            Assert.Equal(new[] { archives[0], archives[1], deep.Substring(0, 72) + "..." }, ListEntries(form));
        }

        [Fact]
        public void ListMenusShowTheFullPathAndDeleteEntries()
        {
            string deep = Copy(new string('y', 80), "plain.rar")[0];
            string[] archives = Copy("", "secret.rar", "multi.part1.rar");
            var form = Start();
            Drop(form, deep, archives[0], archives[1]);
            var list = Find<ListBox>(form, "listboxFiles");
            // Index 0 is the long path; each of the three ways below must show it unshortened.
            list.SelectedIndex = 0;

            // A new answer is registered before each action, because each action opens its own
            // message box.
            Func<string> shown = AnswerMessageBox();
            PressKey(form, Keys.Control | Keys.P);
            Assert.Equal(deep, shown());
            shown = AnswerMessageBox();
            list.ContextMenuStrip.Items.Find("vollständigerPfadToolStripMenuItem", false)[0].PerformClick();
            Assert.Equal(deep, shown());
            shown = AnswerMessageBox();
            Raise(list, "OnDoubleClick", EventArgs.Empty);
            Assert.Equal(deep, shown());

            // Delete removes the selected first entry, leaving the two other archives.
            PressKey(form, Keys.Delete);
            Assert.Equal(archives, ListEntries(form));
            // The menu deletes the selected entry, now secret.rar, leaving the volume set's first
            // part.
            list.ContextMenuStrip.Items.Find("löschenToolStripMenuItem", false)[0].PerformClick();
            Assert.Equal(new[] { archives[1] }, ListEntries(form));
            // Dropping both again refills the list before everything is cleared.
            Drop(form, archives);
            Menu(form, "alleEinträgeLöschenToolStripMenuItem").PerformClick();
            Assert.Empty(ListEntries(form));
        }
    }
}
