/*
 * Unit tests of the API's own value types, run without the plug-in: descriptor paths and their
 * wildcard matching, raw values and how they are typed, Exif and ISO date parsing, and the round
 * trip of the alternates and properties XML files. The two file tests write a temporary XML file,
 * load it and delete it before asserting, so the loaded objects must not need the file afterwards.
 */
using System;
using System.IO;
using System.Xml;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Properties;
using SelveVia.ScavAPI.Vocabulary;
using Xunit;

namespace ScavAPI.Tests
{
	public class ApiTests
	{
		[Fact]
		public void DescriptorPath_parses_its_parts_and_matches_wildcards()
		{
			// In this seven-segment path the third segment from the end is taken as the metadata
			// group and the last as the term; ToString gives back exactly the input text.
			DescriptorPath make = new DescriptorPath("|File|StillImage|*.jpg|ImageDetails|Exif|Image|Make|");
			Assert.Equal("Exif", (string)make.MetadataGroup);
			Assert.Equal("Make", (string)make.Term);
			Assert.Equal("|File|StillImage|*.jpg|ImageDetails|Exif|Image|Make|", make.ToString());

			Assert.True(make == DescriptorPath.Create("Exif", "*", "*"));
			Assert.True(make == DescriptorPath.Create("Exif", "Image", "Make"));
			Assert.False(make == DescriptorPath.Create("Exif", "Image", "Model"));
			Assert.False(make == DescriptorPath.Create("Iptc", "*", "*"));
			// A path string that doesn't start with a bar is refused with null, not an exception.
			Assert.Null(DescriptorPath.Create("no leading bar|"));
		}

		[Fact]
		public void RawValue_types_its_value_and_converts_to_the_type_it_was_given()
		{
			// The type follows the CLR type of the constructor argument: an unsigned short counts
			// as numeric, a double as floating, and a null value prints as an empty string.
			Assert.Equal(EType.typeNumeric, new RawValueEx((ushort)7).CurrentType);
			Assert.Equal(EType.typeFloating, new RawValueEx(1.5).CurrentType);
			Assert.Equal("String", new RawValueEx("abc").Type);
			Assert.Equal("", new RawValueEx((object)null).ToString());

			// Given typeNumeric explicitly, the element converts an assigned string, so "200" is
			// stored as the boxed integer 200 and not as text.
			RawSourceElementEx count = new RawSourceElementEx("Exif", "Photo", "ISOSpeedRatings", (object)null, EType.typeNumeric);
			count.Value = "200";
			Assert.Equal(200, count.Value);
			Assert.Equal("ISOSpeedRatings", count.Term);

			RawSourceElementEx date = new RawSourceElementEx("Exif", "Photo", "DateTimeOriginal", (object)null, EType.typeDateTime);
			// A string assigned after a DateTime is still converted by typeDateTime: the Exif-form
			// text becomes a DateTimeEx holding that date and time.
			date.Value = DateTime.MinValue;
			date.Value = "2010:05:01 10:20:30";
			Assert.IsType<DateTimeEx>(date.Value);
			Assert.Equal(new DateTime(2010, 5, 1, 10, 20, 30), ((DateTimeEx)date.Value).DateTime);
		}

