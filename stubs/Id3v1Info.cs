// Replacement for the ID3v1 tag library: reads and writes the 128-byte ID3v1 (1.1) tag at the end of
// an MP3 file, handing the work on to TagLib#.
using System;

namespace WinCddbM
{
	public class Id3v1Info
	{
		public bool HaveTag;
		public string Title = "", Artist = "", Album = "", Year = "", Comment = "";
		public byte TrackNumber;
		/// <summary>
		/// The ID3v1 genre number; 255 is none.
		/// </summary>
		public byte Genre = 255;

		public void Read(string strFile)
		{
			using(TagLib.File file = TagLib.File.Create(strFile))
			{
				HaveTag = (file.TagTypesOnDisk & TagLib.TagTypes.Id3v1) != 0;
				if(!HaveTag) return;
				TagLib.Tag tag = file.GetTag(TagLib.TagTypes.Id3v1);
				Title = tag.Title ?? "";
				Artist = tag.FirstPerformer ?? "";
				Album = tag.Album ?? "";
				Year = tag.Year == 0 ? "" : tag.Year.ToString();
				Comment = tag.Comment ?? "";
				TrackNumber = (byte)tag.Track;
				Genre = (byte)TagLib.Genres.AudioToIndex(tag.FirstGenre ?? "");
			}
		}

		/// <summary>
		/// Writes the tag; no other tag is added to the file.
		/// </summary>
		public void Write(string strFile)
		{
			using(TagLib.File file = TagLib.File.Create(strFile))
			{
				file.RemoveTags(TagLib.TagTypes.AllTags & ~file.TagTypesOnDisk & ~TagLib.TagTypes.Id3v1);
				TagLib.Tag tag = file.GetTag(TagLib.TagTypes.Id3v1, true);
				tag.Title = Title;
				tag.Performers = new string[] { Artist };
				tag.Album = Album;
				uint uYear;
				tag.Year = uint.TryParse(Year, out uYear) ? uYear : 0;
				tag.Comment = Comment;
				tag.Track = TrackNumber;
				tag.Genres = Genre == 255 ? new string[0] : new string[] { TagLib.Genres.IndexToAudio(Genre) };
				file.Save();
			}
			HaveTag = true;
		}
	}
}
