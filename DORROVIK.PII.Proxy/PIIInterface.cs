/*
 * Wraps a SOAP web service for stored-procedure execution and credential management behind static
 * methods, and every one of them passes the configured application name as the first argument.
 * Each call goes through GetPIIInterface, which builds a fresh proxy, points it at the configured
 * service URI and attaches a client certificate when a path is set. No proxy or connection state
 * is kept between calls, only configuration values are read. The UI helpers build on top:
 * PopulateQuestions binds the question list to a drop-down, and ForgotPassword chains a
 * server-side reset with a notification email composed by the private SendEmail and sent through
 * SendEMail.
 */
namespace DORROVIK.PII.Proxy {
    using System;
    using System.Text;
    using System.Data;
    using System.Security.Cryptography.X509Certificates;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    
    using DORROVIK.PII.Proxy.PIIWS;
    using DORROVIK.PII.Utilities;

    /// <summary>
    /// All members except UpdateRole are static, so UpdateRole is the only one that has to be
    /// called on an instance; none of them keep fields, and every result comes back from a proxy
    /// created inside the call.
    /// </summary>
    public class PIIInterface {

        #region Proxy
        /// <summary>
        /// Execute a database command using the configurated ApplicationName (a DataTable).
        /// </summary> 
        /// <param name="FunctionName">Name of the stored procedure.</param>
        /// <param name="Parameters">Parameters to the stored procedure in the same order as the procedure inputs.</param>
        /// <returns>DataTable.</returns>
        /// <exception cref="Exception">If a web service proxy or a server side error occurred.</exception>
        public static DataTable ExecuteDT(string FunctionName, params object[] Parameters) {
            // Only the first table of the returned DataSet is handed back and any further result
            // sets are dropped; a DataSet with no tables makes the Tables indexer throw rather
            // than return null.
            return PIIInterface.GetPIIInterface().Execute(Configurations.ApplicationName, FunctionName, Parameters).Tables[0];
        }

        /// <summary>
        /// Execute a database command using the configurated ApplicationName (a DataSet).
        /// </summary> 
        /// <param name="FunctionName">Name of the stored procedure.</param>
        /// <param name="Parameters">Parameters to the stored procedure in the same order as the procedure inputs.</param>
        /// <returns>DataSet.</returns>
        /// <exception cref="Exception">If a web service proxy or a server side error occurred.</exception>
        public static DataSet Execute(string FunctionName, params object[] Parameters) {
            // Returns the whole DataSet unchanged, so a procedure with several result sets can be
            // read table by table through Tables.
            return PIIInterface.GetPIIInterface().Execute(Configurations.ApplicationName, FunctionName, Parameters);
        }

        /// <summary>
        /// Execute a database command with no results using the configurated ApplicationName.
        /// </summary> 
        /// <param name="FunctionName">Name of the stored procedure.</param>
        /// <param name="Parameters">Parameters to the stored procedure in the same order as the procedure inputs.</param>
        /// <returns>integer.</returns>
        /// <exception cref="Exception">If a web service proxy or a server side error occurred.</exception>
        public static int ExecuteNoResult(string FunctionName, params object[] Parameters) {
            // The integer comes straight from the service reply; this wrapper neither checks it
            // nor reinterprets it.
            return PIIInterface.GetPIIInterface().ExecuteNoResult(Configurations.ApplicationName, FunctionName, Parameters);
        }

        /// <summary>
        /// Execute a database command using the configurated ApplicationName (a scaler value).
        /// </summary> 
        /// <param name="FunctionName">Name of the stored procedure.</param>
        /// <param name="Parameters">Parameters to the stored procedure in the same order as the procedure inputs.</param>
        /// <returns>object.</returns>
        /// <exception cref="Exception">If a web service proxy or a server side error occurred.</exception>
        public static object ExecuteScalar(string FunctionName, params object[] Parameters) {
            // The scalar arrives as a plain object deserialized from the reply, so callers must
            // cast it to the type they expect.
            return PIIInterface.GetPIIInterface().ExecuteScalar(Configurations.ApplicationName, FunctionName, Parameters);
        }
        #endregion

        #region Credentials Management
        /// <summary>
        /// Authenticate a user using the configurated ApplicationName.
        /// </summary> 
        /// <param name="Email">Credential's email account.</param>
        /// <param name="Password">Credential's password.</param>
        /// <returns>Credential object with the Roles associated with this Credential or null if the credentials are not valid.</returns>
        /// <exception cref="Exception">If a web service proxy or a server side error occurred.</exception>
        public static Credential Authenticate(string Email, string Password) {
            // By the documented contract, bad credentials give a null return rather than an
            // exception, so callers must test the result before reading RoleID or RoleLevel.
            return PIIInterface.GetPIIInterface().Authenticate(Configurations.ApplicationName, Email, Password);
        }

