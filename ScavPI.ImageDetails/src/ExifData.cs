/*
 * Wraps a native EXIF metadata collection held behind the handle m_pPtr, and passes each operation
 * to ScavPISC.IptcExif.dll. Each member checks that the handle is non-zero and calls one native
 * entry point. Any exception is logged through FMLog instead of rethrown, and the member returns
 * -1, null or false. Lookups by key or by tag walk the collection with Count and the indexer,
 * compare each entry and dispose the temporary wrapper; the position found then drives Remove and
 * the Get methods. Close releases and zeroes the handle, after which the other members do nothing
 * or return their failure value.
 */
using System;
using SelveVia.ScavAPI.Log;

namespace SelveVia.ScavPI.ImageDetails
{
	/// <exclude/>
	internal class ExifData : Exiv2WrapperBase
	{
		#region DllImport

		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "ExifData_Create", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern System.IntPtr ExifData_Create();
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "ExifData_Close", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern void ExifData_Close(System.IntPtr pExifData);
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "ExifData_Clear", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern void ExifData_Clear(System.IntPtr pExifData);
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "ExifData_SortByKey", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern void ExifData_SortByKey(System.IntPtr pExifData);
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "ExifData_SortByTag", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern void ExifData_SortByTag(System.IntPtr pExifData);
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "ExifData_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern System.IntPtr ExifData_Get(System.IntPtr pExifData, int iIndex);
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "ExifData_Remove", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern void ExifData_Remove(System.IntPtr pExifData, int iIndex);
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "ExifData_Add", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern void ExifData_Add(System.IntPtr pExifData, System.IntPtr pExifdatum);
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "ExifData_Update", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern void ExifData_Update(System.IntPtr pExifData, System.IntPtr pExifdatum);
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "ExifData_Count", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern int ExifData_Count(System.IntPtr pExifData);

		#endregion

		#region Ptr

		/// <summary>
		/// Creates a fresh native collection and keeps its handle for Close to release.
		/// </summary>
		public ExifData()
		{
			m_pPtr = ExifData_Create();
		}

		/// <summary>
		/// Wraps a handle obtained elsewhere without creating anything, yet Close on this instance
		/// will still pass that handle to ExifData_Close.
		/// </summary>
		public ExifData(System.IntPtr pExifData)
		{
			m_pPtr = pExifData;
		}

		#endregion

		#region properties

		public int Count
		{
			get
			{
				try
				{
					if (m_pPtr != System.IntPtr.Zero)
					{
						return ExifData_Count(m_pPtr);
					}
				}
				catch (Exception e)
				{
					SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(e);
				}

				// Reached when the handle is zero or the native call threw; -1 makes loops such as
				// IndexOf run no iterations and report -1.
				return -1;
			}
		}		

		/// <summary>
		/// Each read builds a new Exifdatum around the native entry pointer, so code that only
		/// inspects an entry disposes it, as IndexOf does. A zero pointer, a closed handle or an
		/// exception gives null.
		/// </summary>
		public Exifdatum this[int iIndex]
		{
			get
			{
				try
				{
					if (m_pPtr != System.IntPtr.Zero)
					{
						System.IntPtr pExifDatum = ExifData_Get(m_pPtr, iIndex);
						if (pExifDatum != System.IntPtr.Zero)
							return new Exifdatum(pExifDatum);
					}
				}
				catch (Exception e)
				{
					SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(e);
				}

				return null;
			}
		}
		#endregion

		#region methods

		public override bool Close()
		{
			try
			{
				if (m_pPtr != System.IntPtr.Zero)
				{
					ExifData_Close(m_pPtr);

					// Zeroing the handle makes a second Close skip the native call and return
					// true, and turns the other members into no-ops.
					m_pPtr = System.IntPtr.Zero;
				}

				return true;
			}
			catch (Exception e)
			{
				SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(e);
				return false;
			}
		}

