/*
 * Defines a mutable metadata record for one screenshot file, whose public properties simply read
 * and write private backing fields, plus a holder for a string key constant. Each property carries
 * [XmlElement], so XmlSerializer writes it as a child element named after the property.
 */
namespace MagicScreenshotWPF.Core
{
    using System;
    using System.Xml.Serialization;

    public sealed class ScreenshotFile
    {
        [XmlElement]
        public string Filename { get { return filename; } set { filename = value; } }
        [XmlElement]
        public string Category { get{ return category; } set { category = value; } }
        [XmlElement]
        public string Title { get { return title; } set { title = value; } }
        [XmlElement]
        public long Size { get { return size; } set { size = value; } }
        [XmlElement]
        public DateTime DateCreated { get { return dateCreated; } set { dateCreated = value; } }
        /// <summary>
        /// Stored as text rather than bool, so any assigned string round-trips unchanged.
        /// </summary>
        [XmlElement]
        public string IsSent { get { return isSent; } set { isSent = value; } }
        [XmlElement]
        public string IsPublic { get { return isPublic; } set { isPublic = value; } }
	    private string filename;
	    private string category;
	    private string title;
	    private long size;
	    private DateTime dateCreated;
        private string isSent;
        private string isPublic;
    }

	public class ScreenshotFileKeys
	{
		public const string DEFAULT = "DEFAULT";
	}
}