        /// <summary>
        /// Add a new credential using the configurated ApplicationName.
        /// </summary> 
        /// <param name="Email">Credential's email account.</param>
        /// <param name="Password">Credentail's password.</param>
        /// <param name="RoleID">Role ID.</param>
        /// <param name="RoleLevel">Credential's role level.</param>
        /// <param name="QuestionID">Secrete Question ID.</param>
        /// <param name="SecretAnswer">Answer to the secrete question.</param>
        /// <returns>CredentialID</returns>
        /// <exception cref="PIIException">If Email is already used.</exception>
        /// <exception cref="Exception">If a web service proxy or a server side error occurred.</exception>
        public static Guid AddUser(string Email, string Password, int RoleID, string RoleLevel, int QuestionID, string SecretAnswer) {
            // Seven values go to the service in this exact order; the returned Guid is the key
            // that DeleteUser, ActivateUser, InActivateUser, UpdateCredentials, UpdateRole and
            // GetEmailSecretAnswerQuestion take.
            return PIIInterface.GetPIIInterface().AddUser(Configurations.ApplicationName, Email, Password, RoleID, RoleLevel, QuestionID, SecretAnswer);
        }

        /// <summary>
        /// Check whether an Email exists using the configurated ApplicationName.
        /// </summary> 
        /// <param name="Email">Credential's email account.</param>
        /// <returns>True if the email address exists, false otherwise.</returns>
        /// <exception cref="Exception">If a web service proxy or a server side error occurred.</exception>
        public static bool IsUserExist(string Email) {
            // Runs as its own round trip, so another request can register the same email between
            // this check and a later AddUser, and AddUser's duplicate-email exception still has to
            // be handled.
            return PIIInterface.GetPIIInterface().IsUserExist(Configurations.ApplicationName, Email);
        }

        /// <summary>
        /// Delete an exiting credential using the configurated ApplicationName.
        /// </summary> 
        /// <param name="CredentialID">CredentialID of the credential to be deleted.</param>
        /// <exception cref="Exception">If a web service proxy or a server side error occurred.</exception>
        public static void DeleteUser(Guid CredentialID) {
            // Nothing is returned on this side; a failure shows up only as an exception from the
            // proxy call.
            PIIInterface.GetPIIInterface().DeleteUser(Configurations.ApplicationName, CredentialID);
        }

        /// <summary>
        /// Activate an exiting credential using the configurated ApplicationName.
        /// </summary> 
        /// <param name="CredentialID">CredentialID of the credential to be activated.</param>
        /// <exception cref="Exception">If a web service proxy or a server side error occurred.</exception>
        public static void ActivateUser(Guid CredentialID) {
            // Each call opens its own proxy, so toggling a user's state costs one request per
            // call.
            PIIInterface.GetPIIInterface().ActivateUser(Configurations.ApplicationName, CredentialID);
        }

        /// <summary>
        /// Inactivate an exiting credential using the configurated ApplicationName.
        /// </summary> 
        /// <param name="CredentialID">CredentialID of the credential to be inactivated.</param>
        /// <exception cref="Exception">If a web service proxy or a server side error occurred.</exception>
        public static void InActivateUser(Guid CredentialID) {
            // Counterpart of ActivateUser; it needs only the CredentialID, not the email address.
            PIIInterface.GetPIIInterface().InActivateUser(Configurations.ApplicationName, CredentialID);
        }

        /// <summary>
        /// Update an exiting credential using the configurated ApplicationName.
        /// </summary> 
        /// <param name="CredentialID">CredentialID of the credential to be updated.</param>
        /// <param name="Email">New email.</param>
        /// <param name="oldPassword">Current user's password.</param>
        /// <param name="NewPassword">New user's password.</param>
        /// <param name="QuestionID">New secrete question ID.</param>
        /// <param name="SecretAnswer">New answer to the secrete question.</param>
        /// <exception cref="PIIException">If failed to match the old password.</exception>
        public static void UpdateCredentials(Guid CredentialID, string Email, string oldPassword, string NewPassword, int QuestionID, string SecretAnswer) {
            // All six fields go in one request with the old password, which the server checks
            // before it applies the change, so a caller changing only one field must still supply
            // values for the rest.
            PIIInterface.GetPIIInterface().UpdateCredentials(Configurations.ApplicationName, CredentialID, Email, oldPassword, NewPassword, QuestionID, SecretAnswer);
        }

