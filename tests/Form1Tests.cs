/*
 * Tests Form1 through its named controls: one test checks that the source and destination folders
 * saved in text files beside the executable are loaded into the boxes, and the other builds a
 * temporary tree of small ID3v2.3 MP3 files and clicks the move button. The move test then checks
 * the tree laid out as Genre/Artist - Album/Artist - Title.mp3, the files without a title or genre
 * that stay in place, and that both folders were saved back to the same text files.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace OrganizeMP3AccordingToTags.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// Both tests write these files and delete them in their finally blocks.
        /// </summary>
        private static readonly string SourceFile = Path.Combine(Application.StartupPath, "source.txt");
        private static readonly string DestinationFile = Path.Combine(Application.StartupPath, "destination.txt");

        // An ID3v2.3 tag of Latin-1 text frames, given as id, text, id, text..., and a few bytes.
        private static void WriteMp3(string path, params string[] frames)
        {
            var body = new MemoryStream();
            // Each id is followed by its text, so the arguments come in pairs.
            for (int i = 0; i < frames.Length; i += 2)
            {
                // The leading zero byte is the frame's text encoding marker, here Latin-1.
                byte[] text = Encoding.GetEncoding("ISO-8859-1").GetBytes("\0" + frames[i + 1]);
                // Only four bytes of the id are written, so each id must be four ASCII characters.
                body.Write(Encoding.ASCII.GetBytes(frames[i]), 0, 4);
                // Frame size in four plain big-endian bytes, then two zero flag bytes.
                body.Write(new[] { (byte)(text.Length >> 24), (byte)(text.Length >> 16), (byte)(text.Length >> 8), (byte)text.Length, (byte)0, (byte)0 }, 0, 6);
                body.Write(text, 0, text.Length);
            }
            int size = (int)body.Length;
            // "ID3", version 3.0, no flags, then the tag size split into four 7-bit bytes: a size
            // of 300 gives 0, 0, 2, 44.
            byte[] header = { (byte)'I', (byte)'D', (byte)'3', 3, 0, 0, (byte)((size >> 21) & 127), (byte)((size >> 14) & 127), (byte)((size >> 7) & 127), (byte)(size & 127) };
            File.WriteAllBytes(path, header.Concat(body.ToArray()).Concat(new byte[] { 0xFF, 0xFB, 0x90, 0x00 }).ToArray());
        }

        [Fact]
        public void LoadFillsTheBoxesFromTheSavedFolders()
        {
            File.WriteAllText(SourceFile, "/music/in");
            File.WriteAllText(DestinationFile, "/music/out");
            try
            {
                using (var form = new Form1())
                {
                    // Showing the form raises its Load event, which fills the boxes.
                    form.Show();
                    Assert.Equal("/music/in", form.Controls["tbSource"].Text);
                    Assert.Equal("/music/out", form.Controls["tbDestination"].Text);
                }
            }
            finally
            {
                File.Delete(SourceFile);
                File.Delete(DestinationFile);
            }
        }

        [Fact]
        public void MoveOrganizesTheTreeByTags()
        {
            // A random folder under the temp path, removed recursively in the finally block.
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), source = Path.Combine(root, "src"), destination = Path.Combine(root, "dst");
            string sub = Path.Combine(source, "sub"), longArtist = new string('a', 75), cutArtist = new string('a', 70);
            Directory.CreateDirectory(sub);
            // The numeric genre is given as "(17)" here and as "17" in b.mp3; both are expected
            // under the Rock folder.
            WriteMp3(Path.Combine(source, "a.mp3"), "TPE1", "AC/DC", "TIT2", "Thunder", "TALB", "Razors Edge", "TCON", "(17)");
            WriteMp3(Path.Combine(sub, "b.mp3"), "TPE1", "AC/DC", "TIT2", "Thunder", "TALB", "Razors Edge", "TCON", "17");
            // TCMP marks a compilation: the album folder is expected as "VA - Hits" while the file
            // name keeps the track artist, with ":" and "?" left out.
            WriteMp3(Path.Combine(sub, "c.mp3"), "TPE1", "Various", "TPE2", "X", "TCMP", "1", "TIT2", "Song: One?", "TALB", "Hits", "TCON", "Pop");
            // No title here and no genre in e.mp3, so both are expected to stay in sub.
            WriteMp3(Path.Combine(sub, "d.mp3"), "TPE1", "Band", "TALB", "Album", "TCON", "Pop");
            WriteMp3(Path.Combine(sub, "e.mp3"), "TPE1", "Band", "TIT2", "No Genre", "TALB", "Album");
            WriteMp3(Path.Combine(sub, "f.mp3"), "TPE1", "Band", "TIT2", "Empty", "TALB", "Album", "TCON", "Pop");
            WriteMp3(Path.Combine(sub, "g.mp3"), "TPE1", longArtist, "TIT2", "Long", "TALB", "L", "TCON", "Pop");
            string band = Path.Combine(destination, "Pop", "Band - Album");
            Directory.CreateDirectory(band);
            // An empty file already at f.mp3's target name, expected to be replaced rather than
            // given a numbered name.
            File.WriteAllText(Path.Combine(band, "Band - Empty.mp3"), "");
            try
            {
                using (var form = new Form1())
                {
                    form.Show();
                    form.Controls["tbSource"].Text = source;
                    form.Controls["tbDestination"].Text = destination;
                    ((Button)form.Controls["btnMove"]).PerformClick();

                    Assert.Equal("Finished", form.Controls["lblStatus"].Text);
                }
                // Moving also saves both folders to the settings files.
                Assert.Equal(source, File.ReadAllText(SourceFile));
                Assert.Equal(destination, File.ReadAllText(DestinationFile));
                string rock = Path.Combine(destination, "Rock", "AC-DC - Razors Edge");
                Assert.True(File.Exists(Path.Combine(rock, "AC-DC - Thunder.mp3")));
                // The second Thunder gets "1" appended, and "/" in "AC/DC" becomes "-".
                Assert.True(File.Exists(Path.Combine(rock, "AC-DC - Thunder1.mp3")));
                Assert.True(File.Exists(Path.Combine(destination, "Pop", "VA - Hits", "Various - Song One.mp3")));
                Assert.True(new FileInfo(Path.Combine(band, "Band - Empty.mp3")).Length > 0);
                // The 75-character artist is cut to 70 in both the folder and the file name.
                Assert.True(File.Exists(Path.Combine(destination, "Pop", cutArtist + " - L", cutArtist + " - Long.mp3")));
                Assert.Equal(new[] { "d.mp3", "e.mp3" }, Directory.GetFiles(sub).Select(Path.GetFileName).OrderBy(name => name));
                // Only files directly in source are checked, so the left-over sub folder does not
                // count.
                Assert.Empty(Directory.GetFiles(source));
            }
            finally
            {
                Directory.Delete(root, true);
                File.Delete(SourceFile);
                File.Delete(DestinationFile);
            }
        }
    }
}
