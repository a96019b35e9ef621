using System.Xml;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Reads the DTM500 config file.
    /// </summary>
    public static class DTM500Config
    {
        private static string strConfigFilePath;

        /// <summary>
        /// Keeps the path of the config file that GetValue reads.
        /// </summary>
        public static void UpdateConfigFilePath(string strPath)
        {
            strConfigFilePath = strPath;
        }

        /// <summary>
        /// Returns the text of the node that the XPath names, or an empty string when there is none.
        /// </summary>
        public static string GetValue(string strXPath)
        {
            XmlDocument objConfigDoc = new XmlDocument();
            objConfigDoc.Load(strConfigFilePath);
            XmlNode objNode = objConfigDoc.SelectSingleNode(strXPath);
            return objNode == null ? string.Empty : objNode.InnerText;
        }
    }
}
