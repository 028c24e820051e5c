// Stand-in for the Windows XML DOM (Windows.Data.Xml.Dom), which exists only on Windows.
// System.Xml does the work: loading XML into this XmlDocument builds this XmlElement.
namespace Windows.Data.Xml.Dom
{
    public class XmlDocument : System.Xml.XmlDocument
    {
        public new XmlNodeList GetElementsByTagName(string name)
        {
            return new XmlNodeList(base.GetElementsByTagName(name));
        }

        public override System.Xml.XmlElement CreateElement(string prefix, string localName, string namespaceURI)
        {
            return new XmlElement(prefix, localName, namespaceURI, this);
        }
    }

    public class XmlElement : System.Xml.XmlElement
    {
        public XmlElement(string prefix, string localName, string namespaceURI, XmlDocument doc)
            : base(prefix, localName, namespaceURI, doc)
        {
        }
    }

    public class XmlNodeList
    {
        private readonly System.Xml.XmlNodeList _nodes;

        public XmlNodeList(System.Xml.XmlNodeList nodes)
        {
            _nodes = nodes;
        }

        public System.Xml.XmlNode this[int index]
        {
            get { return _nodes[index]; }
        }
    }
}
