// PII web service stand-in: a small working replacement of the PII web service that the client
// DORROVIK.PII.Proxy.PIIWS.PIIInterface calls, with its 14 operations under the same names and
// namespace. It keeps credentials and secret questions in MariaDB (schema.sql beside this file).
namespace PIIWebService
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Web.Services;
    using DORROVIK.PII.Utilities;
    using MySqlConnector;

    [WebService(Namespace = "http://services.example/PIIWebService/")]
    public class PIIInterface : WebService
    {
        // Runs the stored procedure FunctionName with Parameters in their order.
        [WebMethod]
        public DataSet Execute(string ApplicationName, string FunctionName, object[] Parameters)
        {
            DataSet result = new DataSet();
            Run(Call(FunctionName, Parameters), c => new MySqlDataAdapter(c).Fill(result), Parameters);
            return result;
        }

        [WebMethod]
        public int ExecuteNoResult(string ApplicationName, string FunctionName, object[] Parameters)
        {
            return Run(Call(FunctionName, Parameters), c => c.ExecuteNonQuery(), Parameters);
        }

        [WebMethod]
        public object ExecuteScalar(string ApplicationName, string FunctionName, object[] Parameters)
        {
            object value = Run(Call(FunctionName, Parameters), c => c.ExecuteScalar(), Parameters);
            return value is DBNull ? null : value;
        }

        // The credential of an active user whose email and password match, or null.
        [WebMethod]
        public Credential Authenticate(string ApplicationName, string Email, string Password)
        {
            DataRow row = Find(ApplicationName, "Email = @p1", Email);
            if (row == null || !Convert.ToBoolean(row["Active"]) || !Utilities.VerifyHash(Password, row["Password"].ToString()))
                return null;
            return ToCredential(row);
        }

        [WebMethod]
        public Guid AddUser(string ApplicationName, string Email, string Password, int RoleID, string RoleLevel, int QuestionID, string SecretAnswer)
        {
            if (IsUserExist(ApplicationName, Email))
                throw ErrorUtilities.BuildException(CommonResource.IDENTITYMANAGER_DATABASE_USER_ALREADY_EXIST);
            Guid id = Guid.NewGuid();
            Run("INSERT INTO Credentials (CredentialID, ApplicationName, Email, Password, RoleID, RoleLevel, QuestionID, SecretAnswer, Active)"
                + " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, TRUE)", c => c.ExecuteNonQuery(),
                id.ToString(), ApplicationName, Email, Utilities.ComputeHash(Password, null), RoleID, RoleLevel, QuestionID, SecretAnswer);
            return id;
        }

        [WebMethod]
        public bool IsUserExist(string ApplicationName, string Email)
        {
            return Find(ApplicationName, "Email = @p1", Email) != null;
        }

        [WebMethod]
        public void DeleteUser(string ApplicationName, Guid CredentialID)
        {
            Run("DELETE FROM Credentials WHERE ApplicationName = @p0 AND CredentialID = @p1", c => c.ExecuteNonQuery(), ApplicationName, CredentialID.ToString());
        }

        [WebMethod]
        public void ActivateUser(string ApplicationName, Guid CredentialID)
        {
            ExecuteNoResult(ApplicationName, "SetCredentialActive", new object[] { ApplicationName, CredentialID.ToString(), true });
        }

        [WebMethod]
        public void InActivateUser(string ApplicationName, Guid CredentialID)
        {
            ExecuteNoResult(ApplicationName, "SetCredentialActive", new object[] { ApplicationName, CredentialID.ToString(), false });
        }

        [WebMethod]
        public void UpdateCredentials(string ApplicationName, Guid CredentialID, string Email, string oldPassword, string NewPassword, int QuestionID, string SecretAnswer)
        {
            DataRow row = Find(ApplicationName, "CredentialID = @p1", CredentialID.ToString());
            if (row == null || !Utilities.VerifyHash(oldPassword, row["Password"].ToString()))
                throw ErrorUtilities.BuildException(CommonResource.IDENTITYMANAGER_INVALID_OLD_PASSWORD);
            Run("UPDATE Credentials SET Email = @p2, Password = @p3, QuestionID = @p4, SecretAnswer = @p5 WHERE ApplicationName = @p0 AND CredentialID = @p1",
                c => c.ExecuteNonQuery(), ApplicationName, CredentialID.ToString(), Email, Utilities.ComputeHash(NewPassword, null), QuestionID, SecretAnswer);
        }

        [WebMethod]
        public void UpdateRole(string ApplicationName, Guid CredentialID, int RoleID, string RoleLevel)
        {
            Run("UPDATE Credentials SET RoleID = @p2, RoleLevel = @p3 WHERE ApplicationName = @p0 AND CredentialID = @p1",
                c => c.ExecuteNonQuery(), ApplicationName, CredentialID.ToString(), RoleID, RoleLevel);
        }

        [WebMethod]
        public Credential GetEmailSecretAnswerQuestion(string ApplicationName, Guid CredentialID)
        {
            DataRow row = Find(ApplicationName, "CredentialID = @p1", CredentialID.ToString());
            return row == null ? null : ToCredential(row);
        }

        // Sets and returns a new random password when the question and answer match.
        [WebMethod]
        public string ResetPassword(string ApplicationName, string Email, int QuestionID, string SecretAnswer)
        {
            DataRow row = Find(ApplicationName, "Email = @p1", Email);
            if (row == null || Convert.ToInt32(row["QuestionID"]) != QuestionID || !row["SecretAnswer"].Equals(SecretAnswer))
                throw ErrorUtilities.BuildException(CommonResource.IDENTITYMANAGER_INVALID_SECRET_QUESTION_OR_ANSWER);
            string password = Utilities.RandomPassword.Generate();
            Run("UPDATE Credentials SET Password = @p2 WHERE ApplicationName = @p0 AND Email = @p1",
                c => c.ExecuteNonQuery(), ApplicationName, Email, Utilities.ComputeHash(password, null));
            return password;
        }

        // The questions' ids in the first column, their texts in the second.
        [WebMethod]
        public DataSet GetQuestions(string ApplicationName)
        {
            return Execute(ApplicationName, "GetQuestions", null);
        }

        private static string Call(string FunctionName, object[] Parameters)
        {
            string[] names = new string[Parameters == null ? 0 : Parameters.Length];
            for (int i = 0; i < names.Length; i++)
                names[i] = "@p" + i;
            return "CALL `" + FunctionName.Replace("`", "``") + "`(" + string.Join(", ", names) + ")";
        }

        // The application's credential row that the condition on @p1 picks, or null.
        private static DataRow Find(string ApplicationName, string condition, object value)
        {
            DataTable table = new DataTable();
            Run("SELECT * FROM Credentials WHERE ApplicationName = @p0 AND " + condition, c => new MySqlDataAdapter(c).Fill(table), ApplicationName, value);
            return table.Rows.Count == 0 ? null : table.Rows[0];
        }

        private static Credential ToCredential(DataRow row)
        {
            Credential credential = new Credential();
            credential.CredentialID = new Guid(row["CredentialID"].ToString());
            credential.Email = row["Email"].ToString();
            credential.QuestionID = Convert.ToInt32(row["QuestionID"]);
            credential.SecretAnswer = row["SecretAnswer"].ToString();
            credential.RoleID = Convert.ToInt32(row["RoleID"]);
            credential.RoleLevel = row["RoleLevel"].ToString();
            return credential;
        }

        // Runs the SQL with the values as @p0, @p1, ... on the service's database.
        private static T Run<T>(string sql, Func<MySqlCommand, T> action, params object[] values)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["PII"].ConnectionString))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                for (int i = 0; values != null && i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                return action(command);
            }
        }
    }

    public class Credential
    {
        public bool IsPasswordExpired;
        public Guid CredentialID;
        public string Email;
        public int QuestionID;
        public string SecretAnswer;
        public int RoleID;
        public string RoleLevel;
    }
}
