using System;
using System.Collections.Generic;

namespace UpdateManager.Data
{
    /// <summary>
    /// What an update check needs to know: the program's own version, its name and where its update.txt lies.
    /// </summary>
    public class DownloadParams
    {
        public Version CurrentVersion { get; private set; }
        public string AppName { get; private set; }
        public List<string> Links { get; private set; }

        public DownloadParams(int major, int minor, int build, int revision, string appName, List<string> links,
                              bool betaVersions)
        {
            CurrentVersion = new Version(major, minor, build, revision);
            AppName = appName;
            Links = links;
        }
    }
}
