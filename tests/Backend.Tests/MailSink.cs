using System;
using System.IO;
using System.Threading;

// The parts keep static state (the configuration read once, the sensor-kind cache) that tests running at
// once would race on.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Backend.Tests
{
    // The messages that the SMTP sink started by stubs/start has printed.
    static class MailSink
    {
        const string Log = "/tmp/backend-stubs/smtp.log";

        // The first message that holds the text, waited for up to ten seconds.
        public static string Find(string text)
        {
            for (int i = 0; i < 50; i++)
            {
                foreach (string message in File.ReadAllText(Log).Split(new[] { "END MESSAGE" }, StringSplitOptions.None))
                    if (message.Contains(text))
                        return message;
                Thread.Sleep(200);
            }
            throw new Exception("the SMTP sink received no message holding " + text);
        }
    }
}
