/*
 * Runs the TPL_NET entry point in-process with console output captured, then checks the lines for
 * ten task starts, ten task ends, the completion message after the last end, and KONIEC as the
 * final line.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace TPL_NET.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void J1_WszystkieZadaniaKonczaSiePrzedKoncemProgramu()
        {
            var output = new StringWriter();
            TextWriter stdout = Console.Out;
            // Restored in finally, so an exception from the program still leaves the real console
            // in place.
            Console.SetOut(output);
            try
            {
                Assembly.Load("TPL_NET").EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Console.SetOut(stdout);
            }

            string[] lines = output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(10, lines.Count(l => l.StartsWith("Start zadania nr ")));
            Assert.Equal(10, lines.Count(l => l.StartsWith("Koniec zadania nr ")));
            int lastEnd = Array.FindLastIndex(lines, l => l.StartsWith("Koniec zadania nr "));
            // IndexOf gives -1 when the message is missing, which fails here because lastEnd is at
            // least 0 once ten end lines exist.
            Assert.True(Array.IndexOf(lines, "Zadania zakończone") > lastEnd);
            Assert.Equal("KONIEC", lines.Last());
        }
    }
}
