/*
 * Builds a fixed table of IPTC tag descriptions once and answers lookups against it. A private
 * static instance runs the protected constructor, which appends one IptcTagInfo per supported tag,
 * first for the Envelope record and then for the Application record. Most entries also get a Key
 * and a RawType in their Properties, and date and time tags also get a DateTimeFormat. GetList
 * hands out that table, and the GetTagInfo overloads scan it in insertion order, either by record
 * plus numeric tag ID or by descriptor path, returning the first hit or null. Nothing in this
 * class changes the table after construction.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;

namespace SelveVia.ScavPI.ImageDetails
{
	/// <summary>
	/// List of IPTC tag information supported.
	/// </summary>
	internal class IptcTags
	{
		/// <summary>
		/// The one shared instance. Its field initializer runs the protected constructor once,
		/// before any static member here first reads m_Tags, and the runtime runs that type
		/// initialization only once even under concurrent first access. Every static method reads
		/// the table through this field, because the constructor is protected and no other instance
		/// is made here.
		/// </summary>
		private static IptcTags m_Tags = new IptcTags();
		/// <summary>
		/// Holds the IptcTagInfo objects in the order the constructor adds them: all Envelope
		/// entries first, then all Application entries, each group in ascending tag ID. Both
		/// lookups return the first match in this order, so an entry's position decides which one
		/// wins if two ever match the same query. Because this is an untyped ArrayList, each
		/// element is cast back to IptcTagInfo on read, and any other kind of object in it would
		/// make a lookup throw InvalidCastException when the scan reaches it.
		/// </summary>
		private ArrayList m_List = new ArrayList();
		
		/// <summary>
		/// IPTC tags supported.
		/// </summary>
		/// <remarks>
		/// Tag Ids, RecordId's, descriptor paths, display names, group and namespaces, term labels and types
		/// are from IPTC-NAA IIM Rev. 4-2004-12-20A.
		/// RecordId does not add all records currently known. Only has the ones
		/// that exist within an image.
		/// </remarks>
		protected IptcTags()
		{
			// One local variable is reused for every entry. Each block assigns a new IptcTagInfo,
			// fills its Properties, sets NullValue where needed, and adds it to m_List before the
			// next assignment. A property step moved below the following new would attach to the
			// wrong tag.
			IptcTagInfo objIptcTagInfo = null;
			// Shared by reference: every array-valued entry below gets this same object as its
			// NullValue, so all of them point to one instance rather than each holding its own.
			object objNullValue = "";
			
			// IIM Envelope Record
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ModelVersion", 0x00, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Envelope);
			// Envelope keys follow the pattern "Iptc.Envelope." plus the term, and the Application
			// keys further down use "Iptc.Application2." plus the term instead.
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Envelope.ModelVersion" );
			// RawType is stored as a property alongside the EType constructor argument. Throughout
			// the table, every typeNumeric entry pairs with TypeId.unsignedShort and every
			// typeBinary entry pairs with TypeId.undefined.
			objIptcTagInfo.Properties.Add( "RawType", TypeId.unsignedShort );
			m_List.Add( objIptcTagInfo );
			
			// First array-valued tag. In this table, the entries built with EType.typeArray are
			// exactly the ones that also have NullValue set; that pairing holds for every entry
			// through the end of the constructor.
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "Destination", 0x05, false, SelveVia.ScavAPI.Data.EType.typeArray, IptcRecord.Envelope);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Envelope.Destination" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			objIptcTagInfo.NullValue = objNullValue;
			m_List.Add( objIptcTagInfo );

			// Tag IDs are written in hex and are unique only within one record. For example, 0x14
			// here is FileFormat in the Envelope record, but SuppCategory in the Application
			// record. This is why the numeric lookup needs the record as well as the ID.
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "FileFormat", 0x14, false, SelveVia.ScavAPI.Data.EType.typeNumeric, IptcRecord.Envelope);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Envelope.FileFormat" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.unsignedShort );
			m_List.Add( objIptcTagInfo );

			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "FileVersion", 0x16, false, SelveVia.ScavAPI.Data.EType.typeNumeric, IptcRecord.Envelope);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Envelope.FileVersion" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.unsignedShort );
			m_List.Add( objIptcTagInfo );

			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ServiceId", 0x1e, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Envelope);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Envelope.ServiceId" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );

			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "EnvelopeNumber", 0x28, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Envelope);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Envelope.EnvelopeNumber" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ProductId", 0x32, false, SelveVia.ScavAPI.Data.EType.typeArray, IptcRecord.Envelope);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Envelope.ProductId" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			objIptcTagInfo.NullValue = objNullValue;
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "EnvelopePriority", 0x3c, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Envelope);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Envelope.EnvelopePriority" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			// Date tags pair RawType TypeId.date with a DateTimeFormat of "YYYY-MM-DD", and time
			// tags pair TypeId.time with "hh:mm:ssTZD". Every date and time entry in both records
			// carries one of these two pairs.
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "DateSent", 0x46, false, SelveVia.ScavAPI.Data.EType.typeDateTime, IptcRecord.Envelope);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Envelope.DateSent" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.date );
			objIptcTagInfo.Properties.Add( "DateTimeFormat", "YYYY-MM-DD" );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "TimeSent", 0x50, false, SelveVia.ScavAPI.Data.EType.typeDateTime, IptcRecord.Envelope);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Envelope.TimeSent" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.time );
			objIptcTagInfo.Properties.Add( "DateTimeFormat", "hh:mm:ssTZD" );
			m_List.Add( objIptcTagInfo );
			
			// Held as binary, with EType.typeBinary and TypeId.undefined, like RasterizedCaption
			// and Preview further down.
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "CharacterSet", 0x5a, false, SelveVia.ScavAPI.Data.EType.typeBinary, IptcRecord.Envelope);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Envelope.CharacterSet" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.undefined );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "UNO", 0x64, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Envelope);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Envelope.UNO" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			// The IDs 0x78 and 0x7a recur in the Application record as Caption and Writer, another
			// case where the same number names a different tag depending on the record.
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ARMId", 0x78, false, SelveVia.ScavAPI.Data.EType.typeNumeric, IptcRecord.Envelope);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Envelope.ARMId" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.unsignedShort );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ARMVersion", 0x7a, false, SelveVia.ScavAPI.Data.EType.typeNumeric, IptcRecord.Envelope);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Envelope.ARMVersion" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.unsignedShort );
			m_List.Add( objIptcTagInfo );

			// IIM Application Record
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "RecordVersion", 0x00, false, SelveVia.ScavAPI.Data.EType.typeNumeric, IptcRecord.Application);
			// The Application entries start here. This record restarts its numbering at 0x00, so
			// RecordVersion shares ID 0x00 with the Envelope ModelVersion above.
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.RecordVersion" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.unsignedShort );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ObjectType", 0x03, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.ObjectType" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ObjectAttribute", 0x04, false, SelveVia.ScavAPI.Data.EType.typeArray, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.ObjectAttribute" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			objIptcTagInfo.NullValue = objNullValue;
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ObjectName", 0x05, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.ObjectName" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "EditStatus", 0x07, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.EditStatus" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "EditorialUpdate", 0x08, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.EditorialUpdate" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "Urgency", 0x0a, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.Urgency" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "SubjectReference", 0x0c, false, SelveVia.ScavAPI.Data.EType.typeArray, IptcRecord.Application);
			// This entry's Key ends in "Subject", not in the term name "SubjectReference" given to
			// the constructor. For this tag, the Key and the term cannot be derived from each
			// other.
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.Subject" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			objIptcTagInfo.NullValue = objNullValue;
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "Category", 0x0f, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.Category" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "SuppCategory", 0x14, false, SelveVia.ScavAPI.Data.EType.typeArray, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.SuppCategory" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			objIptcTagInfo.NullValue = objNullValue;
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "FixtureId", 0x16, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.FixtureId" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "Keywords", 0x19, false, SelveVia.ScavAPI.Data.EType.typeArray, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.Keywords" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			objIptcTagInfo.NullValue = objNullValue;
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "LocationCode", 0x1a, false, SelveVia.ScavAPI.Data.EType.typeArray, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.LocationCode" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			objIptcTagInfo.NullValue = objNullValue;
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "LocationName", 0x1b, false, SelveVia.ScavAPI.Data.EType.typeArray, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.LocationName" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			objIptcTagInfo.NullValue = objNullValue;
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ReleaseDate", 0x1e, false, SelveVia.ScavAPI.Data.EType.typeDateTime, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.ReleaseDate" );
			objIptcTagInfo.Properties.Add( "DateTimeFormat", "YYYY-MM-DD" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.date );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ReleaseTime", 0x23, false, SelveVia.ScavAPI.Data.EType.typeDateTime, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.ReleaseTime" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.time );
			objIptcTagInfo.Properties.Add( "DateTimeFormat", "hh:mm:ssTZD" );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ExpirationDate", 0x25, false, SelveVia.ScavAPI.Data.EType.typeDateTime, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.ExpirationDate" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.date );
			objIptcTagInfo.Properties.Add( "DateTimeFormat", "YYYY-MM-DD" );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ExpirationTime", 0x26, false, SelveVia.ScavAPI.Data.EType.typeDateTime, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.ExpirationTime" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.time );
			objIptcTagInfo.Properties.Add( "DateTimeFormat", "hh:mm:ssTZD" );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "SpecialInstructions", 0x28, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.SpecialInstructions" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ActionAdvised", 0x2a, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.ActionAdvised" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ReferenceService", 0x2d, false, SelveVia.ScavAPI.Data.EType.typeArray, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.ReferenceService" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			objIptcTagInfo.NullValue = objNullValue;
			m_List.Add( objIptcTagInfo );
			
			// ReferenceDate is both array-valued and date-typed, which makes it the only entry
			// that carries both a NullValue and a DateTimeFormat.
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ReferenceDate", 0x2f, false, SelveVia.ScavAPI.Data.EType.typeArray, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.ReferenceDate" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.date );
			objIptcTagInfo.Properties.Add( "DateTimeFormat", "YYYY-MM-DD" );
			objIptcTagInfo.NullValue = objNullValue;
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ReferenceNumber", 0x32, false, SelveVia.ScavAPI.Data.EType.typeArray, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.ReferenceNumber" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			objIptcTagInfo.NullValue = objNullValue;
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "DateCreated", 0x37, false, SelveVia.ScavAPI.Data.EType.typeDateTime, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.DateCreated" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.date );
			objIptcTagInfo.Properties.Add( "DateTimeFormat", "YYYY-MM-DD" );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "TimeCreated", 0x3c, false, SelveVia.ScavAPI.Data.EType.typeDateTime, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.TimeCreated" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.time );
			objIptcTagInfo.Properties.Add( "DateTimeFormat", "hh:mm:ssTZD" );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "DigitizationDate", 0x3e, false, SelveVia.ScavAPI.Data.EType.typeDateTime, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.DigitizationDate" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.date );
			objIptcTagInfo.Properties.Add( "DateTimeFormat", "YYYY-MM-DD" );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "DigitizationTime", 0x3f, false, SelveVia.ScavAPI.Data.EType.typeDateTime, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.DigitizationTime" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.time );
			objIptcTagInfo.Properties.Add( "DateTimeFormat", "hh:mm:ssTZD" );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "Program", 0x41, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.Program" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ProgramVersion", 0x46, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.ProgramVersion" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ObjectCycle", 0x4b, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.ObjectCycle" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "Byline", 0x50, false, SelveVia.ScavAPI.Data.EType.typeArray, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.Byline" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			objIptcTagInfo.NullValue = objNullValue;
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "BylineTitle", 0x55, false, SelveVia.ScavAPI.Data.EType.typeArray, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.BylineTitle" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			objIptcTagInfo.NullValue = objNullValue;
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "City", 0x5a, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.City" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "SubLocation", 0x5c, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.SubLocation" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ProvinceState", 0x5f, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.ProvinceState" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "CountryCode", 0x64, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.CountryCode" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "CountryName", 0x65, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.CountryName" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "TransmissionReference", 0x67, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.TransmissionReference" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "Headline", 0x69, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.Headline" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "Credit", 0x6e, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.Credit" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "Source", 0x73, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.Source" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "Copyright", 0x74, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.Copyright" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "Contact", 0x76, false, SelveVia.ScavAPI.Data.EType.typeArray, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.Contact" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			objIptcTagInfo.NullValue = objNullValue;
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "Caption", 0x78, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.Caption" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "LocalCaption", 0x79, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.LocalCaption" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "Writer", 0x7a, false, SelveVia.ScavAPI.Data.EType.typeArray, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.Writer" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			objIptcTagInfo.NullValue = objNullValue;
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "RasterizedCaption", 0x7d, false, SelveVia.ScavAPI.Data.EType.typeBinary, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.RasterizedCaption" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.undefined );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ImageType", 0x82, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.ImageType" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "ImageOrientation", 0x83, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.ImageOrientation" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "Language", 0x87, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.Language" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "AudioType", 0x96, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.AudioType" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "AudioRate", 0x97, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.AudioRate" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "AudioResolution", 0x98, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.AudioResolution" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "AudioDuration", 0x99, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.AudioDuration" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "AudioOutcue", 0x9a, false, SelveVia.ScavAPI.Data.EType.typeString, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.AudioOutcue" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId._string );
			m_List.Add( objIptcTagInfo );
			
			// These five tags use the shorter constructor, which takes no EType argument. Nothing
			// here adds Key, RawType or DateTimeFormat to their Properties or sets their
			// NullValue, so they carry none of those values from this table. They still have a
			// record and a tag ID, so the numeric lookup can return them.
			m_List.Add( new IptcTagInfo("Iptc", "Iptc", "JobID", 0xb8, IptcRecord.Application) );
			m_List.Add( new IptcTagInfo("Iptc", "Iptc", "MasterDocumentID", 0xb9, IptcRecord.Application) );
			m_List.Add( new IptcTagInfo("Iptc", "Iptc", "ShortDocumentID", 0xba, IptcRecord.Application) );
			m_List.Add( new IptcTagInfo("Iptc", "Iptc", "UniqueDocumentID", 0xbb, IptcRecord.Application) );
			m_List.Add( new IptcTagInfo("Iptc", "Iptc", "OwnerID", 0xbc, IptcRecord.Application) );
			
			// PreviewFormat, PreviewVersion and Preview (0xc8 to 0xca) go back to the full
			// constructor, with both Key and RawType set.
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "PreviewFormat", 0xc8, false, SelveVia.ScavAPI.Data.EType.typeNumeric, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.PreviewFormat" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.unsignedShort );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "PreviewVersion", 0xc9, false, SelveVia.ScavAPI.Data.EType.typeNumeric, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.PreviewVersion" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.unsignedShort );
			m_List.Add( objIptcTagInfo );
			
			objIptcTagInfo = new IptcTagInfo("Iptc", "Iptc", "Preview", 0xca, false, SelveVia.ScavAPI.Data.EType.typeBinary, IptcRecord.Application);
			objIptcTagInfo.Properties.Add( "Key", "Iptc.Application2.Preview" );
			objIptcTagInfo.Properties.Add( "RawType", TypeId.undefined );
			m_List.Add( objIptcTagInfo );
			
			// Like 0xb8 to 0xbc, these six tags come from the short constructor and get no Key,
			// RawType or NullValue here. They remain reachable through either GetTagInfo overload
			// like every other entry.
			m_List.Add( new IptcTagInfo("Iptc", "Iptc", "Prefs", 0xdd, IptcRecord.Application) );
			m_List.Add( new IptcTagInfo("Iptc", "Iptc", "ClassifyState", 0xe1, IptcRecord.Application) );
			m_List.Add( new IptcTagInfo("Iptc", "Iptc", "SimilarityIndex", 0xe4, IptcRecord.Application) );
			m_List.Add( new IptcTagInfo("Iptc", "Iptc", "DocumentNotes", 0xe6, IptcRecord.Application) );
			m_List.Add( new IptcTagInfo("Iptc", "Iptc", "DocumentHistory", 0xe7, IptcRecord.Application) );
			m_List.Add( new IptcTagInfo("Iptc", "Iptc", "ExifCameraInfo", 0xe8, IptcRecord.Application) );
		}
		
		/// <summary>
		/// Returns the list object held by the singleton itself, not a copy. Adding, removing or
		/// reordering through it changes what every later GetTagInfo call sees. Anything added must
		/// be an IptcTagInfo, or the casts in the lookups will fail.
		/// </summary>
		public static ArrayList GetList()
		{
			return m_Tags.m_List;
		}
		
		/// <summary>
		/// Finds the entry for a numeric tag ID within one record by scanning from the start of the
		/// list, and both the record and the ID must match. For example, tag 0x05 with
		/// IptcRecord.Envelope returns Destination, and the same 0x05 with IptcRecord.Application
		/// returns ObjectName. Any record other than these two returns null, since only Envelope
		/// and Application appear in the table. An ID missing from its record, such as 0xb0 in
		/// Application, costs a full pass over the list and also yields null.
		/// </summary>
		public static IptcTagInfo GetTagInfo( int iTagID, IptcRecord iptcRecord )
		{
			for( int i = 0; i < m_Tags.m_List.Count; i++ )
			{
				IptcTagInfo objIptcTagInfo = (IptcTagInfo)m_Tags.m_List[ i ];
				
				// Matching on the ID alone would return the Envelope entry for a shared number
				// such as 0x28 (EnvelopeNumber rather than SpecialInstructions), because Envelope
				// entries come first in the list.
				if( objIptcTagInfo.IptcRecord == iptcRecord && objIptcTagInfo.TagID == iTagID )
					return objIptcTagInfo;
			}
			
			// An unknown tag gives null rather than an exception, so callers have to check the
			// result before using it.
			return null;
		}
		
		/// <summary>
		/// Turns the group, namespace and term into a DescriptorPath with DescriptorPath.Create and
		/// passes it to the descriptor lookup, so both overloads share one matching rule. Every
		/// entry here was built with "Iptc" as its first two constructor arguments, and the term
		/// names in the table are all distinct from one another.
		/// </summary>
		public static IptcTagInfo GetTagInfo( string sMetadataGroup, string sMetadataNamespace, string sTerm )
		{
			return GetTagInfo( SelveVia.ScavAPI.Common.DescriptorPath.Create( sMetadataGroup, sMetadataNamespace, sTerm ) );
		}

		/// <summary>
		/// Finds the entry whose DescriptorPath matches the given one, scanning in list order and
		/// returning the first match. Like the numeric overload, it visits every entry before
		/// giving up on a miss.
		/// </summary>
		public static IptcTagInfo GetTagInfo( SelveVia.ScavAPI.Common.DescriptorPath _descriptor )
		{
			for( int i = 0; i < m_Tags.m_List.Count; i++ )
			{
				IptcTagInfo objIptcTagInfo = (IptcTagInfo)m_Tags.m_List[ i ];
				
				// This comparison uses the == operator as DescriptorPath defines it. A path equal
				// in content but held in a different object matches only if that type defines ==
				// by value rather than by reference.
				if( objIptcTagInfo.DescriptorPath == _descriptor )
					return objIptcTagInfo;
			}
			
			// As with the numeric overload, a miss returns null rather than throwing.
			return null;
		}
	}
}