        /// <summary>
        /// Update an exiting credential's role using the configurated ApplicationName.
        /// </summary> 
        /// <param name="CredentialID">CredentialID of the credential to be updated.</param>
        /// <param name="RoleID">New RoleID.</param>
        /// <param name="RoleLevel">New RoleLevel.</param>
        public void UpdateRole(Guid CredentialID, int RoleID, string RoleLevel) {
            // Role changes use a separate service operation from UpdateCredentials, so no password
            // is sent here.
            PIIInterface.GetPIIInterface().UpdateRole(Configurations.ApplicationName, CredentialID, RoleID, RoleLevel);
        }

        /// <summary>
        /// Reset a user's password using the configurated ApplicationName.
        /// </summary> 
        /// <param name="Email">Credential's email account.</param>
        /// <param name="QuestionID">Secrete Question ID.</param>
        /// <param name="SecretAnswer">Answer to the secrete question.</param>
        /// <returns>New password.</returns>
        /// <exception cref="PIIException">If failed to match secrete question and answer.</exception>
        /// <exception cref="Exception">If a web service proxy or a server side error occurred.</exception>
        public static string ResetPassword(string Email, int QuestionID, string SecretAnswer) {
            // The new password comes back as plain text; ForgotPassword relies on this to place it
            // in the email body.
            return PIIInterface.GetPIIInterface().ResetPassword(Configurations.ApplicationName, Email, QuestionID, SecretAnswer);
        }

        /// <summary>
        /// Get a user's email, secrete question ID, and answer using the configurated ApplicationName.
        /// </summary> 
        /// <param name="CredentialID">CredentialID of the credential.</param>
        /// <returns>Credential object.</returns>
        /// <exception cref="Exception">If a web service proxy or a server side error occurred.</exception>
        public static Credential GetEmailSecretAnswerQuestion(Guid CredentialID) {
            // Returns the Credential exactly as the service filled it, with no checks added here.
            return PIIInterface.GetPIIInterface().GetEmailSecretAnswerQuestion(Configurations.ApplicationName, CredentialID);
        }
        #endregion

        #region UI
        /// <summary>
        /// Get secrete questions using the configurated ApplicationName.
        /// </summary> 
        /// <returns>Dataset of the available questions.</returns>
        /// <exception cref="Exception">If a web service proxy or a server side error occurred.</exception>
        public static DataSet GetQuestions() {
            // Returns the raw DataSet; PopulateQuestions expects its first table to hold the
            // question ID in column 0 and the question text in column 1.
            return PIIInterface.GetPIIInterface().GetQuestions(Configurations.ApplicationName);
        }

        /// <summary>
        /// Populate a DropDownList control using the configurated ApplicationName.
        /// </summary> 
        /// <param name="QuestionsDropDownList">The DropDownList control.</param>
        /// <exception cref="Exception">If a web service proxy or a server side error occurred.</exception>
        public static void PopulateQuestions(ref DropDownList QuestionsDropDownList) {
            // Each population makes one service call, so rebinding the control on every page
            // request repeats the round trip.
            DataSet ds = PIIInterface.GetQuestions();

            QuestionsDropDownList.DataSource = ds;
            // Column names are read by position rather than fixed, so the server may rename
            // columns as long as the ID stays first and the text second; a table with fewer than
            // two columns makes the indexer throw.
            QuestionsDropDownList.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            QuestionsDropDownList.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            // DataBind copies the rows into Items and, with the control's default settings,
            // replaces any existing items, which is why the prompt is added only afterwards.
            QuestionsDropDownList.DataBind();
            // The prompt sits at index 0 with value "0", so a form can treat a selected value of 0
            // as no question chosen.
            QuestionsDropDownList.Items.Insert(0, new ListItem("--Please Choose Your Question--", "0"));
        }

        /// <summary>
        /// Reset a user's password and send email using the configurated ApplicationName.
        /// </summary> 
        /// <param name="Email">Credential's email account.</param>
        /// <param name="QuestionID">Secrete Question ID.</param>
        /// <param name="SecretAnswer">Answer to the secrete question.</param>
        /// <exception cref="PIIException">If failed to match secrete question and answer.</exception>
        /// <exception cref="Exception">If a web service proxy or a server side error occurred.</exception>
        public static void ForgotPassword(string Email, int QuestionID, string SecretAnswer) {
            // The password is reset on the server first, so if the send below throws, the password
            // has already changed and the user has not received the new one.
            string NewPassword = PIIInterface.ResetPassword(Email, QuestionID, SecretAnswer);
            // This calls the private SendEmail, which differs from the public SendEMail only in
            // letter case; it wraps the password in the reset message and then delegates to
            // SendEMail.
            PIIInterface.SendEmail(Email, NewPassword);
        }

