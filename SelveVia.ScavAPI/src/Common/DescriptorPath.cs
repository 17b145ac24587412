/*
 * Models a seven-part descriptor path written as
 * |source|type|format|contributor|metadataGroup|metadateNamespace|term|, holding each part in its
 * own collection. A path is built from that string by Parse or from a string array by Compose, and
 * both hand each part's text to that collection's FromString. ToString writes the path back, using
 * '*' for any empty part. Comparison through IsValid, Equals and the == and != operators is a
 * wildcard match, not text equality. The static Create methods wrap construction and return null,
 * after logging, when it throws.
 */
using System;
using System.Collections;
using SelveVia.ScavAPI.Log;


namespace SelveVia.ScavAPI.Common
{
	/// <summary>
	/// Summary description for DescriptorPath.
	/// </summary>
	public class DescriptorPath
	{
		#region Consts definition...

		/// <summary>
		/// Number of parts in a path; it matches the seven PathType values, and Parse and IsValid
		/// loop up to it.
		/// </summary>
		private const int g_ciPartsCounts = 7;
		/// <summary>
		/// Characters that TrimToValid keeps: ASCII digits and letters, '-', '_' and '*'.
		/// Everything else, spaces included, is dropped.
		/// </summary>
		private const string g_csValidCharacters = "-1234567890qwertyuiopasdfghjklzxcvbnm" +
													"QWERTYUIOPASDFGHJKLZXCVBNM" +
													"_" +
													"*";

		#endregion

		#region Private types...

		/// <summary>
		/// The numeric order gives each part's position in the string and array forms, so source is
		/// 0, type 1, format 2 and term 6. Reordering the members changes how Parse, Compose and
		/// IsValid read paths.
		/// </summary>
		private enum PathType
		{
			source,
			type,
			format,
			contributor,
			metadataGroup,
			metadateNamespace,
			term
		};

		#endregion

		#region Public methods...

        #region Public Constructors...

        #region DescriptorPath...

        /// <summary>
        /// Leaves every part empty, which ToString renders as |*|*|*|*|*|*|*|.
        /// </summary>
        public DescriptorPath()
		{
			// NIL:
		}

        /// <summary>
        /// Array element i fills the part at PathType position i. Elements past the seventh match
        /// no case and are ignored, and missing elements leave their parts empty.
        /// </summary>
        public DescriptorPath(string[] asParts)
        {
            Compose(asParts);
        }

        /// <summary>
        /// Parse throws FormatException when the trimmed text does not start with '|', and
        /// IndexOutOfRangeException when it is empty.
        /// </summary>
        public DescriptorPath(string sDecriptionPath)
		{
			Parse(sDecriptionPath);
		}
        #endregion
        #endregion

        #region IsValid...
        /// <summary>
        /// Parses the text first, so badly formed text throws here instead of returning false.
        /// </summary>
        public bool IsValid(string sDescriptionPath)
        {
            return IsValid(new DescriptorPath(sDescriptionPath));
        }

        public bool IsValid(string[] asParts)
        {
            return IsValid(new DescriptorPath(asParts));
        }

