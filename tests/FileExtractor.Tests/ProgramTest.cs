/*
 * Base class of the UI tests. xUnit makes a new instance for each test, so the constructor resets
 * every setting to its default, points _rarPath at the stubs folder, removes pwtodir.dat and
 * creates a fresh Dir; Dispose undoes this. The helpers drive the window from the test thread.
 * Drop and PressKey call protected handlers by reflection. Answer polls with a timer for a modal
 * dialog while the call that opened it waits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FileExtractor.Forms;
using FileExtractor.Properties;
using Microsoft.VisualBasic.FileIO;

namespace FileExtractor.Tests
{
    /// <summary>
    /// Runs the program's window as a user would: the settings' defaults, no pwtodir.dat, the RAR stand-ins as the
    /// program's folder, and a folder of its own for the archives; dialogs are answered on their open windows.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        /// <summary>
        /// The nearest folder above the test binaries that contains a stubs folder, computed once
        /// for all tests.
        /// </summary>
        protected static readonly string Root = FindRoot();
        /// <summary>
        /// Location of pwtodir.dat in the current user's application data folder; it is deleted
        /// before each test and read by ReadPwToDirFile.
        /// </summary>
        protected static readonly string PwToDirFile = Path.Combine(SpecialDirectories.CurrentUserApplicationData, "pwtodir.dat");
        /// <summary>
        /// A new folder name for each test instance; the "N" format gives 32 hex digits without
        /// hyphens.
        /// </summary>
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "fe-test-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Timers created by Answer, disposed at the end so that none fires into the next test.
        /// </summary>
        private readonly List<System.Windows.Forms.Timer> answers = new List<System.Windows.Forms.Timer>();

        protected ProgramTest()
        {
            var settings = new Settings();
            foreach (SettingsProperty property in settings.Properties)
                settings[property.Name] = TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString((string) property.DefaultValue);
            // Set after the loop, because the empty default would not point at the RAR programs.
            settings._rarPath = Path.Combine(Root, "stubs");
            settings.Save();
            // File.Delete does not fail when the file is missing.
            File.Delete(PwToDirFile);
            Directory.CreateDirectory(Dir);
        }

        public void Dispose()
        {
            answers.ForEach(timer => timer.Dispose());
            // Copied to a list first, because closing a form removes it from OpenForms while that
            // collection is being enumerated.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
            // Removes Dir with everything the test put or extracted there.
            Directory.Delete(Dir, true);
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        protected static MainForm Start()
        {
            var form = new MainForm();
            form.Show();
            // Processes the messages queued while showing, so the window has finished loading
            // before the test acts.
            Application.DoEvents();
            return form;
        }

        /// <summary>Copies sample archives of tests/data into the folder (or its sub-folder) and gives their paths.</summary>
        protected string[] Copy(string subDir, params string[] names)
        {
            // An empty subDir puts the files straight into Dir.
            string target = Path.Combine(Dir, subDir);
            Directory.CreateDirectory(target);
            foreach (string name in names)
                File.Copy(Path.Combine(Root, "tests", "data", name), Path.Combine(target, name));
            // The paths come back in the order of names.
            return names.Select(name => Path.Combine(target, name)).ToArray();
        }

        protected static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all descendants; Single fails unless exactly one control has the name.
            return (T) root.Controls.Find(name, true).Single();
        }

        protected static ToolStripMenuItem Menu(MainForm form, string name)
        {
            return MenuItems(form.MainMenuStrip.Items).Single(item => item.Name == name);
        }

        private static IEnumerable<ToolStripMenuItem> MenuItems(ToolStripItemCollection items)
        {
            // Separators and other non-menu items are skipped, but every menu level is walked.
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                yield return item;
                foreach (ToolStripMenuItem inner in MenuItems(item.DropDownItems))
                    yield return inner;
            }
        }

        protected static List<string> PasswordButtons(MainForm form)
        {
            // Button texts in the panel's control order, which the tests treat as the list order.
            return Find<Panel>(form, "panelButtons").Controls.Cast<Control>().Select(b => b.Text).ToList();
        }

        protected static void ClickPassword(MainForm form, string password)
        {
            // Fails when no button, or more than one, has this text.
            Find<Panel>(form, "panelButtons").Controls.Cast<Button>().Single(b => b.Text == password).PerformClick();
        }

        protected static List<string> ListEntries(MainForm form)
        {
            // The entries as shown, so long paths appear shortened.
            return Find<ListBox>(form, "listboxFiles").Items.Cast<string>().ToList();
        }

        /// <summary>Drags the files over the control and drops them there.</summary>
        protected static void Drop(Control target, params string[] paths)
        {
            var data = new DataObject(DataFormats.FileDrop, paths);
            var over = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            // The drop gets the effect that the DragOver handler chose, as a real drag would; if
            // no handler sets one, None is passed on.
            Raise(target, "OnDragOver", over);
            Raise(target, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, over.Effect));
        }

        /// <summary>What the message loop does with a key press: shortcut keys first, then dialog keys.</summary>
        protected static void PressKey(Form form, Keys keys)
        {
            // The key-down message carries only the key code, for example P for Control+P, while
            // the full keys with modifiers go to the handlers.
            var msg = Message.Create(form.Handle, 0x100, (IntPtr) (keys & Keys.KeyCode), IntPtr.Zero);
            // Invoke calls the most derived override, so any override in the form's class runs.
            // ProcessDialogKey gets the key only when ProcessCmdKey did not handle it, for example
            // Escape going to the cancel button.
            if (!(bool) Call(form, typeof(Form), "ProcessCmdKey", msg, keys))
                Call(form, typeof(Form), "ProcessDialogKey", keys);
            Application.DoEvents();
        }

        protected static void Raise(Control target, string method, EventArgs args)
        {
            Call(target, typeof(Control), method, args);
        }

        private static object Call(object target, Type type, string method, params object[] args)
        {
            // Takes the first non-public instance method with this name and argument count;
            // overloads with the same count are not told apart.
            MethodInfo info = type.GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length);
            return info.Invoke(target, args);
        }

        /// <summary>Answers the next dialog window that opens while the program waits for it.</summary>
        protected void Answer(Action<Form> answer)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            answers.Add(timer);
            timer.Tick += delegate
            {
                // Picks the newest open modal form. While none is open, the tick does nothing and
                // the timer keeps polling every 200 ms.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                // Stopped before answering, so a dialog opened by the answer itself is not taken
                // by this timer.
                timer.Stop();
                try
                {
                    answer(dialog);
                }
                finally
                {
                    // Closed even when the answer throws, so the waiting call returns and the test
                    // does not hang.
                    dialog.Close();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Depth-first, yielding each control before its children.
        /// </summary>
        protected static IEnumerable<Control> All(Control root)
        {
            foreach (Control control in root.Controls)
            {
                yield return control;
                foreach (Control inner in All(control))
                    yield return inner;
            }
        }

        protected static void PressButton(Form dialog, string text)
        {
            // Takes the first button with this text and fails when there is none.
            All(dialog).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        /// <summary>Answers the next message box with OK; gives back its text once it was shown.</summary>
        protected Func<string> AnswerMessageBox()
        {
            string text = null;
            Answer(box =>
            {
                // Reads the private msgbox_text field of the message box form by reflection.
                text = (string) box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                PressButton(box, "OK");
            });
            // Gives null until the box has been shown and answered.
            return () => text;
        }

        /// <summary>Chooses the folder in an open folder dialog by opening its tree down to it, then presses OK.</summary>
        protected static void ChooseFolder(Form dialog, string path)
        {
            var tree = dialog.Controls.OfType<TreeView>().Single();
            // The path is looked up from the node "My Computer" and its child tagged "/", so it
            // must be absolute with '/' separators.
            TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "My Computer");
            node.Expand();
            node = node.Nodes.Cast<TreeNode>().Single(n => "/".Equals(n.Tag));
            // Empty parts are dropped, so "/tmp/x" walks "tmp" and then "x".
            foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == part);
            }
            tree.SelectedNode = node;
            PressButton(dialog, "OK");
        }

        protected static void WaitUntil(Func<bool> done, int seconds = 15)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // Pumps messages every 20 ms so timers and events run. When the time is up it returns
            // without failing, leaving the caller's assert to report it.
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        protected static Dictionary<string, string> ReadPwToDirFile()
        {
            var map = new Dictionary<string, string>();
            // The file holds a 32-bit count followed by that many length-prefixed string pairs,
            // password then folder. A later pair with the same password replaces the earlier one,
            // and a count of 0 or less gives an empty map.
            using (var reader = new BinaryReader(File.OpenRead(PwToDirFile)))
                for (int count = reader.ReadInt32(); count > 0; count--)
                    map[reader.ReadString()] = reader.ReadString();
            return map;
        }
    }
}
