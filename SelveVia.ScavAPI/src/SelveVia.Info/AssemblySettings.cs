using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace SelveVia.Info
{
	public class AssemblySettings
	{
		public const string CompanyName = "Bluefield Labs";
		public const string ProductName = "MetaMind Framework";
		public const string Copyright = "Copyright © 2009-2010 Bluefield Labs";
		public const string Trademark = "FileMind and Bluefield are registered trademarks of Harbor Holdings Inc.";
	}

	[AttributeUsage(AttributeTargets.Assembly)]
	public class PIGuid : Attribute
	{
		private Guid m_guidID = Guid.Empty;

		/// <summary>
		/// ID stays Guid.Empty until a value is given.
		/// </summary>
		public PIGuid() {}
		public PIGuid(Guid id) : this()
		{
			m_guidID = id;
		}
		/// <summary>
		/// Parses the text with the Guid(string) constructor, which throws FormatException on
		/// malformed text and ArgumentNullException on null.
		/// </summary>
		public PIGuid(string sID) : this(new Guid(sID)) {}

		public Guid ID
		{
			get
			{
				return m_guidID;
			}
			set
			{
				m_guidID = value;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Assembly)]
	public class PIVersion : Attribute
	{
		/// <summary>
		/// Starts empty, so an attribute built without arguments reports an empty string rather
		/// than null.
		/// </summary>
		private string m_sVersion = "";

		public PIVersion() {}
		public PIVersion(string sVersion) : this()
		{
			m_sVersion = sVersion;
		}

		public string Version
		{
			get
			{
				return m_sVersion;
			}
			set
			{
				m_sVersion = value;
			}
		}
	}


	[AttributeUsage(AttributeTargets.Assembly)]
	public class PITitle : Attribute
	{
		private string m_sTitle = "";

		public PITitle() {}
		public PITitle(string sTitle) : this()
		{
			m_sTitle = sTitle;
		}

		public string Title
		{
			get
			{
				return m_sTitle;
			}
			set
			{
				m_sTitle = value;
			}
		}
	}
}
