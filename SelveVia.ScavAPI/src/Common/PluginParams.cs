/*
 * Stores plugin parameters as named values in the string-key collection, with typed properties
 * such as FileName built on GetProperty and SetProperty.
 */
using System;
using SelveVia.ScavAPI.Collections;

namespace SelveVia.ScavAPI.Common
{
	/// <summary>
	/// Summary description for PluginParams.
	/// </summary>
	public class PluginParams : SonicStringKeyCollection
	{
		#region Private types...

		private class PreDefinedProperties
		{
			public static string FileName = "FileName";
		}

		#endregion

		#region Public Properties...

		/// <summary>
		/// Reads as '' when unset; assigning null removes the entry.
		/// </summary>
		public string FileName
		{
			get
			{
				return (string)GetProperty(PluginParams.PreDefinedProperties.FileName, "");
			}
			set
			{
				SetProperty(PluginParams.PreDefinedProperties.FileName, value);
			}
		}

		#endregion

		#region Protected methods...
        #region GetProperty...
        protected object GetProperty(string sName)
		{
			return GetProperty(sName, null);
		}

        /// <summary>
        /// Names are matched case-sensitively, and a missing name gives objDefault instead of the
        /// null the indexer would return.
        /// </summary>
        protected object GetProperty(string sName, object objDefault)
        {
            if (IndexOf(sName) != -1)
            {
                return this[sName];
            }
		
            return objDefault;
        }

		#endregion
		#region SetProperty...
		protected void SetProperty(string sName, object objValue)
		{
			SetProperty(sName, objValue, true);
		}

		/// <summary>
		/// Null removes an existing name and is ignored for a missing one. A non-null value is
		/// added when the name is missing; for an existing name it replaces the old value only when
		/// bShouldReplace is true.
		/// </summary>
		protected void SetProperty(string sName, object objValue, bool bShouldReplace)
		{
			if (IndexOf(sName) != -1)
			{
				if (objValue == null)
				{
					Remove(sName);

					return;
				}

				if (bShouldReplace)
				{
					this.Replace(sName, objValue);
				}
			}
			else if (objValue != null)
			{
				this.Add(sName, objValue);
			}
		}
		#endregion
		#endregion

	}
}
