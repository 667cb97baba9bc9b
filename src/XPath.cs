using System.Xml;

namespace echoload
{
    public class XPath
    {
        private XmlDocument xmlDoc;

        public XPath(XmlDocument doc)
        {
            xmlDoc = doc;
        }

        /// <summary>
        /// The file nodes under the cmd element of the Project named proName.
        /// </summary>
        public XmlNodeList GetFile(string cmd, string proName)
        {
            return xmlDoc.SelectNodes("//Project[@name='" + proName + "']/" + cmd + "/file");
        }
    }
}