        /// <summary>
        /// Checks the seven parts in order and returns false at the first part that fails. Inside
        /// the switch, continue moves on to the next part, while break leaves the switch and falls
        /// through to the return false. A part passes when the other path holds '*', when this path
        /// holds '*', or when IsAnyExists on this path's part accepts the other's. Example: a type
        /// part of {Text} against {Sound; text} passes, because FileType compares names
        /// case-insensitively.
        /// </summary>
        public bool IsValid(DescriptorPath descriptorPath)
		{
            for(int iPart = 0; iPart < g_ciPartsCounts; iPart++)
            {
                switch ((PathType)iPart)
                {
                    case PathType.source:
                        if (descriptorPath.Source.IsExists("*"))
                            continue;
                        else if (m_Source.IsExists("*"))
                            continue;
                        else if (m_Source.IsAnyExists(descriptorPath.Source))
                            continue;
                        break;

                    case PathType.format:
                        // The format part also accepts '*.*' as a wildcard, on either side.
                        if (descriptorPath.Format.IsExists("*.*") || descriptorPath.Format.IsExists("*"))
                            continue;
                        else if (m_FileFormats.IsExists("*") || m_FileFormats.IsExists("*.*"))
                            continue;
                        else if (m_FileFormats.IsAnyExists(descriptorPath.Format))
                            continue;
                        break;

                    case PathType.type:
                        if (descriptorPath.Type.IsExists("*"))
                            continue;
                        else if (m_FileType.IsExists("*"))
                            continue;
                        else if (m_FileType.IsAnyExists(descriptorPath.Type))
                            continue;
                        break;

                    case PathType.contributor:
                        if (descriptorPath.Contributor.IsExists("*"))
                            continue;
                        else if (m_Contributor.IsExists("*"))
                            continue;
                        else if (m_Contributor.IsAnyExists(descriptorPath.Contributor))
                            continue;
                        break;

                    case PathType.metadataGroup:
                        if (descriptorPath.MetadataGroup.IsExists("*"))
                            continue;
                        else if (m_Group.IsExists("*"))
                            continue;
                        else if (m_Group.IsAnyExists(descriptorPath.MetadataGroup))
                            continue;
                        break;

                    case PathType.metadateNamespace:
                        if (descriptorPath.MetadataNamespace.IsExists("*"))
                            continue;
                        else if (m_Namespace.IsExists("*"))
                            continue;
                        else if (m_Namespace.IsAnyExists(descriptorPath.MetadataNamespace))
                            continue;
                        break;

                    case PathType.term:
                        if (descriptorPath.Term.IsExists("*"))
                            continue;
                        else if (m_Term.IsExists("*"))
                            continue;
                        else if (m_Term.IsAnyExists(descriptorPath.Term))
                            continue;
                        break;
                }

                // Reached only through a break from a case whose three checks all failed.
                return false;
            }

			return true;
		}

		#endregion
		#endregion

		#region Public properties...
        #region Source...

        /// <summary>
        /// Assigning null clears the current group instead of storing null, so the getter never
        /// returns null to Parse, IsValid or ToString.
        /// </summary>
        public PathGroup Source
		{ 
			get
			{
				return m_Source;
			}
			set
			{
				if (value != null)
				{
					m_Source = value;
				}
				else
				{
					m_Source.Clear();
				}
			}
		}
        #endregion
        #region Type...

        /// <summary>
        /// Read-only: the type and format collections change only through Parse, Compose or calls
        /// on the returned objects.
        /// </summary>
        public FileType Type
        {
			get 
			{
				return m_FileType;
			}
		}
        #endregion
        #region FileFormat...

        public FileFormat Format
        {
			get
			{
				return m_FileFormats;
			}
		}
        #endregion

        #region Contributor...

        /// <summary>
        /// Null clears the group rather than replacing it, the same as for Source.
        /// </summary>
        public PathGroup Contributor 
		{
			get
			{
				return m_Contributor;
			}
			set
			{
				if (value != null)
				{
					m_Contributor = value;
				}
				else
				{
					m_Contributor.Clear();
				}
			}
		}
        #endregion
        #region MetadataGroup...

        public PathGroup MetadataGroup
		{
			get
			{
				return m_Group;
			}
			set
			{
				if (value != null)
				{
					m_Group = value;
				}
				else
				{
					m_Group.Clear();
				}
			}
		}

		#endregion
        #region MetadataNamespace...

        public PathGroup MetadataNamespace
		{
			get
			{
				return m_Namespace;
			}
			set
			{
				if (value != null)
				{
					m_Namespace = value;
				}
				else
				{
					m_Namespace.Clear();
				}
			}
		}

        #endregion
        #region Term...

        public  PathGroup Term
		{
			get
			{
				return m_Term;
			}
			set
			{
				if (value != null)
				{
					m_Term = value;
				}
				else
				{
					m_Term.Clear();
				}
			}
		}
        #endregion
        #region CategoryPath...

        /// <summary>
        /// Same layout as ToString, except that the term slot is always '*', so paths that differ
        /// only in their term share one category path.
        /// </summary>
        public string CategoryPath
        {
            get
            {
                string sRet = "";

                sRet += "|" + (m_Source.Count > 0 ? m_Source.ToString() : "*");
                sRet += "|" + (m_FileType.Count > 0 ? m_FileType.ToString() : "*");
                sRet += "|" + (m_FileFormats.Count > 0 ? m_FileFormats.ToString() : "*");
                sRet += "|" + (m_Contributor.Count > 0 ? m_Contributor.ToString() : "*");
                sRet += "|" + (m_Group.Count > 0 ? m_Group.ToString() : "*");
                sRet += "|" + (m_Namespace.Count > 0 ? m_Namespace.ToString() : "*");
                sRet += "|*|";

                return sRet;
            }
        }
		#endregion

