/*
 * Wraps native data items from an external library behind managed objects. Exiv2WrapperBase keeps
 * the native pointer in m_pPtr and moves ANSI strings across the boundary. PtrToString copies and
 * frees a string the library returned, while StringToPtr and FreeStringPtr allocate and release
 * one passed in. PSIRdatum creates or adopts a native item and reads its fields through getters
 * that fall back to a fixed value on a zero handle or an exception. It releases the item in Close,
 * which Dispose calls.
 */
namespace SelveVia.ScavPI.ImageDetails
{
    using System;
    using System.Runtime.InteropServices;
    
	/// <summary>
	/// Owns one native pointer in m_pPtr; subclasses set it and override Close to release it,
	/// because Dispose does nothing but call the virtual Close.
	/// </summary>
	internal class Exiv2WrapperBase : IDisposable
	{
		/// <summary>
		/// Every DllImport in both classes of this file binds to this library name.
		/// </summary>
		protected const string g_csDllName = "ScavPISC.IptcExif.dll";

		/// <summary>
		/// Returns the raw native pointer, which is zero before a subclass sets it and, for
		/// PSIRdatum, after Close.
		/// </summary>
		public IntPtr Handle
		{
			get{ return m_pPtr; }
		}

		#region Constructors and Destructor
		
		protected Exiv2WrapperBase() 
        {
		}

		#endregion
		
		#region External methods
        [DllImport(g_csDllName, CharSet=CharSet.Ansi)]
        protected static extern void Common_FreeString(IntPtr pString);

		[DllImport(g_csDllName, CharSet=CharSet.Ansi)]
		protected static extern void Log_SetCallback([In] IExiv2LogCallback pCallback);

		#endregion
		#region Public Members
		/// <summary>
		/// The base version releases nothing and reports success; PSIRdatum overrides it to free
		/// its native item.
		/// </summary>
		public virtual bool Close()
		{
			return true;
		}
		#endregion

		#region Protected Members
		/// <summary>
		/// Copies iLength ANSI characters from a string the library returned, then frees that
		/// string with Common_FreeString, so each returned pointer must pass through here exactly
		/// once; a zero pointer yields an empty string and frees nothing.
		/// </summary>
		protected string PtrToString(IntPtr ptrString, int iLength)
		{
			string sRetVal = "";
			if(ptrString != IntPtr.Zero)
			{
				sRetVal = Marshal.PtrToStringAnsi(ptrString, iLength);
				Common_FreeString(ptrString);
				ptrString = IntPtr.Zero;
			}
			return sRetVal;
		}		
		
		/// <summary>
		/// Allocates an ANSI copy in COM task memory that the caller must release with
		/// FreeStringPtr; a null string gives a zero pointer.
		/// </summary>
		protected IntPtr StringToPtr(string sString)
		{
			if(sString != null) 
			{
				IntPtr ptrRetVal = Marshal.StringToCoTaskMemAnsi(sString);
				return ptrRetVal; 
			}
			else 
				return IntPtr.Zero;
		}
		
		/// <summary>
		/// Frees memory from StringToPtr and skips a zero pointer.
		/// </summary>
		protected void FreeStringPtr(IntPtr ptrString)
		{
			if( ptrString != IntPtr.Zero)
			{
				Marshal.FreeCoTaskMem( ptrString );
				ptrString = IntPtr.Zero;
			}
		}
		#endregion

		#region static methodes
		/// <summary>
		/// Forwards the callback to the native library and needs no instance or handle.
		/// </summary>
		public static void SetLogCallback(IExiv2LogCallback pCallback) 
		{ 
			Log_SetCallback(pCallback);
		}
		#endregion
				
		#region Members
		/// <summary>
		/// Zero means no native object; every PSIRdatum getter tests it before calling the library.
		/// </summary>
		protected IntPtr m_pPtr = IntPtr.Zero;
		#endregion

		#region	IDispose members
		public void	Dispose()
		{
			Close();
		}
		#endregion
    }

	/// <summary>
	/// Reads Photoshop IRB informational data.
	/// </summary>
	internal class PSIRdatum : Exiv2WrapperBase
	{
		#region Constructors and Destructor
		/// <summary>
		/// Creates the native item from the tag's TagID cast to 16 bits, with 0 as the second
		/// argument.
		/// </summary>
		public PSIRdatum(TagInfo _tag)
		{
			m_pPtr = PSIRdatum_Create( (ushort)_tag.TagID, 0);
		}
		
		/// <summary>
		/// The key goes into a temporary ANSI buffer that is freed as soon as the create call
		/// returns.
		/// </summary>
		public PSIRdatum(string _key)
		{
			IntPtr pKey = StringToPtr(_key);
			m_pPtr = PSIRdatum_Create( pKey );
			FreeStringPtr(pKey);
		}
		
		/// <summary>
		/// Adopts an existing native pointer; Close later passes it to PSIRdatum_Close, so this
		/// wrapper takes over its release.
		/// </summary>
		public PSIRdatum(IntPtr pPSIRdatum)
		{
			m_pPtr = pPSIRdatum;
		}
		#endregion

