/*
 * Checks that the Settings singleton writes configWPF.xml in the redirected documents folder and
 * reads it back. Because Save writes on another thread, the first test polls the file through
 * ReadOrEmpty before reloading; the second shows that a file that cannot be parsed gives the
 * default values instead of an error.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using MagicScreenshotWPF.Core;
using Xunit;

namespace MagicScreenshotWPF.Tests
{
    public class SettingsTests
    {
        private readonly string path;

        public SettingsTests()
        {
            TestEnvironment.Init();
            path = ShellFolder.DocumentsFolderSys() + "configWPF.xml";
        }

        [Fact]
        public void ChangedSettingSurvivesSaveAndReload()
        {
            Settings.Reload();
            Settings.Instance.sLocale = "es";
            Settings.Instance.sImageType = 2;
            Settings.Instance.Save();

            // Save writes on its own thread; wait until the whole file is there.
            var watch = Stopwatch.StartNew();
            string saved = ReadOrEmpty();
            // Waits at most 10 seconds, checking every 50 ms, for a file that both holds the new
            // locale and ends with the closing Settings tag, so a partly written file is never
            // reloaded.
            while (watch.ElapsedMilliseconds < 10000 && !(saved.Contains("<sLocale>es</sLocale>") && saved.TrimEnd().EndsWith("</Settings>")))
            {
                Thread.Sleep(50);
                saved = ReadOrEmpty();
            }
            Thread.Sleep(100);

            Settings.Reload();
            Assert.Equal("es", Settings.Instance.sLocale);
            Assert.Equal(2, Settings.Instance.sImageType);
        }

        [Fact]
        public void UnreadableSettingsFileGivesDefaults()
        {
            File.WriteAllText(path, "this is not a settings file");

            Settings.Reload();

            Assert.Equal("en", Settings.Instance.sLocale);
            Assert.True(Settings.Instance.firstStart);
            Assert.Equal(2, Settings.Instance.iQualityImg);
        }

        private string ReadOrEmpty()
        {
            try
            {
                // Share write access, or a read that overlaps SaveAsync's open makes Mono refuse the save.
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (IOException)
            {
                // A missing file (FileNotFoundException derives from IOException) or a locked one
                // counts as not yet written, so the polling loop simply tries again.
                return string.Empty;
            }
        }
    }
}