		#endregion

		#region Private data...

		private FileFormat			m_FileFormats = new FileFormat();
		private FileType			m_FileType = new FileType();

		/// <summary>
		/// Term pieces keyed by position: 0 for the text before the first '#', and 1, 2 and so on
		/// for each later piece. SetupTermParts fills it and GetTermValues reads it back.
		/// </summary>
		private SortedList			m_slTermParts = new SortedList();

		private PathGroup			m_Source = new PathGroup();
		private PathGroup			m_Contributor = new PathGroup();
		private PathGroup			m_Group = new PathGroup();
		private PathGroup			m_Namespace = new PathGroup();
		private PathGroup			m_Term = new PathGroup();
		#endregion

		#region Private methods...

        #region Compose...

        /// <summary>
        /// Uses the array index as the PathType position, so the array must follow the same part
        /// order as the string form.
        /// </summary>
        private void Compose(string[] asParts)
        {
            for (int iPart = 0; iPart < asParts.Length; iPart++)
            {
                switch ((PathType)iPart)
                {
                    case PathType.source:
                        m_Source.FromString(asParts[iPart]);
                        break;

                    case PathType.format:
                        m_FileFormats.FromString(asParts[iPart]);
                        break;

                    case PathType.type:
                        m_FileType.FromString(asParts[iPart]);
                        break;

                    case PathType.contributor:
                        m_Contributor.FromString(asParts[iPart]);
                        break;

                    case PathType.metadataGroup:
                        m_Group.FromString(asParts[iPart]);
                        break;

                    case PathType.metadateNamespace:
                        m_Namespace.FromString(asParts[iPart]);
                        break;

                    case PathType.term:
                        m_Term.FromString(asParts[iPart]);
                        break;
                }
            }
        }

        #endregion
        #region TrimToValid...

        /// <summary>
        /// Keeps only the characters found in g_csValidCharacters, then strips every leading and
        /// trailing '-'. Example: ' -ab c!-' keeps '-abc-' and returns 'abc'. A null argument
        /// throws NullReferenceException.
        /// </summary>
        private string TrimToValid(string sTemp)
		{
			string sResult = "";

			for(int i = 0; i < sTemp.Length; i ++)
			{
				if (g_csValidCharacters.IndexOf(sTemp[i]) != -1)
				{
					sResult += sTemp[i];
				}
			}

			while (sResult.Length > 0 && sResult.EndsWith("-"))
			{
				sResult = sResult.Remove(sResult.Length - 1, 1);
			}

			while (sResult.Length > 0 && sResult.StartsWith("-"))
			{
				sResult = sResult.Remove(0, 1);
			}

			return sResult;
		}

		#endregion

		#region SetupTermParts...

		/// <summary>
		/// Splits the text at each '#', cleans every piece with TrimToValid, and returns the pieces
		/// rejoined with '#'. Example: 'ab#c d#e' stores 0 'ab', 1 'cd' and 2 'e', and returns
		/// 'ab#cd#e'.
		/// </summary>
		private string SetupTermParts(string sTemp)
		{
			this.m_slTermParts.Clear();
			
			try
			{
				string sTerm = sTemp;

				int iTermPartPos; // '#' - position...

				iTermPartPos = sTemp.IndexOf('#');

				if (iTermPartPos != -1)
				{
					int iTermPartPrevPos = iTermPartPos;
					sTerm = sTemp.Substring(0, iTermPartPos); // Primary term...

					string sTermParts;

					int iTermPartNumber = 0;

					do
					{
						sTermParts = "";
						// Finds the next '#' after the previous one; -1 means this piece runs to
						// the end of the text and ends the loop.
						iTermPartPos = sTemp.IndexOf('#', iTermPartPrevPos + 1);

						iTermPartNumber++;

						if (iTermPartPos == -1)
						{
							sTermParts = sTemp.Substring(iTermPartPrevPos + 1);
						}
						else
						{
							sTermParts = sTemp.Substring(iTermPartPrevPos + 1, iTermPartPos - iTermPartPrevPos - 1);
						}

						m_slTermParts.Add(iTermPartNumber, TrimToValid(sTermParts));

						iTermPartPrevPos = iTermPartPos;

					}while(iTermPartPos != -1);
				}

				// The primary term is added last but under key 0, so the SortedList still returns
				// it first.
				m_slTermParts.Add(0, TrimToValid(sTerm));

			}
			catch(Exception e)
			{
				// On an exception, the pieces stored so far are still joined and returned.
				Log.Log.FMLog.WriteLogException(e);
			}

			return GetTermValues();
		}
		#endregion
		#region GetTermValues...

