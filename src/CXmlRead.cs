using System.IO;
using System.Security;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads an XML document into a SecurityElement tree: each element keeps its tag, its attributes
/// and its text, and Attribute(name) gives the attribute's value back unescaped.
/// </summary>
public class CXmlRead
{
    /// <summary>
    /// Root element of the text asset at Assets/Resources/path (path without extension), or null
    /// when no such asset is there.
    /// </summary>
    public static SecurityElement GetRootElement(string path)
    {
        TextAsset asset = Resources.Load(path) as TextAsset;
        if (asset == null)
        {
            return null;
        }
        return GetRootElementFromText(asset.text);
    }

    /// <summary>
    /// Parses the text; malformed XML throws an XmlException.
    /// </summary>
    public static SecurityElement GetRootElementFromText(string text)
    {
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.IgnoreComments = true;
        settings.IgnoreProcessingInstructions = true;
        settings.DtdProcessing = DtdProcessing.Ignore;
        using (XmlReader reader = XmlReader.Create(new StringReader(text), settings))
        {
            reader.MoveToContent();
            return ReadElement(reader);
        }
    }

    /// <summary>
    /// Builds the element the reader stands on and its children, and leaves the reader after its
    /// end tag.
    /// </summary>
    private static SecurityElement ReadElement(XmlReader reader)
    {
        SecurityElement element = new SecurityElement(reader.Name);
        bool isEmpty = reader.IsEmptyElement;
        if (reader.MoveToFirstAttribute())
        {
            do
            {
                element.AddAttribute(reader.Name, SecurityElement.Escape(reader.Value));
            }
            while (reader.MoveToNextAttribute());
            reader.MoveToElement();
        }
        reader.Read();
        if (isEmpty)
        {
            return element;
        }
        string text = null;
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    element.AddChild(ReadElement(reader));
                    break;
                case XmlNodeType.Text:
                case XmlNodeType.CDATA:
                    text += reader.Value;
                    reader.Read();
                    break;
                default:
                    reader.Read();
                    break;
            }
        }
        reader.Read();
        if (text != null)
        {
            element.Text = SecurityElement.Escape(text);
        }
        return element;
    }
}
