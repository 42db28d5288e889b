using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Xml.Linq;

namespace MagicScreenshotWPF.Core
{
    /// <summary>
    /// Reads the update manifest at Settings.sRemoteManifest: its root holds version, date, info
    /// (a page about the release) and url (where the new setup is).
    /// </summary>
    public static class Updater
    {
        /// <summary>
        /// Calls onNewVersion only when the manifest's version is newer than the running one.
        /// Failures are reported and call nothing.
        /// </summary>
        public static void CheckForUpdate(Action<Version, Version, XDocument> onNewVersion)
        {
            try
            {
                XDocument manifest;
                using (var web = new WebClient())
                {
                    manifest = XDocument.Parse(web.DownloadString(Settings.Instance.sRemoteManifest));
                }

                Version appVersion = Assembly.GetExecutingAssembly().GetName().Version;
                Version newVersion = new Version((string)manifest.Root.Element("version"));

                if (newVersion > appVersion)
                {
                    onNewVersion(appVersion, newVersion, manifest);
                }
            }
            catch (Exception ex)
            {
                ServiceTools.WriteToWebService("Updater/CheckForUpdate : update can't be checked", ex);
            }
        }

        /// <summary>
        /// Downloads the setup named by the manifest's url into the program's data folder and
        /// starts it.
        /// </summary>
        public static void LaunchUpdater(XDocument manifest)
        {
            if (manifest == null || manifest.Root == null)
            {
                throw new UpdaterManifestEmptyException();
            }

            string url = (string)manifest.Root.Element("url");
            string filename = string.Empty;
            try
            {
                filename = ShellFolder.DocumentsFolderSys() + Path.GetFileName(new Uri(url).LocalPath);
                using (var web = new WebClient())
                {
                    web.DownloadFile(url, filename);
                }
            }
            catch (Exception ex)
            {
                throw new UpdaterManifestFileCannotBeSavedException(filename, manifest.ToString(), ex);
            }

            ShellFolder.StartExternal(filename);
        }
    }
}