		private string GetTermValues()
		{
			string sReturn = "";
					
			// Looks up entries by key, relying on the keys being 0 to Count-1 as SetupTermParts
			// assigns them.
			for (int i = 0; i < m_slTermParts.Count; i++)
			{
				// The separator is skipped while the result is still empty, so empty leading
				// pieces vanish: '#a' returns 'a'.
				if (sReturn != "")
					sReturn += "#";

				sReturn += (string)m_slTermParts[i];
			}

			return sReturn;
		}
		#endregion

        #region Parse...

        /// <summary>
        /// Parse - parses a descriptor path string into its parts
        /// </summary>
        /// <param name="sDescriptionPath">String format :"|source|type|format|contributor|metadataGroup|metadateNamespace|term|"</param>
        private void Parse(string sDescriptionPath)
        {
            // Trimmed text that is empty makes the index check below throw
            // IndexOutOfRangeException.
            string sTemp = sDescriptionPath.Trim();

            if (sTemp[0] != '|')
                throw new System.FormatException("Descriptor Path string is invalid");

            int iPartPos = 1;
            int iNext = 0;
            int iPart = 0;

            // Each pass reads the text between the current position and the next '|'. Text after
            // the last '|' is ignored, and parsing stops after seven parts. Example: '|a|b|c'
            // fills source with 'a' and type with 'b' and leaves the other parts empty.
            while ((iNext != -1) && (iPart < g_ciPartsCounts))
            {
                iNext = sTemp.IndexOf('|', iPartPos);

                if (iNext != -1)
                {
                    string sPart = sTemp.Substring(iPartPos, iNext - iPartPos);
                    // Each part is trimmed before its FromString sees it.
                    string sPartTrim = sPart.Trim();

                    switch ((PathType)iPart)
                    {
                        case PathType.source:
                            m_Source.FromString(sPartTrim);
                            break;

                        case PathType.format:
                            m_FileFormats.FromString(sPartTrim);
                            break;

                        case PathType.type:
                            m_FileType.FromString(sPartTrim);
                            break;

                        case PathType.contributor:
                            m_Contributor.FromString(sPartTrim);
                            break;

                        case PathType.metadataGroup:
                            m_Group.FromString(sPartTrim);
                            break;

                        case PathType.metadateNamespace:
                            m_Namespace.FromString(sPartTrim);
                            break;

                        case PathType.term:
                            m_Term.FromString(sPartTrim);
                            break;
                    }

                    iPart++;
                    iPartPos = iNext + 1;
                }
            }
        }
        #endregion

		
		#region ToString...
		/// <summary>
		/// Writes the parts in PathType order, with '*' standing in for each empty part.
		/// </summary>
		public override string ToString()
		{
			string sRet = "";

			sRet += "|" + (m_Source.Count > 0 ? m_Source.ToString() : "*");
			sRet += "|" + (m_FileType.Count > 0 ? m_FileType.ToString() : "*");
			sRet += "|" + (m_FileFormats.Count > 0 ? m_FileFormats.ToString() : "*");
			sRet += "|" + (m_Contributor.Count > 0 ? m_Contributor.ToString() : "*");
			sRet += "|" + (m_Group.Count > 0 ? m_Group.ToString() : "*");
			sRet += "|" + (m_Namespace.Count > 0 ? m_Namespace.ToString() : "*");
			sRet += "|" + (m_Term.Count > 0 ? m_Term.ToString() : "*") + "|";

			return sRet;
		}
		#endregion

        /// <summary>
        /// A DescriptorPath, string or string[] is compared by wildcard match through IsValid, so
        /// this can report equality for different texts. A string that Parse rejects throws here.
        /// Any other object, null included, gives false, since string.Equals is true only for a
        /// string.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DescriptorPath)
            {
                return IsValid(obj as DescriptorPath);
            }
            else if (obj is string)
            {
                return IsValid(obj as string);
            }
            else if (obj is string[])
            {
                return IsValid(obj as string[]);
            }
            else
                return ToString().Equals(obj);
        }

        /// <summary>
        /// Hashes the text produced by ToString.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        #endregion

