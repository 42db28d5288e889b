/*
 * Exercises the capture history kept in Screenshots.xml under the redirected documents folder,
 * going only through ShellFolder's static add, load, update and delete calls. The constructor
 * deletes the file, so each test starts with no history and builds its entries with AddCapture,
 * and the outcome depends only on that test's calls. The tests pin the load order, that updates
 * and deletes touch only the entry whose file name matches, and how a damaged or missing file is
 * handled.
 */
using System;
using System.IO;
using System.Linq;
using MagicScreenshotWPF.Core;
using Xunit;

namespace MagicScreenshotWPF.Tests
{
    /// <summary>
    /// The capture history, which save, copy, publish and the history window all write.
    /// </summary>
    public class HistoryTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this runs before every test; calling Init
        /// triggers TestEnvironment's static constructor, which redirects the folders before
        /// DocumentsFolderSys is read.
        /// </summary>
        public HistoryTests()
        {
            TestEnvironment.Init();
            string history = ShellFolder.DocumentsFolderSys() + Path.DirectorySeparatorChar + "Screenshots.xml";
            if (File.Exists(history)) File.Delete(history);
        }

        /// <summary>
        /// Every entry gets the same category, an empty title and size 100; the flags are stored as
        /// the strings bool.ToString gives, "False" here, which is why the assertions compare text
        /// rather than booleans.
        /// </summary>
        private static void AddCapture(string filename, DateTime created)
        {
            ShellFolder.AddElementScreenshotsXml(new ScreenshotFile
            {
                Filename = filename,
                Category = ScreenshotFileKeys.DEFAULT,
                Title = string.Empty,
                Size = 100,
                DateCreated = created,
                IsSent = false.ToString(),
                IsPublic = false.ToString()
            });
        }

        [Fact]
        public void AddedCapturesLoadNewestFirst()
        {
            // The entries are added out of date order (Jan 1, Feb 1, Jan 15), and the load must
            // return Feb 1, Jan 15, Jan 1, so it sorts by DateCreated, newest first, rather than
            // keeping insertion order.
            AddCapture("old.png", new DateTime(2026, 1, 1));
            AddCapture("new.png", new DateTime(2026, 2, 1));
            AddCapture("middle.png", new DateTime(2026, 1, 15));

            Assert.Equal(new[] { "new.png", "middle.png", "old.png" }, ShellFolder.LoadScreenshotsXml().Select(s => s.Filename));
        }

        [Fact]
        public void SentAndPublicChangeOnlyTheNamedCapture()
        {
            AddCapture("a.png", new DateTime(2026, 1, 1));
            AddCapture("b.png", new DateTime(2026, 1, 2));

            ShellFolder.UpdateElementScreenshotsXmlAsSent("a.png");
            ShellFolder.UpdateElementScreenshotsXmlAsPublic("a.png", true);

            var history = ShellFolder.LoadScreenshotsXml();
            var a = history.Single(s => s.Filename == "a.png");
            var b = history.Single(s => s.Filename == "b.png");
            Assert.Equal("True", a.IsSent);
            Assert.Equal("True", a.IsPublic);
            // b keeps both flags at "False", so the updates changed a.png alone.
            Assert.Equal("False", b.IsSent);
            Assert.Equal("False", b.IsPublic);
        }

        [Fact]
        public void DeleteRemovesTheNamedCaptureAndDeleteAllEmptiesTheList()
        {
            AddCapture("a.png", new DateTime(2026, 1, 1));
            AddCapture("b.png", new DateTime(2026, 1, 2));

            ShellFolder.DeleteElementScreenshotsXml("a.png");
            Assert.Equal(new[] { "b.png" }, ShellFolder.LoadScreenshotsXml().Select(s => s.Filename));

            ShellFolder.DeleteAllElementsScreenshotsXml();
            Assert.Empty(ShellFolder.LoadScreenshotsXml());
        }

        [Fact]
        public void UpdateAndDeleteFindANameWithAnApostrophe()
        {
            // The apostrophe in the name must not break the lookup that update and delete use to
            // find the entry.
            AddCapture("John's.png", new DateTime(2026, 1, 1));
            AddCapture("b.png", new DateTime(2026, 1, 2));

            ShellFolder.UpdateElementScreenshotsXmlAsSent("John's.png");
            ShellFolder.UpdateElementScreenshotsXmlAsPublic("John's.png", true);
            var john = ShellFolder.LoadScreenshotsXml().Single(s => s.Filename == "John's.png");
            Assert.Equal("True", john.IsSent);
            Assert.Equal("True", john.IsPublic);

            ShellFolder.DeleteElementScreenshotsXml("John's.png");
            Assert.Equal(new[] { "b.png" }, ShellFolder.LoadScreenshotsXml().Select(s => s.Filename));
        }

        [Fact]
        public void UpdateAndDeleteIgnoreANameNotInTheHistory()
        {
            AddCapture("a.png", new DateTime(2026, 1, 1));

            // None of the three calls throws for a name with no entry, and the existing entry is
            // left as it was.
            ShellFolder.UpdateElementScreenshotsXmlAsSent("missing.png");
            ShellFolder.UpdateElementScreenshotsXmlAsPublic("missing.png", true);
            ShellFolder.DeleteElementScreenshotsXml("missing.png");

            var a = ShellFolder.LoadScreenshotsXml().Single();
            Assert.Equal("a.png", a.Filename);
            Assert.Equal("False", a.IsSent);
            Assert.Equal("False", a.IsPublic);
        }

        [Fact]
        public void AddKeepsAHistoryFileThatCannotBeRead()
        {
            string history = ShellFolder.DocumentsFolderSys() + Path.DirectorySeparatorChar + "Screenshots.xml";
            // The text stops after an unclosed element, so it cannot be parsed as a history.
            const string damaged = "<ArrayOfScreenshotFile><ScreenshotFile><Filename>a.png</Filename>";
            File.WriteAllText(history, damaged);

            AddCapture("b.png", new DateTime(2026, 1, 2));

            // Adding to an unreadable history leaves the file exactly as it was instead of
            // replacing it with a new list, and AddCapture does not throw.
            Assert.Equal(damaged, File.ReadAllText(history));
        }

        [Fact]
        public void UpdateWithoutHistoryFileThrows()
        {
            // Assert.Throws matches the exact type, so the update must throw System.Exception
            // itself, not a subclass such as FileNotFoundException, when there is no history file.
            Assert.Throws<Exception>(() => ShellFolder.UpdateElementScreenshotsXmlAsSent("a.png"));
        }
    }
}
