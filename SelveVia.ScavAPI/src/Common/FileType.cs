/*
 * Holds a set of file type names, such as Text or Sound, and translates between those names,
 * ';'-separated strings and EFileType flags. Names are compared case-insensitively by the
 * protected IndexOf, which Add uses to skip duplicates, so adding 'text' after 'Text' changes
 * nothing. '*' is stored as an ordinary entry, which DescriptorPath treats as a wildcard. The
 * static helpers build temporary instances, dispose them, and return null when nothing could be
 * built.
 */
using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Log;

namespace SelveVia.ScavAPI.Common
{
	/// <summary>
	/// Summary description for FileType.
	/// </summary>
	public class FileType : SonicCollectionBase
	{
		#region Costructors...

		public FileType()
		{

		}

		public FileType(string[] asTypes) : this()
		{
		}

		/// <summary>
		/// 'sFormatString' is String, delimited by ';',
		/// e.g.:
		/// Still Image;Text;Software
		/// Any type  - '*'
		/// </summary>
		/// <param name="sFormatString"></param>
		public FileType(string sFormatString) : this()
		{
		}

		/// <summary>
		/// Adds one name for each flag set in the value.
		/// </summary>
		public FileType(EFileType types) : this()
		{
			Add(types);
		}

		#endregion

		#region Public Properties...

		# region Indexing...

		/// <summary>
		/// Reading out of range gives null instead of throwing. Writing stores the value trimmed
		/// and lower-cased, and does nothing for a null value or an out-of-range index; Add, by
		/// contrast, keeps the original case.
		/// </summary>
		public string this[int iIndex]
		{
			get
			{
				if(iIndex >= 0 && iIndex < Count)
					return (string)m_alObjects[iIndex];
				else
					return null;
			}
			set
			{
				if(iIndex >= 0 && iIndex < Count && value != null)
					m_alObjects[iIndex] = value.Trim().ToLower();
				
			}
		}

		#endregion

		#region Type...

		/// <summary>
		/// Rebuilds the flags from the stored names on every read, starting from EFileType.Null.
		/// Names with no matching flag, such as '*', add nothing.
		/// </summary>
		public EFileType Type
		{
			get
			{
				EFileType type = EFileType.Null;

				if(IndexOf("StillImage") >= 0)
				{
					type |= EFileType.StillImage;
				}

				if(IndexOf("Text") >= 0)
				{
					type |= EFileType.Text;
				}
				
				if(IndexOf("Sound") >= 0)
				{
					type |= EFileType.Sound;
				}

				if(IndexOf("MovingImage") >= 0)
				{
					type |= EFileType.MovingImage;
				}

				if(IndexOf("Software") >= 0)
				{
					type |= EFileType.Software;
				}

				if(IndexOf("Collection") >= 0)
				{
					type |= EFileType.Collection;
				}

				return type;
			}
		}

		#endregion

		#endregion

		#region Public methods...

		#region Add...
		/// <summary>
		/// Tests the flags one at a time in a fixed order, so names are always added in that order
		/// whatever the input. Each name goes through Add(string) and is skipped if already
		/// present. Returns the resulting Count, which is unchanged for EFileType.Null.
		/// </summary>
		public int Add(EFileType types)
		{
			if((types & EFileType.StillImage) > 0)
			{
				Add("StillImage");
			}

			if((types & EFileType.Text) > 0)
			{
				Add("Text");
			}

			if((types & EFileType.Sound) > 0)
			{
				Add("Sound");
			}
            
			if((types & EFileType.MovingImage) > 0)
			{
				Add("MovingImage");
			}

			if((types & EFileType.Software) > 0)
			{
				Add("Software");
			}

			if((types & EFileType.Collection) > 0)
			{
				Add("Collection");
			}

			return Count;
		}

		public int Add(string[] asTypes)
		{
			for (int iIndex = 0; iIndex < asTypes.Length; iIndex++)
			{
				Add(asTypes[iIndex]);
			}

			return Count;
		}

		/// <summary>
		/// Skips a name already present in any case and otherwise stores it trimmed; it returns
		/// Count either way.
		/// </summary>
		public int Add(string sType)
		{
			if (IndexOf(sType) == -1)
			{
				return base.Add(sType.Trim());
			}

			return Count;
		}

		#endregion
		#region Remove...
		/// <summary>
		/// An out-of-range index, including the -1 that Remove(string) passes for a missing name,
		/// changes nothing and returns Count.
		/// </summary>
		public int Remove(int iIndex)
		{
			if(iIndex >= 0 && iIndex < Count)
			{
				return base.Remove (iIndex);
			}

			return Count;
		}

		public int Remove(string sType)
		{
			return Remove(IndexOf(sType));
		}
		#endregion
		#region IsExists...

		public bool IsExists(string sType)
		{
			return !(IndexOf(sType) == -1);
		}

		#endregion
		#region IsAnyExists...

		/// <summary>
		/// True when the value shares any flag with Type.
		/// </summary>
		public bool IsAnyExists(EFileType types)
		{
			return (types & this.Type) > 0;
		}

		/// <summary>
		/// Text that cannot be parsed makes Create return null; the overload below then throws on
		/// it, logs the exception and returns false. The temporary collection is disposed in both
		/// cases.
		/// </summary>
		public bool IsAnyExists(string sTypeString)
		{
			FileType fileType = FileType.Create(sTypeString);

			try
			{
				return IsAnyExists(fileType);
			}
			catch(System.Exception ex)
			{
				Log.Log.FMLog.WriteLogException(ex);

				return false;
			}
			finally
			{
				if (fileType != null)
					fileType.Dispose();
			}
		}

