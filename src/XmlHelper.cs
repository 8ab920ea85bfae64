/*
 * Wraps XmlSerializer to write an object of a given type to a file, read one back, deep-copy one
 * by a round trip through memory, and convert to and from XML strings. Each method builds its own
 * serializer for the type and no state is shared, so calls can come in any order.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace A {
    internal sealed class XmlHelper
    {
        public XmlHelper()
        {
        }

        /// <summary>
        /// Serializes value as type T into the file at path. StreamWriter creates the file or
        /// overwrites it, and the finally block closes the writer even when serialization throws.
        /// </summary>
        public static void Save<T>(T value, string path)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            StreamWriter streamWriter = new StreamWriter(path);
            try
            {
                xmlSerializer.Serialize(streamWriter, value);
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Dispose();
                }
            }
        }

        public static T Load<T>(string path)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            T result;
            // FileMode.Open throws if the file does not exist. The XmlTextReader has namespace
            // handling off and no resolver, so external references in the file are not fetched.
            using (FileStream fileStream = new FileStream(path, FileMode.Open))
            {
                result = (T)xmlSerializer.Deserialize(new XmlTextReader(fileStream)
                {
                    Namespaces = false,
                    XmlResolver = null
                });
            }
            return result;
        }

        /// <summary>
        /// Makes a deep copy by serializing into memory and reading the bytes back. Only the
        /// members that XmlSerializer writes survive in the copy.
        /// </summary>
        public static T Clone<T>(T value)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            T result;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                xmlSerializer.Serialize(memoryStream, value);
                // The stream must be rewound to 0 after writing, or the deserializer would start
                // reading at the end and find no data.
                memoryStream.Seek(0L, SeekOrigin.Begin);
                result = (T)xmlSerializer.Deserialize(memoryStream);
            }
            return result;
        }

        public static string Serialize(object value)
        {
            return XmlHelper.Serialize(value, false);
        }

        /// <summary>
        /// The serializer is built from the runtime type of value, so a null value throws. With
        /// singleLine, indentation is off and newlines are left as they are.
        /// </summary>
        public static string Serialize(object value, bool singleLine)
        {
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
            if (singleLine)
            {
                xmlWriterSettings.NewLineHandling = NewLineHandling.None;
                xmlWriterSettings.Indent = false;
            }
            string result;
            using (StringWriter stringWriter = new StringWriter())
            {
                XmlWriter xmlWriter = XmlWriter.Create(stringWriter, xmlWriterSettings);
                XmlSerializer xmlSerializer = new XmlSerializer(value.GetType());
                xmlSerializer.Serialize(xmlWriter, value);
                result = stringWriter.ToString();
            }
            return result;
        }

        public static T Deserialize<T>(string xml)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            return (T)xmlSerializer.Deserialize(new StringReader(xml));
        }

    }
}
