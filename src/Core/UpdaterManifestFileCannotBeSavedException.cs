/*
 * Exception whose message is the file name, keeping the original error as inner exception and the
 * unsaved manifest text in Manifest.
 */
using System;
using System.Windows;
using System.Resources;

namespace MagicScreenshotWPF.Core
{
    public class UpdaterManifestFileCannotBeSavedException : Exception
    {
        public string Manifest { get; set; }

        public UpdaterManifestFileCannotBeSavedException(string filename, string manifest, Exception ex)
            : base(filename, ex)
        {
            Manifest = manifest;
        }
    }
}
