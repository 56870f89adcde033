/*
 * Runs the calravia.tools.exe program under mono in a separate process on a temporary folder. It
 * checks, by exit code and on disk, that the program deletes an empty folder but leaves a folder
 * that still holds a file in place.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace calravia.Tests
{
    public class DirRemoverTests
    {
        static int RunDirRemover(string dir)
        {
            var exe = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "calravia.tools.exe");
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + dir + "\"") { UseShellExecute = false, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                // Standard error is read to its end before WaitForExit, so a child process that
                // writes a lot to it cannot block on a full pipe while this side waits.
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        [Fact]
        public void RemovesAnEmptyFolderAndRefusesOneThatStillHasAFile()
        {
            var empty = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(empty);
            Assert.Equal(0, RunDirRemover(empty));
            Assert.False(Directory.Exists(empty));

            var full = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(full);
            File.WriteAllText(Path.Combine(full, "a.txt"), "x");
            Assert.NotEqual(0, RunDirRemover(full));
            Assert.True(File.Exists(Path.Combine(full, "a.txt")));
            // The refused folder is removed here, so the test leaves nothing behind in the temp
            // folder.
            Directory.Delete(full, true);
        }
    }
}
