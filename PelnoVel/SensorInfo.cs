/*
 * Describes one sensor as a record whose public instance fields XmlSerializer maps to child
 * elements of a "Sensor" root element. The parameterless constructor serves deserialization. The
 * full constructor fills every field and stamps entryTime with the creating machine's local time.
 * UniqueSensorID derives a combined text key from a sensor name and a publisher name.
 */
namespace PelnoVel
{
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [XmlRoot(ElementName = "Sensor", IsNullable = false)]
    public class SensorInfo
    {
        // DataHub web service location
        public static String DataHubURL = "http://datahub.example/sensordatahub/service.asmx";
        
        [XmlElement("publisherName")]
        public string publisherName;
        [XmlElement("sensorName")]
        public string sensorName;
        [XmlElement("longitude")]
        public double longitude;
        [XmlElement("latitude")]
        public double latitude;
        [XmlElement("altitude")]
        public double altitude; // in meter
        [XmlElement("unit")]
        public string unit;
        [XmlElement("sensorType")]
        public string sensorType;
        [XmlElement("url")]
        public string url;
        [XmlElement("keywords")]
        public string keywords;
        [XmlElement("description")]
        public string description;
        [XmlElement("dataType")]
        public string dataType;
        [XmlElement("samplingPeriod")]
        public double samplingPeriod;
        [XmlElement("reportPeriod")]
        public double reportPeriod;
        [XmlElement("entryTime")]
        public System.DateTime entryTime;

        /// <summary>
        /// XmlSerializer needs this to create the object before it sets fields. Any element missing
        /// from the XML leaves its field at the default, such as DateTime.MinValue for entryTime.
        /// </summary>
        public SensorInfo() {}

        /// <summary>
        /// Latitude comes before longitude here, which is the reverse of the field order, so
        /// callers must pass the arguments in this order.
        /// </summary>
        public SensorInfo(string publisherName,
                         string sensorName,
                         string sensorType,
                         string datatype,
                         double latitude,
                         double longitude,
                         double altitude,
                         string url,
                         string keywords,
                         string description,
                         string unit,
                         double samplingperiod,
                         double reportperiod)
        {
            this.publisherName = publisherName;
            this.sensorName = sensorName;
            this.longitude = longitude;
            this.latitude = latitude;
            this.altitude = altitude;
            this.unit = unit;
            this.sensorType = sensorType;
            this.url = url;
            this.keywords = keywords;
            this.description = description;
            dataType = datatype;
            samplingPeriod = samplingperiod;
            reportPeriod = reportperiod;
            // DateTime.Now yields local time, so the serialized value carries the offset of the
            // machine that built the record, not that of the sensor.
            entryTime = System.DateTime.Now;
        }

        // return the Unique Sensor Account of one sensor with its source name and publisher name
        public static string UniqueSensorID(string sensorName, string publisherName)
        {
            return sensorName + "_" + 
                   publisherName.Replace('@', '.');
        }
    }
}
