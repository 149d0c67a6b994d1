// Stands in for the Mp3Lib and Id3Lib libraries, which no registry serves: it reads the tags over TagLibSharp.
using System.Collections.Generic;
using TagLib;

namespace Mp3Lib
{
    public class Mp3File
    {
        public Mp3File(string fileName)
        {
            using (TagLib.File file = TagLib.File.Create(fileName, ReadStyle.None))
            {
                TagModel = new Id3Lib.TagModel(file);
            }
        }

        public Id3Lib.TagModel TagModel { get; private set; }
    }
}

namespace Id3Lib
{
    public class TagModel
    {
        private readonly Dictionary<string, string> frames = new Dictionary<string, string>();

        internal TagModel(TagLib.File file)
        {
            TagLib.Id3v2.Tag id3v2 = (TagLib.Id3v2.Tag)file.GetTag(TagTypes.Id3v2);
            TagLib.Tag id3v1 = file.GetTag(TagTypes.Id3v1);
            if (id3v2 != null)
            {
                // TagLib splits an ID3v2.3 text on "/": join it back as the tag stores it.
                foreach (TagLib.Id3v2.TextInformationFrame frame in id3v2.GetFrames<TagLib.Id3v2.TextInformationFrame>())
                {
                    frames[frame.FrameId.ToString()] = string.Join("/", frame.Text);
                }
            }
            else if (id3v1 != null)
            {
                frames["TPE1"] = id3v1.JoinedPerformers;
                frames["TIT2"] = id3v1.Title;
                frames["TALB"] = id3v1.Album;
                frames["TCON"] = id3v1.JoinedGenres;
            }
        }

        internal string Text(string frameId)
        {
            string text;
            return frames.TryGetValue(frameId, out text) && text != null ? text : "";
        }
    }

    public class TagHandler
    {
        private readonly TagModel model;

        public TagHandler(TagModel model)
        {
            this.model = model;
        }

        public string Artist { get { return model.Text("TPE1"); } }
        public string AlbumArtist { get { return model.Text("TPE2"); } }
        public string Compilation { get { return model.Text("TCMP"); } }
        public string Title { get { return model.Text("TIT2"); } }
        public string Album { get { return model.Text("TALB"); } }
        public string Genre { get { return model.Text("TCON"); } }
    }
}