		/// <summary>
		/// True at the first name in the other collection that this one holds, compared
		/// case-insensitively. Any exception is logged and gives false.
		/// </summary>
		public bool IsAnyExists(FileType fileType)
		{
			try
			{
				for(int iIndex = 0; iIndex < fileType.Count; iIndex++)
				{
					if(IsExists(fileType[iIndex]))
						return true;
				}

				return false;
			}
			catch(System.Exception ex)
			{
				Log.Log.FMLog.WriteLogException(ex);
				return false;
			}
		}
		#endregion

        #region FromString...

        /// <summary>
        /// Adds to the existing entries rather than replacing them. A lone '*' is stored as is;
        /// otherwise the text is split at ';' and each piece goes through Add. Example: 'Text;
        /// Sound;text' adds 'Text' and 'Sound', because the last piece is a duplicate. Returns
        /// false, after logging, only if something throws, as it does for null input.
        /// </summary>
        public bool FromString(string sTypeString)
        {
            try
            {
                string sType = sTypeString.Trim();

                if (sType == "*")
                {
                    Add(sType);

                    return true;
                }

                int iPos = sType.IndexOf(';');
                int iPrevPos = -1;

                while (iPos != -1)
                {
                    // The piece between the previous ';' and this one; two adjacent ';' add an
                    // empty name.
                    string s = sType.Substring(iPrevPos + 1, iPos - iPrevPos - 1);
                    
                    Add(s);

                    iPrevPos = iPos;
                    iPos = sType.IndexOf(';', iPrevPos + 1);
                }

                // The text after the last ';', or the whole string when there is no ';'.
                string s1 = sType.Substring(iPrevPos + 1);
                Add(s1);

                return true;
            }
            catch (System.Exception ex)
            {
                Log.Log.FMLog.WriteLogException(ex);
                return false;
            }
        }
        #endregion
        #region ToString...

        /// <summary>
        /// Returns null, not an empty array, when the collection is empty.
        /// </summary>
        public string[] ToArray()
		{
			if(Count == 0) 
				return null;

			string[] asReturn = new string[Count];

			for(int i = 0; i < Count; i++)
			{
				asReturn[i] = (string)m_alObjects[i];
			}

			return asReturn;
		}
        #endregion

		#endregion

		#region Protected methods...
		/// <summary>
		/// Lower-cases both sides for every comparison; a null argument throws.
		/// </summary>
		protected int IndexOf(string sType)
		{
			for(int i = 0; i < m_alObjects.Count; i++)
			{
				string sItem = (string)m_alObjects[i];

				if(sItem.ToLower() == sType.ToLower())
				{
					return i;
				}
			}

			return -1;
		}
		#endregion

		#region Public static methods...

		/// <summary>
		/// Returns null only when FromString failed, and disposes the unused instance first.
		/// </summary>
		public static FileType Create(string sTypeString)
		{
			FileType fileType = new FileType();

			if (fileType.FromString(sTypeString))
			{
				return fileType;
			}
			else
			{
				fileType.Dispose();
				fileType = null;
			}

			return fileType;
		}

		/// <summary>
		/// Also null when the array added nothing, for example an empty array.
		/// </summary>
		public static FileType Create(string[] asTypes)
		{
			FileType fileType = new FileType();

			if (fileType.Add(asTypes) > 0)
				return fileType;
			else
			{
				fileType.Dispose();
				fileType = null;
			}

			return fileType;
		}

		/// <summary>
		/// EFileType.Null adds no names, so it gives null.
		/// </summary>
		public static FileType Create(EFileType types)
		{
			FileType fileType = new FileType();

			if (fileType.Add(types) > 0)
				return fileType;
			else
			{
				fileType.Dispose();
				fileType = null;
			}

			return fileType;
		}

		/// <summary>
		/// FromString returns false only when it throws, as it does for null, so any text that does
		/// not make it throw counts as valid.
		/// </summary>
		public static bool IsValidFormat(string sTypeString)
		{
			FileType fileType = FileType.Create(sTypeString);
			
			if (fileType != null)
			{
				fileType.Dispose();
				fileType = null;
				return true;
			}

			return false;
		}

        /// <summary>
        /// Null input makes Create return null; the ToArray call then throws, and the exception is
        /// logged and null returned.
        /// </summary>
        public static string[] ToArray(string sTypeString)
        {
            FileType fileType = Create(sTypeString);

            try
            {
                return fileType.ToArray();
            }
            catch (System.Exception ex)
            {
                Log.Log.FMLog.WriteLogException(ex);
                return null;
            }
            finally
            {
                if (fileType != null)
                    fileType.Dispose();
            }
        }

        /// <summary>
        /// EFileType.Null gives a null collection, so this logs the resulting exception and returns
        /// null.
        /// </summary>
        public static string ToString(EFileType types)
        {
            FileType fileType = Create(types);

            try
            {
                return fileType.ToString();
            }
            catch (System.Exception ex)
            {
                Log.Log.FMLog.WriteLogException(ex);
                return null;
            }
            finally
            {
                if (fileType != null)
                    fileType.Dispose();
            }
        }

		#endregion

        /// <summary>
        /// Joins the stored names with ';', the same separator FromString splits on.
        /// </summary>
        public override string ToString()
        {
            try
            {
                string sResult = "";

                for (int i = 0; i < m_alObjects.Count; i++)
                {
                    if (sResult != "")
                        sResult += ';';

                    sResult += (string)m_alObjects[i];
                }

                return sResult;
            }
            catch (System.Exception ex)
            {
                Log.Log.FMLog.WriteLogException(ex);
                return "";
            }
        }
    }
}
