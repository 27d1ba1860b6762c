using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace FileExtractor.Utilities
{
    /// <summary>
    /// Picks the archives to extract and runs the RAR command-line program on them.
    /// </summary>
    public class RarExecuter
    {
        // ".rar", or ".partN.rar" for volume N of a multi-volume set
        private static readonly Regex archiveSuffix = new Regex(@"(\.part(\d+))?\.rar$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Keeps the .rar archives only, and of a multi-volume set its first volume.
        /// </summary>
        public List<string> clearFileList(List<string> files)
        {
            var archives = new List<string>();
            foreach (string file in files)
            {
                Match suffix = archiveSuffix.Match(file);
                if (!suffix.Success || !File.Exists(file) || archives.Contains(file))
                    continue;
                if (suffix.Groups[2].Success && int.Parse(suffix.Groups[2].Value) != 1)
                    continue;
                archives.Add(file);
            }
            return archives;
        }

        /// <summary>
        /// Extracts the archive with full paths and waits for the program; true when it ended without error.
        /// </summary>
        public bool unrarFile(string exePath, string filename, string outputDir, bool extractInSourceDir,
                              bool keepBrokenFiles, bool createSubDir, string password, int numThreads,
                              bool useThreads, bool delArchiveAfter, bool overrideExisting, bool minimized,
                              bool suppressErrorWindow, bool copyLastDir)
        {
            var archive = new FileInfo(filename);
            string destination = extractInSourceDir ? archive.DirectoryName : outputDir;
            if (copyLastDir)
                destination = Path.Combine(destination, archive.Directory.Name);
            if (createSubDir)
                destination = Path.Combine(destination, archiveSuffix.Replace(archive.Name, ""));

            var arguments = new StringBuilder("x -p\"" + password + "\"");
            if (keepBrokenFiles)
                arguments.Append(" -kb");
            if (useThreads)
                arguments.Append(" -mt" + numThreads);
            arguments.Append(overrideExisting ? " -o+" : " -o-");
            arguments.Append(" -y");
            if (minimized)
                arguments.Append(" -ibck");
            if (suppressErrorWindow)
                arguments.Append(" -inul");
            arguments.Append(" \"" + archive.FullName + "\" \"" + destination + Path.DirectorySeparatorChar + "\"");

            var startInfo = new ProcessStartInfo(exePath, arguments.ToString());
            startInfo.UseShellExecute = false;
            startInfo.WindowStyle = minimized ? ProcessWindowStyle.Minimized : ProcessWindowStyle.Normal;
            using (Process process = Process.Start(startInfo))
            {
                process.WaitForExit();
                return process.ExitCode == 0;
            }
        }
    }
}
