/*
 * Converts objects to and from XML text with XmlSerializer, and strips namespaces from an XElement
 * tree. Deserialize reads a string as T; Serialize writes an object using its runtime type and
 * returns null for null.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Common.Helper
{
    public static class XmlSerialize
    {
        public static T Deserialize<T>(string s)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            using (StringReader sr = new StringReader(s))
            {
                return (T)serializer.Deserialize(sr);
            }
        }

        /// <summary>
        /// Rebuilds only element names, without namespaces. Attributes are not copied; an element
        /// without child elements keeps its text.
        /// </summary>
        public static XElement RemoveAllNamespaces(this XElement source)
        {
            // For <p:Item xmlns:p="..."><p:Name>x</p:Name></p:Item> the result is
            // <Item><Name>x</Name></Item>; text between child elements is dropped because only the
            // child elements are copied.
            return source == null
                      ? null
                      : !source.HasElements
                      ? new XElement(source.Name.LocalName, source.Value)
                      : new XElement(source.Name.LocalName,
                                     source.Elements().Select(el => RemoveAllNamespaces(el))
                               );
        }

        public static T Deserialize<T>(T model, string value)
        {
            var ser = new XmlSerializer(typeof(T));

            using (System.IO.StringReader reader = new System.IO.StringReader(value))
            {
                model = (T)(ser.Deserialize(reader));
            }

            return model;
        }

        public static string Serialize(object model)
        {
            if (model == null) return null;

            string xmlString = "";
            // The runtime type is used, so a derived object is serialized with its own members
            // even when it is passed as its base type.
            XmlSerializer serializer = new XmlSerializer(model.GetType());

            using (StringWriter stringWriter = new StringWriter())
            {
                serializer.Serialize(stringWriter, model);
                xmlString = stringWriter.ToString();
            }

            return xmlString;
        }



    }
}
