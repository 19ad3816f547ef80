-- Sensor kinds read by SensorTypeHelper.LoadSensorTypes through the procedure GetPrimarySensorTypes.
CREATE OR REPLACE TABLE SensorTypes (
    TypeID INT NOT NULL PRIMARY KEY,
    ShortType VARCHAR(50) NOT NULL,
    LongType VARCHAR(255) NOT NULL
);

INSERT INTO SensorTypes (TypeID, ShortType, LongType) VALUES
    (0, 'Unknown', 'http://sensors.example/sensor/type/SensorType.owl#Unknown'),
    (1, 'Generic', 'http://sensors.example/sensor/type/SensorType.owl#Generic'),
    (2, 'Temperature', 'http://sensors.example/sensor/type/SensorType.owl#Temperature'),
    (3, 'Video', 'http://sensors.example/sensor/type/SensorType.owl#Video'),
    (4, 'Traffic', 'http://sensors.example/sensor/type/SensorType.owl#Traffic'),
    (5, 'Parking', 'http://sensors.example/sensor/type/SensorType.owl#Parking'),
    (6, 'Pressure', 'http://sensors.example/sensor/type/SensorType.owl#Pressure'),
    (7, 'Humidity', 'http://sensors.example/sensor/type/SensorType.owl#Humidity');

CREATE OR REPLACE PROCEDURE GetPrimarySensorTypes()
    SELECT TypeID, ShortType, LongType FROM SensorTypes ORDER BY TypeID;
