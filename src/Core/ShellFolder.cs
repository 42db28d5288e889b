namespace MagicScreenshotWPF.Core
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Xml;
    using System.Xml.Serialization;

    using MagicScreenshotWPF.Properties;

    #endregion

    /// <summary>
    /// Shell Helper
    /// </summary>
    public sealed class ShellFolder
    {
        #region constructors

        /// <summary>
        /// Prevents a default instance of the ShellFolder class from being created.
        /// </summary>
        private ShellFolder()
        {
        }

        #endregion

        // Gets special folder path

        #region public methods

        /// <summary>
        ///     The GetPath.
        /// </summary>
        /// <param name="folder">
        ///     The folder.
        /// </param>
        /// <returns>
        ///     The Folder as string.
        /// </returns>
        public static string GetPath(SpecialFolder folder)
        {
            // 260 characters is MAX_PATH, the buffer size SHGetFolderPath writes into.
            var sb = new StringBuilder(260);
            ShellAPI.SHGetFolderPath(IntPtr.Zero, folder, IntPtr.Zero, 0, sb);
            return sb.ToString();
        }
        
        [Obsolete]
        /// <summary>
        ///     The file with screenshot count.
        /// </summary>
        /// <returns>
        ///     return 50;
        /// </returns>
        public static int FileWithScreenshotCount()
        {
            // On the first call 50 is written to file.ms, so the file exists for
            // FileWithScreenshotDecrement afterwards. int.Parse throws if the file does not hold
            // an integer.
            int count = 50;
            if (!File.Exists(DocumentsFolderSys() + "file.ms"))
            {
                File.WriteAllText(DocumentsFolderSys() + "file.ms", count.ToString());
            }
            else
            {
                count = int.Parse(File.ReadAllText(DocumentsFolderSys() + "file.ms"));
            }

            return count;
        }

        [Obsolete]
        /// <summary>
        ///     decrement the file with screenshot count.
        /// </summary>
        public static void FileWithScreenshotDecrement()
        {
            // Requires FileWithScreenshotCount to have created the file. Release builds drop the
            // assert, so ReadAllText throws instead. The stored count never goes below zero.
            Debug.Assert(File.Exists(DocumentsFolderSys() + "file.ms"), "file file.ms does not exists");
            int count = int.Parse(File.ReadAllText(DocumentsFolderSys() + "file.ms"));
            count--;
            if (count < 0)
            {
                count = 0;
            }

            File.WriteAllText(DocumentsFolderSys() + "file.ms", count.ToString());
        }

        /// <summary>
        ///     The doc folder in windows.
        /// </summary>
        /// <returns>
        ///     path for doc folder</returns>
        public static string WindowsDocumentsFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
        
        /// <summary>
        ///     The doc folder our.
        /// </summary>
        /// <returns>
        ///     path for doc folder
        /// </returns>
        public static string DocumentsFolder()
        {
            try
            {
                // Creates Documents\MagicScreenshot on demand. The returned path ends with a
                // separator, so callers append a bare file name, as DeleteScreenshotAsFile does.
                if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "MagicScreenshot"))
                {
                    Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "MagicScreenshot");
                }

                var defPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "MagicScreenshot";
                return defPath + Path.DirectorySeparatorChar;
            }
            catch (Exception ex)
            {
                ShellFolder.Log(ex.Message + "#1");
                Debug.Assert(
                    Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal)), 
                    "Folder in my doc can't be created");

                // On failure the error is logged with the tag "#1" and an empty string is
                // returned. A file name appended to it then becomes a path relative to the working
                // directory.
                return string.Empty;
            }
        }

        /// <summary>
        /// The doc folder hide.
        /// </summary>
        /// <returns>
        /// path for doc folder
        /// </returns>
        public static string DocumentsFolderSys()
        {
            // Internal files such as file.ms and Screenshots.xml live in this roaming AppData
            // folder, which is created on demand. The returned path also ends with a separator.
            string defPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) //C:\Users\User\AppData\Roaming
                             + Path.DirectorySeparatorChar + "ValriLix" //C:\Users\User\AppData\Roaming\ValriLix
                             + Path.DirectorySeparatorChar + "Magic Screenshot" //C:\Users\User\AppData\Roaming\ValriLix\Magic Screenshot
                             + Path.DirectorySeparatorChar + "MagicScreenshotSys"; //C:\Users\User\AppData\Roaming\ValriLix\Magic Screenshot\MagicScreenshotSys

            try
            {
                if (!Directory.Exists(defPath))
                {
                    Directory.CreateDirectory(defPath);
                }

                return defPath + Path.DirectorySeparatorChar;
            }
            catch (Exception ex)
            {
                ShellFolder.Log(ex.Message + "#2");
                Debug.Assert(
                    Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)), 
                    "Folder in appdata can't be created");

                // Same failure contract as DocumentsFolder, with the tag "#2".
                return string.Empty;
            }
        }

        #endregion

        #region methods

        /// <summary>
        ///     The add element screenshots xml.
        /// </summary>
        /// <param name="element">
        ///     The element.
        /// </param>
        public static void AddElementScreenshotsXml(ScreenshotFile element)
        {
            // DocumentsFolderSys already ends with a separator, so this path has two in a row,
            // which Windows path handling accepts. Every Screenshots.xml method builds the path
            // the same way.
            string xmlPath = DocumentsFolderSys() + Path.DirectorySeparatorChar + "Screenshots.xml";

            // The whole history is reloaded, the new entry is appended, and the file is rewritten.
            // LoadScreenshotsXml returns the list newest first, so the file is stored in that
            // order with the new element at the end. A file that can't be read is reported and
            // left as it is, rather than overwritten with the new entry alone.
            List<ScreenshotFile> xmlElems;
            try
            {
                xmlElems = LoadScreenshotsXml();
            }
            catch (Exception ex)
            {
                ServiceTools.WriteToWebService("ShellFolder/AddElementScreenshotsXml : can't read screenshots.xml", ex);
                return;
            }

            xmlElems.Add(element);

            // Write to the file
            using (var t = new StreamWriter(xmlPath))
            {
                // The StreamWriter has already emptied the file, so a failed serialization leaves
                // it empty or partial. The error goes to the web service and is not passed to the
                // caller.
                try
                {
                    var ns = new XmlSerializerNamespaces();
                    // An empty prefix and namespace keep XmlSerializer from adding the xsi and xsd
                    // namespace declarations to the root.
                    ns.Add(string.Empty, string.Empty);

                    XmlSerializer xsClient = new XmlSerializer(typeof(List<ScreenshotFile>));
                    xsClient.Serialize(t, xmlElems, ns);
                }
                catch (Exception ex)
                {
                    ServiceTools.WriteToWebService("ShellFolder/AddElementScreenshotsXml : can't save screenshots.xml", ex);
                }
                finally
                {
                    t.Close();
                }
            }
        }

        /// <summary>
        ///     The update element screenshots xml as sent.
        /// </summary>
        /// <param name="filename">
        ///     The filename.
        /// </param>
        public static void UpdateElementScreenshotsXmlAsSent(string filename)
        {
            string xmlPath = DocumentsFolderSys() + Path.DirectorySeparatorChar + "Screenshots.xml";

            // Read the path attribute from file.
            var xmlDocument = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities.
            xmlDocument.XmlResolver = null;
            if (File.Exists(xmlPath))
            {
                xmlDocument.Load(xmlPath);
            }
            else
            {
                // A missing history file raises a plain Exception here, whereas LoadScreenshotsXml
                // treats it as an empty list.
                throw new Exception();
            }

            // Read the have. A name that is not in the history is ignored.
            XmlNode isSentNode = FindScreenshotNode(xmlDocument, filename)?["IsSent"];
            if (isSentNode == null) return;
            // The lookup relies on the element names XmlSerializer writes for List<ScreenshotFile>:
            // root ArrayOfScreenshotFile, items ScreenshotFile, and the child elements Filename,
            // IsSent and IsPublic. Renaming those properties, or adding XML naming attributes to
            // ScreenshotFile, changes what these lookups find.
            isSentNode.InnerText = true.ToString();
            xmlDocument.Save(xmlPath);
        }

        /// <summary>
        ///     The update element screenshots xml as sent.
        /// </summary>
        /// <param name="filename">
        ///     The filename.
        /// </param>
        /// <param name="isPublic">
        ///     The is public.
        /// </param>
        public static void UpdateElementScreenshotsXmlAsPublic(string filename, bool isPublic)
        {
            string xmlPath = DocumentsFolderSys() + Path.DirectorySeparatorChar + "Screenshots.xml";

            // Read the path attribute from file.
            var xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            if (File.Exists(xmlPath))
            {
                xmlDocument.Load(xmlPath);
            }
            else
            {
                throw new Exception();
            }

            // Read the have. A name that is not in the history is ignored.
            XmlNode isPublicNode = FindScreenshotNode(xmlDocument, filename)?["IsPublic"];
            if (isPublicNode == null) return;
            isPublicNode.InnerText = isPublic.ToString();
            xmlDocument.Save(xmlPath);
        }

        /// <summary>
        ///     The delete element screenshots xml.
        /// </summary>
        /// <param name="filename">
        ///     The filename.
        /// </param>
        public static void DeleteElementScreenshotsXml(string filename)
        {
            string xmlPath = DocumentsFolderSys() + Path.DirectorySeparatorChar + "Screenshots.xml";

            // Read the path attribute from file.
            var xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            if (File.Exists(xmlPath))
            {
                xmlDocument.Load(xmlPath);
            }
            else
            {
                throw new Exception();
            }

            // Read the have. A name that is not in the history is ignored.
            XmlNode screenshotNode = FindScreenshotNode(xmlDocument, filename);
            if (screenshotNode == null) return;
            XmlNode rootNode = xmlDocument.SelectSingleNode("/ArrayOfScreenshotFile");
            rootNode.RemoveChild(screenshotNode);
            xmlDocument.Save(xmlPath);
        }

        /// <summary>
        ///     Finds the history entry with this file name, or null. The name is compared as a
        ///     string, not put into an XPath query, so an apostrophe in it needs no quoting.
        /// </summary>
        private static XmlNode FindScreenshotNode(XmlDocument xmlDocument, string filename)
        {
            return xmlDocument.SelectNodes("/ArrayOfScreenshotFile/ScreenshotFile").Cast<XmlNode>()
                .FirstOrDefault(n => n["Filename"] != null && n["Filename"].InnerText == filename);
        }

        /// <summary>
        ///     The delete all element screenshots xml.
        /// </summary>
        public static void DeleteAllElementsScreenshotsXml()
        {
            string xmlPath = DocumentsFolderSys() + Path.DirectorySeparatorChar + "Screenshots.xml";

            // Read the path attribute from file.
            var xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            if (File.Exists(xmlPath))
            {
                xmlDocument.Load(xmlPath);
            }
            else
            {
                throw new Exception();
            }

            // Read the have
            XmlNode rootNode = xmlDocument.SelectSingleNode("/ArrayOfScreenshotFile");
            // RemoveAll drops the root's attributes and children. This leaves an empty
            // ArrayOfScreenshotFile element, which LoadScreenshotsXml reads back as an empty list.
            rootNode.RemoveAll();
            xmlDocument.Save(xmlPath);
        }

        /// <summary>
        ///     The delete screenshot as file.
        /// </summary>
        /// <param name="filename">
        ///     The filename.
        /// </param>
        public static void DeleteScreenshotAsFile(string filename)
        {
            // This deletes from the user's Documents folder, not from AppData. A missing file is
            // ignored.
            string filePath = DocumentsFolder() + filename;
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        /// <summary>
        ///     The load screenshots xml.
        /// </summary>
        /// <returns>
        ///     The System.Collections.Generic.List`1[T -&gt; ScreenshotFile].
        /// </returns>
        public static List<ScreenshotFile> LoadScreenshotsXml()
        {
            string xmlPath = DocumentsFolderSys() + Path.DirectorySeparatorChar + "Screenshots.xml";
            var xmlElems = new List<ScreenshotFile>();

            // A missing file gives an empty list. A file that fails to deserialize throws, so
            // AddElementScreenshotsXml does not take it for an empty history.
            if (File.Exists(xmlPath))
            {
                using (var myReader = new StreamReader(xmlPath))
                {
                    try
                    {
                        // Deserialize the hashtable from the fil
                        XmlSerializer xmlSerializer = new XmlSerializer(xmlElems.GetType());
                        xmlElems = (List<ScreenshotFile>)xmlSerializer.Deserialize(myReader);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    finally
                    {
                        myReader.Close();
                    }
                }
            }

            // Callers always get the entries newest first by DateCreated.
            var xmlElemsSort = xmlElems.OrderByDescending(p => p.DateCreated).ToList();
            return xmlElemsSort;
        }

        /// <summary>
        /// The log.
        /// </summary>
        /// <param name="msg">
        /// The msg.
        /// </param>
        /// <param name="ex">
        /// The ex.
        /// </param>
        public static void Log(string msg, Exception ex)
        {
            // Every message goes both to the remote web service and to the local log file.
            ServiceTools.WriteToWebService(msg, ex);
            ServiceTools.WriteToLogFile(msg, ex);
        }

        /// <summary>
        /// The log.
        /// </summary>
        /// <param name="msg">
        /// The msg.
        /// </param>
        public static void Log(string msg)
        {
            ServiceTools.WriteToWebService(msg);
            ServiceTools.WriteToLogFile(msg);
        }

        /// <summary>
        /// Starts a system configured program to handles a given file
        /// </summary>
        /// <param name="path"> The path. </param>
        /// <returns> true if it was successful, false if not. </returns>
        public static bool StartExternal(string path)
        {
            try
            {
                // The shell start opens a document in its associated program and returns at once.
                // The fallback runs the path as an executable without the shell and blocks this
                // thread until that process exits.
                Process.Start(path);
                return true;
            }
            catch
            {
                try
                {
                    // Start the child process.
                    var p = new Process();

                    p.StartInfo.FileName = path;
                    p.StartInfo.UseShellExecute = false;
                    p.Start();
                    p.WaitForExit();
                    return true;
                }
                catch (Exception ex)
                {
                    ServiceTools.WriteToWebService("StartExternal error", ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// The check extention.
        /// </summary>
        /// <param name="ext">
        /// The ext.
        /// </param>
        private static void CheckExtention(string ext)
        {
            // Other extensions are only reported; the caller still builds the link.
            if (!(ext == "jpg" || ext == "png" || ext == "bmp"))
            {
                ServiceTools.WriteToWebService("ShellFolder/CheckExtention : incorrect extention '" + ext);
            }
        }

        /// <summary>
        /// The prepare web link from filename.
        /// </summary>
        /// <param name="filename">
        /// The filename.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        public static string PrepareWebLinkFromFilename(string filename)
        {
            // Example: "C:\shots\Abc.PNG" gives ext "png" and file "Abc", so the page link ends in
            // "png/Abc.html". A name without an extension gives an empty ext, which is reported
            // but still used.
            var ext = Path.GetExtension(filename).Replace(".", string.Empty).ToLower();
            CheckExtention(ext);
            var file = Path.GetFileNameWithoutExtension(filename);

            string defPath = ext + "/" + file;
            string textLink = "http://www.image-share.example/" + defPath + ".html";

            return textLink;
        }

        /// <summary>
        /// The prepare web link for forum from filename.
        /// </summary>
        /// <param name="filename">
        /// The filename.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        public static string PrepareWebLinkForForumFromFilename(string filename)
        {
            string textLink = PrepareWebLinkFromFilename(filename);

            // The thumbnail keeps the file name as given, so "Abc.PNG" maps to "thumb/Abc.PNG"
            // while the page link uses the lowercased "png/Abc.html".
            string imgLink = "http://www.image-share.example/thumb/" + Path.GetFileName(filename);
            // BBCode: a thumbnail image wrapped in a link to the picture page.
            string forumCode = "[URL=" + textLink + "][IMG]" + imgLink + "[/IMG][/URL]";

            return forumCode;
        }

        /// <summary>
        /// The prepare web link for html from filename.
        /// </summary>
        /// <param name="filename">
        /// The filename.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        public static string PrepareWebLinkForHtmlFromFilename(string filename)
        {
            string textLink = PrepareWebLinkFromFilename(filename);
            
            string imgLink = "http://www.image-share.example/thumb/" + Path.GetFileName(filename);
            // The same thumbnail-in-link pair as HTML, with the page opening in a new tab.
            string htmlCode = "<a target='_blank' href='" + textLink + "'><img src='" + imgLink + "' border='0'/></a>";

            return htmlCode;
        }

        /// <summary>
        ///     The copy to clipboard.
        /// </summary>
        /// <param name="link">
        ///     The link.
        /// </param>
        public static void CopyToClipboard(string link)
        {
            // The clipboard is used on the UI thread, so other threads hand the work to the
            // dispatcher synchronously at Send, the highest priority. A clipboard failure, for
            // example while another process holds it, is reported and shown to the user, never
            // thrown to the caller.
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                Application.Current.Dispatcher.Invoke(
                    System.Windows.Threading.DispatcherPriority.Send, 
                    new Action(
                        delegate
                            {
                                try
                                {
                                    // Clearing first leaves the link as the only data on the
                                    // clipboard.
                                    Clipboard.Clear();
                                    Clipboard.SetData(DataFormats.UnicodeText, link);
                                }
                                catch (Exception ex)
                                {
                                    ServiceTools.WriteToWebService("ShellFolder/CopyToClipboard, not access : Error during copy to clipboard, link='" + link + "'", ex);
                                    MessageBox.Show(string.Format(Resources._ErrorLinkIsNotCopiedToClipboard, link));
                                }
                            }));
            }
            else
            {
                try
                {
                    Clipboard.Clear();
                    Clipboard.SetData(DataFormats.UnicodeText, link);
                }
                catch (Exception ex)
                {
                    ServiceTools.WriteToWebService("ShellFolder/CopyToClipboard : Error during copy to clipboard, link='" + link + "'", ex);
                    MessageBox.Show(string.Format(Resources._ErrorLinkIsNotCopiedToClipboard, link));
                }
            }
        }

        #endregion
    }
}
