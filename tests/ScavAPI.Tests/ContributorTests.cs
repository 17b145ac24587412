/*
 * Calls the image-details contributor directly, without PluginAssembly, to read the sample and to
 * check files the plug-in has written. The write tests here edit a temporary copy through the
 * shared plug-in and then re-read it with Parse, so the bytes on disk are checked, not the
 * plug-in's state. Parse and Value are reused by ReadingJobsTests, and the error test searches the
 * shared fixture log after clearing it.
 */
using System;
using System.Diagnostics;
using System.IO;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.MMF;
using SelveVia.ScavPI.ImageDetails;
using Xunit;

namespace ScavAPI.Tests
{
	/// <summary>
	/// The plug-in's contributor over the native library, as the host calls it.
	/// </summary>
	[Collection("Plugin")]
	public class ContributorTests
	{
		/// <summary>
		/// Shared with every class in the "Plugin" collection; its Log list gathers entries from
		/// all of them.
		/// </summary>
		private readonly PluginFixture m_Fixture;

		public ContributorTests(PluginFixture fixture)
		{
			m_Fixture = fixture;
		}

		/// <summary>
		/// The source is disposed as soon as ParseMetadata returns; a missing or non-image file
		/// yields null, as the error test asserts.
		/// </summary>
		public static RawSourceCollectionEx Parse(string file)
		{
			using (IAbstractSource source = new ImageDetailsSourceFactory().CreateFrom(file))
				return new ImageDetailsMetaDataContributor().ParseMetadata(source, DescriptorPathList.CreateList());
		}

		/// <summary>
		/// Null when the item is absent, otherwise its formatted text, so assertions compare what a
		/// user would see.
		/// </summary>
		public static string Value(RawSourceCollectionEx items, string group, string ns, string term)
		{
			RawSourceElementBase item = items.Find(group, ns, term);
			return item == null ? null : item.ToString();
		}

		[Fact]
		public void Contributor_reads_Exif_IPTC_ICC_and_Photoshop_resources_of_the_sample()
		{
			RawSourceCollectionEx items = Parse(PluginFixture.Sample);

			Assert.Equal("SelveVia Labs", Value(items, "Exif", "Tiff", "Make"));
			Assert.Equal("Test Camera é", Value(items, "Exif", "Tiff", "Model"));
			// GPS rationals come out as degrees, minutes and seconds, a byte-list version as
			// dotted numbers, keywords as a braced list of quoted strings, and the raw Photoshop
			// IPTC resource as bracketed hex bytes.
			Assert.Equal("41° 24' 30\"", Value(items, "Exif", "GPS", "GPSLatitude"));
			Assert.Equal("2.2.0.0", Value(items, "Exif", "GPS", "GPSVersionID"));
			Assert.Equal("A sample comment", Value(items, "Exif", "Exif", "UserComment"));
			Assert.Equal("A sample caption", Value(items, "Iptc", "Iptc", "Caption"));
			Assert.Equal("{ \"alpha\" , \"beta\" }", Value(items, "Iptc", "Iptc", "Keywords"));
			Assert.Equal("sRGB", Value(items, "ICC", "ICCProfile", "ProfileDescription"));
			Assert.Equal("2.48.0.0", Value(items, "ICC", "ICCHeader", "ProfileVersion"));
			Assert.StartsWith("[ 1c0278", Value(items, "Photoshop", "ImageResources", "IPTC-NAA"));
		}

		[Fact]
		public void An_edited_byte_list_is_in_the_file()
		{
			string file = Path.Combine(Path.GetTempPath(), "mmf-bytes-" + Guid.NewGuid() + ".jpg");
			File.Copy(PluginFixture.Sample, file);
			PluginAssembly plugin = m_Fixture.Plugin;
			// Cloned so the edit goes on a separate item; UpdateMetadata takes no file name, and
			// the ParseMetadata call here has just made the copy the plug-in's MetadataFileName.
			RawSourceElementEx version = (RawSourceElementEx)plugin.ParseMetadata(file, DescriptorPathList.CreateList()).Find("Exif", "GPS", "GPSVersionID").Clone();
			version.Value = "2.3.0.0";
			RawSourceCollectionEx items = new RawSourceCollectionEx();
			items.Add(version);
			Assert.True(plugin.UpdateMetadata(items, EUpdateType.Modify));
			Assert.Equal("2.3.0.0", Value(Parse(file), "Exif", "GPS", "GPSVersionID"));
			File.Delete(file);
		}

		[Fact]
		public void Added_GPS_time_stamp_is_in_the_file_and_an_empty_Flash_hides_nothing()
		{
			string file = Path.Combine(Path.GetTempPath(), "mmf-gps-" + Guid.NewGuid() + ".jpg");
			File.Copy(PluginFixture.Sample, file);
			PluginAssembly plugin = m_Fixture.Plugin;
			// The result is unused: the call makes the copy the plug-in's MetadataFileName, which
			// the path-only ParseMetadata and UpdateMetadata below rely on.
			plugin.ParseMetadata(file, DescriptorPathList.CreateList());
			DescriptorPathList path = new DescriptorPathList();
			path.Add(DescriptorPath.Create("Exif", "GPS", "GPSTimeStamp"));
			// With IncludingNullable the path-only call returns a GPSTimeStamp item although the
			// sample lacks it, serving as a template to fill in and Add.
			RawSourceElementEx item = (RawSourceElementEx)plugin.ParseMetadata(path, EReturnedItemsType.IncludingNullable)[0];
			item.Value = "10:20:30";
			RawSourceCollectionEx items = new RawSourceCollectionEx();
			items.Add(item);
			Assert.True(plugin.UpdateMetadata(items, EUpdateType.Add));
			Assert.Equal("10:20:30", Value(Parse(file), "Exif", "GPS", "GPSTimeStamp"));

			path = new DescriptorPathList();
			path.Add(DescriptorPath.Create("Exif", "Exif", "Flash"));
			// The Flash item is added with no value; the caption check shows this write left the
			// IPTC data in place.
			items = plugin.ParseMetadata(path, EReturnedItemsType.IncludingNullable);
			Assert.True(plugin.UpdateMetadata(items, EUpdateType.Add));
			Assert.Equal("A sample caption", Value(Parse(file), "Iptc", "Iptc", "Caption"));
			File.Delete(file);
		}

		[Fact]
		public void Files_that_are_missing_or_no_image_reach_the_log_as_errors()
		{
			string text = Path.GetTempFileName();
			File.WriteAllText(text, "not an image");
			// Cleared because the fixture and its log are shared across the collection, so only
			// this test's entries are searched.
			m_Fixture.Log.Clear();

			Assert.Null(Parse("/nonexistent/missing.jpg"));
			Assert.Contains(m_Fixture.Log, m => m.EventType == TraceEventType.Error && m.Exception is FileNotFoundException);
			Assert.Null(Parse(text));
			// For a file that isn't an image, the logged Exiv2Exception carries the file's path in
			// AdditionalInfo.
			Assert.Contains(m_Fixture.Log, m => m.Exception is Exiv2Exception && ((Exiv2Exception)m.Exception).AdditionalInfo == text);
			File.Delete(text);
		}
	}
}
