/*
 * Builds localized error messages and coded exceptions, writes them to the Windows event log, and
 * supplies helpers for password hashing, password strength, mail sending and XML configuration
 * reading. Error text flows from a CodeAndName through CommonResource.LookupMessage, which reads
 * the embedded resource set, into ErrorUtilities.BuildMessage and then into an
 * IdentityManagerException that carries the code as its event ID, plus a severity.
 * Logger.LogMessage takes such an exception apart again: it maps the severity to an
 * EventLogEntryType and uses the code as the event ID, while any other exception is logged as an
 * error. XmlUtility raises these exceptions when a configuration entry is missing or malformed.
 * VerifyHash relies on ComputeHash laying out its output as hash bytes followed by salt bytes.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Resources;
using System.Security.Cryptography;
using System.Web.Mail;  
using System.Runtime.Serialization;
using System.Diagnostics;

namespace DORROVIK.PII.Utilities
{
	/// <summary>
	/// Static helpers only, and the class is abstract, so it is never instantiated. Each
	/// BuildException overload returns the exception rather than throwing it, so callers write
	/// throw ErrorUtilities.BuildException(...).
	/// </summary>
	public abstract class ErrorUtilities
    {
        /// <summary>
        /// Reads the message text stored under the code's Name and fills its placeholders from
        /// MessageParameters. An unknown key still yields text, the fallback from
        /// CommonResource.GetMessage, so the result is never null.
        /// </summary>
        public static String BuildMessage(CodeAndName ErrorCodeAndName, params object[] MessageParameters)
        {
            string msg = CommonResource.LookupMessage(ErrorCodeAndName.Name);
            // A call with no parameters passes an empty array, not null, so the text still goes
            // through string.Format. For example, BuildMessage(code) on a text containing {0}
            // throws FormatException. Only an explicit null skips formatting.
            if (MessageParameters != null)
                msg = string.Format(CultureInfo.CurrentCulture, msg, MessageParameters);
            return msg;
        }

        /// <summary>
        /// Defaults the severity to Warning. The code becomes the exception's EventId.
        /// </summary>
        public static IdentityManagerException BuildException(CodeAndName ErrorCodeAndName, params object[] MessageParameters)
        {
            return BuildException(ErrorCodeAndName, Logger.LoggerType.Warning, MessageParameters);
        }

        /// <summary>
        /// Pairs the formatted message with the numeric code, which becomes the event ID when
        /// Logger.LogMessage writes the exception.
        /// </summary>
        public static IdentityManagerException BuildException(CodeAndName ErrorCodeAndName, Logger.LoggerType errorSeverity, params object[] MessageParameters)
        {
            string msg = BuildMessage(ErrorCodeAndName, MessageParameters);
            return new IdentityManagerException(ErrorCodeAndName.Code, msg, errorSeverity);
        }
        /// <summary>
        /// Same as the overload above, but keeps exception as InnerException, so its text appears
        /// in LogMessage output after the dashed line.
        /// </summary>
        public static IdentityManagerException BuildException(CodeAndName ErrorCodeAndName, Logger.LoggerType errorSeverity, System.Exception exception, params object[] MessageParameters)
        {
            string msg = BuildMessage(ErrorCodeAndName, MessageParameters);
            return new IdentityManagerException(ErrorCodeAndName.Code, msg, errorSeverity, exception);
        }
	}

    /// <summary>
    /// GetObjectData and the protected constructor store and restore EventId and Severity as
    /// integers under the keys "EventId" and "Severity", so the two must keep the same keys and
    /// types.
    /// </summary>
    [Serializable]
    public class IdentityManagerException : ApplicationException
    {
        /// <summary>
        /// Event ID written with the log entry. Constructors that are given none use 9001, the code
        /// of ARCHITECTURE_UNEXPECTED_APPLICATION_EXCEPTION.
        /// </summary>
        private int m_eventId;
        /// <summary>
        /// Logging level. It is Error when a constructor is not given one.
        /// </summary>
        private Logger.LoggerType m_severity;
        /// <summary>
        /// Constructors without a code treat the exception as unexpected: code 9001 and Error
        /// severity.
        /// </summary>
        public IdentityManagerException()
        {
            m_eventId = CommonResource.ARCHITECTURE_UNEXPECTED_APPLICATION_EXCEPTION.Code;
            m_severity = Logger.LoggerType.Error;
        }

        public IdentityManagerException(String message)
            : base(message)
        {
            m_eventId = CommonResource.ARCHITECTURE_UNEXPECTED_APPLICATION_EXCEPTION.Code;
            m_severity = Logger.LoggerType.Error;
        }
        public IdentityManagerException(String message, Exception theError)
            : base(message, theError)
        {
            m_eventId = CommonResource.ARCHITECTURE_UNEXPECTED_APPLICATION_EXCEPTION.Code;
            m_severity = Logger.LoggerType.Error;
        }

        /// <summary>
        /// Parses eventId with the current culture's number format. Text that is not an integer,
        /// such as "abc", makes Int32.Parse throw FormatException before the exception is built,
        /// and null throws ArgumentNullException.
        /// </summary>
        public IdentityManagerException(String eventId, String message, Logger.LoggerType severity)
            : base(message)
        {
            m_eventId = Int32.Parse(eventId, NumberFormatInfo.CurrentInfo);
            m_severity = severity;
        }

        public IdentityManagerException(Int32 eventId, String message, Logger.LoggerType severity)
            : base(message)
        {
            m_eventId = eventId;
            m_severity = severity;
        }

        /// <summary>
        /// Parses eventId like the string overload above, and also keeps innerException.
        /// </summary>
        public IdentityManagerException(String eventId, String message, Logger.LoggerType severity, Exception innerException)
            : base(message, innerException)
        {
            m_eventId = Int32.Parse(eventId, NumberFormatInfo.CurrentInfo);
            m_severity = severity;
        }

        public IdentityManagerException(Int32 eventId, String message, Logger.LoggerType severity, Exception innerException)
            : base(message, innerException)
        {
            m_eventId = eventId;
            m_severity = severity;
        }

        /// <summary>
        /// Rebuilds the exception on deserialization. The severity is read as an int and cast back,
        /// so stored values depend on the LoggerType members keeping their order.
        /// </summary>
        protected IdentityManagerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            m_eventId = info.GetInt32("EventId");
            m_severity = (Logger.LoggerType)info.GetInt32("Severity");
        }

        /// <summary>
        /// Adds the two extra fields after the base exception data. The int cast mirrors the read
        /// in the protected constructor.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("EventId", m_eventId);
            info.AddValue("Severity", (Int32)m_severity);
        }

        public Int32 EventId { get { return m_eventId; } }
        public Logger.LoggerType Severity { get { return m_severity; } }
        public String EventIdAsString { get { return m_eventId.ToString(CultureInfo.CurrentCulture); } }
        /// <summary>
        /// Builds the text written to the event log: Message, then a dashed line with no newline
        /// before it, then, for each nested InnerException, a newline and its ToString(), outermost
        /// first. With no inner exception the result is just Message followed by the dashed line
        /// and a newline.
        /// </summary>
        public String LogMessage
        {
            get
            {
                string str = Message;
                System.Exception innerException = this;
                str += "--------------------------------------" + Environment.NewLine;
                // Walks the chain one level at a time and stops when the current exception has no
                // inner one, so a chain A -> B -> C appends B and then C.
                for (; innerException != null && innerException.InnerException != null; innerException = innerException.InnerException)
                {
                    str += Environment.NewLine;
                    str += innerException.InnerException.ToString();
                }
                return str;
            }
        }

    }

    /// <summary>
    /// Writes messages to the Windows Application event log under one source name read from
    /// resources.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Severity levels carried by IdentityManagerException. Their int values are serialized,
        /// and GetEventLogType maps each one to an EventLogEntryType.
        /// </summary>
        public enum LoggerType
        {
            Error,
            FailureAudit,
            Information,
            SuccessAudit,
            Warning
        }
        /// <summary>
        /// Event source name, set once in the static constructor and used by every write below.
        /// </summary>
        private static string _EventSource = String.Empty;

        /// <summary>
        /// Runs once, before first use of Logger. It reads the source name stored under key
        /// PII_EVENT_SOURCE and registers it with the Application log if it is not registered yet.
        /// Registering a source needs administrative rights, and any exception here surfaces as
        /// TypeInitializationException on every later use of Logger.
        /// </summary>
        static Logger()
        {
            _EventSource = CommonResource.LookupMessage("PII_EVENT_SOURCE");
            string logName = "Application";

            if (!EventLog.SourceExists(_EventSource))
                EventLog.CreateEventSource(_EventSource, logName);
        }
        /// <summary>
        /// Builds the same text as IdentityManagerException.LogMessage. It logs that text with the
        /// exception's own severity and event ID when it is an IdentityManagerException, or as
        /// Error with no event ID otherwise. exception must not be null.
        /// </summary>
        public static void LogMessage(System.Exception exception)
        {
            string strExceptionMessage = exception.Message;
            strExceptionMessage += "--------------------------------------" + Environment.NewLine;
            // Outermost inner exception first, stopping at the exception that has no inner one.
            for (System.Exception inner = exception; inner.InnerException != null; inner = inner.InnerException )
            {
                // Append innerexception if any.
                strExceptionMessage += Environment.NewLine;
                strExceptionMessage += inner.InnerException.ToString();
            }

            // Compares full type names case-insensitively. For example,
            // "DORROVIK.PII.Utilities.IdentityManagerException" contains the searched name, so the
            // as-cast below yields a non-null exception.
            string strExceptionType = exception.GetType().ToString();
            string strIdentityManagerException = "IdentityManagerException";

            // See if the event is an IdentityManagerException...
            if (strExceptionType.ToLower().IndexOf(strIdentityManagerException.ToLower()) >= 0)
            {
                // Ok, we should be able to get a severity and eventID from the exception.
                IdentityManagerException ex = exception as IdentityManagerException;
                LogMessage(strExceptionMessage, ex.Severity, ex.EventId);
            }
            else
            {
                // Ok, another exception...just log an error...
                LogMessage(strExceptionMessage, LoggerType.Error);
            }
        }

        // Using the Windows APP Event log
        // Log the message to the event log with the default entry type
        public static void LogMessage(string Message)
        {
            // The default entry type of this EventLog.WriteEntry overload is Information, and the
            // event ID is 0.
            EventLog.WriteEntry(_EventSource, Message);
        }
        // Log the message to the correct event log type...loosly maps to 1 of 5 event types..
        public static void LogMessage(string Message, LoggerType type)
        {
            // This overload writes event ID 0.
            EventLog.WriteEntry(_EventSource, Message, GetEventLogType(type));
        }
        // Log the message to the correct event log type with an event ID...
        public static void LogMessage(string Message, LoggerType type, int ID)
        {
            // ID must lie between 0 and 65535 or WriteEntry throws ArgumentException. The codes in
            // CommonResource, from 1001 to 9001, fit.
            EventLog.WriteEntry(_EventSource, Message, GetEventLogType(type), ID);
        }
        // Map from our enum to an EventLog enum...
        private static EventLogEntryType GetEventLogType(LoggerType type)
        {
            EventLogEntryType retVal;
            switch (type)
            {
                case LoggerType.Error:
                    retVal = EventLogEntryType.Error;
                    break;
                case LoggerType.FailureAudit:
                    retVal = EventLogEntryType.FailureAudit;
                    break;
                case LoggerType.SuccessAudit:
                    retVal = EventLogEntryType.SuccessAudit;
                    break;
                case LoggerType.Warning:
                    retVal = EventLogEntryType.Warning;
                    break;
                // Information has no case of its own and reaches this branch, as does any value
                // outside the enum.
                default:
                    retVal = EventLogEntryType.Information;
                    break;
            }
            return retVal;
        }
    }
    /// <summary>
    /// Ties a numeric error code to the resource key of its message. Both fields are readonly, so
    /// the instances shared as static fields in CommonResource cannot be changed.
    /// </summary>
    public class CodeAndName
    {
        public readonly int Code;
        public readonly string Name;

        public CodeAndName(int code, string name)
        {
            Code = code;
            Name = name;
        }
    }
    /// <summary>
    /// Resource key names plus the table of error codes. Every text lookup goes through
    /// LookupMessage.
    /// </summary>
    public class CommonResource
    {
        #region constant
        /// <summary>
        /// Base name of the resource set, which is searched in the assembly that defines
        /// CommonResource.
        /// </summary>
        public const String IDENTITYMANAGER_COMMON_RESOURCE_FILE = "DORROVIK.PII.Resource";
        /// <summary>
        /// Each key constant here holds its own name as text, so it can be passed straight to
        /// LookupMessage.
        /// </summary>
        public const String PII_PROXY_CONFIG_ELEMENTNAME = "PII_PROXY_CONFIG_ELEMENTNAME";
        public const String PII_PROXY_CONFIG_ELEMENTNAME_APPLICATIONNAME = "PII_PROXY_CONFIG_ELEMENTNAME_APPLICATIONNAME";
        public const String PII_PROXY_CONFIG_ELEMENTNAME_PIIWEBSERVICEURI = "PII_PROXY_CONFIG_ELEMENTNAME_PIIWEBSERVICEURI";
        public const String PII_PROXY_CONFIG_ELEMENTNAME_PIIWEBSERVICECLIENTCERTIFICATEPATH = "PII_PROXY_CONFIG_ELEMENTNAME_PIIWEBSERVICECLIENTCERTIFICATEPATH";
        public const String PII_EVENT_SOURCE = "PII_EVENT_SOURCE";
        public const String PII_CONFIG_ELEMENTNAME = "PII_CONFIG_ELEMENTNAME";
        public const String PII_CONFIG_ELEMENTNAME_APPLICATION = "PII_CONFIG_ELEMENTNAME_APPLICATION";
        public const String PII_CONFIG_ELEMENT_ATTRIBUTENAME_NAME = "PII_CONFIG_ELEMENT_ATTRIBUTENAME_NAME";
        public const String PII_CONFIG_ELEMENT_ATTRIBUTENAME_PATH = "PII_CONFIG_ELEMENT_ATTRIBUTENAME_PATH";
        public const String PII_CONFIG_ELEMENTNAME_DATABASECONNECTIONSTRING = "PII_CONFIG_ELEMENTNAME_DATABASECONNECTIONSTRING";
        public const String PII_CONFIG_ELEMENTNAME_DATABASEHELPER = "PII_CONFIG_ELEMENTNAME_DATABASEHELPER";
        public const String PII_CONFIG_ELEMENTNAME_IDENTITYMANAGER = "PII_CONFIG_ELEMENTNAME_IDENTITYMANAGER";
        public const String IDENTITYMANAGER_SMTPSERVER_CONFIGURATION_ELEMENTNAME = "IDENTITYMANAGER_SMTPSERVER_CONFIGURATION_ELEMENTNAME";
        public const String IDENTITYMANAGER_FROMEMAILADDRESS_CONFIGURATION_ELEMENTNAME = "IDENTITYMANAGER_FROMEMAILADDRESS_CONFIGURATION_ELEMENTNAME";
        public const String IDENTITYMANAGER_SUPPORTEMAILADDRESS_CONFIGURATION_ELEMENTNAME = "IDENTITYMANAGER_SUPPORTEMAILADDRESS_CONFIGURATION_ELEMENTNAME";
        public const String IDENTITYMANAGER_EMAILSUBJECT_CONFIGURATION_ELEMENTNAME = "IDENTITYMANAGER_EMAILSUBJECT_CONFIGURATION_ELEMENTNAME";
        public const String IDENTITYMANAGER_PASSWORDEXPIRATIONDURATIONINHOURS_CONFIGURATION_ELEMENTNAME = "IDENTITYMANAGER_PASSWORDEXPIRATIONDURATIONINHOURS_CONFIGURATION_ELEMENTNAME";
        public const String IDENTITYMANAGER_VALIDATEFORSTRONGPASSWORD_CONFIGURATION_ELEMENTNAME = "IDENTITYMANAGER_VALIDATEFORSTRONGPASSWORD_CONFIGURATION_ELEMENTNAME";
        public const String IDENTITYMANAGER_VALIDATEEMAIL_CONFIGURATION_ELEMENTNAME = "IDENTITYMANAGER_VALIDATEEMAIL_CONFIGURATION_ELEMENTNAME";
        public const String IDENTITYMANAGER_EMAILVALIDATIONREGULAREXPRESSION_CONFIGURATION_ELEMENTNAME = "IDENTITYMANAGER_EMAILVALIDATIONREGULAREXPRESSION_CONFIGURATION_ELEMENTNAME";
        public const String IDENTITYMANAGER_ENCRYPTPASSWORD_CONFIGURATION_ELEMENTNAME = "IDENTITYMANAGER_ENCRYPTPASSWORD_CONFIGURATION_ELEMENTNAME";
        #endregion
        /// <summary>
        /// Loads the resource set afresh on every call and returns the string stored for
        /// messageKey. A missing key yields a fallback text naming the key instead of null. Any
        /// SystemException, such as a missing resource set or a non-string resource failing the
        /// cast, yields the fallback plus the exception message.
        /// </summary>
        private String GetMessage(String messageKey)
        {
            try
            {              
                ResourceManager rm = new ResourceManager(IDENTITYMANAGER_COMMON_RESOURCE_FILE, this.GetType().Assembly);
                string message = (string)rm.GetObject(messageKey);
                if (message == null)
                    return "Unable to find message string in resource file for key: " + messageKey;
                return message;
            }
            catch(SystemException e)
            {
                return "Unable to find message string in resource file for key: " + messageKey + "exception was: [" + e.Message + "]";
            }
        }
        /// <summary>
        /// Creates an instance only because GetMessage is an instance method that uses
        /// this.GetType() to find the assembly.
        /// </summary>
        public static string LookupMessage(String messageKey)
        {
            CommonResource cr = new CommonResource();
            return cr.GetMessage(messageKey);
        }

        /// <summary>
        /// Each code becomes IdentityManagerException.EventId and so the event ID of the log entry.
        /// Each name is the resource key of the message text.
        /// </summary>
        public readonly static CodeAndName 	IDENTITYMANAGER_MISSING_CONFIGURATION_ENTRY = new CodeAndName (1001, "IDENTITYMANAGER_MISSING_CONFIGURATION_ENTRY");
        public readonly static CodeAndName 	IDENTITYMANAGER_INVALID_CONFIGURATION_VALUE = new CodeAndName (1002, "IDENTITYMANAGER_INVALID_CONFIGURATION_VALUE");
        public readonly static CodeAndName IDENTITYMANAGER_NOT_A_STRONG_PASSWORD = new CodeAndName(1003, "IDENTITYMANAGER_NOT_A_STRONG_PASSWORD");
        public readonly static CodeAndName IDENTITYMANAGER_STRING_VALUE_IS_EMPTY = new CodeAndName(1004, "IDENTITYMANAGER_STRING_VALUE_IS_EMPTY");
        public readonly static CodeAndName IDENTITYMANAGER_INVALID_EMAIL = new CodeAndName(1005, "IDENTITYMANAGER_INVALID_EMAIL");
        public readonly static CodeAndName IDENTITYMANAGER_INVALID_SECRET_QUESTION = new CodeAndName(1006, "IDENTITYMANAGER_INVALID_SECRET_QUESTION");
        public readonly static CodeAndName IDENTITYMANAGER_INVALID_SECRET_QUESTION_OR_ANSWER = new CodeAndName(1007, "IDENTITYMANAGER_INVALID_SECRET_QUESTION_OR_ANSWER");
        public readonly static CodeAndName IDENTITYMANAGER_INVALID_OLD_PASSWORD = new CodeAndName(1008, "IDENTITYMANAGER_INVALID_OLD_PASSWORD");
        public readonly static CodeAndName IDENTITYMANAGER_NEW_AND_OLD_PASSWORD_MUST_NOT_BE_SAME = new CodeAndName(1009, "IDENTITYMANAGER_NEW_AND_OLD_PASSWORD_MUST_NOT_BE_SAME");
        public readonly static CodeAndName IDENTITYMANAGER_PASSWORD_EXPIRED = new CodeAndName(1010, "IDENTITYMANAGER_PASSWORD_EXPIRED");
        public readonly static CodeAndName IDENTITYMANAGER_INVALID_USERNAME_OR_PASSWORD = new CodeAndName(1011, "IDENTITYMANAGER_INVALID_USERNAME_OR_PASSWORD");
        public readonly static CodeAndName IDENTITYMANAGER_INVALID_USER = new CodeAndName(1012, "IDENTITYMANAGER_INVALID_USER");
        public readonly static CodeAndName IDENTITYMANAGER_ERROR_WHILE_RESETING_THE_PASSWORD = new CodeAndName(1013, "IDENTITYMANAGER_ERROR_WHILE_RESETING_THE_PASSWORD");
        public readonly static CodeAndName IDENTITYMANAGER_USER_NOT_EXIST = new CodeAndName(1014, "IDENTITYMANAGER_USER_NOT_EXIST");
        public readonly static CodeAndName IDENTITYMANAGER_ERROR_WHILE_SENDING_EMAIL = new CodeAndName(1015, "IDENTITYMANAGER_ERROR_WHILE_SENDING_EMAIL");
        public readonly static CodeAndName PII_CONFIG_APPLICATIONNAME_NOT_UNIQUE = new CodeAndName(1016, "PII_CONFIG_APPLICATIONNAME_NOT_UNIQUE");
        public readonly static CodeAndName PII_CONFIG_FUNCTIONNAME_NOT_UNIQUE = new CodeAndName(1017, "PII_CONFIG_FUNCTIONNAME_NOT_UNIQUE");
        public readonly static CodeAndName PII_CONFIG_SYSTEMSTOREDPROCEDURE_NOT_ALLOWED = new CodeAndName(1018, "PII_CONFIG_SYSTEMSTOREDPROCEDURE_NOT_ALLOWED");
        public readonly static CodeAndName IDENTITYMANAGER_DATABASE_USER_ALREADY_EXIST = new CodeAndName(3001, "IDENTITYMANAGER_DATABASE_USER_ALREADY_EXIST");
        public readonly static CodeAndName IDENTITYMANAGER_DATABASE_USER_NOT_ACTIVE = new CodeAndName(3002, "IDENTITYMANAGER_DATABASE_USER_NOT_ACTIVE");
        /// <summary>
        /// Code that IdentityManagerException constructors use when they are given none.
        /// </summary>
        public readonly static CodeAndName ARCHITECTURE_UNEXPECTED_APPLICATION_EXCEPTION = new CodeAndName (9001, "ARCHITECTURE_UNEXPECTED_APPLICATION_EXCEPTION");

    }

    public abstract partial class Utilities
    {
        /// <summary>
        /// Salt length bounds for ComputeHash. Random.Next excludes its upper bound, so generated
        /// salts are 16 to 31 bytes long.
        /// </summary>
        const int DEFAULT_SALT_MIN_SIZE = 16;	// in bytes
        const int DEFAULT_SALT_MAX_SIZE = 32;	// in bytes
        /// <summary>
        /// PBKDF2 iteration count. Changing it changes every hash derived with a salt of 8 bytes or
        /// more, so hashes stored before the change would no longer verify.
        /// </summary>
        const int HASH_ITERATIONS = 100000;	// of PBKDF2

        #region Email API
        /// <summary>
        /// Sends one plain-text message. SmtpMail.SmtpServer is static, so the server set here
        /// applies to every later SmtpMail.Send in the process. An empty cc leaves the Cc header
        /// unset, and the to and cc addresses are passed through as given.
        /// </summary>
        public static void SendMail(String SmtpServer, String from, String to, String cc, String subject, String body)
        {
            SmtpMail.SmtpServer = SmtpServer;
            MailMessage objMessage = new MailMessage();
            objMessage.BodyFormat = MailFormat.Text;
            objMessage.From = from;
            objMessage.To = to;
            if (cc != "")
                objMessage.Cc = cc;
            objMessage.Subject = subject;
            objMessage.Body = body;

            SmtpMail.Send(objMessage);

            objMessage = null;
        }
        #endregion

        #region Hash and salt API
        /// <summary>
        /// Returns the hash bytes followed by the salt bytes, encoded as base64. A null salt makes
        /// a new random one, so the same text gives a different result on each call; VerifyHash
        /// passes the stored salt back in to reproduce a value. Salts of 8 bytes or more use PBKDF2
        /// with SHA-256, 100000 iterations and a 16-byte output. Shorter salts use MD5 over the
        /// text followed by the salt, which is also 16 bytes. Example: a 20-byte salt gives 16 + 20
        /// = 36 bytes, encoded as 48 base64 characters.
        /// </summary>
        public static string ComputeHash(string textToHash, byte[] saltBytes)
        {
            //
            // If salt is not specified, generate it on the fly.
            if (saltBytes == null)
            {
                // Generate a random number for the size of the salt.
                Random random = new Random();
                // Picks a length from 16 to 31, so a generated salt always takes the PBKDF2
                // branch. GetNonZeroBytes below fills it with random values that are never zero.
                int saltSize = random.Next(DEFAULT_SALT_MIN_SIZE, DEFAULT_SALT_MAX_SIZE);
            
                // Allocate a byte array, which will hold the salt.
                saltBytes = new byte[saltSize];

                // Initialize a random number generator.
                RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

                // Fill the salt with cryptographically strong byte values.
                rng.GetNonZeroBytes(saltBytes);
            }

            // Convert plain text into a byte array.
            byte[] textBytes = System.Text.Encoding.UTF8.GetBytes(textToHash);
            
            // Allocate array, which will hold plain text and salt.
            byte[] textWithSaltBytes = new byte[textBytes.Length + saltBytes.Length];

            // Copy plain text bytes into resulting array.
            for (int i=0; i<textBytes.Length; i++)
                textWithSaltBytes[i] = textBytes[i];
            
            // Append salt bytes to the result.
            for (int i=0; i<saltBytes.Length; i++)
                textWithSaltBytes[textBytes.Length + i] = saltBytes[i];

            // textWithSaltBytes and this MD5 instance are used only when the salt is shorter than
            // 8 bytes. The PBKDF2 branch derives from textBytes and saltBytes directly. Both
            // branches yield 16 bytes, which VerifyHash assumes.
            HashAlgorithm hash = new MD5CryptoServiceProvider();

            // Compute hash value of our plain text with its salt by PBKDF2. A salt shorter than 8 bytes
            // comes only from a hash stored when hashes were MD5, so that one is checked with MD5.
            byte[] hashBytes = saltBytes.Length < 8 ? hash.ComputeHash(textWithSaltBytes)
                : new Rfc2898DeriveBytes(textBytes, saltBytes, HASH_ITERATIONS, HashAlgorithmName.SHA256).GetBytes(16);

            // Create array which will hold hash and original salt bytes.
            byte[] hashWithSaltBytes = new byte[hashBytes.Length + saltBytes.Length];

            // Copy hash bytes into resulting array.
            for (int i=0; i<hashBytes.Length; i++)
                hashWithSaltBytes[i] = hashBytes[i];

            // Append salt bytes to the result.
            for (int i=0; i<saltBytes.Length; i++)
                hashWithSaltBytes[hashBytes.Length + i] = saltBytes[i];

            // Return the result as a base64-encoded string.
            return Convert.ToBase64String(hashWithSaltBytes);
        }

        /// <summary>
        /// Splits the decoded value into a 16-byte hash and the remaining salt, recomputes the hash
        /// with that salt and compares the two base64 strings. Example: 36 decoded bytes give a
        /// 20-byte salt, so PBKDF2 is used. A value of exactly 16 bytes gives an empty salt, which
        /// ComputeHash takes as given and hashes with MD5. hashString must be valid base64, or
        /// Convert.FromBase64String throws FormatException.
        /// </summary>
        public static bool VerifyHash(string plainText, string hashString)
        {
            // Retrieve hash value with salt from parameter in base64 format
            byte[] hashWithSaltBytes = Convert.FromBase64String(hashString);

            // Define size of hash. Make sure it matches value specified with ComputeHash()
            int hashSizeInBits = 128;

            // Convert size of hash from bits to bytes.
            int hashSizeInBytes = hashSizeInBits/8;

            // Make sure that the specified hash value is long enough.
            if (hashWithSaltBytes.Length < hashSizeInBytes)
                return false;
            
            // Allocate array to hold original salt bytes retrieved from hash.
            byte[] saltBytes = new byte[hashWithSaltBytes.Length - hashSizeInBytes];

            // Copy salt from the end of the hash to the new array.
            for (int i=0; i<saltBytes.Length; i++)
                saltBytes[i] = hashWithSaltBytes[hashSizeInBytes + i];

            // Compute a new hash string.
            string expectedHashString = ComputeHash(plainText, saltBytes);

            // If the computed hash matches the specified hash,
            // the plain text value must be correct.
            return (hashString == expectedHashString);
        }
        #endregion
        #region strong pwd
        /// <summary>
        /// Returns true only when all six listed rules hold, and a null password throws
        /// NullReferenceException at password.Length. Example: "Ab1!cdef" has 8 characters, lower
        /// case b to f, upper case A, the digit 1 and the symbol !, and position 2 holds the
        /// non-letter 1, so it passes. "Abcdefg1!" fails rule 06, because positions 2 to 6 are all
        /// lower case letters.
        /// </summary>
        public static bool IsStrongPassword(string password)
        {
            // Check rules
            // 01.  Must be 8 characters
            // 02.  Must include lower case
            // 03.  Must include upper case
            // 04.  Must include numeric
            // 05.  Must include special character (except < or >)
            // 06.  Must include a non-letter character between the third and seventh position

            bool ran = false;
            // Flags for rules 01 to 06 in order. passQual becomes true only when rules 01 to 05
            // all hold.
            bool ruleCheck1 = false;
            bool ruleCheck2 = false;
            bool ruleCheck3 = false;
            bool ruleCheck4 = false;
            bool ruleCheck5 = false;
            bool ruleCheck6 = false;
            bool passQual = false;

            // Rule 01 - 8 characters min
            ruleCheck1 = (password.Length > 7);

            // Each character counts toward at most one rule, tested in the order lower case, upper
            // case, number, special. The characters '<' and '>' are symbols but set no flag, and
            // characters such as spaces match no rule.
            for (int pos = 0; pos < password.Length; pos++)
                // Rule 02 - lower case
                if (Char.IsLower(password, pos))
                    ruleCheck2 = true;
                // Rule 03 - upper case
                else if (Char.IsUpper(password, pos))
                    ruleCheck3 = true;
                // Rule 04 - numeric
                else if (Char.IsNumber(password, pos))
                    ruleCheck4 = true;
                // Rule 05 - special character
                else if (Char.IsSymbol(password, pos) || Char.IsPunctuation(password, pos))
                    if (password.Substring(pos,1) != "<" && password.Substring(pos,1) != ">")
                        ruleCheck5 = true;

            // Rule 06 - a non-letter character between the third and seventh position
            for (int pos=0; pos < password.Length; pos++)
                if (pos > 1 && pos < 7 && !Char.IsLower(password, pos) && !Char.IsUpper(password, pos))
                {
                    // Zero-based positions 2 to 6 are the third to seventh characters. Any
                    // character there that is neither upper nor lower case, such as a digit,
                    // symbol or space, satisfies the rule, and the first one found ends the
                    // search.
                    ruleCheck6 = true;
                    break;
                }

            // Check to see if the password is at least a strong password
            if (ruleCheck1 && ruleCheck2 && ruleCheck3 && ruleCheck4 && ruleCheck5)
                passQual = true;
       
            // Check the position rule as well
            if (passQual && ruleCheck6)
                ran = true;

            // return it up!
            return ran;
        }
        #endregion

        #region Password API
        public partial class RandomPassword
        {

            /// <summary>
            /// Passes DEFAULT_MIN_PASSWORD_LENGTH and DEFAULT_MAX_PASSWORD_LENGTH, 8 and 10, as the
            /// length range to the two-argument Generate.
            /// </summary>
            public static string Generate()
            {
                return Generate(DEFAULT_MIN_PASSWORD_LENGTH, DEFAULT_MAX_PASSWORD_LENGTH);
            }
            /// <summary>
            /// A fixed length is passed as a range whose minimum and maximum are equal.
            /// </summary>
            public static string Generate(int length)
            {
                return Generate(length, length);
            }
            private static int DEFAULT_MIN_PASSWORD_LENGTH = 8;
            private static int DEFAULT_MAX_PASSWORD_LENGTH = 10;

            // Define supported password characters divided into groups.
            private static string PASSWORD_CHARS_LCASE = "abcdefgijkmnopqrstwxyz";
            /// <summary>
            /// The upper case group leaves out I, O, U and V, and the digit group leaves out 0 and
            /// 1.
            /// </summary>
            private static string PASSWORD_CHARS_UCASE = "ABCDEFGHJKLMNPQRSTWXYZ";
            private static string PASSWORD_CHARS_NUMERIC = "23456789";
            /// <summary>
            /// Every character here is a symbol or punctuation other than '&lt;' or '&gt;', so each
            /// one counts toward rule 05 of IsStrongPassword.
            /// </summary>
            private static string PASSWORD_CHARS_SPECIAL = "*$-+?_&=!%{}/";
        }
        #endregion

    }

    /// <summary>
    /// Reads configuration values from XML nodes. A missing entry becomes an
    /// IdentityManagerException with code IDENTITYMANAGER_MISSING_CONFIGURATION_ENTRY and Warning
    /// severity, and a malformed one uses IDENTITYMANAGER_INVALID_CONFIGURATION_VALUE instead.
    /// </summary>
    public abstract class XmlUtility
    {
        #region XmlElements helper method

        /// <summary>
        ///     parsing node attribute
        /// </summary>
        public static string GetAttribute(XmlNode node, string AttributeName)
        {
            XmlAttribute attr = node.Attributes[AttributeName];
            // The message parameter names the entry as node.Name, a dot, then AttributeName.
            if (attr == null)
                throw ErrorUtilities.BuildException(CommonResource.IDENTITYMANAGER_MISSING_CONFIGURATION_ENTRY, Logger.LoggerType.Warning, node.Name + '.' + AttributeName);

            return attr.Value;
        }

        /// <summary>
        ///     parsing element text
        /// </summary>
        public static string GetElement(XmlNode ParentNode, string NodeName)
        {
            // NodeName is an XPath expression evaluated relative to ParentNode, so a plain name
            // finds the first matching child. The error path joins the two names with a backslash.
            XmlNode node = ParentNode.SelectSingleNode(NodeName);
            if (node == null)
                throw ErrorUtilities.BuildException(CommonResource.IDENTITYMANAGER_MISSING_CONFIGURATION_ENTRY, Logger.LoggerType.Warning, ParentNode.Name + '\\' + NodeName);

            // An element that exists but is empty returns an empty string rather than throwing.
            return node.InnerText;
        }

        /// <summary>
        /// read the boolean value from element text
        /// </summary>
        public static bool ReadBoolElement(XmlNode ParentNode, string NodeName)
        {
            // A missing element throws from GetElement before the try, so that error keeps the
            // missing-entry code.
            string text = GetElement(ParentNode, NodeName);
            bool result;

            try
            {
                // Convert.ToBoolean accepts "true" or "false" in any letter case and with
                // surrounding whitespace. Text such as "1", "yes" or an empty string fails.
                result = Convert.ToBoolean(text);
            }
            catch
            {
                // Any failure is replaced by the invalid-value exception, with the entry path and
                // a fixed hint as its two message parameters. The original exception is not kept.
                throw ErrorUtilities.BuildException(CommonResource.IDENTITYMANAGER_INVALID_CONFIGURATION_VALUE, Logger.LoggerType.Warning, ParentNode.Name + '\\' + NodeName, "Value must be either true or false");
            }

            return result;
        }


        #endregion
    }
}
