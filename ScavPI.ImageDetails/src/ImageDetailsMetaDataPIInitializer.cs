/*
 * Builds this plug-in's identity and its list of metadata tags, and routes Exiv2 log output into
 * the shared log. The constructor sets the plug-in info and seeds an exclude list of descriptor
 * path patterns. InitializePlugin collects tags from the file source and from the IPTC, EXIF, ICC
 * and PSIR lists, keeping those whose descriptor path is not in the exclude list, and records a
 * prefixed descriptor path for each kept tag. InitializeOptions adds entries to the exclude,
 * hide-unknown and exclude-unknown lists from plug-in parameters; new exclusions can only filter
 * tags if they are added before InitializePlugin runs its loops.
 */
using System;
using System.Collections;
using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Log;
using SelveVia.ScavAPI.Tags;

namespace SelveVia.ScavPI.ImageDetails
{
	/// <exclude/>
	public class ImageDetailsMetaDataPIInitializer : PIInitializeBase, IExiv2LogCallback
	{
		#region members

		/// <summary>
		/// Descriptor paths whose tags InitializePlugin skips; seeded in the constructor and
		/// extended from the "Exclude" parameter.
		/// </summary>
		private DescriptorPathList m_ExcludeList = new DescriptorPathList();
		/// <summary>
		/// Filled in this class only from the "IsHiddenUnknowns" parameter and exposed read-only
		/// through HideUnknownList.
		/// </summary>
		private DescriptorPathList m_HideUnknownList = new DescriptorPathList();
		/// <summary>
		/// Filled in this class only from the "ExcludedUnknowns" parameter and exposed read-only
		/// through ExcludeUnknownList.
		/// </summary>
		private DescriptorPathList m_ExcludeUnknownList = new DescriptorPathList();

		#endregion

		#region properties

		public DescriptorPathList ExcludeList
		{
			get
			{
				return m_ExcludeList;
			}
		}

		public DescriptorPathList ExcludeUnknownList
		{
			get
			{
				return m_ExcludeUnknownList;
			}
		}

		public DescriptorPathList HideUnknownList
		{
			get
			{
				return m_HideUnknownList;
			}
		}

		#endregion

		#region construction

		public ImageDetailsMetaDataPIInitializer()
		{
			// The same guid string is used by the static This property to find the registered
			// instance, so the two must stay equal.
			m_PluginInfo.guid = "{68C64F81-56FF-4d62-A991-A0A8080DD3E1}";
			m_PluginInfo.title = "MMF Scav IPTC and EXIF metadata plug-in";
			m_PluginInfo.version = "00.50.11";
			m_PluginInfo.PluginOptions = EPluginOptions.FullEdition;

			// Default exclusions: each pattern has pipe-separated segments, with the first four
			// given as "*".
			m_ExcludeList.Add("|*|*|*|*|Exif|MakerNote|Offset|");
			m_ExcludeList.Add("|*|*|*|*|Exif|MakerNote|ByteOrder|");
			m_ExcludeList.Add("|*|*|*|*|Exif|Tiff|ExifTag|");
			m_ExcludeList.Add("|*|*|*|*|Exif|Tiff|GPSTag|");
			m_ExcludeList.Add("|*|*|*|*|Exif|Exif|InteroperabilityTag|");
			m_ExcludeList.Add("|*|*|*|*|Exif|Exif|Padding|");
			m_ExcludeList.Add("|*|*|*|*|ICC|ICCHeader|ISOReserved|");
		}

		#endregion

		#region overridables

