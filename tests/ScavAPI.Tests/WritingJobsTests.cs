/*
 * Edits temporary copies of the sample through the shared plug-in as the host's writing jobs do,
 * then reads each file back to check the change. xUnit builds a new instance for each test, so
 * every test gets its own copy, which Dispose deletes. Each write follows a parse of the copy,
 * because UpdateMetadata takes no file name and works on the plug-in's current metadata file.
 */
using System;
using System.IO;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.MMF;
using Xunit;

namespace ScavAPI.Tests
{
	/// <summary>
	/// MMFAnalyzer's writing jobs, through PluginAssembly as MainForm calls it, on copies of the samples.
	/// </summary>
	[Collection("Plugin")]
	public class WritingJobsTests : IDisposable
	{
		private readonly PluginAssembly m_Plugin;
		/// <summary>
		/// A new unique name for every test instance, so tests never share a file.
		/// </summary>
		private readonly string m_File = Path.Combine(Path.GetTempPath(), "mmf-writing-" + Guid.NewGuid() + ".jpg");

		public WritingJobsTests(PluginFixture fixture)
		{
			m_Plugin = fixture.Plugin;
			File.Copy(PluginFixture.Sample, m_File);
		}

		public void Dispose()
		{
			File.Delete(m_File);
		}

		/// <summary>
		/// Parses the whole copy again on each call and returns a clone of the item, or null when
		/// the file lacks it; the parse also makes the copy the plug-in's current file for the next
		/// Update.
		/// </summary>
		private RawSourceElementEx Item(string group, string ns, string term)
		{
			RawSourceElementBase item = m_Plugin.ParseMetadata(m_File, DescriptorPathList.CreateList()).Find(group, ns, term);
			return item == null ? null : (RawSourceElementEx)item.Clone();
		}

		/// <summary>
		/// Wraps the single item in a collection, the form UpdateMetadata takes.
		/// </summary>
		private bool Update(RawSourceElementEx item, EUpdateType updateType)
		{
			RawSourceCollectionEx items = new RawSourceCollectionEx();
			items.Add(item);
			return m_Plugin.UpdateMetadata(items, updateType);
		}

		[Fact]
		public void Edited_string_number_and_date_are_in_the_file()
		{
			RawSourceElementEx caption = Item("Iptc", "Iptc", "Caption");
			caption.Value = "New caption";
			Assert.True(Update(caption, EUpdateType.Modify));
			RawSourceElementEx fnumber = Item("Exif", "Exif", "FNumber");
			fnumber.Value = "4.5";
			Assert.True(Update(fnumber, EUpdateType.Modify));
			RawSourceElementEx date = Item("Exif", "Tiff", "DateTime");
			// The Exif date form with colons is accepted and already shows in ISO form before
			// anything is written.
			date.Value = "2011:06:02 11:22:33";
			Assert.Equal("2011-06-02T11:22:33", date.ToString());
			Assert.True(Update(date, EUpdateType.Modify));

			Assert.Equal("New caption", Item("Iptc", "Iptc", "Caption").ToString());
			Assert.Equal("4.5", Item("Exif", "Exif", "FNumber").ToString());
			Assert.Equal("2011-06-02T11:22:33", Item("Exif", "Tiff", "DateTime").ToString());
			// Checks that the three writes left the ICC profile in place.
			Assert.Equal("sRGB", Item("ICC", "ICCProfile", "ProfileDescription").ToString());
		}

		[Fact]
		public void Added_item_is_in_the_file_and_removed_item_is_gone()
		{
			Assert.Null(Item("Exif", "Tiff", "Artist"));
			DescriptorPathList artist = new DescriptorPathList();
			artist.Add(DescriptorPath.Create("Exif", "Tiff", "Artist"));
			// The path-only parse with IncludingNullable yields an empty Artist template; the Item
			// call above has already made the copy the current file.
			RawSourceElementEx template = (RawSourceElementEx)m_Plugin.ParseMetadata(artist, EReturnedItemsType.IncludingNullable)[0];
			template.Value = "Jane Doe";
			Assert.True(Update(template, EUpdateType.Add));
			Assert.Equal("Jane Doe", Item("Exif", "Tiff", "Artist").ToString());

			// Removing a freshly read copy of the written item deletes it and leaves other Tiff
			// tags such as Make.
			Assert.True(Update(Item("Exif", "Tiff", "Artist"), EUpdateType.Remove));
			Assert.Null(Item("Exif", "Tiff", "Artist"));
			Assert.Equal("SelveVia Labs", Item("Exif", "Tiff", "Make").ToString());
		}

		[Fact]
		public void Scrubbing_Exif_keeps_IPTC_and_the_ICC_profile()
		{
			DescriptorPathList exif = new DescriptorPathList();
			exif.Add(DescriptorPath.Create("Exif", "Tiff", "Make"));
			// Only Make is named, yet GPSLatitude goes too: scrubbing removes the Exif data as a
			// whole, while IPTC and the ICC profile stay.
			Assert.True(m_Plugin.ScrubMetadata(m_File, exif));
			Assert.Null(Item("Exif", "Tiff", "Make"));
			Assert.Null(Item("Exif", "GPS", "GPSLatitude"));
			Assert.Equal("A sample caption", Item("Iptc", "Iptc", "Caption").ToString());
			Assert.Equal("sRGB", Item("ICC", "ICCProfile", "ProfileDescription").ToString());
		}

		[Fact]
		public void A_value_libexiv2_cannot_read_leaves_the_file_unchanged()
		{
			// Overwrites the copy with the second image, whose Orientation is 6.
			File.Copy(Path.Combine(PluginFixture.Folder, "data", "second.jpg"), m_File, true);
			byte[] before = File.ReadAllBytes(m_File);
			RawSourceElementEx orientation = Item("Exif", "Tiff", "Orientation");
			orientation.Value = "upside down";
			// The result isn't asserted; what matters is that text which is no orientation value
			// leaves both the value and every byte of the file unchanged.
			Update(orientation, EUpdateType.Modify);
			Assert.Equal("6", Item("Exif", "Tiff", "Orientation").ToString());
			Assert.Equal(before, File.ReadAllBytes(m_File));
		}
	}
}
