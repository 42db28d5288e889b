/*
 * Drives Updater against a LoopbackServer that serves the manifest the constructor points
 * sRemoteManifest at. CheckForUpdate compares the manifest's version with the version of the
 * assembly holding Updater and calls back only when the manifest's is newer; LaunchUpdater rejects
 * an empty manifest and a setup file it cannot download, each with its own exception. The
 * assertions come after the using block, so CheckForUpdate must have run its callback before it
 * returns.
 */
using System;
using System.Xml.Linq;
using MagicScreenshotWPF.Core;
using Xunit;

namespace MagicScreenshotWPF.Tests
{
    public class UpdaterTests
    {
        private static readonly Version current = typeof(Updater).Assembly.GetName().Version;

        public UpdaterTests()
        {
            TestEnvironment.Init();
            // This is set on the shared Settings instance, so it still holds for any later test
            // that reads it.
            Settings.Instance.sRemoteManifest = LoopbackServer.Prefix + "main.manifest";
        }

        private static string Manifest(Version version, string url)
        {
            return "<manifest><version>" + version + "</version><date>2026-12-01</date><info>http://updates.example/news</info><url>" + url + "</url></manifest>";
        }

        [Fact]
        public void NewerManifestCallsBackWithBothVersions()
        {
            var newer = new Version(current.Major + 1, 0, 0, 0);
            Version seenApp = null, seenNew = null;
            XDocument seenManifest = null;

            using (new LoopbackServer(path => path == "/main.manifest" ? Manifest(newer, "http://updates.example/setup.exe") : null))
            {
                Updater.CheckForUpdate((app, found, manifest) => { seenApp = app; seenNew = found; seenManifest = manifest; });
            }

            Assert.Equal(current, seenApp);
            Assert.Equal(newer, seenNew);
            Assert.Equal("http://updates.example/news", (string)seenManifest.Root.Element("info"));
        }

        [Fact]
        public void SameVersionCallsNothing()
        {
            bool called = false;

            // Every path gets a manifest with the running version, so an equal version must not
            // count as an update.
            using (new LoopbackServer(path => Manifest(current, "http://updates.example/setup.exe")))
            {
                Updater.CheckForUpdate((app, found, manifest) => called = true);
            }

            Assert.False(called);
        }

        [Fact]
        public void EmptyManifestCannotBeLaunched()
        {
            Assert.Throws<UpdaterManifestEmptyException>(() => Updater.LaunchUpdater(new XDocument()));
        }

        [Fact]
        public void SetupThatCannotBeFetchedCannotBeSaved()
        {
            var manifest = XDocument.Parse(Manifest(new Version(current.Major + 1, 0), LoopbackServer.Prefix + "setup.exe"));

            // The server answers 404 to every path, so the download of setup.exe fails; the
            // exception's message ends with the setup address and its Manifest holds the manifest
            // text.
            using (new LoopbackServer(path => null))
            {
                var ex = Assert.Throws<UpdaterManifestFileCannotBeSavedException>(() => Updater.LaunchUpdater(manifest));
                Assert.EndsWith("setup.exe", ex.Message);
                Assert.Contains("setup.exe", ex.Manifest);
            }
        }
    }
}
