/*
 * XML helpers that find a child element by name, or create and append it with a default text.
 */
using System.Xml;

public class XmlTool
{
	public static XmlElement GetXmlNode(XmlDocument doc, XmlNode parentnode, string nodename, string defaultvalue = "")
    {
        // The indexer returns the first child element with that name, or null.
        XmlElement el = parentnode[nodename];
        if (el == null) { el = NewXmlNode(doc, parentnode, nodename, defaultvalue); }
        return el;
    }

    public static XmlElement GetXmlNode(ref bool issave, XmlDocument doc, XmlNode parentnode, string nodename, string defaultvalue = "")
    {
        XmlElement el = parentnode[nodename];
        if (el == null)
        {
            el = GetXmlNode(doc, parentnode, nodename, defaultvalue);
            // Set only when the element had to be created, so callers know to save; otherwise
            // issave keeps its value.
            issave = true;
        }
        return el;
    }

    public static XmlElement NewXmlNode(XmlDocument doc, XmlNode parentnode, string _name, string _value = "")
    {
        XmlElement el = doc.CreateElement(_name);
        // An empty value leaves the new element with no text.
        if (!string.IsNullOrEmpty(_value))
        {
            el.InnerText = _value;
        }
        parentnode.AppendChild(el);
        return el;
    }
}