		#region Public static methods...
		/// <summary>
		/// Returns null after logging, instead of throwing, when the text cannot be parsed.
		/// </summary>
		public static DescriptorPath Create(string sDecriptionPath)
		{
			try
			{
				return new DescriptorPath(sDecriptionPath);
			}
			catch(Exception e)
			{
				Log.Log.FMLog.WriteLogException(e);
				return null;
			}
		}

        public static DescriptorPath Create(string[] asParts)
        {
            try
            {
                return new DescriptorPath(asParts);
            }
            catch (Exception e)
            {
                Log.Log.FMLog.WriteLogException(e);
                return null;
            }
        }

		/// <summary>
		/// Leaves source, type, format and contributor as '*', so only the group, namespace and
		/// term narrow the path.
		/// </summary>
		public static DescriptorPath Create(string sMetadataGroup, string sMetadateNamespace, string sTerm)
		{
			try
			{
				string[] asParts = 
					new string[] { "*", "*", "*", "*", sMetadataGroup , sMetadateNamespace, sTerm };

				return new DescriptorPath(asParts);
			}
			catch(Exception e)
			{
				Log.Log.FMLog.WriteLogException(e);
				return null;
			}
		}

		/// <summary>
		/// Every one of the seven parts is set to '*'.
		/// </summary>
		public static DescriptorPath Create()
		{
			try
			{
				string[] asParts = 
					new string[] { "*", "*", "*", "*", "*", "*", "*" };

				return new DescriptorPath(asParts);
			}
			catch(Exception e)
			{
				Log.Log.FMLog.WriteLogException(e);
				return null;
			}
		}

        /// <summary>
        /// Unlike Create, this does not catch exceptions thrown during construction.
        /// </summary>
        public static string AsString(string[] asParts)
        {
            return new DescriptorPath(asParts).ToString();
        }

		/// <summary>
		/// Runs TrimToValid on a throwaway instance, so the result keeps only allowed characters
		/// and has no outer dashes. A null term throws.
		/// </summary>
		public static string ValidateTerm(string sTerm)
		{
			DescriptorPath descriptorPath = new DescriptorPath();

			try
			{
				return descriptorPath.TrimToValid(sTerm);
			}
			finally
			{
				descriptorPath = null;
			}
		}
		#endregion
        #region Operators redefinition...
        /// <summary>
        /// A null path converts to an empty string rather than throwing.
        /// </summary>
        public static implicit operator string(DescriptorPath descriptorPath)
		{
			if ((object)descriptorPath != null)
			{
				return descriptorPath.ToString();
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Goes through Create, so text that does not parse gives null instead of an exception.
		/// </summary>
		public static explicit operator DescriptorPath(string sDescriptorPath)
		{
			return DescriptorPath.Create(sDescriptorPath);
		}

		/// <summary>
		/// Two nulls are equal and a single null is unequal; otherwise the left operand's IsValid
		/// decides, so the test is a wildcard match. The casts to object keep the null checks from
		/// calling this operator again.
		/// </summary>
		public static bool operator ==(DescriptorPath descriptorSource, DescriptorPath descriptorDest)
		{
			if ((object)descriptorSource == null && (object)descriptorDest == null)
				return true;
			else if ((object)descriptorSource == null && (object)descriptorDest != null)
				return false;
			else if ((object)descriptorSource != null && (object)descriptorDest == null)
				return false;
			else
				return descriptorSource.IsValid(descriptorDest);
		}

		public static bool operator !=(DescriptorPath descriptorSource, DescriptorPath descriptorDest)
		{
			if ((object)descriptorSource == null && (object)descriptorDest == null)
				return false;
			else if ((object)descriptorSource == null && (object)descriptorDest != null)
				return true;
			else if ((object)descriptorSource != null && (object)descriptorDest == null)
				return true;
			else
				return !descriptorSource.IsValid(descriptorDest);
		}

		/// <summary>
		/// Text that fails to parse becomes null, so a null path compared with bad text is equal,
		/// and any non-null path compared with it is not.
		/// </summary>
		public static bool operator ==(DescriptorPath descriptorSource, string sDescriptorPath)
		{
			DescriptorPath descriptorDest = DescriptorPath.Create(sDescriptorPath);

			return descriptorSource == descriptorDest;
		}

		public static bool operator !=(DescriptorPath descriptorSource, string sDescriptorPath)
		{
			DescriptorPath descriptorDest = DescriptorPath.Create(sDescriptorPath);

			return descriptorSource != descriptorDest;
		}

		#endregion

	}
}