		[Fact]
		public void DateTimeEx_parses_the_Exif_IPTC_and_ISO_forms_and_refuses_others()
		{
			// The Exif form, with colons in the date, is given back by ToRawString in ISO form
			// with a T; a date alone or a time with an offset keeps only the parts it had.
			DateTimeEx exif = (DateTimeEx)DateTimeEx.Parse("2010:05:01 10:20:30");
			Assert.Equal("2010-05-01T10:20:30", exif.ToRawString());
			Assert.Equal("2010-05-01", ((DateTimeEx)DateTimeEx.Parse("2010-05-01")).ToRawString());
			Assert.Equal("10:20:30+02:00", new DateTimeEx("10:20:30+02:00").ToRawString());
			// With a format pattern, Parse prints the value in that pattern's shape; the Exif
			// string comes out as YYYY-MM-DDThh:mm:ss, and a Z zone stays Z.
			Assert.Equal("2010-05-01T10:20:30", ((DateTimeEx)DateTimeEx.Parse((object)"2010:05:01 10:20:30", "YYYY-MM-DDThh:mm:ss")).ToString());
			Assert.Equal("10:20:30Z", ((DateTimeEx)DateTimeEx.Parse((object)"10:20:30Z", "hh:mm:ssTZD")).ToString());
			// Unparseable text makes Parse return null, whereas the constructor throws
			// FormatException for an out-of-range time such as hour 25.
			Assert.Null(DateTimeEx.Parse("yesterday"));
			Assert.Throws<FormatException>(() => new DateTimeEx("25:99"));
		}

		[Fact]
		public void Vocabulary_saves_and_loads_its_alternates()
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file,
				"<RSEalternatesList><Items Version=\"1\">" +
				"<RawSourceElement ID=\"|*|*|*|*|Exif|Image|Orientation|\" Type=\"UInt\" Kind=\"Constrained\">" +
				"<Alternate ID=\"1\">Top-left</Alternate><Alternate ID=\"6\">Right-top</Alternate></RawSourceElement>" +
				"</Items></RSEalternatesList>");
			// Loading, saving over the same file and loading again checks the round trip: one
			// RawSourceElement with two Alternate children must come back as a single item.
			Vocabulary saved = new Vocabulary(file);
			Assert.True(saved.Save(file));
			Vocabulary loaded = new Vocabulary(file);
			File.Delete(file);

			Assert.Equal(1, loaded.Count);
			Assert.True(loaded.IsAlternateExists(DescriptorPath.Create("Exif", "Image", "Orientation")));
			Assert.False(loaded.IsAlternateExists(DescriptorPath.Create("Exif", "Image", "Make")));
			// SetupAlternate finds the alternate whose ID equals the raw value, so 6u prints as
			// the text of ID 6 instead of the number.
			RawSourceElementEx orientation = new RawSourceElementEx("Exif", "Image", "Orientation", 6u);
			loaded.SetupAlternate(orientation);
			Assert.Equal(AlternateKind.Constrained, orientation.Alternate.AlternateKind);
			Assert.Equal("Right-top", orientation.ToString());
		}

		[Fact]
		public void RSE_properties_are_exported_as_they_were_read()
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file,
				"<RSEpropertiesList><Items Version=\"1\">" +
				"<RawSourceElement ID=\"|*|*|*|*|Iptc|Iptc|Headline|\"><IsAlwaysShown Type=\"Bool\">True</IsAlwaysShown>" +
				"<Label Type=\"LangAlt\"><Item Culture=\"x-default\">Headline</Item><Item Culture=\"de-DE\">Titel</Item></Label>" +
				"</RawSourceElement></Items></RSEpropertiesList>");
			RSEPropertiesList list = new RSEPropertiesList();
			Assert.True(list.Add(file));
			File.Delete(file);

			XmlDocument xd = new XmlDocument();
			XmlNode properties = xd.AppendChild(xd.CreateElement("Properties"));
			// Save writes the item's properties under the Properties element, and Read with the
			// same false flag reads them back from it; the Bool text becomes true and the LangAlt
			// label keeps both cultures, looked up by culture name.
			Assert.True(list.GetAllProperties(DescriptorPath.Create("Iptc", "Iptc", "Headline"))[0].Save(xd, properties, false));
			RSEItem exported = new RSEItem();
			Assert.True(exported.Read(properties, false));
			Assert.Equal(true, exported["IsAlwaysShown"]);
			LangAlternates label = (LangAlternates)exported["Label"];
			Assert.Equal(2, label.Count);
			Assert.Equal("Titel", label["de-DE"]);
		}
	}
}