		public void Clear()
		{
			try
			{
				if (m_pPtr != System.IntPtr.Zero)
				{
					ExifData_Clear(m_pPtr);
				}
			}
			catch (Exception e)
			{
				SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(e);
			}
		}		

		public void SortByKey()
		{
			try
			{
				if (m_pPtr != System.IntPtr.Zero)
				{
					ExifData_SortByKey(m_pPtr);
				}
			}
			catch (Exception e)
			{
				SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(e);
			}
		}

		public void SortByTag()
		{
			try
			{
				if (m_pPtr != System.IntPtr.Zero)
				{
					ExifData_SortByTag(m_pPtr);
				}
			}
			catch (Exception e)
			{
				SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(e);
			}
		}

		public void Add(Exifdatum pExifdatum)
		{
			try
			{
				if (m_pPtr != System.IntPtr.Zero)
				{
					ExifData_Add(m_pPtr, pExifdatum.Handle);
				}
			}
			catch (Exception e)
			{
				SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(e);
			}
		}

		public void Update(Exifdatum pExifdatum)
		{
			try
			{
				if (m_pPtr != System.IntPtr.Zero)
				{
					ExifData_Update(m_pPtr, pExifdatum.Handle);
				}
			}
			catch (Exception e)
			{
				SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(e);
			}
		}

		public bool Remove(Exifdatum pExifdatum)
		{
			// Removal goes through the entry's key, so the first entry whose key matches ignoring
			// case is removed, which need not be the object passed in.
			return Remove(pExifdatum.Key);
		}

		public bool Remove(int iIndex)
		{
			try
			{
				if (m_pPtr != System.IntPtr.Zero)
				{
					// True below means only that the native call ran without throwing; the index
					// is not checked against Count here.
					ExifData_Remove(m_pPtr, iIndex);
					return true;
				}
			}
			catch (Exception e)
			{
				SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(e);
			}

			return false;
		}

		public bool Remove(string _key)
		{
			int iIndex = IndexOf(_key);
			if (iIndex >= 0)
				return Remove(iIndex);
			return false;
		}

		public bool Remove(ExifTagInfo _tag)
		{
			int iIndex = IndexOf(_tag);
			if (iIndex >= 0)
				return Remove(iIndex);
			return false;
		}

		public Exifdatum GetByKey(string _key)
		{	
			int iIndex = IndexOf(_key);
			if (iIndex >= 0)
			{
				// Looks the entry up a second time through the indexer, giving the caller a new
				// wrapper distinct from the one IndexOf disposed.
				return this[iIndex];
			}
			return null;
		}

		public Exifdatum GetByTag(ExifTagInfo _tag)
		{
			int iIndex = IndexOf(_tag);
			if (iIndex >= 0)
			{
				return this[iIndex];
			}
			return null;
		}

		public bool IsExists(ExifTagInfo _tag)
		{
			return IndexOf(_tag) != -1;
		}

		public bool IsExists(string _key)
		{
			return IndexOf(_key) != -1;
		}
		
		public int IndexOf(ExifTagInfo _tag)
		{
			int iCount = Count;
			// A match needs both the IFD and the tag ID to agree, so the same tag number in
			// another IFD is skipped; the first match in the current order wins.
			for (int i = 0; i < iCount; ++i)
			{
				Exifdatum d = this[i];
				if ((d.IfdId == _tag.IFD) && (d.Tag == _tag.TagID))
				{
					d.Dispose();
					return i;
				}
				d.Dispose();
			}
			return -1;
		}

		public int IndexOf(string _key)
		{
			int iCount = Count;
			for (int i = 0; i < iCount; ++i)
			{
				Exifdatum d = this[i];
                // Keys compare after lowering both sides, so "Exif.Image.Make" matches
                // "exif.image.make". The first match in the current order is returned, and
                // SortByKey or SortByTag can change that order.
                if (d.Key.ToLower() == _key.ToLower())
				{
					d.Dispose();
					return i;
				}
				d.Dispose();
			}
			return -1;
		}

		#endregion
	}
}
