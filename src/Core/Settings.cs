/*
 * Holds the program's settings as one shared object, loaded lazily from configWPF.xml in the
 * folder ShellFolder.DocumentsFolderSys() returns and written back by Save on a background thread.
 * Save writes the static instance, so changes made to any other Settings object are not saved.
 * Reload only drops the cached object, so the next Instance read parses the file again. Read and
 * write failures are sent to ServiceTools.WriteToWebService rather than thrown.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace MagicScreenshotWPF.Core
{
    public class Settings
    {
        /// <summary>
        /// Cached shared object; null until the first Instance read and again after Reload.
        /// </summary>
        private static Settings instance;
        /// <summary>
        /// Guards the check-and-create in Instance so two threads reading it first do not both load
        /// the file.
        /// </summary>
        private static object lockFlag = new object();
        private static object saveLock = new object();
        [XmlIgnore]
        public static Settings Instance
        {
            get
            {
                lock (lockFlag)
                {
                    if(instance == null)
                    {
                        // The file name is appended directly, with no separator added here.
                        string path = ShellFolder.DocumentsFolderSys() + "configWPF.xml";
                        // A missing file is normal on first run and gives defaults without any
                        // report.
                        if (File.Exists(path))
                        {
                            try
                            {
                                using (FileStream fs = new FileStream(path, FileMode.Open))
                                {
                                    XmlSerializer xmlSer = new XmlSerializer(typeof(Settings));
                                    // XmlSerializer builds the object with the parameterless
                                    // constructor and then sets only the elements found in the
                                    // file, so fields missing from the file keep the initializer
                                    // defaults below.
                                    instance = (Settings)xmlSer.Deserialize(fs);
                                }
                            }
                            catch (Exception ex)
                            {
                                ServiceTools.WriteToWebService("Settings/Instance : Can't read configWPF.xml", ex);
                                // An unreadable or malformed file falls back to defaults, which
                                // the next Save writes over it.
                                instance = new Settings();
                            }
                        }
                        else
                            instance = new Settings();
                    }
                    else
                        return instance;
                    return instance;    
                }
            }
        }

        public static void Reload()
        {
            // Only clears the cache; the file is read again on the next Instance access, and
            // changes held only in memory are dropped.
            instance = null;
        }
        /// <summary>
        /// Returns at once; a background thread writes the shared instance, not necessarily this
        /// object, and failures are only reported. The writer threads take turns, so a second
        /// Save waits for the first instead of failing on the open file.
        /// </summary>
        public void Save()
        {
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(SaveAsync));
            thread.Start();
        }
        private void SaveAsync()
        {
            try
            {
                lock (saveLock)
                {
                    using (FileStream fs = new FileStream(ShellFolder.DocumentsFolderSys() + "configWPF.xml", FileMode.Create))
                    {
                        XmlSerializer xmlSer = new XmlSerializer(typeof(Settings));
                        // Serializes the shared static object, not this, writing every public
                        // field below.
                        xmlSer.Serialize(fs, instance);
                        fs.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceTools.WriteToWebService("Settings/Save : file configWPF.xml can't be saved", ex);
            }
        }

        /// <summary>
        /// Every public instance field from here on is written to and read from the XML by name, so
        /// renaming one loses its stored value on the next load.
        /// </summary>
        public bool firstStart = true;
        /// <summary>
        /// Evaluated at construction: with no readable file it is the moment of the first Instance
        /// read, otherwise the stored value replaces it.
        /// </summary>
        public DateTime dateOfFirstStart = DateTime.Now;

        public string sLocale = "en";
        public int iQualityImg = 2;
        public int sImageType = 0;
        public int newsID = 0;

        public bool bEnableSounds = true;

        public bool bShowDisableSounds = false;

        public bool bAutoStart = false;

        public bool bUsedCtrlPrintScreen = false;
        public bool bUsedPrintScreen = false;
        public bool bUsedShiftPrintScreen = false;
        public bool bUsedAltPrintScreen = false;
        public bool bUsedCopyToClipboard = false;
        public bool bActivateProgram = false;

        public bool bUsedDragDrop = false;

        public bool bUsedDropdownListCopyLink = false;
        public bool bUsedDropdownListCopyForumLink = false;
        public bool bUsedDropdownListCopyHtmlLink = false;
        public bool bUsedCopyLink = false;
        public bool bUsedCancelOrFailPublish = false;
        public bool bPublishScreenshot = false;

        public bool bCtrlPrintScreenFailed = false;
        public bool bPrintScreenFailed = false;
        public bool bAltPrintScreenFailed = false;
        public bool bShiftPrintScreenFailed = false;
        public bool bCtrlPrint = true;
        public bool bAltPrint = true;
        public bool bPrint = true;
        public bool bShiftPrint = true;

        public bool bShowTips = true;
        public bool isPinToTaskbar = true;
        public bool isPublicByDefault = false;
        
        public bool bAutoUpdate = true;
        public string sRemoteManifest = "http://updates.example/autoupdate/app/main.manifest";

        public int iCrashedUpdate = 0;
    }
}
