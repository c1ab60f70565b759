using System.Xml;

namespace ZALLARIX
{
    /// <summary>
    /// One text of language.xml: the key, and its text in the language that was loaded.
    /// </summary>
    public class LocalizeEntry
    {
        public string id;
        public string value;

        public LocalizeEntry(string _key, string _default)
        {
            id = _key;
            value = _default;
        }

        /// <summary>
        /// Expects the reader on the text element and reads until that element's end tag; the
        /// child element named by _code holds the text, without one the default stays.
        /// </summary>
        public void loadXMLData(XmlReader _xml, string _code)
        {
            if (!_xml.IsEmptyElement)
            {
                string _element = _xml.Name;
                while (_xml.Read())
                {
                    if (_xml.NodeType == XmlNodeType.EndElement && _xml.Name == _element)
                        break;
                    if (_xml.NodeType == XmlNodeType.Element && _xml.Name == _code)
                        value = _xml.ReadString();
                }
            }
        }
    }
}
