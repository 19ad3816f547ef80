/*
 * Round-trips a sensor description through XML, looks up its kind, then drives the account calls
 * of PIIInterface for one email: add if absent, authenticate, then ForgotPassword.
 */
using System;
using DORROVIK.PII.Proxy;
using Credential = DORROVIK.PII.Proxy.PIIWS.Credential;
using PelnoVel;

namespace Example
{
    // Uses the three parts as a caller would, against what stubs/start runs.
    class Program
    {
        static void Main(string[] args)
        {
            SensorInfo sensor = new SensorInfo("ann@hub.example", "roof", "Temperature", "Scalar", 40.5, -73.25, 12.5,
                "http://hub.example/roof", "air", "roof thermometer", "C", 60, 300);
            string xml = SensorSerializer.SerializeSensorInfo(sensor);
            Console.WriteLine(xml);
            // Reading back the XML just written shows which fields survive the round trip in the
            // ID and coordinates printed next.
            SensorInfo back = SensorSerializer.DeserializeSensorInfo(xml);
            Console.WriteLine("Read back: " + SensorInfo.UniqueSensorID(back.sensorName, back.publisherName) + " at " + back.latitude + ", " + back.longitude);

            // The kind is looked up from the sensorType string read back, not from the original
            // object.
            SensorType kind = SensorTypeHelper.GetSensorType(back.sensorType);
            Console.WriteLine("Sensor kind: " + kind.id + " " + kind.GetEnum() + " " + kind.longName);

            string email = args.Length > 0 ? args[0] : "ann@users.example";
            // Adding only when absent lets repeated runs reuse the account; 111 and 113 must pass
            // this same password, question 1 and answer "Rex".
            if (!PIIInterface.IsUserExist(email))
                Console.WriteLine("Added " + email + ": " + PIIInterface.AddUser(email, "Pass1!word", 1, "reader", 1, "Rex"));
            Credential credential = PIIInterface.Authenticate(email, "Pass1!word");
            Console.WriteLine("Authenticate: " + (credential == null ? "refused" : credential.CredentialID + ", role " + credential.RoleLevel));
            PIIInterface.ForgotPassword(email, 1, "Rex");
            Console.WriteLine("A new password was mailed to " + email);
        }
    }
}
