/*
 * Runs the Lesson10 program with console output captured and checks TrackManager's
 * case-insensitive first-letter lookup. Both tests expect specific track names in the configured
 * database.
 */
using System;
using System.IO;
using System.Linq;
using Lesson10;
using Xunit;

namespace Lesson10.Tests
{
    public class Lesson10Tests
    {
        [Fact]
        public void ProgramWritesTheNameOfEachTrackStartingWithE()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // Runs the entry point of the assembly that holds Workflow1, passing an empty
                // argument array.
                typeof(Workflow1).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                // Restoring the writer in finally keeps later tests off the capture buffer even if
                // the program throws.
                Console.SetOut(console);
            }
            Assert.Equal(new[] { "Evil Walks", "Eat The Rich" }, output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void GetTracksByFirstLetterIgnoresCase()
        {
            Assert.Equal(new[] { "Balls to the Wall", "Breaking The Rules" }, new TrackManager().GetTracksByFirstLetter("b").Select(t => t.Name));
        }
    }
}
