/*
 * Main window of an archive extraction tool. Archive paths dropped onto the form are collected in
 * _fileList and shown, shortened, in listboxFiles. Clicking one of the password buttons, which are
 * built from the '|'-separated password string in Settings, extracts every listed file through
 * RarExecuter with the options taken from the checkboxes; in delete mode the click removes that
 * password instead, and with an empty list it copies the password to the clipboard and closes. A
 * password-to-directory dictionary is read from a binary file in the user's application-data
 * folder on Load and written back on FormClosing, so each password remembers the last output
 * folder chosen with it. _fileList and _pwButtons are created in MainForm_Load, so every method
 * that touches them depends on Load having run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FileExtractor.Data;
using FileExtractor.Properties;
using FileExtractor.Utilities;
using Microsoft.VisualBasic.FileIO;
using MSUtils;
using MSUtils.Forms;
using UpdateManager.Data;
using UpdateManagerGui;

namespace FileExtractor.Forms
{
    public class MainForm : Form
    {
        /// <summary>
        /// Size in pixels of each password button. createPasswordButtons places three per row, so a
        /// full row spans 3*148 + 2*8 = 460 pixels, which fits inside the 465-pixel panelButtons.
        /// </summary>
        private const int buttonWidth = 148;
        private const int buttonHeight = 32;
        private const int buttonSpacingH = 8;
        private const int buttonSpacingV = 8;
        /// <summary>
        /// Point size of the Calibri font used on password buttons; the hover handlers move it up
        /// and down by 0.3 from this base.
        /// </summary>
        private const int pwButtonFontSize = 9;
        /// <summary>
        /// Longest path shown in listboxFiles; longer paths are shortened with "..." by
        /// StringUtil.truncateToLength, while _fileList keeps the full path for showCurrentEntry
        /// and extraction.
        /// </summary>
        private const int filenameLength = 75;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip ListboxContextMenu;
        private System.Windows.Forms.ToolStripMenuItem löschenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem vollständigerPfadToolStripMenuItem;
        private System.Windows.Forms.Panel panelRarAll;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem passwortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hinzufügenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem löschenToolStripMenuItem1;
        private System.Windows.Forms.Panel panelButtonsFileList;
        private System.Windows.Forms.NumericUpDown numOfThreads;
        private System.Windows.Forms.CheckBox cb_CreateSubDir;
        private System.Windows.Forms.CheckBox cb_extractInSourceDir;
        private System.Windows.Forms.CheckBox cb_keepBrokenFiles;
        private System.Windows.Forms.ListBox listboxFiles;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchForrarexeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem programToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ComboBox cb_useExeFile;
        private System.Windows.Forms.CheckBox cb_delArchiveAfter;
        private System.Windows.Forms.ToolStripMenuItem menueFileList;
        private System.Windows.Forms.ToolStripMenuItem vollständigeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem markiertenEintragLöschenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alleEinträgeLöschenToolStripMenuItem;
        private System.Windows.Forms.ComboBox cb_showExeFile;
        private System.Windows.Forms.CheckBox cb_useThreads;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.ToolStripMenuItem menueAutoExit;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.CheckBox cb_OverrideExistingFiles;
        private System.Windows.Forms.ToolStripMenuItem menue_alwaysOnTop;
        private System.Windows.Forms.PictureBox pb_use_threads;
        private System.Windows.Forms.PictureBox pb_keepBrokenFiles;
        private System.Windows.Forms.PictureBox pb_OverrideExistingFiles;
        private System.Windows.Forms.PictureBox pb_delArchiveAfter;
        private System.Windows.Forms.PictureBox pb_add_filename_to_target_dir;
        private System.Windows.Forms.PictureBox pb_in_sourcedir;
        private System.Windows.Forms.CheckBox cb_IgnoreErrorsSuppressErrorWindow;
        private System.Windows.Forms.Label labelListboxFiles;
        private System.Windows.Forms.PictureBox pb_suppressErrorWindow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pb_CopyLastDir;
        private System.Windows.Forms.CheckBox cb_CopyLastDir;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem passwortlisteLadenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem passwortlisteSpeichernToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem nachUpdatesSuchenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;

        /// <summary>
        /// Full paths of queued archives, in the same order as listboxFiles.Items, so a list box
        /// index addresses the same entry here; showCurrentEntry and delCurrentEntry rely on that.
        /// </summary>
        private List<string> _fileList;
        /// <summary>
        /// Password buttons currently in panelButtons, in creation order; deletePassword rebuilds
        /// the stored password string from the texts of the buttons left in this list.
        /// </summary>
        private List<Button> _pwButtons;
        /// <summary>
        /// When true, a password button click deletes that password instead of extracting;
        /// switchDelPasswordMode toggles it and createPasswordButtons shows it as red italic text.
        /// </summary>
        private bool delModeOn;
        /// <summary>
        /// Password to output directory last chosen with it; only consulted when extraction into
        /// the source directory is switched off.
        /// </summary>
        private PasswortToDirectoryDictionary pwToDirList;

        /// <summary>
        /// Disposes the designer container, which owns the context menu and tool tip created with
        /// it, before the base form releases its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds all controls, menus and dialogs with their fixed positions, tool tips and event
        /// wiring. panelRarAll starts hidden and panelButtonsFileList disabled; readFilesToListbox
        /// switches both once files are queued. numOfThreads is limited to 2..4 and starts at 2.
        /// buttonExit sits off screen at (-100,-100) and is the form's CancelButton, so pressing
        /// Escape closes the form through buttonExit_Click.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (MainForm));
            ListboxContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
            vollständigerPfadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            löschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            panelRarAll = new System.Windows.Forms.Panel();
            listboxFiles = new System.Windows.Forms.ListBox();
            panelButtonsFileList = new System.Windows.Forms.Panel();
            pb_CopyLastDir = new System.Windows.Forms.PictureBox();
            cb_CopyLastDir = new System.Windows.Forms.CheckBox();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            pb_suppressErrorWindow = new System.Windows.Forms.PictureBox();
            cb_IgnoreErrorsSuppressErrorWindow = new System.Windows.Forms.CheckBox();
            pb_in_sourcedir = new System.Windows.Forms.PictureBox();
            pb_use_threads = new System.Windows.Forms.PictureBox();
            pb_delArchiveAfter = new System.Windows.Forms.PictureBox();
            pb_OverrideExistingFiles = new System.Windows.Forms.PictureBox();
            pb_add_filename_to_target_dir = new System.Windows.Forms.PictureBox();
            cb_OverrideExistingFiles = new System.Windows.Forms.CheckBox();
            pb_keepBrokenFiles = new System.Windows.Forms.PictureBox();
            cb_useThreads = new System.Windows.Forms.CheckBox();
            cb_showExeFile = new System.Windows.Forms.ComboBox();
            cb_delArchiveAfter = new System.Windows.Forms.CheckBox();
            cb_useExeFile = new System.Windows.Forms.ComboBox();
            numOfThreads = new System.Windows.Forms.NumericUpDown();
            cb_CreateSubDir = new System.Windows.Forms.CheckBox();
            cb_extractInSourceDir = new System.Windows.Forms.CheckBox();
            cb_keepBrokenFiles = new System.Windows.Forms.CheckBox();
            menuStrip = new System.Windows.Forms.MenuStrip();
            programToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menue_alwaysOnTop = new System.Windows.Forms.ToolStripMenuItem();
            menueAutoExit = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            passwortlisteLadenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            passwortlisteSpeichernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            passwortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            hinzufügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            löschenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            nachUpdatesSuchenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            rarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            searchForrarexeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menueFileList = new System.Windows.Forms.ToolStripMenuItem();
            vollständigeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            markiertenEintragLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            alleEinträgeLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            panelButtons = new System.Windows.Forms.Panel();
            buttonExit = new System.Windows.Forms.Button();
            labelListboxFiles = new System.Windows.Forms.Label();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            ListboxContextMenu.SuspendLayout();
            panelRarAll.SuspendLayout();
            panelButtonsFileList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (pb_CopyLastDir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (pb_suppressErrorWindow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (pb_in_sourcedir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (pb_use_threads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (pb_delArchiveAfter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (pb_OverrideExistingFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (pb_add_filename_to_target_dir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (pb_keepBrokenFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (numOfThreads)).BeginInit();
            menuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // ListboxContextMenu
            // 
            ListboxContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
                                                  {
                                                      vollständigerPfadToolStripMenuItem,
                                                      toolStripMenuItem1,
                                                      löschenToolStripMenuItem
                                                  });
            ListboxContextMenu.Name = "contextMenuStrip";
            ListboxContextMenu.Size = new System.Drawing.Size(250, 54);
            // 
            // vollständigerPfadToolStripMenuItem
            // 
            vollständigerPfadToolStripMenuItem.Image = (global::FileExtractor.Properties.Resources.pin);
            vollständigerPfadToolStripMenuItem.Name = "vollständigerPfadToolStripMenuItem";
            vollständigerPfadToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            vollständigerPfadToolStripMenuItem.Text = "&Vollständigen Pfad anzeigen";
            vollständigerPfadToolStripMenuItem.Click += new System.EventHandler(vollständigerPfadToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(246, 6);
            // 
            // löschenToolStripMenuItem
            // 
            löschenToolStripMenuItem.Image = (global::FileExtractor.Properties.Resources.delete);
            löschenToolStripMenuItem.Name = "löschenToolStripMenuItem";
            löschenToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            löschenToolStripMenuItem.Text = "&Markierten Eintrag löschen";
            löschenToolStripMenuItem.Click += new System.EventHandler(löschenToolStripMenuItem_Click);
            // 
            // panelRarAll
            // 
            panelRarAll.Controls.Add(listboxFiles);
            panelRarAll.Location = new System.Drawing.Point(6, 272);
            panelRarAll.Name = "panelRarAll";
            panelRarAll.Size = new System.Drawing.Size(465, 155);
            panelRarAll.TabIndex = 12;
            panelRarAll.Visible = false;
            // 
            // listboxFiles
            // 
            listboxFiles.AllowDrop = true;
            listboxFiles.BackColor = System.Drawing.SystemColors.Control;
            listboxFiles.ContextMenuStrip = ListboxContextMenu;
            listboxFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular,
                                                        System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            listboxFiles.FormattingEnabled = true;
            listboxFiles.Location = new System.Drawing.Point(3, 3);
            listboxFiles.Name = "listboxFiles";
            listboxFiles.Size = new System.Drawing.Size(458, 147);
            listboxFiles.TabIndex = 12;
            listboxFiles.DoubleClick += new System.EventHandler(listboxFiles_DoubleClick);
            // 
            // panelButtonsFileList
            // 
            panelButtonsFileList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panelButtonsFileList.Controls.Add(pb_CopyLastDir);
            panelButtonsFileList.Controls.Add(cb_CopyLastDir);
            panelButtonsFileList.Controls.Add(label2);
            panelButtonsFileList.Controls.Add(label1);
            panelButtonsFileList.Controls.Add(pb_suppressErrorWindow);
            panelButtonsFileList.Controls.Add(cb_IgnoreErrorsSuppressErrorWindow);
            panelButtonsFileList.Controls.Add(pb_in_sourcedir);
            panelButtonsFileList.Controls.Add(pb_use_threads);
            panelButtonsFileList.Controls.Add(pb_delArchiveAfter);
            panelButtonsFileList.Controls.Add(pb_OverrideExistingFiles);
            panelButtonsFileList.Controls.Add(pb_add_filename_to_target_dir);
            panelButtonsFileList.Controls.Add(cb_OverrideExistingFiles);
            panelButtonsFileList.Controls.Add(pb_keepBrokenFiles);
            panelButtonsFileList.Controls.Add(cb_useThreads);
            panelButtonsFileList.Controls.Add(cb_showExeFile);
            panelButtonsFileList.Controls.Add(cb_delArchiveAfter);
            panelButtonsFileList.Controls.Add(cb_useExeFile);
            panelButtonsFileList.Controls.Add(numOfThreads);
            panelButtonsFileList.Controls.Add(cb_CreateSubDir);
            panelButtonsFileList.Controls.Add(cb_extractInSourceDir);
            panelButtonsFileList.Controls.Add(cb_keepBrokenFiles);
            panelButtonsFileList.Enabled = false;
            panelButtonsFileList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular,
                                                                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            panelButtonsFileList.Location = new System.Drawing.Point(6, 27);
            panelButtonsFileList.Name = "panelButtonsFileList";
            panelButtonsFileList.Size = new System.Drawing.Size(461, 223);
            panelButtonsFileList.TabIndex = 13;
            // 
            // pb_CopyLastDir
            // 
            pb_CopyLastDir.Image = (global::FileExtractor.Properties.Resources.NewFolderHS);
            pb_CopyLastDir.Location = new System.Drawing.Point(8, 56);
            pb_CopyLastDir.Name = "pb_CopyLastDir";
            pb_CopyLastDir.Size = new System.Drawing.Size(16, 16);
            pb_CopyLastDir.TabIndex = 38;
            pb_CopyLastDir.TabStop = false;
            // 
            // cb_CopyLastDir
            // 
            cb_CopyLastDir.AutoSize = true;
            cb_CopyLastDir.Checked = true;
            cb_CopyLastDir.CheckState = System.Windows.Forms.CheckState.Checked;
            cb_CopyLastDir.Cursor = System.Windows.Forms.Cursors.Hand;
            cb_CopyLastDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular,
                                                          System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            cb_CopyLastDir.Location = new System.Drawing.Point(33, 55);
            cb_CopyLastDir.Name = "cb_CopyLastDir";
            cb_CopyLastDir.Size = new System.Drawing.Size(218, 19);
            cb_CopyLastDir.TabIndex = 37;
            cb_CopyLastDir.Text = "letzten Verzeichnisnamen kopieren";
            toolTip1.SetToolTip(cb_CopyLastDir,
                                "Erzeugt das Verzeichnis, in dem sich das Archiv befindet, im Zielverzeichnis erneut");
            cb_CopyLastDir.UseVisualStyleBackColor = true;
            cb_CopyLastDir.CheckedChanged += new System.EventHandler(cb_CopyLastDir_CheckedChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular,
                                                  System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            label2.Location = new System.Drawing.Point(289, 199);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(44, 15);
            label2.TabIndex = 36;
            label2.Text = "starten";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular,
                                                  System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            label1.Location = new System.Drawing.Point(31, 199);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(88, 15);
            label1.TabIndex = 35;
            label1.Text = "Entpacken mit:";
            // 
            // pb_suppressErrorWindow
            // 
            pb_suppressErrorWindow.Image = (global::FileExtractor.Properties.Resources._img_WarningHS);
            pb_suppressErrorWindow.Location = new System.Drawing.Point(8, 151);
            pb_suppressErrorWindow.Name = "pb_suppressErrorWindow";
            pb_suppressErrorWindow.Size = new System.Drawing.Size(16, 16);
            pb_suppressErrorWindow.TabIndex = 34;
            pb_suppressErrorWindow.TabStop = false;
            // 
            // cb_IgnoreErrorsSuppressErrorWindow
            // 
            cb_IgnoreErrorsSuppressErrorWindow.AutoSize = true;
            cb_IgnoreErrorsSuppressErrorWindow.Checked = true;
            cb_IgnoreErrorsSuppressErrorWindow.CheckState = System.Windows.Forms.CheckState.Checked;
            cb_IgnoreErrorsSuppressErrorWindow.Cursor = System.Windows.Forms.Cursors.Hand;
            cb_IgnoreErrorsSuppressErrorWindow.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F,
                                                                              System.Drawing.FontStyle.Regular,
                                                                              System.Drawing.GraphicsUnit.Point,
                                                                              ((byte) (0)));
            cb_IgnoreErrorsSuppressErrorWindow.Location = new System.Drawing.Point(34, 150);
            cb_IgnoreErrorsSuppressErrorWindow.Name = "cb_IgnoreErrorsSuppressErrorWindow";
            cb_IgnoreErrorsSuppressErrorWindow.Size = new System.Drawing.Size(225, 19);
            cb_IgnoreErrorsSuppressErrorWindow.TabIndex = 5;
            cb_IgnoreErrorsSuppressErrorWindow.Text = "Winrar-Fehlermeldung unterdrücken";
            toolTip1.SetToolTip(cb_IgnoreErrorsSuppressErrorWindow, "Unterdrückt alle (!) Winrar-Fehlermeldungen");
            cb_IgnoreErrorsSuppressErrorWindow.UseVisualStyleBackColor = true;
            cb_IgnoreErrorsSuppressErrorWindow.CheckedChanged +=
                new System.EventHandler(cb_IgnoreErrorsSuppressErrorWindow_CheckedChanged);
            // 
            // pb_in_sourcedir
            // 
            pb_in_sourcedir.Image = (global::FileExtractor.Properties.Resources.MoveToFolderHS);
            pb_in_sourcedir.Location = new System.Drawing.Point(8, 8);
            pb_in_sourcedir.Name = "pb_in_sourcedir";
            pb_in_sourcedir.Size = new System.Drawing.Size(16, 16);
            pb_in_sourcedir.TabIndex = 28;
            pb_in_sourcedir.TabStop = false;
            // 
            // pb_use_threads
            // 
            pb_use_threads.Image = (global::FileExtractor.Properties.Resources.CascadeWindowsHS);
            pb_use_threads.Location = new System.Drawing.Point(8, 174);
            pb_use_threads.Name = "pb_use_threads";
            pb_use_threads.Size = new System.Drawing.Size(16, 16);
            pb_use_threads.TabIndex = 33;
            pb_use_threads.TabStop = false;
            // 
            // pb_delArchiveAfter
            // 
            pb_delArchiveAfter.Image = ((System.Drawing.Image) (resources.GetObject("pb_delArchiveAfter.Image")));
            pb_delArchiveAfter.Location = new System.Drawing.Point(8, 82);
            pb_delArchiveAfter.Name = "pb_delArchiveAfter";
            pb_delArchiveAfter.Size = new System.Drawing.Size(16, 16);
            pb_delArchiveAfter.TabIndex = 30;
            pb_delArchiveAfter.TabStop = false;
            // 
            // pb_OverrideExistingFiles
            // 
            pb_OverrideExistingFiles.Image = (global::FileExtractor.Properties.Resources.SychronizeListHS);
            pb_OverrideExistingFiles.Location = new System.Drawing.Point(8, 105);
            pb_OverrideExistingFiles.Name = "pb_OverrideExistingFiles";
            pb_OverrideExistingFiles.Size = new System.Drawing.Size(16, 16);
            pb_OverrideExistingFiles.TabIndex = 31;
            pb_OverrideExistingFiles.TabStop = false;
            // 
            // pb_add_filename_to_target_dir
            // 
            pb_add_filename_to_target_dir.Image = (global::FileExtractor.Properties.Resources.NewFolderHS);
            pb_add_filename_to_target_dir.Location = new System.Drawing.Point(8, 31);
            pb_add_filename_to_target_dir.Name = "pb_add_filename_to_target_dir";
            pb_add_filename_to_target_dir.Size = new System.Drawing.Size(16, 16);
            pb_add_filename_to_target_dir.TabIndex = 29;
            pb_add_filename_to_target_dir.TabStop = false;
            // 
            // cb_OverrideExistingFiles
            // 
            cb_OverrideExistingFiles.AutoSize = true;
            cb_OverrideExistingFiles.Checked = true;
            cb_OverrideExistingFiles.CheckState = System.Windows.Forms.CheckState.Checked;
            cb_OverrideExistingFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            cb_OverrideExistingFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F,
                                                                    System.Drawing.FontStyle.Regular,
                                                                    System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            cb_OverrideExistingFiles.Location = new System.Drawing.Point(33, 104);
            cb_OverrideExistingFiles.Name = "cb_OverrideExistingFiles";
            cb_OverrideExistingFiles.Size = new System.Drawing.Size(227, 19);
            cb_OverrideExistingFiles.TabIndex = 3;
            cb_OverrideExistingFiles.Text = "bereits vorhandene Dateien ersetzen";
            toolTip1.SetToolTip(cb_OverrideExistingFiles, "Ersetzt bereits vorhandene Dateien ohne nachzufragen");
            cb_OverrideExistingFiles.UseVisualStyleBackColor = true;
            cb_OverrideExistingFiles.CheckedChanged += new System.EventHandler(cb_OverrideExistingFiles_CheckedChanged);
            // 
            // pb_keepBrokenFiles
            // 
            pb_keepBrokenFiles.Image = (global::FileExtractor.Properties.Resources.RighsRestrictedHS);
            pb_keepBrokenFiles.Location = new System.Drawing.Point(8, 128);
            pb_keepBrokenFiles.Name = "pb_keepBrokenFiles";
            pb_keepBrokenFiles.Size = new System.Drawing.Size(16, 16);
            pb_keepBrokenFiles.TabIndex = 32;
            pb_keepBrokenFiles.TabStop = false;
            // 
            // cb_useThreads
            // 
            cb_useThreads.AutoSize = true;
            cb_useThreads.Checked = true;
            cb_useThreads.CheckState = System.Windows.Forms.CheckState.Checked;
            cb_useThreads.Cursor = System.Windows.Forms.Cursors.Hand;
            cb_useThreads.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular,
                                                         System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            cb_useThreads.Location = new System.Drawing.Point(34, 173);
            cb_useThreads.Name = "cb_useThreads";
            cb_useThreads.Size = new System.Drawing.Size(74, 19);
            cb_useThreads.TabIndex = 6;
            cb_useThreads.Text = "Threads:";
            toolTip1.SetToolTip(cb_useThreads, "Startet Winrar mit dem Schalter für mehrere Threads");
            cb_useThreads.UseVisualStyleBackColor = true;
            cb_useThreads.CheckedChanged += new System.EventHandler(cb_useThreads_CheckedChanged);
            // 
            // cb_showExeFile
            // 
            cb_showExeFile.Cursor = System.Windows.Forms.Cursors.Hand;
            cb_showExeFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cb_showExeFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular,
                                                          System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            cb_showExeFile.FormattingEnabled = true;
            cb_showExeFile.Items.AddRange(new object[]
                                              {
                                                  "minim.",
                                                  "normal"
                                              });
            cb_showExeFile.Location = new System.Drawing.Point(213, 196);
            cb_showExeFile.Name = "cb_showExeFile";
            cb_showExeFile.Size = new System.Drawing.Size(70, 23);
            cb_showExeFile.TabIndex = 11;
            // 
            // cb_delArchiveAfter
            // 
            cb_delArchiveAfter.AutoSize = true;
            cb_delArchiveAfter.Checked = true;
            cb_delArchiveAfter.CheckState = System.Windows.Forms.CheckState.Checked;
            cb_delArchiveAfter.Cursor = System.Windows.Forms.Cursors.Hand;
            cb_delArchiveAfter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular,
                                                              System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            cb_delArchiveAfter.Location = new System.Drawing.Point(33, 81);
            cb_delArchiveAfter.Name = "cb_delArchiveAfter";
            cb_delArchiveAfter.Size = new System.Drawing.Size(274, 19);
            cb_delArchiveAfter.TabIndex = 2;
            cb_delArchiveAfter.Text = "Archiv nach erfolgreichem Entpacken löschen";
            toolTip1.SetToolTip(cb_delArchiveAfter,
                                "Versucht, das Archiv nach erfolgreichem (!) Entpacken zu löschen");
            cb_delArchiveAfter.UseVisualStyleBackColor = true;
            cb_delArchiveAfter.CheckedChanged += new System.EventHandler(cb_delArchiveAfter_CheckedChanged);
            // 
            // cb_useExeFile
            // 
            cb_useExeFile.Cursor = System.Windows.Forms.Cursors.Hand;
            cb_useExeFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cb_useExeFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular,
                                                         System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            cb_useExeFile.FormattingEnabled = true;
            cb_useExeFile.Items.AddRange(new object[]
                                             {
                                                 "Rar",
                                                 "Unrar",
                                                 "Winrar"
                                             });
            cb_useExeFile.Location = new System.Drawing.Point(123, 196);
            cb_useExeFile.Name = "cb_useExeFile";
            cb_useExeFile.Size = new System.Drawing.Size(84, 23);
            cb_useExeFile.TabIndex = 9;
            // 
            // numOfThreads
            // 
            numOfThreads.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular,
                                                        System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            numOfThreads.Location = new System.Drawing.Point(123, 172);
            numOfThreads.Maximum = new decimal(new int[]
                                                   {
                                                       4,
                                                       0,
                                                       0,
                                                       0
                                                   });
            numOfThreads.Minimum = new decimal(new int[]
                                                   {
                                                       2,
                                                       0,
                                                       0,
                                                       0
                                                   });
            numOfThreads.Name = "numOfThreads";
            numOfThreads.Size = new System.Drawing.Size(36, 21);
            numOfThreads.TabIndex = 7;
            numOfThreads.Value = new decimal(new int[]
                                                 {
                                                     2,
                                                     0,
                                                     0,
                                                     0
                                                 });
            // 
            // cb_CreateSubDir
            // 
            cb_CreateSubDir.AutoSize = true;
            cb_CreateSubDir.Checked = true;
            cb_CreateSubDir.CheckState = System.Windows.Forms.CheckState.Checked;
            cb_CreateSubDir.Cursor = System.Windows.Forms.Cursors.Hand;
            cb_CreateSubDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular,
                                                           System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            cb_CreateSubDir.Location = new System.Drawing.Point(33, 30);
            cb_CreateSubDir.Name = "cb_CreateSubDir";
            cb_CreateSubDir.Size = new System.Drawing.Size(250, 19);
            cb_CreateSubDir.TabIndex = 1;
            cb_CreateSubDir.Text = "Archivname an Zielverzeichnis anhängen";
            toolTip1.SetToolTip(cb_CreateSubDir, "Erzeugt einen neuen Ordner mit dem Namen des Archivs");
            cb_CreateSubDir.UseVisualStyleBackColor = true;
            cb_CreateSubDir.CheckedChanged += new System.EventHandler(cb_CreateSubDir_CheckedChanged);
            // 
            // cb_extractInSourceDir
            // 
            cb_extractInSourceDir.AutoSize = true;
            cb_extractInSourceDir.Checked = true;
            cb_extractInSourceDir.CheckState = System.Windows.Forms.CheckState.Checked;
            cb_extractInSourceDir.Cursor = System.Windows.Forms.Cursors.Hand;
            cb_extractInSourceDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular,
                                                                 System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            cb_extractInSourceDir.Location = new System.Drawing.Point(33, 7);
            cb_extractInSourceDir.Name = "cb_extractInSourceDir";
            cb_extractInSourceDir.Size = new System.Drawing.Size(193, 19);
            cb_extractInSourceDir.TabIndex = 0;
            cb_extractInSourceDir.Text = "Im Quellverzeichnis entpacken";
            toolTip1.SetToolTip(cb_extractInSourceDir,
                                "Entpackt alle Archive in das Quellverzeichnis (anderenfalls: Ziel-Abfrage)");
            cb_extractInSourceDir.UseVisualStyleBackColor = true;
            cb_extractInSourceDir.CheckedChanged += new System.EventHandler(cb_extractInSourceDir_CheckedChanged);
            // 
            // cb_keepBrokenFiles
            // 
            cb_keepBrokenFiles.AutoSize = true;
            cb_keepBrokenFiles.Checked = true;
            cb_keepBrokenFiles.CheckState = System.Windows.Forms.CheckState.Checked;
            cb_keepBrokenFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            cb_keepBrokenFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular,
                                                              System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            cb_keepBrokenFiles.Location = new System.Drawing.Point(33, 127);
            cb_keepBrokenFiles.Name = "cb_keepBrokenFiles";
            cb_keepBrokenFiles.Size = new System.Drawing.Size(165, 19);
            cb_keepBrokenFiles.TabIndex = 4;
            cb_keepBrokenFiles.Text = "Defekte Dateien behalten";
            toolTip1.SetToolTip(cb_keepBrokenFiles, "defekte Dateien werden nicht gelöscht");
            cb_keepBrokenFiles.UseVisualStyleBackColor = true;
            cb_keepBrokenFiles.CheckedChanged += new System.EventHandler(cb_keepBrokenFiles_CheckedChanged);
            // 
            // menuStrip
            // 
            menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
                                         {
                                             programToolStripMenuItem,
                                             passwortToolStripMenuItem,
                                             helpToolStripMenuItem,
                                             rarToolStripMenuItem,
                                             menueFileList
                                         });
            menuStrip.Location = new System.Drawing.Point(0, 0);
            menuStrip.Name = "menuStrip";
            menuStrip.Size = new System.Drawing.Size(473, 24);
            menuStrip.TabIndex = 13;
            menuStrip.Text = "menuStrip";
            // 
            // programToolStripMenuItem
            // 
            programToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
                                                                {
                                                                    menue_alwaysOnTop,
                                                                    menueAutoExit,
                                                                    toolStripMenuItem3,
                                                                    passwortlisteLadenToolStripMenuItem,
                                                                    passwortlisteSpeichernToolStripMenuItem,
                                                                    toolStripMenuItem4,
                                                                    exitToolStripMenuItem
                                                                });
            programToolStripMenuItem.Name = "programToolStripMenuItem";
            programToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            programToolStripMenuItem.Text = "&Datei";
            // 
            // menue_alwaysOnTop
            // 
            menue_alwaysOnTop.Name = "menue_alwaysOnTop";
            menue_alwaysOnTop.Size = new System.Drawing.Size(247, 22);
            menue_alwaysOnTop.Text = "Immer im &Vordergrund";
            menue_alwaysOnTop.Click += new System.EventHandler(menue_alwaysOnTop_Click);
            // 
            // menueAutoExit
            // 
            menueAutoExit.Name = "menueAutoExit";
            menueAutoExit.Size = new System.Drawing.Size(247, 22);
            menueAutoExit.Text = "&Automatisch beenden";
            menueAutoExit.Click += new System.EventHandler(menueAutoExit_Click);
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new System.Drawing.Size(244, 6);
            // 
            // passwortlisteLadenToolStripMenuItem
            // 
            passwortlisteLadenToolStripMenuItem.Image = (global::FileExtractor.Properties.Resources.open);
            passwortlisteLadenToolStripMenuItem.Name = "passwortlisteLadenToolStripMenuItem";
            passwortlisteLadenToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            passwortlisteLadenToolStripMenuItem.Text = "Passwortliste Öffnen";
            passwortlisteLadenToolStripMenuItem.Click += new System.EventHandler(passwortlisteLadenToolStripMenuItem_Click);
            // 
            // passwortlisteSpeichernToolStripMenuItem
            // 
            passwortlisteSpeichernToolStripMenuItem.Image = (global::FileExtractor.Properties.Resources.save);
            passwortlisteSpeichernToolStripMenuItem.Name = "passwortlisteSpeichernToolStripMenuItem";
            passwortlisteSpeichernToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            passwortlisteSpeichernToolStripMenuItem.Text = "Passwortliste Speichern";
            passwortlisteSpeichernToolStripMenuItem.Click +=
                new System.EventHandler(passwortlisteSpeichernToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new System.Drawing.Size(244, 6);
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Image = (global::FileExtractor.Properties.Resources.close);
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            exitToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            exitToolStripMenuItem.Text = "Programm &beenden";
            exitToolStripMenuItem.Click += new System.EventHandler(exitToolStripMenuItem_Click);
            // 
            // passwortToolStripMenuItem
            // 
            passwortToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
                                                                 {
                                                                     hinzufügenToolStripMenuItem,
                                                                     löschenToolStripMenuItem1
                                                                 });
            passwortToolStripMenuItem.Name = "passwortToolStripMenuItem";
            passwortToolStripMenuItem.Size = new System.Drawing.Size(72, 20);
            passwortToolStripMenuItem.Text = "&Passwort";
            // 
            // hinzufügenToolStripMenuItem
            // 
            hinzufügenToolStripMenuItem.Image = (global::FileExtractor.Properties.Resources.add2);
            hinzufügenToolStripMenuItem.Name = "hinzufügenToolStripMenuItem";
            hinzufügenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Alt)));
            hinzufügenToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            hinzufügenToolStripMenuItem.Text = "&Hinzufügen";
            hinzufügenToolStripMenuItem.Click += new System.EventHandler(hinzufügenToolStripMenuItem_Click);
            // 
            // löschenToolStripMenuItem1
            // 
            löschenToolStripMenuItem1.Image = (global::FileExtractor.Properties.Resources.del2);
            löschenToolStripMenuItem1.Name = "löschenToolStripMenuItem1";
            löschenToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Alt)));
            löschenToolStripMenuItem1.Size = new System.Drawing.Size(191, 22);
            löschenToolStripMenuItem1.Text = "&Löschen";
            löschenToolStripMenuItem1.Click += new System.EventHandler(löschenToolStripMenuItem1_Click);
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
                                                             {
                                                                 aboutToolStripMenuItem,
                                                                 nachUpdatesSuchenToolStripMenuItem
                                                             });
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            helpToolStripMenuItem.Text = "&Hilfe";
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Image = (global::FileExtractor.Properties.Resources.help);
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            aboutToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            aboutToolStripMenuItem.Text = "Ü&ber";
            aboutToolStripMenuItem.Click += new System.EventHandler(aboutToolStripMenuItem_Click);
            // 
            // nachUpdatesSuchenToolStripMenuItem
            // 
            nachUpdatesSuchenToolStripMenuItem.Image = (global::FileExtractor.Properties.Resources.globe1);
            nachUpdatesSuchenToolStripMenuItem.Name = "nachUpdatesSuchenToolStripMenuItem";
            nachUpdatesSuchenToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            nachUpdatesSuchenToolStripMenuItem.Text = "nach Updates suchen";
            nachUpdatesSuchenToolStripMenuItem.Click += new System.EventHandler(nachUpdatesSuchenToolStripMenuItem_Click);
            // 
            // rarToolStripMenuItem
            // 
            rarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
                                                             {
                                                                 searchForrarexeToolStripMenuItem
                                                             });
            rarToolStripMenuItem.Name = "rarToolStripMenuItem";
            rarToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            rarToolStripMenuItem.Text = "&Rar";
            // 
            // searchForrarexeToolStripMenuItem
            // 
            searchForrarexeToolStripMenuItem.Image = (global::FileExtractor.Properties.Resources.parent_folder);
            searchForrarexeToolStripMenuItem.Name = "searchForrarexeToolStripMenuItem";
            searchForrarexeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            searchForrarexeToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            searchForrarexeToolStripMenuItem.Text = "&Pfad setzen";
            searchForrarexeToolStripMenuItem.Click += new System.EventHandler(searchForrarexeToolStripMenuItem_Click);
            // 
            // menueFileList
            // 
            menueFileList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
                                                     {
                                                         vollständigeToolStripMenuItem,
                                                         toolStripMenuItem2,
                                                         markiertenEintragLöschenToolStripMenuItem,
                                                         alleEinträgeLöschenToolStripMenuItem
                                                     });
            menueFileList.Name = "menueFileList";
            menueFileList.Size = new System.Drawing.Size(72, 20);
            menueFileList.Text = "Datei&liste";
            // 
            // vollständigeToolStripMenuItem
            // 
            vollständigeToolStripMenuItem.Image = (global::FileExtractor.Properties.Resources.PushpinHS);
            vollständigeToolStripMenuItem.Name = "vollständigeToolStripMenuItem";
            vollständigeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control;
            vollständigeToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
            vollständigeToolStripMenuItem.Text = "&Vollständigen Pfad anzeigen";
            vollständigeToolStripMenuItem.Click += new System.EventHandler(vollständigeToolStripMenuItem_Click);
            // 
            // markiertenEintragLöschenToolStripMenuItem
            // 
            markiertenEintragLöschenToolStripMenuItem.Image = (global::FileExtractor.Properties.Resources.delete);
            markiertenEintragLöschenToolStripMenuItem.Name = "markiertenEintragLöschenToolStripMenuItem";
            markiertenEintragLöschenToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            markiertenEintragLöschenToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
            markiertenEintragLöschenToolStripMenuItem.Text = "&Markierten Eintrag löschen";
            markiertenEintragLöschenToolStripMenuItem.Click += new System.EventHandler(markiertenEintragLöschenToolStripMenuItem_Click);
            // 
            // alleEinträgeLöschenToolStripMenuItem
            // 
            alleEinträgeLöschenToolStripMenuItem.Image = (global::FileExtractor.Properties.Resources.delete_folder);
            alleEinträgeLöschenToolStripMenuItem.Name = "alleEinträgeLöschenToolStripMenuItem";
            alleEinträgeLöschenToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete | System.Windows.Forms.Keys.Control;
            alleEinträgeLöschenToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
            alleEinträgeLöschenToolStripMenuItem.Text = "&Alle Einträge löschen";
            alleEinträgeLöschenToolStripMenuItem.Click += new System.EventHandler(alleEinträgeLöschenToolStripMenuItem_Click);
            // 
            // panelButtons
            // 
            panelButtons.BackColor = System.Drawing.SystemColors.Control;
            panelButtons.Location = new System.Drawing.Point(6, 433);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new System.Drawing.Size(465, 156);
            panelButtons.TabIndex = 0;
            // 
            // buttonExit
            // 
            buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonExit.Location = new System.Drawing.Point(-100, -100);
            buttonExit.Name = "buttonExit";
            buttonExit.Size = new System.Drawing.Size(35, 54);
            buttonExit.TabIndex = 18;
            buttonExit.TabStop = false;
            buttonExit.Text = "button1";
            buttonExit.UseVisualStyleBackColor = true;
            buttonExit.Click += new System.EventHandler(buttonExit_Click);
            // 
            // labelListboxFiles
            // 
            labelListboxFiles.AllowDrop = true;
            labelListboxFiles.BackColor = System.Drawing.SystemColors.Control;
            labelListboxFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Italic,
                                                             System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            labelListboxFiles.ForeColor = System.Drawing.SystemColors.GrayText;
            labelListboxFiles.Location = new System.Drawing.Point(-2, 259);
            labelListboxFiles.Name = "labelListboxFiles";
            labelListboxFiles.Size = new System.Drawing.Size(484, 31);
            labelListboxFiles.TabIndex = 19;
            labelListboxFiles.Text = "Drop *.rar - Dateien";
            labelListboxFiles.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // toolTip1
            // 
            toolTip1.AutomaticDelay = 200;
            // 
            // openFileDialog1
            // 
            openFileDialog1.DefaultExt = "txt";
            openFileDialog1.FileName = "openFileDialog1";
            openFileDialog1.Filter = "Textdateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*";
            openFileDialog1.Title = "Passwortlisste öffnen";
            // 
            // saveFileDialog1
            // 
            saveFileDialog1.DefaultExt = "txt";
            saveFileDialog1.FileName = "fileExtractorPasswords";
            saveFileDialog1.Filter = "Textdateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*";
            saveFileDialog1.Title = "Passwortliste speichern unter...";
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new System.Drawing.Size(289, 6);
            // 
            // MainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(473, 596);
            Controls.Add(panelButtonsFileList);
            Controls.Add(labelListboxFiles);
            Controls.Add(panelRarAll);
            Controls.Add(menuStrip);
            Controls.Add(panelButtons);
            Controls.Add(buttonExit);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            CancelButton = buttonExit;
            MainMenuStrip = menuStrip;
            MaximizeBox = false;
            Name = "MainForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "File Extractor";
            Load += new System.EventHandler(MainForm_Load);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(MainForm_FormClosing);
            ListboxContextMenu.ResumeLayout(false);
            panelRarAll.ResumeLayout(false);
            panelButtonsFileList.ResumeLayout(false);
            panelButtonsFileList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (pb_CopyLastDir)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (pb_suppressErrorWindow)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (pb_in_sourcedir)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (pb_use_threads)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (pb_delArchiveAfter)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (pb_OverrideExistingFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (pb_add_filename_to_target_dir)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (pb_keepBrokenFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (numOfThreads)).EndInit();
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #region Constructor

        /// <summary>
        /// Only builds the controls; the file list, password buttons and stored settings are set up
        /// later in MainForm_Load.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Load / Close

        private void MainForm_Load(object sender, EventArgs e)
        {
            this.Icon = Resources._ICO_EMOTICON_BLINK_;
            // Stored settings are applied first, so the checkbox icons and window position are in
            // place before the password buttons and the list decide the final form height.
            loadSettings();
            loadPwToDirList();
            // The drop handlers go on the list box, the placeholder label and the form itself, so
            // a drop works both when the list is hidden and when it is shown.
            listboxFiles.DragOver += listBox_DragOver;
            listboxFiles.DragDrop += listBox_DragDrop;
            labelListboxFiles.DragOver += listBox_DragOver;
            labelListboxFiles.DragDrop += listBox_DragDrop;
            DragOver += listBox_DragOver;
            DragDrop += listBox_DragDrop;
            this.AllowDrop = true;

            // Both lists must exist before createPasswordButtons and readFilesToListbox below,
            // which read and fill them.
            _fileList = new List<string>();
            _pwButtons = new List<Button>();
            delModeOn = false;

            createPasswordButtons();
            // With the list still empty this shows the drop label, disables the options panel and
            // sizes the form to fit the password buttons.
            readFilesToListbox();
        }

        /// <summary>
        /// Runs on every way the form closes, including auto-exit after extraction and the
        /// clipboard shortcut, so option changes and remembered directories are written each time.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            saveSettings();
            savePwToDirList();
        }

        private void loadSettings()
        {
            Settings mySettings = new Settings();

            cb_CreateSubDir.Checked = mySettings._createSubDir;
            cb_delArchiveAfter.Checked = mySettings._delArchiveAfter;
            cb_extractInSourceDir.Checked = mySettings._extractInSourceDir;
            cb_CopyLastDir.Checked = mySettings._copyLastDir;
            cb_keepBrokenFiles.Checked = mySettings._keepBrokenFiles;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its 2..4 range,
            // so the stored thread count has to lie in that range.
            numOfThreads.Value = mySettings._numOfThreads;
            // ComboBox.SelectedIndex accepts only -1 up to the item count minus one: -1..2 for the
            // executable list, -1..1 for the window style.
            cb_useExeFile.SelectedIndex = mySettings._useExeFile_Index;
            cb_showExeFile.SelectedIndex = mySettings._showExeFile;
            cb_useThreads.Checked = mySettings._useThreads;
            // Called directly because assigning Checked raises CheckedChanged only when the value
            // changes; this keeps numOfThreads and its icon in step even when the stored value
            // matches the designer default.
            cb_useThreads_CheckedChanged(null, null);
            cb_OverrideExistingFiles.Checked = mySettings._overrideExistingFiles;
            menue_alwaysOnTop.Checked = mySettings._alwaysOnTop;
            cb_IgnoreErrorsSuppressErrorWindow.Checked = mySettings._suppressErrorWindow;
            if (menue_alwaysOnTop.Checked)
            {
                TopMost = true;
            }
            menueAutoExit.Checked = mySettings._autoExit;
            // A stored position is applied only when both coordinates are positive; zero or
            // negative values, such as the -32000 reported for a minimized window or a window on a
            // monitor left of or above the primary one, leave the form centered on screen.
            if (mySettings._windowPosX > 0 && mySettings._windowPosY > 0)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(mySettings._windowPosX, mySettings._windowPosY);
            }
        }

        private void saveSettings()
        {
            //save checkbox states and location of form to Settings
            Settings mySettings = new Settings();
            mySettings._createSubDir = cb_CreateSubDir.Checked;
            mySettings._delArchiveAfter = cb_delArchiveAfter.Checked;
            mySettings._extractInSourceDir = cb_extractInSourceDir.Checked;
            mySettings._copyLastDir = cb_CopyLastDir.Checked;
            mySettings._keepBrokenFiles = cb_keepBrokenFiles.Checked;
            mySettings._numOfThreads = numOfThreads.Value;
            mySettings._useExeFile_Index = cb_useExeFile.SelectedIndex;
            mySettings._showExeFile = cb_showExeFile.SelectedIndex;
            mySettings._useThreads = cb_useThreads.Checked;
            mySettings._overrideExistingFiles = cb_OverrideExistingFiles.Checked;
            mySettings._alwaysOnTop = menue_alwaysOnTop.Checked;
            mySettings._autoExit = menueAutoExit.Checked;
            mySettings._suppressErrorWindow = cb_IgnoreErrorsSuppressErrorWindow.Checked;
            // The current Location is written even when the window is minimized; loadSettings then
            // rejects it because the coordinates are negative.
            mySettings._windowPosX = Location.X;
            mySettings._windowPosY = Location.Y;
            mySettings.Save();
        }

        /// <summary>
        /// Writes the dictionary as an Int32 entry count followed by each key and value as
        /// length-prefixed UTF-8 strings. FileMode.Create replaces any earlier file.
        /// loadPwToDirList reads exactly this layout, so both methods must change together.
        /// </summary>
        private void savePwToDirList()
        {
            // Any I/O error is swallowed, in which case the directories remembered during this
            // session are not kept for the next start.
            try
            {
                // sets filename and path
                using (FileStream fs = new FileStream(SpecialDirectories.CurrentUserApplicationData + @"\pwtodir.dat", FileMode.Create))
                using (BinaryWriter writer = new BinaryWriter(fs, Encoding.UTF8))
                {
                    writer.Write(pwToDirList.list.Count);
                    foreach (KeyValuePair<string, string> entry in pwToDirList.list)
                    {
                        writer.Write(entry.Key);
                        writer.Write(entry.Value);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void loadPwToDirList()
        {
            // Created before the try, so pwToDirList is never null once this method returns.
            pwToDirList = new PasswortToDirectoryDictionary();
            try
            {
                // sets filename and path
                using (FileStream fs = new FileStream(SpecialDirectories.CurrentUserApplicationData + @"\pwtodir.dat", FileMode.Open))
                using (BinaryReader reader = new BinaryReader(fs, Encoding.UTF8))
                {
                    // Layout written by savePwToDirList: the count first, then that many key/value
                    // string pairs; a count of 0 gives an empty dictionary.
                    int count = reader.ReadInt32();
                    Dictionary<string, string> list = new Dictionary<string, string>();
                    for (int i = 0; i < count; i++)
                    {
                        string key = reader.ReadString();
                        // The indexer keeps the last value when a key repeats, where Add would
                        // throw and discard the whole file.
                        list[key] = reader.ReadString();
                    }
                    // Assigned only after every entry has been read, so a truncated or unreadable
                    // file never leaves a half-filled dictionary behind.
                    pwToDirList.list = list;
                }
            }
            catch (Exception)
            {
                // A missing file on the first start, or any read error, ends here with an empty
                // dictionary.
                pwToDirList = new PasswortToDirectoryDictionary();
            }
            // Ensures list is non-null whatever the constructor leaves in it, because unrarFiles
            // uses pwToDirList.list without a check.
            if (pwToDirList.list == null)
            {
                pwToDirList.list = new Dictionary<string, string>();
            }
        }

        #endregion Load / Close

        #region Drag 'n Drop

        /// <summary>
        /// Accepts only file drops and shows them as a move; any other data keeps the default None
        /// effect, which listBox_DragDrop then ignores.
        /// </summary>
        private void listBox_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Shared by the list box, the label and the form. The dropped paths are passed on
        /// unfiltered; any filtering happens in RarExecuter.clearFileList via addFiles.
        /// </summary>
        private void listBox_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Effect.Equals(DragDropEffects.Move) && e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
                addFiles(fileNames);
            }
        }

        /// <summary>
        /// Merges dropped paths into the queue and redraws the list; the newly built list replaces
        /// _fileList in a single assignment.
        /// </summary>
        private void addFiles(string[] files)
        {
            List<string> tempList = new List<string>();

            // Works on a copy, so _fileList stays unchanged until clearFileList returns the new
            // list.
            tempList = StringUtil.copyStringList(_fileList);

            for (int i = 0; i < files.Length; i++)
            {
                // A path is added only if it was not already queued before this drop.
                if (!_fileList.Contains(files[i]))
                {
                    tempList.Add(files[i]);
                }
            }

            // What the list shows afterwards is exactly what clearFileList returns, so any
            // filtering or reordering it does decides which entries stay.
            RarExecuter exe = new RarExecuter();
            _fileList = exe.clearFileList(tempList);
            readFilesToListbox();
        }

        #endregion Drag 'n Drop

        #region Read Files

        /// <summary>
        /// Refreshes the list, then overrides the selection made by readFilesToListbox(): the last
        /// entry when selectLast is true, otherwise the first. The early return is needed because
        /// setting SelectedIndex to 0 on an empty list throws.
        /// </summary>
        private void readFilesToListbox(bool selectLast)
        {
            readFilesToListbox();
            if (listboxFiles.Items.Count == 0)
                return;
            if (selectLast)
            {
                listboxFiles.SelectedIndex = listboxFiles.Items.Count - 1;
            }
            else
            {
                listboxFiles.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebuilds listboxFiles from _fileList and switches the layout between the empty state
        /// (drop label shown, options disabled) and the filled state (list panel shown, options
        /// enabled). The items are shortened copies, so item i always matches _fileList[i].
        /// </summary>
        private void readFilesToListbox()
        {
            string[] tempFiles = new string[_fileList.Count];
            _fileList.CopyTo(tempFiles);
            for (int i = 0; i < _fileList.Count; i++)
            {
                // A path longer than 75 characters is shortened to fit, using "..." as the marker
                // and SplitPosition.BACK as the cut position.
                tempFiles[i] = StringUtil.truncateToLength(_fileList[i], filenameLength, "...", SplitPosition.BACK);
            }

            listboxFiles.Items.Clear();
            listboxFiles.Items.AddRange(tempFiles);
            if (listboxFiles.Items.Count > 0)
            {
                panelRarAll.Visible = true;
                menueFileList.Visible = true;
                labelListboxFiles.Visible = false;
                panelButtonsFileList.Enabled = true;
                listboxFiles.BackColor = SystemColors.Window;
                labelListboxFiles.BackColor = SystemColors.Window;
                // Moves the password panel below the list panel: 272 + 155 + 10 = 437.
                panelButtons.Top = panelRarAll.Top + panelRarAll.Height + 10;

                // Selects the newest entry by default; readFilesToListbox(bool) and
                // delCurrentEntry change it afterwards where needed.
                listboxFiles.SelectedIndex = listboxFiles.Items.Count - 1;
            }
            else
            {
                panelRarAll.Visible = false;
                menueFileList.Visible = false;
                labelListboxFiles.Visible = true;
                panelButtonsFileList.Enabled = false;
                listboxFiles.BackColor = SystemColors.Control;
                labelListboxFiles.BackColor = SystemColors.Control;
                // Empty state places the password panel below the drop label: 259 + 31 + 8 = 298.
                panelButtons.Top = labelListboxFiles.Top + labelListboxFiles.Height + 8;
            }
            // Form height is the bottom of the password panel plus 26 pixels;
            // createPasswordButtons uses the same formula after resizing panelButtons, so both
            // layout paths agree.
            Height = panelButtons.Top + panelButtons.Height + 26;
        }

        #endregion Read Files

        #region File handling

        private void pwButton_Clicked(object sender, EventArgs e)
        {
            Button senderButton = (Button) sender;

            // In delete mode the click only removes the password, even when files are queued.
            if (delModeOn)
            {
                deletePassword(senderButton);
            }
            else
            {
                if (_fileList.Count > 0)
                {
                    unrarFiles(senderButton.Text);
                }
                else
                {
                    // With no files queued a password button works as a copy shortcut: the text
                    // goes to the clipboard and the form closes, which also saves settings through
                    // FormClosing.
                    ClipboardUtil.tryToSetClipboardTextTwice(senderButton.Text);
                    Close();
                }
            }
        }

        /// <summary>
        /// Extracts every queued archive with the given password, one after another, then closes
        /// the form (auto-exit on, no error, queue empty) or shows it again with the archives that
        /// are left.
        /// </summary>
        private void unrarFiles(string password)
        {
            RarExecuter rar = new RarExecuter();
            var tempList = new List<string>();
            // Output directory passed when extracting in the source directory; unrarFile also
            // receives that checkbox state, so it decides how the value is used.
            string outputDir = ".";
            // The loop runs over this copy because successful archives are removed from _fileList
            // inside it.
            tempList = StringUtil.copyStringList(_fileList);

            if (!cb_extractInSourceDir.Checked)
            {
                FolderBrowserDialog folderD = new FolderBrowserDialog();
                // The first queued archive's folder is the dialog's starting point when no
                // directory is remembered for this password; the list is non-empty because
                // pwButton_Clicked checked Count first.
                FileInfo infoFile = new FileInfo(tempList[0]);
                if (pwToDirList.list.ContainsKey(password))
                {
                    outputDir = pwToDirList.list[password];
                    folderD.SelectedPath = outputDir;
                }
                else
                {
                    folderD.SelectedPath = infoFile.Directory.ToString();
                }
                // Cancelling the folder dialog aborts the whole run before any archive is touched.
                if (!folderD.ShowDialog().Equals(DialogResult.OK))
                    return;

                DirectoryInfo infoDir = new DirectoryInfo(folderD.SelectedPath);
                // A chosen path that does not exist also aborts without extracting.
                if (!infoDir.Exists)
                    return;
                outputDir = folderD.SelectedPath;
                // Remembers the chosen folder for this password; it reaches disk only through
                // savePwToDirList on FormClosing.
                if (!pwToDirList.list.ContainsKey(password))
                {
                    pwToDirList.list.Add(password, outputDir);
                }
                else
                {
                    pwToDirList.list[password] = outputDir;
                }
            }

            // The form stays hidden while the archives are processed; it reappears in the else
            // branch below unless it closes.
            Hide();
            bool errorOccured = false;
            foreach (string filename in tempList)
            {
                // The executable path joins the stored rar folder with the selected combo text, so
                // a folder C:\Tools with "Unrar" selected gives C:\Tools\Unrar.exe. cb_showExeFile
                // index 0 ("minim.") is passed as true.
                if (
                    rar.unrarFile(
                        new Settings()._rarPath + @"\" + cb_useExeFile.Text + @".exe",
                        filename,
                        outputDir,
                        cb_extractInSourceDir.Checked,
                        cb_keepBrokenFiles.Checked,
                        cb_CreateSubDir.Checked,
                        password,
                        (int) numOfThreads.Value,
                        cb_useThreads.Checked,
                        cb_delArchiveAfter.Checked,
                        cb_OverrideExistingFiles.Checked,
                        cb_showExeFile.SelectedIndex == 0,
                        cb_IgnoreErrorsSuppressErrorWindow.Checked,
                        cb_CopyLastDir.Checked))
                {
                    // Removed by value, so the archive leaves _fileList even though the loop
                    // iterates over tempList.
                    _fileList.Remove(filename);
                    if (cb_delArchiveAfter.Checked)
                    {
                        // The same flag also goes to unrarFile; deleteFiles checks that each file
                        // exists first, so files already gone are skipped.
                        deleteFiles(filename);
                    }
                }
                else
                {
                    errorOccured = true;
                    // Unless error windows are suppressed, the first failure stops the run and the
                    // remaining archives stay queued; with suppression on, processing continues
                    // with the next archive.
                    if (!cb_IgnoreErrorsSuppressErrorWindow.Checked)
                    {
                        break;
                    }
                }
            }
            // Auto-exit needs all three: no failure, nothing left in the queue and the menu option
            // checked.
            if (!errorOccured && _fileList.Count == 0 && menueAutoExit.Checked)
            {
                Close();
            }
            else
            {
                Show();
                // Redraws the remaining archives and selects the first one.
                readFilesToListbox(false);
            }
        }

        /// <summary>
        /// Deletes an extracted archive. For a name ending in .partN.rar every volume with the same
        /// base name is deleted, counting up from 1 until the first missing number; any other name
        /// deletes just that file.
        /// </summary>
        private void deleteFiles(string filename)
        {
            Match volume = Regex.Match(filename, @"\.part(\d+)\.rar$", RegexOptions.IgnoreCase);
            if (volume.Success)
            {
                // Base name without the volume suffix, for example "movie" from
                // "movie.part03.rar".
                string stripFilename = filename.Substring(0, volume.Index);
                int index = 1;
                bool moreVolumes = true;
                while (moreVolumes)
                {
                    // Keeps the zero padding of the matched number: for "x.part007.rar" the group
                    // has three digits, the format is D3, and the first file tried is
                    // x.part001.rar, whichever volume was queued.
                    var restFile = stripFilename + @".part" + index.ToString("D" + volume.Groups[1].Length) + @".rar";
                    var info = new FileInfo(restFile);
                    if (info.Exists)
                    {
                        try
                        {
                            // A failed delete shows a message and the loop continues with the next
                            // volume number.
                            info.Delete();
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(@"Konnte folgende Datei nicht löschen: " + "\n" + info.FullName + "\n" +
                                            exc.Message.ToString());
                        }
                    }
                    else
                    {
                        // The first missing number ends the loop, so volumes after a gap in the
                        // numbering are not deleted.
                        moreVolumes = false;
                    }
                    index++;
                }
            }
            else
            {
                var info2 = new FileInfo(filename);
                if (info2.Exists)
                {
                    try
                    {
                        info2.Delete();
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(@"Konnte folgende Datei nicht löschen: " + "\n" + info2.FullName + "\n" +
                                        exc.Message.ToString());
                    }
                }
            }
        }

        #endregion File handling

        #region List Editing

        private void showCurrentEntry()
        {
            // Shows the untruncated path from _fileList; with no selection (index -1) nothing
            // happens.
            if (listboxFiles.SelectedIndex >= 0)
                MessageBox.Show(_fileList[listboxFiles.SelectedIndex]);
        }

        private void delCurrentEntry()
        {
            if (listboxFiles.SelectedIndex >= 0)
            {
                // Saved because readFilesToListbox selects the last entry, so the selection has to
                // be set again afterwards.
                int lastIndex = listboxFiles.SelectedIndex;
                _fileList.RemoveAt(listboxFiles.SelectedIndex);
                readFilesToListbox();
                // Selects the entry before the removed one, e.g. removing index 2 of 5 selects
                // index 1; removing the first entry selects the new first entry if any are left.
                if (lastIndex > 0)
                {
                    listboxFiles.SelectedIndex = lastIndex - 1;
                }
                else
                {
                    if (listboxFiles.Items.Count > 0)
                    {
                        listboxFiles.SelectedIndex = 0;
                    }
                }
            }
        }

        #endregion List Editing

        #region Password Button handling

        private void addPassword()
        {
            InputDialogResult result = new InputDialogWrapper().showDialog("Neues Passwort eingeben:",
                                                                           "Passwort hinzufügen:");
            if (result.PressedOk)
            {
                // Empty input and any text containing '|' are rejected silently, since '|'
                // separates passwords in the stored string.
                if (String.IsNullOrEmpty(result.Text) || result.Text.Contains("|"))
                    return;
                Settings mySettings = new Settings();
                string pwString = mySettings._pwString;
                String[] tempPws = pwString.Split('|');
                // An exact, case-sensitive match with a stored password ends the method without
                // saving.
                foreach (string tempPw in tempPws)
                {
                    if (tempPw.Equals(result.Text))
                        return;
                }
                // Appended with a leading '|'; an empty stored string thus becomes "|pw", and
                // createPasswordButtons skips the empty piece before the separator.
                mySettings._pwString = mySettings._pwString + "|" + result.Text;
                mySettings.Save();
                createPasswordButtons();
            }
        }

        private void switchDelPasswordMode()
        {
            // The buttons are rebuilt so their style reflects the new mode, and the menu check
            // mark shows whether delete mode is active.
            delModeOn = !delModeOn;
            löschenToolStripMenuItem1.Checked = delModeOn;
            createPasswordButtons();
        }

        /// <summary>
        /// Removes the clicked button from _pwButtons, writes the remaining button texts joined by
        /// '|' back to Settings and rebuilds the buttons; e.g. buttons a, b, c with b clicked store
        /// "a|c". Delete mode stays on afterwards.
        /// </summary>
        private void deletePassword(Button b)
        {
            Settings mySettings = new Settings();
            StringBuilder sb = new StringBuilder();
            _pwButtons.Remove(b);
            foreach (Button button in _pwButtons)
            {
                sb.Append(button.Text);
                // A separator is appended after every button except the last, so the string never
                // ends with '|'.
                if (_pwButtons.IndexOf(button) != _pwButtons.Count - 1)
                {
                    sb.Append(@"|");
                }
            }
            mySettings._pwString = sb.ToString();
            mySettings.Save();
            createPasswordButtons();
        }

        private void createPasswordButtons()
        {
            int indexCount = 0;
            int currpw_width = 0;
            int currpw_height = 0;

            //clear Button List and UI Controls
            for (int i = panelButtons.Controls.Count - 1; i >= 0; i--)
            {
                // Walks backwards because disposing a control also removes it from
                // panelButtons.Controls, which shifts the following indexes; the font is disposed
                // separately after its control.
                Control oldButton = panelButtons.Controls[i];
                Font oldFont = oldButton.Font;
                oldButton.Dispose();
                oldFont.Dispose();
            }
            panelButtons.Controls.Clear();
            _pwButtons.Clear();

            //get Passwordlist from Settings
            Settings mySettings = new Settings();
            string pwString = mySettings._pwString;

            //create List of Buttons from PW-List
            String[] tempPws = pwString.Split('|');
            // Empty pieces, such as a leading '|' or two separators in a row, create no button.
            foreach (string tempPw in tempPws)
            {
                if (!String.IsNullOrEmpty(tempPw))
                {
                    Button b = new Button();
                    b.Text = tempPw;
                    b.Size = new Size(buttonWidth, buttonHeight);
                    // The n-th button (counting from 0) sits at column n % 3 and row n / 3; e.g. n
                    // = 4 lands at x = 156, y = 40.
                    b.Location = new Point(currpw_width, currpw_height);
                    b.Font = new Font("Calibri", pwButtonFontSize);
                    // replaceFont disposes the plain font assigned just above and leaves a bold
                    // one on the button.
                    replaceFont(b, new Font(b.Font, FontStyle.Bold));
                    b.Cursor = Cursors.Hand;
                    b.Click += pwButton_Clicked;
                    b.MouseEnter += pwButton_MouseEnter;
                    b.MouseLeave += pwButton_MouseLeave;

                    if (delModeOn)
                    {
                        b.ForeColor = Color.Red;
                        // Delete mode shows red italic text; building from the current font with
                        // FontStyle.Italic alone replaces the bold style.
                        replaceFont(b, new Font(b.Font, FontStyle.Italic));
                    }

                    _pwButtons.Add(b);
                    panelButtons.Controls.Add(b);
                    indexCount++;
                    // After every third button the position wraps to the start of the next row;
                    // otherwise it moves one button width plus spacing to the right.
                    if (indexCount%3 == 0)
                    {
                        currpw_width = 0;
                        currpw_height += buttonHeight + buttonSpacingV;
                    }
                    else
                    {
                        currpw_width += buttonWidth + buttonSpacingH;
                    }
                }
            }
            // Panel height is rows * 40 + 5: 7 passwords need 3 rows and give 125 pixels, while no
            // passwords leave a 5-pixel panel.
            panelButtons.Height = calcPanelButtonHeight(_pwButtons.Count)*(buttonHeight + buttonSpacingV) + 5;
            Height = panelButtons.Top + panelButtons.Height + 26;
        }

        /// <summary>
        /// Undoes pwButton_MouseEnter: in normal mode the font shrinks by 0.3 points and the text
        /// color returns to normal; in delete mode the text goes back to italic.
        /// </summary>
        private void pwButton_MouseLeave(object sender, EventArgs e)
        {
            var b = (Button) sender;
            if (delModeOn)
            {
                replaceFont(b, new Font(b.Font, FontStyle.Italic));
            }
            else
            {
                // Building a font from family and size drops the style, so bold is set again on
                // the next line.
                replaceFont(b, new Font(b.Font.FontFamily, b.Font.Size - 0.3F));
                replaceFont(b, new Font(b.Font, FontStyle.Bold));
                b.ForeColor = SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Hover effect: normal mode grows the font by 0.3 points and sets a fixed RGB text color;
        /// delete mode switches the italic text to bold.
        /// </summary>
        private void pwButton_MouseEnter(object sender, EventArgs e)
        {
            var b = (Button) sender;
            if (delModeOn)
            {
                replaceFont(b, new Font(b.Font, FontStyle.Bold));
            }
            else
            {
                replaceFont(b, new Font(b.Font.FontFamily, b.Font.Size + 0.3F));
                replaceFont(b, new Font(b.Font, FontStyle.Bold));
                b.ForeColor = Color.FromArgb(50, 20, 180);
            }
        }

        /// <summary>
        /// Assigns the new font before disposing the old one, so the control never holds a disposed
        /// font. Callers write new Font(b.Font, ...), which is built before this call, while the
        /// old font is still valid.
        /// </summary>
        private static void replaceFont(Control control, Font font)
        {
            Font oldFont = control.Font;
            control.Font = font;
            oldFont.Dispose();
        }

        /// <summary>
        /// Number of button rows at three per row, i.e. count / 3 rounded up: 7 gives 2 + 1 = 3, 6
        /// gives 2 and 0 gives 0.
        /// </summary>
        private int calcPanelButtonHeight(int buttonCount)
        {
            int tempInt = buttonCount/3; //number of rows
            float tempFloat = buttonCount/(float) 3;

            if (tempFloat - tempInt > 0)
                return (tempInt + 1); //one more line needed
            return tempInt; //exactly enough lines
        }

        #endregion Password Button handling

        #region RarExe handling

        private void selectRarExePath()
        {
            // Starts at the stored folder; unrarFiles later appends the executable name chosen in
            // cb_useExeFile to the path saved here.
            FolderBrowserDialog folderD = new FolderBrowserDialog();
            folderD.SelectedPath = new Settings()._rarPath;
            // Cancelling leaves the stored path unchanged.
            if (folderD.ShowDialog().Equals(DialogResult.OK))
            {
                Settings mySettings = new Settings();
                mySettings._rarPath = folderD.SelectedPath;
                mySettings.Save();
            }
        }

        #endregion RarExe handling

        private void clearFileList()
        {
            // Empties the queue; readFilesToListbox then returns the form to the empty layout.
            _fileList.Clear();
            readFilesToListbox();
        }

        #region Eventhandler

        private void menueAutoExit_Click(object sender, EventArgs e)
        {
            Settings mySettings = new Settings();
            // Saved at once, in addition to the save on FormClosing.
            menueAutoExit.Checked = !menueAutoExit.Checked;
            mySettings._autoExit = menueAutoExit.Checked;
            mySettings.Save();
        }

        private void löschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            delCurrentEntry();
        }

        private void vollständigerPfadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showCurrentEntry();
        }

        private void listboxFiles_DoubleClick(object sender, EventArgs e)
        {
            showCurrentEntry();
        }

        private void buttonDelCurrentEntry_Click(object sender, EventArgs e)
        {
            delCurrentEntry();
        }

        private void buttonAddPW_Click(object sender, EventArgs e)
        {
            addPassword();
        }

        private void buttonDelPW_Click(object sender, EventArgs e)
        {
            switchDelPasswordMode();
        }

        private void buttonDelCurrentEntry_Click_1(object sender, EventArgs e)
        {
            delCurrentEntry();
        }

        private void hinzufügenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TopMost is switched off while the input dialog is open, so a topmost main window
            // does not stay above the dialog, and is restored afterwards.
            bool onTop = TopMost;
            TopMost = false;
            addPassword();
            TopMost = onTop;
        }

        private void löschenToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            switchDelPasswordMode();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void searchForrarexeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            selectRarExePath();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same handling as for the password dialog: the form leaves the top layer while the
            // modal About dialog is open.
            bool temp = TopMost;
            TopMost = false;
            var dialog = new AboutDialog("File-Extractor", true, "Über File-Extractor", Program.ProgVersion,
                                         Program.ProgVersion, 18f, Icon, Resources._buildDate);
            dialog.ShowDialog();
            TopMost = temp;
        }

        private void alleEinträgeLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clearFileList();
        }

        private void vollständigeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showCurrentEntry();
        }

        private void markiertenEintragLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            delCurrentEntry();
        }

        /// <summary>
        /// Each checkbox handler below swaps its icon between the normal and the gray resource to
        /// match the checked state; the stored setting is only written by saveSettings.
        /// </summary>
        private void cb_extractInSourceDir_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_extractInSourceDir.Checked)
            {
                pb_in_sourcedir.Image = Resources.MoveToFolderHS;
            }
            else
            {
                pb_in_sourcedir.Image = Resources.MoveToFolderHS_gray;
            }
        }

        /// <summary>
        /// Besides the icon, the thread count field is enabled only while threading is on;
        /// loadSettings calls this handler directly.
        /// </summary>
        private void cb_useThreads_CheckedChanged(object sender, EventArgs e)
        {
            numOfThreads.Enabled = cb_useThreads.Checked;
            pb_use_threads.Enabled = cb_useThreads.Checked;
            if (cb_useThreads.Checked)
            {
                pb_use_threads.Image = Resources.CascadeWindowsHS;
            }
            else
            {
                pb_use_threads.Image = Resources.CascadeWindowsHS_gray;
            }
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Takes effect immediately; the checked state is stored only by saveSettings on closing.
        /// </summary>
        private void menue_alwaysOnTop_Click(object sender, EventArgs e)
        {
            menue_alwaysOnTop.Checked = !menue_alwaysOnTop.Checked;
            TopMost = menue_alwaysOnTop.Checked;
        }

        private void cb_CreateSubDir_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_CreateSubDir.Checked)
            {
                pb_add_filename_to_target_dir.Image = Resources.NewFolderHS;
            }
            else
            {
                pb_add_filename_to_target_dir.Image = Resources.NewFolderHS_gray;
            }
        }

        private void cb_CopyLastDir_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_CopyLastDir.Checked)
            {
                pb_CopyLastDir.Image = Resources.NewFolderHS;
            }
            else
            {
                pb_CopyLastDir.Image = Resources.NewFolderHS_gray;
            }
        }

        private void cb_OverrideExistingFiles_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_OverrideExistingFiles.Checked)
            {
                pb_OverrideExistingFiles.Image = Resources.SychronizeListHS;
            }
            else
            {
                pb_OverrideExistingFiles.Image = Resources.SychronizeListHS_gray;
            }
        }

        private void cb_delArchiveAfter_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_delArchiveAfter.Checked)
            {
                pb_delArchiveAfter.Image = Resources.delete;
            }
            else
            {
                pb_delArchiveAfter.Image = Resources.delete_gray;
            }
        }

        private void cb_keepBrokenFiles_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_keepBrokenFiles.Checked)
            {
                pb_keepBrokenFiles.Image = Resources.RighsRestrictedHS;
            }
            else
            {
                pb_keepBrokenFiles.Image = Resources.RighsRestrictedHS_gray;
            }
        }

        private void cb_IgnoreErrorsSuppressErrorWindow_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_IgnoreErrorsSuppressErrorWindow.Checked)
            {
                pb_suppressErrorWindow.Image = Resources._img_WarningHS;
            }
            else
            {
                pb_suppressErrorWindow.Image = Resources._img_WarningHS_off;
            }
        }

        private void passwortlisteSpeichernToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exports the raw '|'-separated password string unchanged as a text file.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                File.WriteAllText(saveFileDialog1.FileName, new Settings()._pwString);
            }
        }

        private void passwortlisteLadenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The file's text replaces the whole password list unchanged, so it must use the same
            // '|' separator; line breaks stay part of the passwords and duplicates are not
            // checked.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string text = File.ReadAllText(openFileDialog1.FileName);
                Settings mySettings = new Settings();
                mySettings._pwString = text;
                mySettings.Save();
                createPasswordButtons();
            }
        }

        private void nachUpdatesSuchenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Always-on-top is switched off and the menu check cleared, so the update window is
            // not covered and the off state is saved on closing.
            TopMost = false;
            menue_alwaysOnTop.Checked = false;

            // The four parts of the running assembly's version go into DownloadParams together
            // with the name and two update sources; UpdateForm is opened without blocking this
            // window.
            var vMajor = Assembly.GetExecutingAssembly().GetName().Version.Major;
            var vMinor = Assembly.GetExecutingAssembly().GetName().Version.Minor;
            var vBuild = Assembly.GetExecutingAssembly().GetName().Version.Build;
            var vRevision = Assembly.GetExecutingAssembly().GetName().Version.Revision;

            string appName = "File Extractor";
            var links = new List<string>();
            links.Add("http://www.updates.example/_progs_/file_extractor/update.txt");
            links.Add("http://software.updates.example/downloads/cs/file_extractor/update.txt");

            var form = new UpdateForm(new DownloadParams(vMajor, vMinor, vBuild, vRevision, appName, links, false), 1000, 500, true, true, true, false, 500);
            form.Show();
        }

        #endregion Eventhandler
    }
}
