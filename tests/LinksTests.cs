/*
 * Builds the three links for a published capture from its file path. For "Abc.PNG" the page link
 * uses the lower-cased extension as its folder and replaces the extension with .html, giving
 * png/Abc.html, while the thumbnail keeps the name as given, thumb/Abc.PNG; the temp folder in the
 * path appears in neither.
 */
using System.IO;
using MagicScreenshotWPF.Core;
using Xunit;

namespace MagicScreenshotWPF.Tests
{
    /// <summary>
    /// The links that the links window copies or opens after a capture is published.
    /// </summary>
    public class LinksTests
    {
        [Fact]
        public void LinksUseTheLowerCaseExtensionForThePageAndTheNameAsGivenForTheThumbnail()
        {
            string file = Path.Combine(Path.GetTempPath(), "Abc.PNG");
            const string page = "http://www.image-share.example/png/Abc.html";
            const string thumbnail = "http://www.image-share.example/thumb/Abc.PNG";

            Assert.Equal(page, ShellFolder.PrepareWebLinkFromFilename(file));
            Assert.Equal("[URL=" + page + "][IMG]" + thumbnail + "[/IMG][/URL]", ShellFolder.PrepareWebLinkForForumFromFilename(file));
            Assert.Equal("<a target='_blank' href='" + page + "'><img src='" + thumbnail + "' border='0'/></a>", ShellFolder.PrepareWebLinkForHtmlFromFilename(file));
        }
    }
}
