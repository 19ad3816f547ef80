/*
 * Tests the sensor record, its XML serializer round trips and the sensor type lookup. The lookup
 * loads types from a MySQL database and caches them in a static list, so those tests need a
 * reachable server that holds eight sensor types.
 */
using System;
using System.Xml;
using MySqlConnector;
using PelnoVel;
using Trustee;
using Xunit;

namespace Backend.Tests
{
    public class PelnoVelTests
    {
        /// <summary>
        /// Builds a sensor with fixed values that differ only by name, so round trips can compare
        /// every field.
        /// </summary>
        static SensorInfo Sensor(string name)
        {
            return new SensorInfo("ann@hub.example", name, "Temperature", "Scalar", 40.5, -73.25, 12.5,
                "http://hub.example/" + name, "air,roof", "roof thermometer", "C", 60, 300);
        }

        [Fact]
        public void SensorKeepsItsValuesAndUniqueId()
        {
            SensorInfo sensor = Sensor("roof");
            Assert.Equal(40.5, sensor.latitude);
            Assert.Equal(-73.25, sensor.longitude);
            Assert.Equal("Scalar", sensor.dataType);
            // The id joins the sensor name and the publisher with an underscore, and the
            // publisher's @ becomes a dot.
            Assert.Equal("roof_ann.hub.example", SensorInfo.UniqueSensorID(sensor.sensorName, sensor.publisherName));
        }

        [Fact]
        public void SensorRoundTripsThroughItsXml()
        {
            SensorInfo sensor = Sensor("roof");
            string xml = SensorSerializer.SerializeSensorInfo(sensor);
            XmlDocument document = new XmlDocument();
            // The serializer's output may begin with a byte-order mark, which LoadXml does not
            // accept, so it is trimmed first.
            document.LoadXml(xml.TrimStart('\uFEFF'));
            Assert.Equal("Sensor", document.DocumentElement.Name);
            Assert.Equal("roof", document.DocumentElement["sensorName"].InnerText);

            SensorInfo back = SensorSerializer.DeserializeSensorInfo(xml);
            // Reflection compares every public instance field, so a field added to SensorInfo is
            // covered without changing the test.
            foreach (var field in typeof(SensorInfo).GetFields())
                if (!field.IsStatic)
                    Assert.Equal(field.GetValue(sensor), field.GetValue(back));
        }

        [Fact]
        public void SensorListRoundTripsThroughItsXml()
        {
            string xml = SensorSerializer.SerializeSensorInfoArray(new[] { Sensor("roof"), Sensor("cellar") });
            SensorInfo[] back = SensorSerializer.DeserializeSensorInfoArray(xml);
            // The array comes back in the order it was written.
            Assert.Equal(new[] { "roof", "cellar" }, Array.ConvertAll(back, s => s.sensorName));
            Assert.Equal(300, back[1].reportPeriod);
        }

        [Fact]
        public void SensorKindsComeFromTheDatabase()
        {
            SensorType temperature = SensorTypeHelper.GetSensorType("Temperature");
            Assert.Equal(2, temperature.id);
            Assert.Equal(SensorTypeEnum.Temperature, temperature.GetEnum());
            // Lookups by id, enum and full type URI all return the same cached instance, not
            // copies.
            Assert.Same(temperature, SensorTypeHelper.GetSensorType(2));
            Assert.Same(temperature, SensorTypeHelper.GetSensorType(SensorTypeEnum.Temperature));
            Assert.Same(temperature, SensorTypeHelper.GetSensorType("http://sensors.example/sensor/type/SensorType.owl#Temperature"));
            Assert.Equal(SensorTypeEnum.Humidity, SensorTypeHelper.GetSensorType("Humidity").GetEnum());

            // Each load gives its connection back: three loads leave at most one more open on the server.
            int cached = SensorTypeHelper.sensorTypes.Count;
            long open = ServerConnections();
            for (int i = 0; i < 3; i++)
                Assert.Equal(8, SensorTypeHelper.LoadSensorTypes());
            // The tolerance of one allows for one connection still held while the count is taken.
            Assert.InRange(ServerConnections(), 0, open + 1);
            SensorTypeHelper.sensorTypes.RemoveRange(cached, 24);
        }

        static long ServerConnections()
        {
            // Pooling is off so that this counting connection really closes when disposed, and no
            // idle pooled connection is left to raise a later count.
            using (MySqlConnection connection = new MySqlConnection(SqlHelper.ConnectionString() + ";Pooling=false"))
            {
                connection.Open();
                return Convert.ToInt64(new MySqlCommand("SELECT COUNT(*) FROM information_schema.PROCESSLIST", connection).ExecuteScalar());
            }
        }

        [Fact]
        public void UnknownKindsGiveTheUnknownDefault()
        {
            // An unknown name or id gives the default type, which has the short name Unknown and
            // id 0.
            Assert.Equal("Unknown", SensorTypeHelper.GetSensorType("Radiation").shortName);
            Assert.Equal(0, SensorTypeHelper.GetSensorType(42).id);
            // GetEnum gives Unknown for this id and name.
            Assert.Equal(SensorTypeEnum.Unknown, new SensorType(8, "Wind", "#Wind").GetEnum());
        }
    }
}
