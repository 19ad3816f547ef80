/*
 * Checks the shared error, logging, password, mail and XML configuration helpers against their
 * observable results. Two tests also touch the machine: one reads back the Windows Application
 * event log, and one needs a mail server listening on the local host. Each of those tests marks
 * its data with a fresh GUID so it can pick out its own entry among older ones.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using DORROVIK.PII.Utilities;
using Xunit;

namespace Backend.Tests
{
    public class PIIUtilitiesTests
    {
        [Fact]
        public void BuildMessageFillsTheResourceTextWithTheParameters()
        {
            // The parameter fills the resource text's placeholder, so the entry name appears
            // inside the sentence.
            Assert.Equal("The configuration entry Proxy.Name is missing.",
                ErrorUtilities.BuildMessage(CommonResource.IDENTITYMANAGER_MISSING_CONFIGURATION_ENTRY, "Proxy.Name"));
            // LookupMessage returns a resource's bare text, with no parameters to fill.
            Assert.Equal("PIIProxy", CommonResource.LookupMessage(CommonResource.PII_PROXY_CONFIG_ELEMENTNAME));
        }

        [Fact]
        public void BuildExceptionCarriesTheCodeSeverityAndCause()
        {
            // With no severity or cause given, the exception defaults to a warning with no inner
            // exception.
            IdentityManagerException warning = ErrorUtilities.BuildException(CommonResource.IDENTITYMANAGER_INVALID_OLD_PASSWORD);
            // EventId is the resource's code, here 1008.
            Assert.Equal(1008, warning.EventId);
            Assert.Equal(Logger.LoggerType.Warning, warning.Severity);
            Assert.Equal(ErrorUtilities.BuildMessage(CommonResource.IDENTITYMANAGER_INVALID_OLD_PASSWORD), warning.Message);

            Exception cause = new Exception("cause");
            IdentityManagerException error = ErrorUtilities.BuildException(CommonResource.IDENTITYMANAGER_USER_NOT_EXIST, Logger.LoggerType.Error, cause);
            Assert.Equal(1014, error.EventId);
            Assert.Equal(Logger.LoggerType.Error, error.Severity);
            Assert.Same(cause, error.InnerException);
        }

        [Fact]
        public void LogMessageListsEveryInnerException()
        {
            // The cause chain is two levels deep, so LogMessage must follow inner exceptions past
            // the first one.
            IdentityManagerException exception = new IdentityManagerException(1, "outer", Logger.LoggerType.Error,
                new InvalidOperationException("middle", new ArgumentException("innermost")));
            Assert.Contains("middle", exception.LogMessage);
            Assert.Contains("innermost", exception.LogMessage);
        }

        [Fact]
        public void LoggerWritesAnEntryUnderTheResourcesEventSource()
        {
            // The GUID makes the text unique, so Single on the shared log matches exactly this
            // entry and throws on none or on duplicates.
            string text = "logged " + Guid.NewGuid();
            Logger.LogMessage(ErrorUtilities.BuildException(CommonResource.IDENTITYMANAGER_INVALID_USER, Logger.LoggerType.Error, new Exception(text)));

            EventLogEntry entry = new EventLog("Application").Entries.Cast<EventLogEntry>().Single(e => e.Message.Contains(text));
            Assert.Equal(CommonResource.LookupMessage(CommonResource.PII_EVENT_SOURCE), entry.Source);
            Assert.Equal(EventLogEntryType.Error, entry.EntryType);
            // The entry's InstanceId is the event id that BuildException took from the resource
            // code, 1012.
            Assert.Equal(1012, entry.InstanceId);
        }

        [Fact]
        public void HashVerifiesForItsTextOnly()
        {
            // A null salt still gives a fresh salt per call, which is why the two hashes of the
            // same text differ.
            string hash = Utilities.ComputeHash("my secret", null);
            Assert.True(Utilities.VerifyHash("my secret", hash));
            Assert.False(Utilities.VerifyHash("my Secret", hash));
            Assert.NotEqual(hash, Utilities.ComputeHash("my secret", null));

            // The hash is no salted MD5, but a hash stored as one, with its short salt, still verifies.
            Func<byte[], string> md5 = salt => Convert.ToBase64String(new MD5CryptoServiceProvider()
                .ComputeHash(Encoding.UTF8.GetBytes("my secret").Concat(salt).ToArray()).Concat(salt).ToArray());
            // This rebuilds the stored value as MD5 over the text plus the bytes after the first
            // 16, followed by those bytes; the mismatch shows the stored layout is different.
            Assert.NotEqual(md5(Convert.FromBase64String(hash).Skip(16).ToArray()), hash);
            // A five-byte salt stands for an old stored value, and VerifyHash still accepts it.
            Assert.True(Utilities.VerifyHash("my secret", md5(new byte[] { 1, 2, 3, 4, 5 })));
        }

        /// <summary>
        /// Each failing row breaks exactly one rule; the passing row has the non-letters 1 and ! in
        /// the third and fourth places.
        /// </summary>
        [Theory]
        [InlineData("Ab1!cdef", true)]
        [InlineData("Ab1!cde", false)]   // shorter than 8
        [InlineData("AB1!CDEF", false)]  // no lower case
        [InlineData("ab1!cdef", false)]  // no upper case
        [InlineData("Abc!defg", false)]  // no number
        [InlineData("Ab12cdef", false)]  // no special character
        [InlineData("Ab1<cdef", false)]  // < is no special character
        [InlineData("Abcdefg1!", false)] // no non-letter from the third to the seventh place
        public void StrongPasswordFollowsTheSixRules(string password, bool strong)
        {
            Assert.Equal(strong, Utilities.IsStrongPassword(password));
        }

        [Fact]
        public void RandomPasswordHasTheLengthAskedForAndEveryCharacterGroup()
        {
            // Output is random, so twenty runs make a missing character group likely to show up.
            for (int i = 0; i < 20; i++)
            {
                string password = Utilities.RandomPassword.Generate();
                // With no argument the length falls between 8 and 10.
                Assert.InRange(password.Length, 8, 10);
                Assert.Contains(password, char.IsLower);
                Assert.Contains(password, char.IsUpper);
                Assert.Contains(password, char.IsDigit);
                // The special characters are drawn only from this set.
                Assert.Contains(password, c => "*$-+?_&=!%{}/".IndexOf(c) >= 0);
            }
            Assert.Equal(12, Utilities.RandomPassword.Generate(12).Length);
        }

        [Fact]
        public void SendMailReachesTheServer()
        {
            string subject = "mail " + Guid.NewGuid();
            Utilities.SendMail("127.0.0.1", "from@backend.example", "to@backend.example", "", subject, "the body");
            string message = MailSink.Find(subject);
            Assert.Contains("to@backend.example", message);
            Assert.Contains("the body", message);
        }

        [Fact]
        public void XmlUtilityReadsTheConfigurationAndNamesWhatIsWrong()
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml("<Proxy Name='hub'><Enabled>true</Enabled><Count>three</Count></Proxy>");
            XmlNode proxy = document.DocumentElement;
            // GetAttribute reads attributes, while GetElement returns a child element's inner
            // text.
            Assert.Equal("hub", XmlUtility.GetAttribute(proxy, "Name"));
            Assert.Equal("three", XmlUtility.GetElement(proxy, "Count"));
            Assert.True(XmlUtility.ReadBoolElement(proxy, "Enabled"));

            IdentityManagerException missing = Assert.Throws<IdentityManagerException>(() => XmlUtility.GetElement(proxy, "Uri"));
            Assert.Equal(CommonResource.IDENTITYMANAGER_MISSING_CONFIGURATION_ENTRY.Code, missing.EventId);
            // A missing element is named by its path joined with a backslash.
            Assert.Contains("Proxy\\Uri", missing.Message);
            // A missing attribute is named with a dot between the element and the attribute.
            Assert.Contains("Proxy.Port", Assert.Throws<IdentityManagerException>(() => XmlUtility.GetAttribute(proxy, "Port")).Message);

            // Count does exist, but "three" is not a boolean, so the invalid-value code is raised
            // instead of the missing-entry code.
            IdentityManagerException invalid = Assert.Throws<IdentityManagerException>(() => XmlUtility.ReadBoolElement(proxy, "Count"));
            Assert.Equal(CommonResource.IDENTITYMANAGER_INVALID_CONFIGURATION_VALUE.Code, invalid.EventId);
            Assert.Contains("Proxy\\Count", invalid.Message);
        }
    }
}
