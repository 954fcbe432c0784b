/*
 * Checks that read_ini finds configurations.ini beneath the current directory at its fixed folder
 * path, and how Get_versions looks values up.
 */
using System.IO;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    public class ReadIniTests
    {
        [Fact]
        public void GetVersionsReadsConfigurationsIniAtTheNamedPath()
        {
            string oldDirectory = Directory.GetCurrentDirectory();
            string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The folder tree mirrors that fixed path inside a fresh temp directory. That
            // directory is made current below and is restored and deleted in finally.
            string folder = Path.Combine(directory, "C:", "Documents and Settings", "mimedex", "Desktop");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "configurations.ini"),
                "[General]\nversion=1.2\nlong=" + new string('x', 300) + "\n[Device]\n Version = 3.4 \n");
            Directory.SetCurrentDirectory(directory);
            try
            {
                var ini = new read_ini();
                // Section and key must match regardless of case, and the spaces around " Version =
                // 3.4 " must be trimmed. A 300-character value must come back cut to 254, and a
                // missing key or section must give an empty string.
                Assert.Equal("1.2", ini.Get_versions("General", "version"));
                Assert.Equal("3.4", ini.Get_versions("device", "VERSION"));
                Assert.Equal(new string('x', 254), ini.Get_versions("General", "long"));
                Assert.Equal("", ini.Get_versions("Device", "missing"));
                Assert.Equal("", ini.Get_versions("Missing", "version"));
            }
            finally
            {
                Directory.SetCurrentDirectory(oldDirectory);
                Directory.Delete(directory, true);
            }
        }
    }
}
