/*
 * Exercises the PIIInterface proxy end to end against the PII web service configured in
 * App.config: mail, stored procedures, authentication, the user lifecycle, credential updates,
 * password reset and the question drop-down. Each test creates its own user under a fresh e-mail
 * address, so no test reuses another's user. Server-side errors arrive as SoapException, and
 * AssertFault matches them by the same resource text that ErrorUtilities.BuildMessage produces.
 * Sent mail is read back from MailSink by searching for a unique subject or address.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web.Services.Protocols;
using System.Web.UI.WebControls;
using DORROVIK.PII.Proxy;
using Credential = DORROVIK.PII.Proxy.PIIWS.Credential;
using DORROVIK.PII.Utilities;
using Xunit;

namespace Backend.Tests
{
    // Every call goes to the PII web service stand-in that stubs/start serves, as App.config says.
    public class PIIProxyTests
    {
        /// <summary>
        /// Runs the static constructor of the proxy's Configurations type, which is looked up by
        /// name in PIIInterface's assembly. If that type is renamed, GetType returns null and
        /// reading TypeHandle throws.
        /// </summary>
        static PIIProxyTests()
        {
            // Under Mono, the first SOAP client in the test runner's application domain hands the
            // configuration over to System.Web's, which no longer reads this domain's config file:
            // the proxy reads its settings before, and these tests run last (ProxyTestsLast).
            RuntimeHelpers.RunClassConstructor(typeof(PIIInterface).Assembly.GetType("DORROVIK.PII.Proxy.Configurations").TypeHandle);
        }

        /// <summary>
        /// Format "N" gives 32 hex digits without hyphens, so every call yields an address no
        /// earlier test has used.
        /// </summary>
        static string NewEmail()
        {
            return Guid.NewGuid().ToString("N") + "@users.example";
        }

        /// <summary>
        /// The password "Pass1!word" passes IsStrongPassword, with the digit 1 at position 4
        /// meeting rule 06. Later tests read back "reader" as RoleLevel, 1 as QuestionID and "Rex"
        /// as SecretAnswer.
        /// </summary>
        static Guid NewUser(string email)
        {
            return PIIInterface.AddUser(email, "Pass1!word", 2, "reader", 1, "Rex");
        }

        /// <summary>
        /// Builds the expected text without parameters, which suits codes whose resource text has
        /// no placeholders. Contains lets the SOAP fault carry extra text around it.
        /// </summary>
        static void AssertFault(CodeAndName code, Action call)
        {
            SoapException fault = Assert.Throws<SoapException>(call);
            Assert.Contains(ErrorUtilities.BuildMessage(code), fault.Message);
        }

        [Fact]
        public void MailGoesFromTheConfiguredAddressThroughTheConfiguredServer()
        {
            // The GUID makes the subject unique, so MailSink.Find returns this message and not one
            // sent by another test.
            string subject = "proxy mail " + Guid.NewGuid();
            PIIInterface.SendEMail("someone@users.example", "", subject, "hello");
            Assert.Contains("From: <identity@backend.example>", MailSink.Find(subject));
            // "Ab1!cdef" meets every rule: 8 characters, lower and upper case, the digit 1, the
            // symbol !, and a non-letter at position 2.
            Assert.True(PIIInterface.IsStrongPassword("Ab1!cdef"));
        }

        [Fact]
        public void StoredProceduresRunThroughTheService()
        {
            DataTable kinds = PIIInterface.ExecuteDT("GetPrimarySensorTypes");
            // The service answers GetPrimarySensorTypes with 8 rows, "Temperature" as the
            // ShortType of the third row, and 0 as the scalar.
            Assert.Equal(8, kinds.Rows.Count);
            Assert.Equal("Temperature", kinds.Rows[2]["ShortType"]);
            Assert.Equal(8, PIIInterface.Execute("GetPrimarySensorTypes").Tables[0].Rows.Count);
            Assert.Equal(0, Convert.ToInt32(PIIInterface.ExecuteScalar("GetPrimarySensorTypes")));

            string email = NewEmail();
            Guid id = NewUser(email);
            // SetCredentialActive with false reports one affected row, after which the user can no
            // longer authenticate.
            Assert.Equal(1, PIIInterface.ExecuteNoResult("SetCredentialActive", "Backend.Tests", id.ToString(), false));
            Assert.Null(PIIInterface.Authenticate(email, "Pass1!word"));
        }

        [Fact]
        public void AuthenticateAnswersTheCredentialForTheRightPasswordOnly()
        {
            string email = NewEmail();
            Guid id = NewUser(email);
            Credential credential = PIIInterface.Authenticate(email, "Pass1!word");
            Assert.Equal(id, credential.CredentialID);
            Assert.Equal("reader", credential.RoleLevel);
            // Only the case of the first letter differs, so the password check is case-sensitive.
            // An unknown address also gives null rather than a fault.
            Assert.Null(PIIInterface.Authenticate(email, "pass1!word"));
            Assert.Null(PIIInterface.Authenticate(NewEmail(), "Pass1!word"));
        }

        [Fact]
        public void UsersAreAddedOnceAndDeleted()
        {
            string email = NewEmail();
            Assert.False(PIIInterface.IsUserExist(email));
            Guid id = NewUser(email);
            Assert.True(PIIInterface.IsUserExist(email));
            // Adding the same address a second time faults with the already-exist code instead of
            // returning a new ID.
            AssertFault(CommonResource.IDENTITYMANAGER_DATABASE_USER_ALREADY_EXIST, () => NewUser(email));
            PIIInterface.DeleteUser(id);
            Assert.False(PIIInterface.IsUserExist(email));
        }

        [Fact]
        public void AnInactiveUserCannotAuthenticateUntilActivated()
        {
            string email = NewEmail();
            Guid id = NewUser(email);
            PIIInterface.InActivateUser(id);
            Assert.Null(PIIInterface.Authenticate(email, "Pass1!word"));
            PIIInterface.ActivateUser(id);
            Assert.NotNull(PIIInterface.Authenticate(email, "Pass1!word"));
        }

        [Fact]
        public void CredentialsAndRoleAreUpdated()
        {
            Guid id = NewUser(NewEmail());
            string email = NewEmail();
            // A wrong old password faults. The next call still succeeds with the original password
            // and moves the user to a new address, password and question 3.
            AssertFault(CommonResource.IDENTITYMANAGER_INVALID_OLD_PASSWORD,
                () => PIIInterface.UpdateCredentials(id, email, "Wrong1!pw", "New2!pass", 3, "Springfield"));
            PIIInterface.UpdateCredentials(id, email, "Pass1!word", "New2!pass", 3, "Springfield");
            // UpdateRole is called on an instance, unlike the static calls elsewhere.
            new PIIInterface().UpdateRole(id, 5, "editor");

            Credential credential = PIIInterface.Authenticate(email, "New2!pass");
            Assert.Equal(3, credential.QuestionID);
            Assert.Equal(5, credential.RoleID);
            Assert.Equal("editor", credential.RoleLevel);
        }

        [Fact]
        public void EmailQuestionAndAnswerAreReadBack()
        {
            string email = NewEmail();
            Credential credential = PIIInterface.GetEmailSecretAnswerQuestion(NewUser(email));
            Assert.Equal(email, credential.Email);
            Assert.Equal(1, credential.QuestionID);
            Assert.Equal("Rex", credential.SecretAnswer);
        }

        [Fact]
        public void ForgotPasswordMailsANewPasswordThatAuthenticates()
        {
            string email = NewEmail();
            NewUser(email);
            // A wrong answer and a wrong question number both fault with the same code.
            AssertFault(CommonResource.IDENTITYMANAGER_INVALID_SECRET_QUESTION_OR_ANSWER, () => PIIInterface.ResetPassword(email, 1, "Max"));
            AssertFault(CommonResource.IDENTITYMANAGER_INVALID_SECRET_QUESTION_OR_ANSWER, () => PIIInterface.ResetPassword(email, 2, "Rex"));

            PIIInterface.ForgotPassword(email, 1, "Rex");
            string message = MailSink.Find(email);
            Assert.Contains("Subject: Your password was reset", message);
            Assert.Contains("technical support: support@backend.example", message);
            // Takes the first run of non-space characters after "New Password: ". The new password
            // must work, and the old one must no longer work.
            string password = Regex.Match(message, @"New Password: (\S+)").Groups[1].Value;
            Assert.NotNull(PIIInterface.Authenticate(email, password));
            Assert.Null(PIIInterface.Authenticate(email, "Pass1!word"));
        }

        [Fact]
        public void QuestionsFillTheDropDownAfterItsPrompt()
        {
            DataTable questions = PIIInterface.GetQuestions().Tables[0];
            Assert.Equal("QuestionID", questions.Columns[0].ColumnName);

            DropDownList list = new DropDownList();
            PIIInterface.PopulateQuestions(ref list);
            // The prompt is inserted first, so item i+1 holds question row i, with its value from
            // column 0 and its text from column 1.
            Assert.Equal("--Please Choose Your Question--", list.Items[0].Text);
            Assert.Equal(questions.Rows.Count + 1, list.Items.Count);
            Assert.Equal(questions.Rows[0][0].ToString(), list.Items[1].Value);
            Assert.Equal(questions.Rows[0][1].ToString(), list.Items[1].Text);
        }
    }
}
