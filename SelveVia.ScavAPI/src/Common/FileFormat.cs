namespace SelveVia.ScavAPI.Common
{
	using System;
	using SelveVia.ScavAPI.Log;
	using SelveVia.ScavAPI.Collections;

	/// <summary>
	/// Summary description for FileFormat.
	/// </summary>
	public class FileFormat : SonicCollectionBase
	{
		/// <summary>
		/// Create an empty FileFormat object
		/// </summary>
		public FileFormat() {}

		public FileFormat(string[] asExtensions) : this()
		{
			Add(asExtensions);
		}
		public FileFormat(string sFormatString) : this()
		{
			FromString(sFormatString);
		}

		/// <summary>
		/// Reference to a format element
		/// </summary>
		public string this[int iIndex]
		{
			get
			{
				if(iIndex >= 0 && iIndex < Count)
					return (string)m_alObjects[iIndex];
				return null;
			}
			set
			{
				if(iIndex >= 0 && iIndex < Count && IsValid(value))
					m_alObjects[iIndex] = value.Trim().ToLower();
			}
		}

		protected bool IsValid(string sExtension)
		{
			try
			{
				string sExt = sExtension.Trim().ToLower();
				if( sExt == "*" || sExt[0] == '*' && sExt[1] == '.' )
				{
					return true;
				}
				return false;
			}
			catch(Exception exc)
			{
				Log.FMLog.WriteLogException(exc);
				return false;
			}
		}

		/// <summary>
		/// Add an array of file extensions
		/// </summary>
		public int Add(string[] asExtensions)
		{
			for(int i = 0; i < asExtensions.Length; i++)
			{
				Add(asExtensions[i]);
			}
			return Count;
		}

		/// <summary>
		/// Add a single extensions
		/// </summary>
		public int Add(string sExtension)
		{
			if( IsValid(sExtension) )
				return base.Add(sExtension.Trim().ToLower());
			return Count;
		}

		public int Remove( int iIndex )
		{
			if( iIndex >=0 && iIndex < Count )
			{
				return base.Remove(iIndex);
			}
			return Count;
		}


		public int Remove(string sExtension)
		{
			return Remove(m_alObjects.IndexOf(sExtension.ToLower()));
		}

		/// <summary>
		/// Is extension Exists
		/// </summary>
		public bool IsExists(string sExtension)
		{
			return (m_alObjects.IndexOf(sExtension.ToLower()) == -1 ? false : true);
		}

		/// <summary>
		/// Fill FileFormat object from formated string
		/// </summary>
		public bool FromString(string sFormatString)
		{
			try
			{
				string sStack = sFormatString.Trim().ToLower();

				if( sStack == "*" )
				{
					Add(sStack);
					return true;
				}

				int iEnd = sStack.IndexOf(';');
				int iStart = -1;
				string sToken;
				while(iEnd != -1)
				{
					sToken = sStack.Substring(iStart + 1,iEnd - iStart - 1);
					Add(sToken);
					iStart = iEnd;
					iEnd = sStack.IndexOf(';',iStart + 1);
				}
				sToken = sStack.Substring(iStart + 1);
				Add(sToken);
				return true;
			}
			catch(Exception exc)
			{
				Log.FMLog.WriteLogException(exc);
				return false;
			}
		}


		/// <summary>
		/// Is extension Exists
		/// </summary>
		public bool IsAnyExists(string sFormatString)
		{
			FileFormat ff = Create(sFormatString);
			try
			{
				return IsAnyExists(ff);
			}
			catch(Exception exc)
			{
				Log.FMLog.WriteLogException(exc);
				return false;
			}
			finally
			{
				if( ff != null )
					ff.Dispose();
			}
		}

		/// <summary>
		/// Is extension Exists
		/// </summary>
		public bool IsAnyExists(FileFormat fileFormat)
		{
			try
			{
				for(int i = 0; i < fileFormat.Count; i++)
				{
					if( IsExists(fileFormat[i]) )
						return true;
				}
				return false;
			}
			catch(Exception exc)
			{
				Log.FMLog.WriteLogException(exc);
				return false;
			}
		}

		/// <summary>
		/// Convert FileFormat object to an array of strings
		/// </summary>
		public string[] ToArray()
		{
			if( Count == 0 )
				return null;

			string[] arr = new string[Count];
			for(int i = 0; i < Count; i++)
			{
				arr[i] = (string)m_alObjects[i];
			}
			return arr;
		}


		/// <summary>
		/// Create a FileFormat class from string
		/// </summary>
		public static FileFormat Create(string sFormatString)
		{
			FileFormat ff = new FileFormat();
			if( ff.FromString(sFormatString) )
			{
				return ff;
			}
			else
			{
				ff.Dispose();
				ff = null;

				return null;
			}
		}


		/// <summary>
		/// Create a FileFormat class from an array of strings
		/// </summary>
		public static FileFormat Create(string[] asExtensions)
		{
			FileFormat ff = new FileFormat();
			if( ff.Add(asExtensions) > 0 )
			{
				return ff;
			}
			else
			{
				ff.Dispose();
				ff = null;

				return null;
			}
		}

		/// <summary>
		/// Is format is valid
		/// </summary>
		public static bool IsValidFormat(string sFormatString)
		{
			FileFormat ff = Create(sFormatString);
			if(ff != null)
			{
				ff.Dispose();
				ff = null;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Convert format string to an array of strings
		/// </summary>
		public static string[] ToArray(string sFormatString)
		{
			FileFormat ff = Create(sFormatString);
			try
			{
				return ff.ToArray();
			}
			catch(Exception exc)
			{
				Log.FMLog.WriteLogException(exc);
				return null;
			}
			finally
			{
				if(ff != null)
					ff.Dispose();
			}
		}

		/// <summary>
		/// Convert FileFormat object to a string
		/// </summary>
		public override string ToString()
		{
			try
			{
				string str = "";
				for(int i = 0; i < m_alObjects.Count; i++)
				{
					if( str != "" ) 
						str += ';';
					str += (string)m_alObjects[i];
				}
				return str;
			}
			catch(Exception exc)
			{
				Log.FMLog.WriteLogException(exc);
				return "";
			}
		}
	}
}
