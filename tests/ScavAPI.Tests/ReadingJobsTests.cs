/*
 * Reads the sample images through the shared plug-in as the host's reading jobs do: filtering by a
 * metadata group, adding always-shown items from a properties file, reading a second image,
 * extracting the thumbnail and applying the shipped vocabulary. The properties list and the
 * vocabulary are static on PluginAssembly, so whatever these tests add to them stays for the rest
 * of the run.
 */
using System.Drawing;
using System.IO;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.MMF;
using SelveVia.ScavAPI.Properties;
using Xunit;

namespace ScavAPI.Tests
{
	/// <summary>
	/// MMFAnalyzer's reading jobs, through PluginAssembly as MainForm calls it.
	/// </summary>
	[Collection("Plugin")]
	public class ReadingJobsTests
	{
		/// <summary>
		/// An image with other Exif values and no IPTC or ICC data, read to show that values don't
		/// carry over from the sample.
		/// </summary>
		private static readonly string Second = Path.Combine(PluginFixture.Folder, "data", "second.jpg");
		private readonly PluginAssembly m_Plugin;

		public ReadingJobsTests(PluginFixture fixture)
		{
			m_Plugin = fixture.Plugin;
		}

		/// <summary>
		/// Searches the plug-in's category paths for the one with this group; null when the plug-in
		/// offers none.
		/// </summary>
		private DescriptorPath Category(string group)
		{
			DescriptorPathList categories = m_Plugin.PluginInfo.descriptorPaths.GetCategoriesList();
			for (int i = 0; i < categories.Count; i++)
				if ((string)categories[i].MetadataGroup == group)
					return categories[i];
			return null;
		}

		[Fact]
		public void Group_filter_parses_only_the_chosen_group()
		{
			DescriptorPathList iptc = new DescriptorPathList();
			iptc.Add(Category("Iptc"));
			// With only the Iptc category given, the sample yields its three IPTC items and none
			// from Exif.
			RawSourceCollectionEx items = m_Plugin.ParseMetadata(PluginFixture.Sample, iptc);
			Assert.Equal(3, items.Count);
			Assert.NotNull(items.Find("Iptc", "Iptc", "Keywords"));
			Assert.Null(items.Find("Exif", "Tiff", "Make"));
			Assert.NotNull(Category("ICC"));
			Assert.NotNull(Category("Photoshop"));
		}

		[Fact]
		public void Always_shown_properties_bring_an_item_the_file_lacks()
		{
			// The shipped properties file is added to the static list; every item marked
			// IsAlwaysShown contributes its path, and the test relies on the first of them being
			// Headline.
			Assert.True(PluginAssembly.RSEProperties.Add(Path.Combine(PluginFixture.Folder, "MMFAnalyzer.RSEproperties")));
			DescriptorPathList custom = new DescriptorPathList();
			for (int i = 0; i < PluginAssembly.RSEProperties.Count; i++)
				if (PluginAssembly.RSEProperties[i].IsExists("IsAlwaysShown"))
					custom.Add(PluginAssembly.RSEProperties[i].DescriptorPath);
			RawSourceCollectionEx items = m_Plugin.ParseMetadata(PluginFixture.Sample, DescriptorPathList.CreateList());
			// The sample has no Headline, so a plain parse doesn't return it.
			Assert.False(items.IsExists(custom[0]));

			// IncludingNullable makes the parse return an empty item for a requested path the file
			// lacks, and that item prints as an empty string.
			RawSourceCollectionEx shown = m_Plugin.ParseMetadata(PluginFixture.Sample, custom, EReturnedItemsType.IncludingNullable);
			Assert.Equal(1, shown.Count);
			Assert.Equal("Headline", shown[0].Term);
			Assert.Equal("", shown[0].ToString());
			// IsPropertiesExists matches by wildcard path: true for Caption and false for Make,
			// going by the shipped file.
			Assert.True(PluginAssembly.RSEProperties.IsPropertiesExists(DescriptorPath.Create("Iptc", "Iptc", "Caption")));
			Assert.False(PluginAssembly.RSEProperties.IsPropertiesExists(DescriptorPath.Create("Exif", "Tiff", "Make")));
		}

		[Fact]
		public void Second_image_shows_its_own_values_and_no_IPTC()
		{
			RawSourceCollectionEx items = m_Plugin.ParseMetadata(Second, DescriptorPathList.CreateList());
			Assert.Equal("Other Maker", ContributorTests.Value(items, "Exif", "Tiff", "Make"));
			Assert.Equal("1/125", ContributorTests.Value(items, "Exif", "Exif", "ExposureTime"));
			// The second image exercises other formatting: an exposure time kept as a fraction, a
			// non-ASCII user comment, fractional GPS seconds, and a white balance printed as its
			// number.
			Assert.Equal("Grüße", ContributorTests.Value(items, "Exif", "Exif", "UserComment"));
			Assert.Equal("33° 51' 35.4\"", ContributorTests.Value(items, "Exif", "GPS", "GPSLatitude"));
			Assert.Equal("1", ContributorTests.Value(items, "Exif", "Exif", "WhiteBalance"));
			Assert.Null(items.Find("Iptc", "Iptc", "Caption"));
			Assert.Null(items.Find("ICC", "ICCProfile", "ProfileDescription"));
		}

		[Fact]
		public void Thumbnail_item_gives_a_picture()
		{
			RawSourceCollectionEx items = m_Plugin.ParseMetadata(PluginFixture.Sample, DescriptorPathList.CreateList());
			RawValueThumbnail thumbnail = (RawValueThumbnail)((RawSourceElementEx)items.Find("Image", "Basic", "Thumbnail")).Value;
			// The picture is disposed after use; 4 × Height equal to 3 × Width asserts a 4:3
			// landscape thumbnail, e.g. 160 by 120.
			using (Image picture = thumbnail.GetPicture())
				Assert.Equal(4 * picture.Height, 3 * picture.Width);
		}

		[Fact]
		public void Shipped_vocabulary_gives_alternates_to_its_paths()
		{
			// SetupAlternate replaces the item's printed raw value with the vocabulary's text,
			// here North for the sample's latitude reference.
			Assert.True(PluginAssembly.Vocabulary.Add(Path.Combine(PluginFixture.Folder, "MMFAnalyzer.RSEalternates")));
			Assert.True(PluginAssembly.Vocabulary.IsAlternateExists(DescriptorPath.Create("Exif", "GPS", "GPSLatitudeRef")));
			Assert.False(PluginAssembly.Vocabulary.IsAlternateExists(DescriptorPath.Create("Exif", "Tiff", "Make")));
			RawSourceElementEx latitudeRef = (RawSourceElementEx)m_Plugin.ParseMetadata(PluginFixture.Sample, DescriptorPathList.CreateList()).Find("Exif", "GPS", "GPSLatitudeRef");
			PluginAssembly.Vocabulary.SetupAlternate(latitudeRef);
			Assert.Equal("North", latitudeRef.ToString());
		}
	}
}