		protected override bool InitializePlugin()
		{
			try
			{
				// Every recorded path starts with this prefix; a tag with group "Exif", namespace
				// "Image" and term "Make" would be recorded as
				// "|File|StillImage|*.*|Metadata|Exif|Image|Make|".
				string descPrefix = "|File|StillImage|*.*|Metadata|";

        		TagInfoCollection ticAll = ImageDetailsFileSource.GetTags();
				for (int i = 0; i < ticAll.Count; ++i)
				{
					TagInfoBase tib = ticAll[i];
                    // The exclude check uses the tag's own DescriptorPath, not the prefixed string
                    // built below.
                    if (!m_ExcludeList.IsExists(tib.DescriptorPath))
					{
                        // Tags and their descriptor paths are appended together, so in this method
                        // both lists grow in step.
                        m_Tags.Add(tib);
						m_DescriptorPaths.Add(descPrefix + tib.MetadataGroup + "|" + tib.MetadataNamespace + "|" + tib.Term + "|");
					}
				}

				ArrayList v = IptcTags.GetList();
				for (int i = 0; i < v.Count; ++i)
				{
					// A list entry that is not a TagInfo makes this cast throw, which the catch
					// below turns into a failed initialization.
					TagInfo tib = (TagInfo) v[i];
                    if (!m_ExcludeList.IsExists(tib.DescriptorPath))
					{
                        m_Tags.Add(tib);
						m_DescriptorPaths.Add(descPrefix + tib.MetadataGroup + "|" + tib.MetadataNamespace + "|" + tib.Term + "|");
					}
				}

                v = ExifTags.GetList();
                for (int i = 0; i < v.Count; ++i)
                {
                    TagInfo tib = (TagInfo)v[i];
                    if (!m_ExcludeList.IsExists(tib.DescriptorPath))
                    {
                        m_Tags.Add(tib);
                        m_DescriptorPaths.Add(descPrefix + tib.MetadataGroup + "|" + tib.MetadataNamespace + "|" + tib.Term + "|");
                    }
                }

				v = ICCTags.GetList();
				for (int i = 0; i < v.Count; ++i)
				{
					TagInfo tib = (TagInfo) v[i];
					if (!m_ExcludeList.IsExists(tib.DescriptorPath))
					{
						m_Tags.Add(tib);
						m_DescriptorPaths.Add(descPrefix + tib.MetadataGroup + "|" + tib.MetadataNamespace + "|" + tib.Term + "|");
					}
				}

				v = PSIRTags.GetList();
				for (int i = 0; i < v.Count; ++i)
				{
					TagInfo tib = (TagInfo) v[i];
					if (!m_ExcludeList.IsExists(tib.DescriptorPath))
					{
						m_Tags.Add(tib);
						m_DescriptorPaths.Add(descPrefix + tib.MetadataGroup + "|" + tib.MetadataNamespace + "|" + tib.Term + "|");
					}
				}
					
				// Registered only after all tag lists are read; an exception earlier skips both
				// this and the base initialization.
				Exiv2WrapperBase.SetLogCallback(this);
				return base.InitializePlugin();
			}
			catch (Exception e)
			{
				// Any failure during tag collection is logged and reported as false rather than
				// propagated.
				SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(e);
				return false;
			}
		}

		protected override bool UnInitializePlugin()
		{
			// Clearing the callback stops Exiv2 from calling into this instance once it is
			// uninitialized.
			Exiv2WrapperBase.SetLogCallback(null);

			return base.UnInitializePlugin();
		}