		#region	External methods
		[DllImport(g_csDllName, EntryPoint="PSIRdatum_CreateByKey", CharSet=CharSet.Ansi)]
		private static extern IntPtr PSIRdatum_Create(IntPtr lpszKey);

		[DllImport(g_csDllName, EntryPoint="PSIRdatum_CreateByTag", CharSet=CharSet.Ansi)]
		private static extern IntPtr PSIRdatum_Create(UInt16 nTag, UInt16 _PSIRid);

		[DllImport(g_csDllName, CharSet=CharSet.Ansi)]
		private static extern void PSIRdatum_Close(IntPtr pPSIRdatum);

		[DllImport(g_csDllName, CharSet=CharSet.Ansi)]
		private static extern void PSIRdatum_Key(IntPtr pPSIRdatum, out IntPtr lpszKey, out int iLength);
    
		[DllImport(g_csDllName, CharSet=CharSet.Ansi)]
		private static extern void PSIRdatum_GroupName(IntPtr pPSIRdatum, out IntPtr lpszGroupName,  out int piLength);

		[DllImport(g_csDllName, CharSet=CharSet.Ansi)]
		private static extern void PSIRdatum_TagName( IntPtr pPSIRdatum, out IntPtr lpszTagName, out int piLength);

		[DllImport(g_csDllName, CharSet=CharSet.Ansi)]
		private static extern void PSIRdatum_TagLabel(IntPtr pPSIRdatum, out IntPtr lpszTagLabel, out int piLength);

		[DllImport(g_csDllName, CharSet=CharSet.Ansi)]
		private static extern UInt16 PSIRdatum_Tag(IntPtr pPSIRdatum);

		[DllImport(g_csDllName, CharSet=CharSet.Ansi)]
		private static extern TypeId PSIRdatum_TypeId(IntPtr pPSIRdatum);

		[DllImport(g_csDllName, CharSet=CharSet.Ansi)]
		private static extern void PSIRdatum_TypeName(IntPtr pPSIRdatum, out IntPtr lpszTypeName, out int piLength);

		[DllImport(g_csDllName, CharSet=CharSet.Ansi)]
		private static extern int PSIRdatum_TypeSize(IntPtr pPSIRdatum);

		[DllImport(g_csDllName, CharSet=CharSet.Ansi)]
		private static extern int PSIRdatum_Count(IntPtr pPSIRdatum);

		[DllImport(g_csDllName, CharSet=CharSet.Ansi)]
		private static extern int PSIRdatum_Size(IntPtr pPSIRdatum);

		[DllImport(g_csDllName, CharSet=CharSet.Ansi)]
		private static extern int PSIRdatum_SizeDataArea(IntPtr pPSIRdatum);

		[DllImport(g_csDllName, CharSet=CharSet.Ansi)]
		private static extern void PSIRdatum_GetStringValue(IntPtr pPSIRdatum, out IntPtr lpszValue, out int piLength);
		
		[DllImport(g_csDllName, CharSet=CharSet.Ansi)]
		private static extern bool PSIRdatum_SetStringValue(IntPtr pPSIRdatum, IntPtr lpszValue, TypeId _type);

		#endregion
		#region	Public Members
		/// <summary>
		/// Like the other string getters, asks the library for a pointer and a length, copies and
		/// frees the text through PtrToString, and returns null on a zero handle or on an
		/// exception, which is logged.
		/// </summary>
		public string Key
		{
			get
			{ 
				try
				{
					if(m_pPtr != IntPtr.Zero)
					{
						IntPtr ptrData = IntPtr.Zero;
						int iLength;
						PSIRdatum_Key(m_pPtr, out ptrData, out iLength);
						return PtrToString(ptrData,iLength);
					}
				}
				catch(Exception exc)
				{
					SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(exc);
				}
				return null;
			}
		}

		public string GroupName
		{
			get
			{ 
				try
				{
					if( m_pPtr != IntPtr.Zero) 
					{
						IntPtr ptrData = IntPtr.Zero;
						int iLength;
						PSIRdatum_GroupName(m_pPtr, out ptrData, out iLength);
						return PtrToString(ptrData,iLength);
					}
				}
				catch(Exception exc)
				{
					SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(exc);
				}
				return null;
			}
		}
		
		public string TagName
		{
			get
			{ 
				try
				{
					if( m_pPtr != IntPtr.Zero) 
					{
						IntPtr ptrData = IntPtr.Zero;
						int iLength;
						PSIRdatum_TagName(m_pPtr, out ptrData, out 	iLength);
						return PtrToString(ptrData,iLength);
					}
				}
				catch(Exception exc)
				{
					SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(exc);
				}
				return null;
			}
		}
		
		public string TagLabel
		{
			get
			{ 
				try
				{
					if(m_pPtr != IntPtr.Zero)
					{
						IntPtr ptrData = IntPtr.Zero;
						int iLength;
						PSIRdatum_TagLabel(m_pPtr, out ptrData, out iLength);
						return PtrToString(ptrData,iLength);
					}
				}
				catch(Exception exc)
				{
					SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(exc);
				}
				return null;
			}
		}

