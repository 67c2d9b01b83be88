/*
 * Runs the GTAUSTART program's non-public static Main through reflection with one session id, and
 * returns everything it wrote to Console.Out. The tests then check that the printed progress
 * values never decrease and that the right outcome lines appear: success for a nine-digit id, and
 * the error code and text for an id that is refused.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace GTAUSTART.Tests
{
    // Runs the program's Main as `GTAUSTART.exe <id>` does and reads what it prints. Both tests sit
    // in one class because they redirect the process-wide Console.Out.
    public class JoinTests
    {
        private static string RunMain(string sessionId)
        {
            MethodInfo main = Assembly.Load("GTAUSTART").GetType("GTAUSTART.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            // The original writer is restored in finally, so later code writes to the real console
            // even when Main throws.
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // Main's single string[] parameter is passed as one element of the object[]
                // argument list.
                main.Invoke(null, new object[] { new[] { sessionId } });
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        // The progress lines printed while joining: the polled values never go back.
        private static void AssertProgressLines(string output)
        {
            // Multiline anchors each match to one whole line, and \r? allows Windows line ends.
            // Values 0, 40, 100 pass; 0, 50, 30 fail because the sorted order differs from the
            // printed one.
            int[] values = Regex.Matches(output, @"^JoinPhase=Phase\w+ progress\.Value=(\d+)\r?$", RegexOptions.Multiline)
                .Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToArray();
            Assert.True(values.Length >= 2, output);
            Assert.Equal(values.OrderBy(v => v), values);
        }

        [Fact]
        public void JoinOfAnAcceptedSessionPrintsProgressThenSucceeds()
        {
            string output = RunMain("123456789");

            Assert.StartsWith("JoinPhase=PhaseInitializing progress.Value=0", output);
            AssertProgressLines(output);
            // The leading "\n" requires the message to begin its own line.
            Assert.Contains("\nJoin succeeded.", output);
            Assert.DoesNotContain("Join failed", output);
        }

        [Fact]
        public void JoinOfAnUnknownSessionPrintsTheErrorCodeAndText()
        {
            string output = RunMain("12ab");

            Assert.StartsWith("JoinPhase=PhaseInitializing progress.Value=0", output);
            AssertProgressLines(output);
            Assert.Contains("\nJoin failed.", output);
            Assert.Contains("Join failed, error=1", output);
            Assert.Contains(" Error Text=No session with id '12ab' (ids are 9 digits).", output);
            Assert.DoesNotContain("Join succeeded", output);
        }
    }
}