		protected override bool InitializeOptions()
		{
			// With no parameters, the lists keep only their constructor defaults and the method
			// still returns true.
			if (m_aPluginParams != null)
			{
				if (m_aPluginParams.IsExists("IsHiddenUnknowns"))
				{
					object obj = m_aPluginParams["IsHiddenUnknowns"];
					// The value may be a single string or a string collection; any other type is
					// ignored, and paths for which Create returns null are skipped.
					if (obj is string)
					{
						DescriptorPath descriptorPath = DescriptorPath.Create(obj as string);
						if (descriptorPath != null)
						{
							m_HideUnknownList.Add(descriptorPath);
						}
					}
					else if (obj is SonicStringsCollection)
					{
						SonicStringsCollection ssc = obj as SonicStringsCollection;
						if (ssc.Count > 0)
						{
							for (int i = 0; i < ssc.Count; ++i)
							{
								DescriptorPath descriptorPath = DescriptorPath.Create(ssc[i]);
								if (descriptorPath != null)
								{
									m_HideUnknownList.Add(descriptorPath);
								}
							}
						}
					}
				}
				
				// Handled the same way as "IsHiddenUnknowns", but feeding the exclude-unknown
				// list.
				if (m_aPluginParams.IsExists("ExcludedUnknowns"))
				{
					object obj = m_aPluginParams["ExcludedUnknowns"];
					if (obj is string)
					{
						DescriptorPath descriptorPath = DescriptorPath.Create(obj as string);
						if (descriptorPath != null)
						{
							m_ExcludeUnknownList.Add(descriptorPath);
						}
					}
					else if (obj is SonicStringsCollection)
					{
						SonicStringsCollection ssc = obj as SonicStringsCollection;
						if (ssc.Count > 0)
						{
							for (int i = 0; i < ssc.Count; ++i)
							{
								DescriptorPath descriptorPath = DescriptorPath.Create(ssc[i]);
								if (descriptorPath != null)
								{
									m_ExcludeUnknownList.Add(descriptorPath);
								}
							}
						}
					}
				}
				
				// Handled the same way again, appending to the exclude list that InitializePlugin
				// checks.
				if (m_aPluginParams.IsExists("Exclude"))
				{
					object obj = m_aPluginParams["Exclude"];
					if (obj is string)
					{
						DescriptorPath descriptorPath = DescriptorPath.Create(obj as string);
						if (descriptorPath != null)
						{
							m_ExcludeList.Add(descriptorPath);
						}
					}
					else if (obj is SonicStringsCollection)
					{
						SonicStringsCollection ssc = obj as SonicStringsCollection;
						if (ssc.Count > 0)
						{
							for (int i = 0; i < ssc.Count; ++i)
							{
								DescriptorPath descriptorPath = DescriptorPath.Create(ssc[i]);
								if (descriptorPath != null)
								{
									m_ExcludeList.Add(descriptorPath);
								}
							}
						}
					}
				}
			}
			return true;
		}

		#endregion

		#region static

		static public ImageDetailsMetaDataPIInitializer This
		{
			get
			{
				return (ImageDetailsMetaDataPIInitializer)SelveVia.ScavAPI.Common.PIInitializeBase.PI("{68C64F81-56FF-4d62-A991-A0A8080DD3E1}");
			}
		}

		#endregion

		#region IExiv2LogCallback Members

		/// <summary>
		/// Maps the Exiv2 category onto a trace event type; a category not listed keeps the
		/// LogMessage's default event type, and the result is always 0.
		/// </summary>
		public int WriteLogMessage(LogCategory nCategory, string lpwstrMessage)
		{
			LogMessage logMessage = new LogMessage(lpwstrMessage);
			logMessage.Category = "Exiv2";
			switch (nCategory)
			{
				case LogCategory.Warning:
					logMessage.EventType = System.Diagnostics.TraceEventType.Warning;
					break;
				case LogCategory.Info:
					logMessage.EventType = System.Diagnostics.TraceEventType.Information;
					break;
				case LogCategory.Failure:
					logMessage.EventType = System.Diagnostics.TraceEventType.Critical;
					break;
				case LogCategory.Trace:
					logMessage.EventType = System.Diagnostics.TraceEventType.Verbose;
					break;
				case LogCategory.Error:
					logMessage.EventType = System.Diagnostics.TraceEventType.Error;
					break;
			}
			SelveVia.ScavAPI.Log.Log.FMLog.WriteLogMessage(logMessage);
			return 0;
		}

		public int WriteLogError(LogCategory nCategory, short nErrorCode, string lpwstrMessage, string lpwstrDetails, string lpwstrAdditionalInfo)
		{
			try
			{
				// The exception is thrown and caught at once only to build its log message;
				// nothing reaches the caller, which always gets 0.
				throw new Exiv2Exception(nCategory, nErrorCode, lpwstrMessage, lpwstrDetails, lpwstrAdditionalInfo);
			}
			catch (Exiv2Exception e1)
			{
				SelveVia.ScavAPI.Log.Log.FMLog.WriteLogMessage(e1.GetLogMessage());
			}
			return 0;
		}

		#endregion
	}
}