        /// <summary>
        /// Check password strength.
        /// </summary> 
        /// <param name="Password">Password to check.</param>
        /// <returns>True or False.</returns>
        public static bool IsStrongPassword(string Password) {
            // A pass-through to the utility class that makes no web-service call.
            return Utilities.IsStrongPassword(Password);
        }
        #endregion

        #region Helper
		//Send E-Mail
        public static void SendEMail(string ToEmail, string CCEmail, string Subject, string Body) {
            // Sender address and SMTP host both come from configuration, so every message leaves
            // from the same configured account.
            string IdentityManagerEmail = Configurations.IdentityManager.FromEmailAddress;
            string smtpServer = Configurations.IdentityManager.SmtpServer;
            // CCEmail is forwarded exactly as given; the password-reset path passes an empty
            // string here.
            DORROVIK.PII.Utilities.Utilities.SendMail(smtpServer, IdentityManagerEmail, ToEmail, CCEmail, Subject, Body);
        }
        #endregion

        #region private
        /// <summary>
        /// Called once per public operation, so each request gets its own proxy instance and its
        /// own certificate load; nothing is cached.
        /// </summary>
        private static PII.Proxy.PIIWS.PIIInterface GetPIIInterface() {
            // Before any call, the configured URI replaces the proxy's built-in default URL. A
            // client certificate is attached only when the configured path is neither null nor
            // empty, and CreateFromCertFile reads that file again each time.
            PII.Proxy.PIIWS.PIIInterface PIIWS = new PII.Proxy.PIIWS.PIIInterface();

            //Connecting PIIWebService
            PIIWS.Url = Configurations.PIIWebServiceURI;

            //Add client certificate.
            if (Configurations.PIIWebServiceClientCertificatePath != null && Configurations.PIIWebServiceClientCertificatePath != String.Empty)
                PIIWS.ClientCertificates.Add(X509Certificate.CreateFromCertFile(Configurations.PIIWebServiceClientCertificatePath));

            // The caller uses the returned proxy for a single operation and then lets it go.
            return PIIWS;
        }
        
        /// <summary>
        /// Builds the plain-text reset message with "\n" line breaks and sends it to the user
        /// alone.
        /// </summary>
        private static void SendEmail(string Email, string Password) {
            //Send the user an email with the new temporary password.
            string SupportEmail = Configurations.IdentityManager.SupportEmailAddress;
            // The subject line comes from configuration rather than being fixed here.
            string EmailSubject = Configurations.IdentityManager.EmailSubject;
            // With the value 1, the branch below picks the singular wording and produces "before
            // it expires within one hour."; a value of 3 would give "within 3 hours.", and
            // anything under 1 gives the "as soon as possible" text instead.
            int PasswordTimeOut = 1;

            // The body is collected in a StringBuilder and turned into a string only at the send
            // call.
            StringBuilder EmailBuilder = new StringBuilder();

            EmailBuilder.Append("This is a confirmation that your password has been successfully reset.\n\n");
            EmailBuilder.Append("Please make sure to login and change your temporary password ");
            if (PasswordTimeOut < 1)
                EmailBuilder.Append("as soon as possible.\n");
            else {
                EmailBuilder.Append("before it expires within ");
                EmailBuilder.Append(PasswordTimeOut == 1 ? "one hour.\n" : PasswordTimeOut.ToString() + " hours.\n");
            }
            // The new password goes into the body verbatim, followed by a blank line.
            EmailBuilder.Append("New Password: " + Password + "\n\n");

            // The support line is added only when the configured address is non-empty, so leaving
            // it blank just leaves that line out.
            if (SupportEmail.Length > 0)
                EmailBuilder.Append("technical support: " + SupportEmail + "\n\n");

            EmailBuilder.Append("Thank you.\n\n");
            // The closing signature is fixed text, not read from configuration.
            EmailBuilder.Append("AURA @ Example Labs.\n\n");

            // The empty CC argument means only the user's address receives the message.
            PIIInterface.SendEMail(Email, "", EmailSubject, EmailBuilder.ToString());
        }
        #endregion
    }
}
