/*
 * Pairs a file path with an alias used as its display text.
 */
using System.IO;
namespace WindowsFormsApplication1
{
    public class FCatEntry
    {
        public string Alias { get; set; }
        public string Path { get; set; }
        public bool Exists()
        {
            // Gives false, not an exception, when Path is null, empty or missing.
            return File.Exists(Path);
        }
        public override string ToString()
        {
            return Alias;
        }
    }
}