		/// <summary>
		/// Returns 0 when there is no handle or the native call throws; TypeId likewise falls back
		/// to invalidTypeId.
		/// </summary>
		public UInt16 Tag
		{
			get
			{
				try
				{
					if(m_pPtr != IntPtr.Zero) {return PSIRdatum_Tag(m_pPtr);}
				}
				catch(Exception exc)
				{
					SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(exc);
				}
				return 0;
			}
		}

		public TypeId TypeId
		{
			get
			{
				try
				{
					if(m_pPtr != IntPtr.Zero) {return PSIRdatum_TypeId(m_pPtr);}
				}
				catch(Exception exc)
				{
					SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(exc);
				}
				return TypeId.invalidTypeId;
			}
		}
		
		public string TypeName
		{
			get
			{ 
				try
				{
					if(m_pPtr != IntPtr.Zero)
					{
						IntPtr ptrData = IntPtr.Zero;
						int iLength;
						PSIRdatum_TypeName(m_pPtr, out ptrData, out iLength);
						return PtrToString(ptrData,iLength);
					}
				}
				catch(Exception exc)
				{
					SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(exc);
				}
				return null;
			}
		}
		
		/// <summary>
		/// This getter and Count, Size and SizeDataArea return -1 when no value could be read.
		/// </summary>
		public int TypeSize
		{
			get
			{
				try
				{
					if(m_pPtr != IntPtr.Zero) {return PSIRdatum_TypeSize(m_pPtr);}
				}
				catch(Exception exc)
				{
					SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(exc);
				}
				return -1;
			}
		}
		
		public int Count
		{
			get
			{
				try
				{
					if(m_pPtr != IntPtr.Zero) {return PSIRdatum_Count(m_pPtr);}
				}
				catch(Exception exc)
				{
					SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(exc);
				}
				return -1;
			}
		}
		
		public int Size
		{
			get
			{
				try
				{
					if(m_pPtr != IntPtr.Zero) {return PSIRdatum_Size(m_pPtr);}
				}
				catch(Exception exc)
				{
					SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(exc);
				}
				return -1;
			}
		}

		public int SizeDataArea
		{
			get
			{
				try
				{
					if(m_pPtr != IntPtr.Zero) {return PSIRdatum_SizeDataArea(m_pPtr);}
				}
				catch(Exception exc)
				{
					SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(exc);
				}
				return -1;
			}
		}

		/// <summary>
		/// Reads the value as text, then converts it by TypeId; for example the text 300 with
		/// unsignedShort becomes a UInt32 of 300, while text that fails to convert, or any other
		/// type, comes back as the string.
		/// </summary>
		public object Value
		{
			get
			{ 
				string sResult = "";

				try
				{
					if(m_pPtr != IntPtr.Zero)
					{
						IntPtr ptrData = IntPtr.Zero;
						int iLength;

						PSIRdatum_GetStringValue(m_pPtr, out ptrData,out iLength); 

						sResult = PtrToString(ptrData,iLength);

						// TypeId is fetched from the library a second time here; byte and short
						// types map to the next wider .NET integer type, long types to 64-bit
						// ones, date and time to DateTime.
						switch(this.TypeId)
						{
							case TypeId.signedByte: 
								return Convert.ToInt16(sResult);
							
							case TypeId.signedLong:
								return Convert.ToInt64(sResult);
							
							case TypeId.signedShort:
								return Convert.ToInt32(sResult);
							
							case TypeId.unsignedByte:
								return Convert.ToUInt16(sResult);
							
							case TypeId.unsignedLong:
								return Convert.ToUInt64(sResult);
							
							case TypeId.unsignedShort:
								return Convert.ToUInt32(sResult);
							
							case TypeId.date:
							case TypeId.time:
								return Convert.ToDateTime (sResult);

							case TypeId.asciiString:
							case TypeId.unsignedRational:
							case TypeId.undefined:
							default:
								break;
						}
					}
				}
				catch(Exception){}
				
				return sResult;
			}
			// A null value is stored as an empty string and any other value as its ToString text,
			// passed with TypeId.undefined as its type; the temporary buffer is freed after the
			// call.
			set
			{
				try
				{
					if(m_pPtr != IntPtr.Zero)
					{
						IntPtr pValue = IntPtr.Zero;
						string sValue = "";
						if(value != null)
						{
							sValue = value.ToString();
						}
						pValue = StringToPtr(sValue);

						PSIRdatum_SetStringValue(m_pPtr, pValue, TypeId.undefined);
						
						FreeStringPtr(pValue);
					}
				}
				catch(Exception exc)
				{
					SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(exc);
				}
			}
		}

		/// <summary>
		/// Releases the native item once and zeroes m_pPtr, so a later Close or Dispose does
		/// nothing; returns false only when the native call throws, which leaves the pointer set.
		/// </summary>
		public override bool Close()
		{
			try
			{
				if(m_pPtr != IntPtr.Zero)
				{
					PSIRdatum_Close(m_pPtr);
					m_pPtr = IntPtr.Zero;
				}
				return true;
			}
			catch(Exception exc)
			{
				SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(exc);
				return false;
			}
		}
	#endregion

	} // class PSIRdatum

}
