/*
 * Maps sensor types between a numeric id, a short name, a long name and SensorTypeEnum, using a
 * static list filled from the "GetPrimarySensorTypes" stored procedure. Every GetSensorType
 * overload first ensures the list is loaded, then scans it in order. A miss returns a new default
 * "Unknown" type with id 0. Load errors are logged rather than thrown, so a failed load simply
 * makes lookups return that default.
 */
namespace PelnoVel
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Resources;
    using System.Xml.Serialization;
    using System.Data.SqlClient;
    
    using System.Collections.Generic;

    using Trustee;

    public class SensorType
    {
        public int id;
        public string shortName;
        public string longName;

        public SensorType() 
        {
            // Id 0 matches case 0 in GetEnum, so a default instance maps to Unknown.
            id = 0;
            shortName = "Unknown";
            longName = "http://sensors.example/sensor/type/SensorType.owl#Unknown";
        }

        public SensorType(int id, string shortName, string longName)
        {
            this.id = id;
            this.shortName = shortName;
            this.longName = longName;
        }

        /// <summary>
        /// Only ids 0 to 7 are mapped; any other id, such as 9, falls to Unknown.
        /// GetSensorType(SensorTypeEnum) casts the enum to int, so a round trip holds only where
        /// enum values equal these ids.
        /// </summary>
        public SensorTypeEnum GetEnum()
        {
            switch (id)
            {
                case 0: return SensorTypeEnum.Unknown;
                case 1: return SensorTypeEnum.Generic;
                case 2: return SensorTypeEnum.Temperature;
                case 3: return SensorTypeEnum.Video;
                case 4: return SensorTypeEnum.Traffic;
                case 5: return SensorTypeEnum.Parking;
                case 6: return SensorTypeEnum.Pressure;
                case 7: return SensorTypeEnum.Humidity;
                default: return SensorTypeEnum.Unknown;
            }
        }
    }

    public class SensorTypeHelper
    {
        /// <summary>
        /// Shared by all lookups and also used as their lock object.
        /// </summary>
        public static List<SensorType> sensorTypes = new List<SensorType>();

        /// <summary>
        /// Appends rows without clearing the list first. It returns the number of rows added. If an
        /// error stops the read partway, the rows read before it stay in the list.
        /// </summary>
        public static int LoadSensorTypes()
        {
            int count = 0;
            try
            {         
                // A DBNull TypeID makes Convert.ToInt32 throw, which ends the read and lands in
                // the catch.
                using (IDataReader dr = SqlHelper.ExecuteReader(SqlHelper.ConnectionString(), "GetPrimarySensorTypes"))
                    while (dr.Read())
                    {
                        SensorType type = new SensorType(
                            Convert.ToInt32(dr["TypeID"])
                            , dr["ShortType"].ToString()
                            , dr["LongType"].ToString()
                            );
                        sensorTypes.Add(type);
                        count++;
                    }
            }
            catch (Exception x)
            {
                Debug.LogTrace(x.ToString());
            }
           
            return count;
        }

        public static SensorType GetSensorType(int id)
        {   
            // Loads on first use only, one caller at a time. If the load yields nothing, every later
            // lookup retries the database.
            lock (sensorTypes)
                if (sensorTypes.Count == 0)
                    SensorTypeHelper.LoadSensorTypes();

            // First match wins, so a duplicate id resolves to the earliest row loaded.
            foreach (SensorType t in sensorTypes)
                if (t.id == id) return t;

            // Each miss allocates a fresh instance, so unknown results are never the same object.
            return new SensorType();
        }

        public static SensorType GetSensorType(string type)
        {
            lock (sensorTypes)
                if (sensorTypes.Count == 0)
                    SensorTypeHelper.LoadSensorTypes();

            foreach (SensorType t in sensorTypes)
            {
                // string.Equals is ordinal and case-sensitive, so "temperature" does not match
                // "Temperature". A null type matches nothing and yields the default.
                if (t.shortName.Equals(type) || t.longName.Equals(type)) return t;
                // adding longname condition to accomdate new Core Utility
            }

            return new SensorType();
        }

        public static SensorType GetSensorType(SensorTypeEnum typeEnum)
        {
            return GetSensorType((int)typeEnum);
        }
    }

}
