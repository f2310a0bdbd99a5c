/*
 * Converts between LINQ to XML elements and XmlDocument nodes in both directions, returning null
 * for null input.
 */
using System.Xml;
using System.Xml.Linq;

namespace IXVEVO.SCCM.PolicyManagement.Util
{
    public static class XmlUtility
    {
        public static XmlNode ToXmlNode(this XElement element)
        {
            if (element == null)
            {
                return null;
            }
            using (XmlReader xmlReader = element.CreateReader())
            {
                XmlDocument xmlDoc = new XmlDocument();
                // The returned element belongs to this new XmlDocument.
                xmlDoc.Load(xmlReader);
                return xmlDoc.DocumentElement;
            }
        }

        public static XElement ToXElement(this XmlNode node)
        {
            if (node == null)
            {
                return null;
            }
            XDocument xDoc = new XDocument();
            using (XmlWriter xmlWriter = xDoc.CreateWriter())
            {
                // Disposing the writer at the end of the using block flushes it, so Root is read
                // only after the node has been fully written.
                node.WriteTo(xmlWriter);
            }
            return xDoc.Root;
        }
    }
}
