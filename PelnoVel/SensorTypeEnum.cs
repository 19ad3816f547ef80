namespace PelnoVel
{
    /// <summary>
    /// Sensor kinds, numbered as the TypeID of their row that SensorType.GetEnum maps them from.
    /// </summary>
    public enum SensorTypeEnum
    {
        Unknown = 0,
        Generic = 1,
        Temperature = 2,
        Video = 3,
        Traffic = 4,
        Parking = 5,
        Pressure = 6,
        Humidity = 7
    }
}
