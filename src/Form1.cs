/*
 * Moves MP3 files from a chosen source folder tree into a destination tree laid out by their tags,
 * as Genre\AlbumArtist - Album\Artist - Title.mp3. The two folder paths come from the text boxes,
 * which the link labels fill through folder dialogs and which Form1_Load restores from source.txt
 * and destination.txt beside the executable. The Move button saves both paths to those files, then
 * hands them to ScanDirectory, which walks the source tree recursively and passes each .mp3 file
 * to ProcessFile. ProcessFile reads the tags, builds the target folders and file name, moves the
 * file and reports progress in lblStatus, pumping UI messages so the label repaints during the
 * long loop.
 */
using System;
using System.Windows.Forms;
using Mp3Lib;
using Id3Lib;
using System.IO;

namespace OrganizeMP3AccordingToTags
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only an OK result copies the chosen path, so cancelling the dialog leaves the typed path
        /// untouched.
        /// </summary>
        private void llSource_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (fbdSource.ShowDialog() == DialogResult.OK)
            {
                tbSource.Text = fbdSource.SelectedPath;
            }
        }

        /// <summary>
        /// Same pattern as the source link: the text box changes only when the dialog returns OK.
        /// </summary>
        private void llDestination_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (fbdDestination.ShowDialog() == DialogResult.OK)
            {
                tbDestination.Text = fbdDestination.SelectedPath;
            }
        }

        /// <summary>
        /// Runs the whole move on the UI thread; responsiveness comes only from the
        /// Application.DoEvents calls inside ProcessFile.
        /// </summary>
        private void btnMove_Click(object sender, EventArgs e)
        {
            try
            {
                // The paths are saved before scanning, so they are kept for the next start even if
                // the scan later fails.
                File.WriteAllText(Application.StartupPath + "\\source.txt", tbSource.Text);
                File.WriteAllText(Application.StartupPath + "\\destination.txt", tbDestination.Text);
                // ScanDirectory and ProcessFile catch their own exceptions, so the error text
                // below is reached mainly when writing source.txt or destination.txt fails.
                ScanDirectory(tbSource.Text, tbDestination.Text);
                // Overwrites the last per-file status line once the recursion returns, however
                // many files were skipped along the way.
                lblStatus.Text = "Finished";
            }
            catch
            {
                lblStatus.Text = "Error - Some File May Have Been Moved";
            }
        }

        /// <summary>
        /// Depth-first walk: the files of a folder are handled before its subfolders, and every
        /// subfolder is sent to the same targetDirectory, so the output layout is flat by genre
        /// whatever the source nesting.
        /// </summary>
        private void ScanDirectory(string directory, string targetDirectory)
        {
            try
            {
                // Only files matching *.mp3 in this one folder are listed; subfolders are reached
                // through the recursion below.
                string[] files = Directory.GetFiles(directory, "*.mp3");
                foreach (string file in files)
                {
                    try
                    {
                        // An exception from one file is ignored so the remaining files in the
                        // folder still get processed.
                        ProcessFile(file, targetDirectory);
                    }
                    catch
                    { }
                }

                // Subfolders are listed only after this folder's files are done, so folders
                // created in the meantime under the source path are also scanned.
                string[] directories = Directory.GetDirectories(directory);
                foreach (string directoryRoot in directories)
                {
                    // Each recursive call has its own try, so a folder that cannot be listed drops
                    // only that subtree while its siblings continue.
                    ScanDirectory(directoryRoot, targetDirectory);
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Reads one file's tags, derives genre, album folder and file name, then moves the file
        /// there. It returns without moving when the title or genre tag is empty; tag-reading
        /// failures are reported in lblStatus rather than thrown.
        /// </summary>
        private void ProcessFile(string file, string targetDirectory)
        {
            try
            {
                // Lets the form process pending messages between files so the window repaints and
                // the status text stays visible.
                Application.DoEvents();
                Mp3File song = new Mp3File(file);
                TagHandler tag = new TagHandler(song.TagModel);

                // Null characters are stripped from tag text because they would otherwise end up
                // inside folder and file names.
                string artist = tag.Artist.Replace("\0", "");
                string albumArtist = tag.AlbumArtist.Replace("\0", "");
                // An empty album artist falls back to the track artist, so tracks with only an
                // artist tag still group by that name.
                if (albumArtist == "") { albumArtist = artist; }
                // Any non-empty compilation value overrides both of the above and files the album
                // under "VA".
                if (tag.Compilation != "") { albumArtist = "VA"; }
                string title = tag.Title.Replace("\0", "");
                // Tracks without a title are left in place, since the file name is built from it.
                if (title == "") { return; }
                string album = tag.Album.Replace("\0", "");
                string genre = tag.Genre;
                // Likewise, an empty genre leaves the file where it is, as the genre is the top
                // folder level.
                if (genre == "") { return; }
                // Parentheses are removed so a numeric genre such as "(17)" becomes "17" and can
                // be parsed below.
                genre = genre.Replace("(", "").Replace(")", "").Replace("\0", "");
                int genreInteger;
                // Numeric genres are turned into names: "(17)" parses to 17 and becomes "Rock".
                // Text such as "Rock" fails int.Parse and the catch keeps it unchanged; a number
                // with no case, such as 200, stays as "200".
                try
                {
                    genreInteger = int.Parse(genre);
                    switch (genreInteger)
                    {
                        case 0: genre = " Blues ".Trim(); break;
                        case 1: genre = " Classic Rock ".Trim(); break;
                        case 2: genre = " Country ".Trim(); break;
                        case 3: genre = " Dance ".Trim(); break;
                        case 4: genre = " Disco ".Trim(); break;
                        case 5: genre = " Funk ".Trim(); break;
                        case 6: genre = " Grunge ".Trim(); break;
                        case 7: genre = " Hip-Hop ".Trim(); break;
                        case 8: genre = " Jazz ".Trim(); break;
                        case 9: genre = " Metal ".Trim(); break;
                        case 10: genre = " New Age ".Trim(); break;
                        case 11: genre = " Oldies ".Trim(); break;
                        case 12: genre = " Other ".Trim(); break;
                        case 13: genre = " Pop ".Trim(); break;
                        case 14: genre = " R&B ".Trim(); break;
                        case 15: genre = " Rap ".Trim(); break;
                        case 16: genre = " Reggae ".Trim(); break;
                        case 17: genre = " Rock ".Trim(); break;
                        case 18: genre = " Techno ".Trim(); break;
                        case 19: genre = " Industrial ".Trim(); break;
                        case 20: genre = " Alternative ".Trim(); break;
                        case 21: genre = " Ska ".Trim(); break;
                        case 22: genre = " Death Metal ".Trim(); break;
                        case 23: genre = " Pranks ".Trim(); break;
                        case 24: genre = " Soundtrack ".Trim(); break;
                        case 25: genre = " Euro-Techno ".Trim(); break;
                        case 26: genre = " Ambient ".Trim(); break;
                        case 27: genre = " Trip-Hop ".Trim(); break;
                        case 28: genre = " Vocal ".Trim(); break;
                        case 29: genre = " Jazz+Funk ".Trim(); break;
                        case 30: genre = " Fusion ".Trim(); break;
                        case 31: genre = " Trance ".Trim(); break;
                        case 32: genre = " Classical ".Trim(); break;
                        case 33: genre = " Instrumental ".Trim(); break;
                        case 34: genre = " Acid ".Trim(); break;
                        case 35: genre = " House ".Trim(); break;
                        case 36: genre = " Game ".Trim(); break;
                        case 37: genre = " Sound Clip ".Trim(); break;
                        case 38: genre = " Gospel ".Trim(); break;
                        case 39: genre = " Noise ".Trim(); break;
                        case 40: genre = " AlternRock ".Trim(); break;
                        case 41: genre = " Bass ".Trim(); break;
                        case 42: genre = " Soul ".Trim(); break;
                        case 43: genre = " Punk ".Trim(); break;
                        case 44: genre = " Space ".Trim(); break;
                        case 45: genre = " Meditative ".Trim(); break;
                        case 46: genre = " Instrumental Pop ".Trim(); break;
                        case 47: genre = " Instrumental Rock ".Trim(); break;
                        case 48: genre = " Ethnic ".Trim(); break;
                        case 49: genre = " Gothic ".Trim(); break;
                        case 50: genre = " Darkwave".Trim(); break;
                        case 51: genre = " Techno-Industrial ".Trim(); break;
                        case 52: genre = " Electronic ".Trim(); break;
                        case 53: genre = " Pop-Folk ".Trim(); break;
                        case 54: genre = " Eurodance ".Trim(); break;
                        case 55: genre = " Dream ".Trim(); break;
                        case 56: genre = " Southern Rock ".Trim(); break;
                        case 57: genre = " Comedy ".Trim(); break;
                        case 58: genre = " Cult ".Trim(); break;
                        case 59: genre = " Gangsta ".Trim(); break;
                        case 60: genre = " Top 40 ".Trim(); break;
                        case 61: genre = " Christian Rap ".Trim(); break;
                        case 62: genre = " Pop/Funk ".Trim(); break;
                        case 63: genre = " Jungle ".Trim(); break;
                        case 64: genre = " Native American ".Trim(); break;
                        case 65: genre = " Cabaret ".Trim(); break;
                        case 66: genre = " New Wave ".Trim(); break;
                        case 67: genre = " Psychadelic ".Trim(); break;
                        case 68: genre = " Rave ".Trim(); break;
                        case 69: genre = " Showtunes ".Trim(); break;
                        case 70: genre = " Trailer ".Trim(); break;
                        case 71: genre = " Lo-Fi ".Trim(); break;
                        case 72: genre = " Tribal ".Trim(); break;
                        case 73: genre = " Acid Punk ".Trim(); break;
                        case 74: genre = " Acid Jazz ".Trim(); break;
                        case 75: genre = " Polka ".Trim(); break;
                        case 76: genre = " Retro ".Trim(); break;
                        case 77: genre = " Musical ".Trim(); break;
                        case 78: genre = " Rock & Roll ".Trim(); break;
                        case 79: genre = " Hard Rock ".Trim(); break;
                        case 80: genre = " Folk ".Trim(); break;
                        case 81: genre = " Folk-Rock ".Trim(); break;
                        case 82: genre = " National Folk ".Trim(); break;
                        case 83: genre = " Swing ".Trim(); break;
                        case 84: genre = " Fast Fusion ".Trim(); break;
                        case 85: genre = " Bebob ".Trim(); break;
                        case 86: genre = " Latin ".Trim(); break;
                        case 87: genre = " Revival ".Trim(); break;
                        case 88: genre = " Celtic ".Trim(); break;
                        case 89: genre = " Bluegrass ".Trim(); break;
                        case 90: genre = " Avantgarde ".Trim(); break;
                        case 91: genre = " Gothic Rock ".Trim(); break;
                        case 92: genre = " Progressive Rock ".Trim(); break;
                        case 93: genre = " Psychedelic Rock ".Trim(); break;
                        case 94: genre = " Symphonic Rock ".Trim(); break;
                        case 95: genre = " Slow Rock ".Trim(); break;
                        case 96: genre = " Big Band ".Trim(); break;
                        case 97: genre = " Chorus ".Trim(); break;
                        case 98: genre = " Easy Listening ".Trim(); break;
                        case 99: genre = " Acoustic ".Trim(); break;
                        case 100: genre = " Humour ".Trim(); break;
                        case 101: genre = " Speech".Trim(); break;
                        case 102: genre = " Chanson ".Trim(); break;
                        case 103: genre = " Opera ".Trim(); break;
                        case 104: genre = " Chamber Music ".Trim(); break;
                        case 105: genre = " Sonata ".Trim(); break;
                        case 106: genre = " Symphony ".Trim(); break;
                        case 107: genre = " Booty Bass ".Trim(); break;
                        case 108: genre = " Primus ".Trim(); break;
                        case 109: genre = " Porn Groove ".Trim(); break;
                        case 110: genre = " Satire ".Trim(); break;
                        case 111: genre = " Slow Jam ".Trim(); break;
                        case 112: genre = " Club ".Trim(); break;
                        case 113: genre = " Tango ".Trim(); break;
                        case 114: genre = " Samba ".Trim(); break;
                        case 115: genre = " Folklore ".Trim(); break;
                        case 116: genre = " Ballad ".Trim(); break;
                        case 117: genre = " Power Ballad ".Trim(); break;
                        case 118: genre = " Rhythmic Soul ".Trim(); break;
                        case 119: genre = " Freestyle ".Trim(); break;
                        case 120: genre = " Duet ".Trim(); break;
                        case 121: genre = " Punk Rock ".Trim(); break;
                        case 122: genre = " Drum Solo ".Trim(); break;
                        case 123: genre = " Acapella ".Trim(); break;
                        case 124: genre = " Euro-House ".Trim(); break;
                        case 125: genre = " Dance Hall ".Trim(); break;
                        case 126: genre = " Goa ".Trim(); break;
                        case 127: genre = " Drum & Bass ".Trim(); break;
                        case 128: genre = " Club-House ".Trim(); break;
                        case 129: genre = " Hardcore ".Trim(); break;
                        case 130: genre = " Terror ".Trim(); break;
                        case 131: genre = " Indie ".Trim(); break;
                        case 132: genre = " BritPop ".Trim(); break;
                        case 133: genre = " Negerpunk ".Trim(); break;
                        case 134: genre = " Polsk Punk ".Trim(); break;
                        case 135: genre = " Beat ".Trim(); break;
                        case 136: genre = " Christian Gangsta ".Trim(); break;
                        case 137: genre = " Heavy Metal ".Trim(); break;
                        case 138: genre = " Black Metal ".Trim(); break;
                        case 139: genre = " Crossover ".Trim(); break;
                        case 140: genre = " Contemporary C ".Trim(); break;
                        case 141: genre = " Christian Rock ".Trim(); break;
                        case 142: genre = " Merengue ".Trim(); break;
                        case 143: genre = " Salsa ".Trim(); break;
                        case 144: genre = " Thrash Metal ".Trim(); break;
                        case 145: genre = " Anime ".Trim(); break;
                        case 146: genre = " JPop ".Trim(); break;
                        case 147: genre = " SynthPop ".Trim(); break;
                        case 255: genre = " None ".Trim(); break;
                    }
                }
                catch
                { }
                // Trims surrounding spaces from every genre, including text genres that skipped
                // the switch.
                genre = genre.Replace("\0", "").Trim();
                // Only the two artist names are cut to 70 characters to keep paths shorter; album
                // and title keep their full length.
                if (albumArtist.Length > 70) { albumArtist = albumArtist.Substring(0, 70); }
                if (artist.Length > 70) { artist = artist.Substring(0, 70); }
                // Creates the genre folder directly under the destination; the album folder
                // created below sits inside it.
                if (!Directory.Exists(targetDirectory + "/" + genre))
                {
                    Directory.CreateDirectory(targetDirectory + "/" + genre);
                }
                // Slashes become hyphens and \ : " ? * are dropped from album artist and album.
                // For example album artist "AC/DC" and album "Live?" under genre "Rock" give
                // destination\Rock\AC-DC - Live.
                string albumDirectory = targetDirectory +
                    "\\" +
                    genre +
                    "\\" +
                    albumArtist.Replace("/", "-").Replace("\\", "").Replace(":", "").Replace("\"", "").Replace("?", "").Replace("*", "") +
                    " - " +
                    album.Replace("/", "-").Replace("\\", "").Replace(":", "").Replace("\"", "").Replace("?", "").Replace("*", "");
                // Several tracks of one album share this folder, so it is created only the first
                // time.
                if (!Directory.Exists(albumDirectory))
                {
                    Directory.CreateDirectory(albumDirectory);
                }


                // The file name uses the track artist, not the album artist, with the same
                // character replacements, e.g. "AC-DC - Thunderstruck.mp3".
                string newFile = albumDirectory +
                    "\\" +
                    artist.Replace("/", "-").Replace("\\", "").Replace(":", "").Replace("\"", "").Replace("?", "").Replace("*", "") +
                    " - " +
                    title.Replace("/", "-").Replace("\\", "").Replace(":", "").Replace("\"", "").Replace("?", "").Replace("*", "") +
                    ".mp3";

                // Move failures are swallowed here so the status line below is still written for
                // this file.
                try
                {
                    // A free target name takes the file directly.
                    if (!File.Exists(newFile))
                    {
                        File.Move(file, newFile);
                    }
                    else if (new FileInfo(newFile).Length == 0)
                    {
                        // An existing zero-length file at the target is deleted and replaced by
                        // the incoming file.
                        File.Delete(newFile);
                        File.Move(file, newFile);
                    }
                    else
                    {
                        // Otherwise digits 1 to 8 are appended right after the title, giving
                        // "Artist - Title1.mp3" up to "Artist - Title8.mp3". The first free name
                        // wins; if all eight exist, no move happens and the file stays in the
                        // source folder.
                        for (int k = 1; k < 9; k++)
                        {
                            newFile = albumDirectory +
                            "\\" +
                            artist.Replace("/", "-").Replace("\\", "").Replace(":", "").Replace("\"", "").Replace("?", "").Replace("*", "") +
                            " - " +
                            title.Replace("/", "-").Replace("\\", "").Replace(":", "").Replace("\"", "").Replace("?", "").Replace("*", "") +
                            k.ToString() +
                            ".mp3";
                            if (!File.Exists(newFile))
                            {
                                File.Move(file, newFile);
                                // Stops at the first successful move so later suffixes are not
                                // tried with a file that has already gone.
                                break;
                            }
                        }
                    }
                }
                catch
                { }
                // Shows the source path and the last target path built, whether or not a move
                // actually happened.
                lblStatus.Text = string.Format("{0} =>{1}", file, newFile);
                // Pumps messages again so the new status text is painted before the next file
                // starts.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                // Failures from reading the tags or creating folders show the exception message
                // beside the file path instead of reaching ScanDirectory.
                lblStatus.Text = string.Format("{0} =>{1}", file, ex.Message);
            }
        }

        /// <summary>
        /// Restores the folder paths saved by the last Move click; each file is read only if it
        /// exists, so a first run starts with empty boxes.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            if (File.Exists(Application.StartupPath + "\\source.txt"))
            {
                tbSource.Text = File.ReadAllText(Application.StartupPath + "\\source.txt");
            }
            if (File.Exists(Application.StartupPath + "\\destination.txt"))
            {
                tbDestination.Text = File.ReadAllText(Application.StartupPath + "\\destination.txt");
            }
        }
    }
}
