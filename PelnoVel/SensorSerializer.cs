/*
 * Converts SensorInfo objects and arrays to and from XML text with XmlSerializer, passing through
 * an in-memory UTF-8 byte buffer in both directions. Serializing writes UTF-8 bytes through an
 * XmlTextWriter and decodes the buffer to a string. Deserializing re-encodes the string as UTF-8
 * and reads from those bytes. Each call builds its own serializer and stream, and nothing is
 * shared between calls.
 */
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
      
            // This encoding does not throw on invalid sequences; such bytes become replacement
            // characters in the result.
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetString(characters);
        }
        private static Byte[] StringToUTF8ByteArray(string pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            // GetBytes throws ArgumentNullException on a null string, so the deserialize methods
            // fail on null input.
            return encoding.GetBytes(pXmlString);
        }

        // Serialize an object into an XML string
        public static string SerializeSensorInfo(SensorInfo pObject)
        {
            try
            {
                MemoryStream memoryStream = new MemoryStream();
                XmlSerializer xs = new XmlSerializer(typeof(SensorInfo));
                // Passing Encoding.UTF8 makes the XML declaration name utf-8, which matches how
                // the buffer is decoded and how the deserialize methods re-encode it.
                XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
                xs.Serialize(xmlTextWriter, pObject);
                // The writer is not flushed before ToArray, so the output relies on Serialize
                // having flushed it.
                return UTF8ByteArrayToString(memoryStream.ToArray());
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
                MemoryStream memoryStream = new MemoryStream();
                // The array type gets its own wrapper root element, so this output can only be
                // read back by DeserializeSensorInfoArray, not by DeserializeSensorInfo.
                XmlSerializer xs = new XmlSerializer(typeof(SensorInfo[]));
                XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
                xs.Serialize(xmlTextWriter, list);
                return UTF8ByteArrayToString(memoryStream.ToArray());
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
                MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
                // If the root element is not "Sensor", XmlSerializer throws
                // InvalidOperationException, which propagates to the caller.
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
                XmlSerializer xs = new XmlSerializer(typeof(SensorInfo[]));
                MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
                // Expects the wrapper root written by SerializeSensorInfoArray; an empty wrapper
                // yields a zero-length array.
                return (SensorInfo[])xs.Deserialize(memoryStream);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
