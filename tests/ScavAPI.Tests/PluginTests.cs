/*
 * Loads the image-metadata plug-in once through PluginAssembly.Create, as a host does, and shares
 * it with all test classes of the "Plugin" collection through PluginFixture. The fixture registers
 * itself as the API's logger before loading, so messages from loading onward land in its Log list.
 * PluginTests then checks what the plug-in reports (version, types, descriptor paths, tag tables)
 * and how its formatters and converters turn raw Exif, GPS and ICC values into text and back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Log;
using SelveVia.ScavAPI.MMF;
using SelveVia.ScavAPI.Tags;
using SelveVia.ScavPI.ImageDetails;
using Xunit;

namespace ScavAPI.Tests
{
	/// <summary>
	/// The image-metadata plug-in, initialized once for the tests as a host initializes it,
	/// with a logger that keeps what the API and the plug-in log.
	/// </summary>
	public class PluginFixture : IDisposable, ILogMessageEventEx
	{
		/// <summary>
		/// The test assembly's folder, where the plug-in DLL, the shipped MMFAnalyzer files and the
		/// data folder with the sample images are expected.
		/// </summary>
		public static readonly string Folder = Path.GetDirectoryName(typeof(PluginFixture).Assembly.Location);
		public static readonly string Sample = Path.Combine(Folder, "data", "sample.jpg");

		public readonly PluginAssembly Plugin;
		public readonly List<LogMessage> Log = new List<LogMessage>();

		public PluginFixture()
		{
			// Must come before Create: FMLog writes to PluginsCollection.This.Logger, so anything
			// logged while the plug-in loads would otherwise miss the fixture.
			PluginsCollection.This.Logger = this;
			Plugin = PluginAssembly.Create(Path.Combine(Folder, "ScavPI.ImageDetails.dll"));
		}

		public void Dispose()
		{
			Plugin.Dispose();
			// The logger lives on a static singleton; clearing it stops later code from logging
			// into a disposed fixture.
			PluginsCollection.This.Logger = null;
		}

		/// <summary>
		/// Only ProcessLogMessage records entries; the plain message and exception callbacks do
		/// nothing.
		/// </summary>
		void ILogMessageEvent.LogMessage(string sMessage) { }
		void ILogMessageEvent.LogException(Exception exception) { }
		void ILogMessageEventEx.ProcessLogMessage(LogMessage message) { Log.Add(message); }
	}

	/// <summary>
	/// xUnit creates one PluginFixture for all classes marked [Collection("Plugin")] and disposes
	/// it after the last of them.
	/// </summary>
	[CollectionDefinition("Plugin")]
	public class PluginCollection : ICollectionFixture<PluginFixture> { }

	[Collection("Plugin")]
	public class PluginTests
	{
		private readonly PluginAssembly m_Plugin;
		private readonly PluginInfo m_Info;

		public PluginTests(PluginFixture fixture)
		{
			m_Plugin = fixture.Plugin;
			m_Info = fixture.Plugin.PluginInfo;
		}

		private TagInfo Tag(string group, string ns, string term)
		{
			// The Tags indexer yields null for a path the plug-in has no tag for, as the NoSuchTag
			// assertion shows.
			return (TagInfo)m_Plugin.Tags[DescriptorPath.Create(group, ns, term)];
		}

		[Fact]
		public void Host_loads_the_plugin_and_parses_the_sample_through_it()
		{
			Assert.NotNull(m_Plugin);
			Assert.Equal("00.50.11", m_Plugin.AssemblyVersion.ProductVersion);
			Assert.Contains(typeof(ImageDetailsMetaDataContributor), m_Plugin.Types);

			// Parsing through the host records the file as MetadataFileName.
			RawSourceCollectionEx items = m_Plugin.ParseMetadata(PluginFixture.Sample, DescriptorPathList.CreateList());
			Assert.Equal(PluginFixture.Sample, m_Plugin.MetadataFileName);
			Assert.Equal("SelveVia Labs", items.Find("Exif", "Tiff", "Make").ToString());

			// Create returns null rather than throwing, both for an assembly that holds no plug-in
			// and for a file that is no assembly.
			Assert.Null(PluginAssembly.Create(Path.Combine(PluginFixture.Folder, "SelveVia.ScavAPI.dll")));
			Assert.Null(PluginAssembly.Create(PluginFixture.Sample));
		}

		[Fact]
		public void Plugin_initializes_with_its_info_paths_and_tags()
		{
			Assert.Equal("{68C64F81-56FF-4d62-A991-A0A8080DD3E1}", m_Info.guid);
			Assert.Equal("00.50.11", m_Info.version);
			Assert.Equal(EPluginOptions.FullEdition, m_Info.PluginOptions);
			// Paths are checked by their wildcard string form; GPSTag, though an Exif tag, must
			// not be offered.
			foreach (string path in new string[] { "|*|*|*|*|Image|Basic|Thumbnail|", "|*|*|*|*|Exif|Tiff|Make|",
				"|*|*|*|*|Iptc|Iptc|Keywords|", "|*|*|*|*|ICC|ICCProfile|ProfileDescription|",
				"|*|*|*|*|ICC|ICCHeader|DateTime|", "|*|*|*|*|Photoshop|ImageResources|IPTC-NAA|" })
				Assert.True(m_Info.descriptorPaths.IsExists(path), path);
			Assert.False(m_Info.descriptorPaths.IsExists("|*|*|*|*|Exif|Tiff|GPSTag|"));
			Assert.Equal("Make", Tag("Exif", "Tiff", "Make").Term);
			Assert.True(Tag("Exif", "Exif", "ImageNumber").Properties.IsExists("IFD-Record"));
			Assert.Null(m_Plugin.Tags[DescriptorPath.Create("Exif", "Tiff", "NoSuchTag")]);
		}

		[Fact]
		public void Tag_tables_format_rationals_GPS_coordinates_comments_and_times()
		{
			// Rationals are shown as decimals and written back as fractions: "28/10" shows as 2.8,
			// and 2.8 goes back to 28/10.
			Assert.Equal("2.8", Tag("Exif", "Exif", "FNumber").Formatter.ToString("28/10"));
			Assert.Equal("28/10", Tag("Exif", "Exif", "FNumber").Formatter.FromString("2.8"));
			// Each of the three rationals is divided out: 41/1, 24/1 and 3000/100 give 41 degrees,
			// 24 minutes and 30 seconds.
			Assert.Equal("41° 24' 30\"", Tag("Exif", "GPS", "GPSLatitude").Formatter.ToString("41/1 24/1 3000/100"));
			Assert.Equal("1/125", new ExposureTimeValueFormatter().ToString("1/125"));
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// Run under a culture whose decimal separator is a comma: 6906891/1000000 is about
			// 6.907, and 2 to that power is about 120, hence 1/120 as the Exif shutter speed value
			// defines it. The culture is restored in finally so later tests are unaffected.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try { Assert.Equal("1/120", Tag("Exif", "Exif", "ShutterSpeedValue").Formatter.ToString("6906891/1000000")); }
			finally { Thread.CurrentThread.CurrentCulture = culture; }

			// Extract strips the charset prefix, and Update followed by Extract must round-trip
			// non-ASCII text.
			UserCommentConverter comment = new UserCommentConverter();
			EType type;
			Assert.Equal("A sample comment", comment.Extract("charset=\"Ascii\" A sample comment", out type));
			Assert.Equal("Grüße", comment.Extract(comment.Update("Grüße", out type), out type));
			// 5960/100 is 59.6 seconds, which shows as 59: the seconds are truncated, not rounded
			// up to 60.
			Assert.Equal("10:20:59", Tag("Exif", "GPS", "GPSTimeStamp").Converter.Extract("10/1 20/1 5960/100", out type).ToString());
		}

		/// <summary>
		/// Builds a raw ICC element in the text form the converter takes: decimal byte values
		/// separated by spaces, the four-character type signature first, then four zero bytes, then
		/// the data. For example, Bytes("sig ", ...) begins "115 105 103 32 0 0 0 0 ".
		/// </summary>
		private static string Bytes(string signature, params byte[] data)
		{
			StringBuilder sb = new StringBuilder();
			foreach (byte b in Encoding.ASCII.GetBytes(signature + "\0\0\0\0"))
				sb.Append(b).Append(' ');
			foreach (byte b in data)
				sb.Append(b).Append(' ');
			return sb.ToString();
		}

		[Fact]
		public void ICC_tags_convert_text_signature_mluc_and_XYZ_elements()
		{
			EType type;
			ConverterBase types = Tag("ICC", "ICCProfile", "Copyright").Converter;
			Assert.Equal("No copyright", types.Extract(Bytes("text", Encoding.ASCII.GetBytes("No copyright\0")), out type));
			Assert.Equal("dcam", types.Extract(Bytes("sig ", Encoding.ASCII.GetBytes("dcam")), out type));
			Assert.Equal("P3", types.Extract(Bytes("mluc", 0, 0, 0, 1, 0, 0, 0, 12, (byte)'e', (byte)'n', (byte)'U', (byte)'S',
				0, 0, 0, 4, 0, 0, 0, 28, 0, (byte)'P', 0, (byte)'3'), out type));

			// An XYZ element comes back as a structure with X, Y and Z members, each a double
			// compared to a fixed number of decimal places.
			object xyz = types.Extract(Bytes("XYZ ", 0, 0, 0xF6, 0xD6, 0, 1, 0, 0, 0, 0, 0xD3, 0x2D), out type);
			Assert.Equal(EType.typeStructure, type);
			RawValueStructure values = (RawValueStructure)xyz;
			Assert.Equal(0.9642, (double)values["X"].Value, 5);
			Assert.Equal(1.0, (double)values["Y"].Value, 4);
			Assert.Equal(0.82491, (double)values["Z"].Value, 5);
		}
	}
}
