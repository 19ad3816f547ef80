namespace Trustee
{
    using System.Configuration;
    using System.Data;
    using MySqlConnector;

    /// <summary>
    /// Data access for the sensor hub's database, a MariaDB server named by the connection string
    /// "PelnoVel" of the application's configuration file.
    /// </summary>
    public class SqlHelper
    {
        public static string ConnectionString()
        {
            return ConfigurationManager.ConnectionStrings["PelnoVel"].ConnectionString;
        }

        // The reader closes its connection when it is closed.
        public static IDataReader ExecuteReader(string connectionString, string spName)
        {
            MySqlConnection connection = new MySqlConnection(connectionString);
            connection.Open();
            MySqlCommand command = new MySqlCommand(spName, connection);
            command.CommandType = CommandType.StoredProcedure;
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        }
    }
}
