/*
 * Writes any object to an XML file and reads an object of a given type back, both through
 * XmlSerializer built from the runtime type.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PayModule.Packages
{
    public static class ModelExt
    {
        public static void SaveToXml(this object data, string file)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(data.GetType());
            string xmlString;

            using (StringWriter textWriter = new StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(textWriter))
                {
                    xmlSerializer.Serialize(xmlWriter, data);
                    xmlString = textWriter.ToString();
                }
            }

            // Creates the file or overwrites an existing one.
            File.WriteAllText(file, xmlString);
        }

        public static object Deserialize(Type t, string file)
        {
            // A missing file gives null instead of an exception, so callers must cast the result
            // and check it.
            if (!System.IO.File.Exists(file))
                return null;
            XmlSerializer s = new XmlSerializer(t);
            using (var sr = new StreamReader(file))
            {
                return s.Deserialize(sr);
            }
        }
    }
}
