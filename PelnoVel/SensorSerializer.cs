namespace PelnoVel
{
    using System;
    using System.Xml.Serialization;
    using System.Xml;
    using System.IO;
    using System.Text;

    public class SensorSerializer
    {
        private static string UTF8ByteArrayToString(Byte[] characters)
        {
      
            // The default UTF8Encoding constructor emits no byte-order mark in GetBytes, and
            // GetString keeps any BOM bytes in the text it decodes.
            UTF8Encoding encoding = new UTF8Encoding();
            string constructedString = encoding.GetString(characters);
            return (constructedString);
        }
        private static Byte[] StringToUTF8ByteArray(string pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            Byte[] byteArray = encoding.GetBytes(pXmlString);
            return byteArray;
        }

        // Serialize an object into an XML string
        public static string SerializeSensorInfo(SensorInfo pObject)
        {
            try
            {
                String XmlizedString = null;
                MemoryStream memoryStream = new MemoryStream();
                XmlSerializer xs = new XmlSerializer(typeof(SensorInfo));
                // This writer with Encoding.UTF8 writes a BOM at the start of the stream, so the
                // returned string begins with U+FEFF ahead of the XML declaration.
                XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
                xs.Serialize(xmlTextWriter, pObject);
                // The base stream is the same MemoryStream created above. The writer is not
                // flushed before ToArray, so the output relies on Serialize having flushed it.
                memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
                XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
                return XmlizedString;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        // Serialize an object into an XML string
        public static string SerializeSensorInfoArray(SensorInfo[] list)
        {
            try
            {
                String XmlizedString = null;
                MemoryStream memoryStream = new MemoryStream();
                XmlSerializer xs = new XmlSerializer(typeof(SensorInfo[]));
                XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
                xs.Serialize(xmlTextWriter, list);
                memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
                XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
                return XmlizedString;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        // Reconstruct an object from an XML string
        public static SensorInfo DeserializeSensorInfo(string pXmlizedString)
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(SensorInfo));
                // The text is re-encoded as UTF-8 bytes, and the serializer reads from that
                // stream, detecting the encoding itself, so a leading U+FEFF from serialization
                // round-trips.
                MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
                // This writer is never written to or used for reading; deserialization reads
                // memoryStream directly.
                XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
                return (SensorInfo)xs.Deserialize(memoryStream);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static SensorInfo[] DeserializeSensorInfoArray(string pXmlizedString)
        {
            try
            {
                // Expects the root element XmlSerializer produces for SensorInfo[], which is what
                // SerializeSensorInfoArray writes.
                XmlSerializer xs = new XmlSerializer(typeof(SensorInfo[]));
                MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
                XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
                return (SensorInfo[])xs.Deserialize(memoryStream);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
