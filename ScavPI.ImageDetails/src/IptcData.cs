/*
 * Wraps a native IPTC metadata collection behind the handle m_pPtr and forwards each operation to
 * ScavPISC.IptcExif.dll; it can also fill the collection from a raw byte buffer. Most members
 * guard against a zero handle and log exceptions through FMLog, returning -1, null or false
 * instead of throwing. Key and tag lookups scan the entries through Count and the indexer and
 * dispose each temporary wrapper; Remove and the Get methods then act on the position found.
 * FromBuffer creates a collection and fills it with Load in one step, and Close frees the handle
 * and zeroes it.
 */
using System;
using SelveVia.ScavAPI.Log;

namespace SelveVia.ScavPI.ImageDetails
{
	/// <exclude/>
	internal class IptcData : Exiv2WrapperBase
	{
		#region DllImport

		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "IptcData_Create", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern System.IntPtr IptcData_Create();
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "IptcData_Close", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern void IptcData_Close(System.IntPtr pIptcData);
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "IptcData_Load", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern int IptcData_Load(System.IntPtr pIptcData, System.IntPtr buf, int len);
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "IptcData_Clear", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern void IptcData_Clear(System.IntPtr pIptcData);
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "IptcData_SortByKey", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern void IptcData_SortByKey(System.IntPtr pIptcData);
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "IptcData_SortByTag", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern void IptcData_SortByTag(System.IntPtr pIptcData);
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "IptcData_Count", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern int IptcData_Count(System.IntPtr pIptcData);
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "IptcData_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern System.IntPtr IptcData_Get(System.IntPtr pIptcData, int iIndex);
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "IptcData_Remove", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern void IptcData_Remove(System.IntPtr pIptcData, int iIndex);
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "IptcData_Add", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern void IptcData_Add(System.IntPtr pIptcData, System.IntPtr pIptcdatum);
		[System.Runtime.InteropServices.DllImport("ScavPISC.IptcExif.dll", EntryPoint = "IptcData_Update", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern void IptcData_Update(System.IntPtr pIptcData, System.IntPtr pIptcdatum);

		#endregion

		#region Ptr

		public IptcData()
		{
			m_pPtr = IptcData_Create();
		}

		/// <summary>
		/// Adopts an existing handle without creating one; Close will pass it to IptcData_Close
		/// just like a handle this class created.
		/// </summary>
		public IptcData(System.IntPtr pIptcData)
		{
			m_pPtr = pIptcData;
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
						return IptcData_Count(m_pPtr);
					}
				}
				catch (Exception e)
				{
					SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(e);
				}
				// -1 signals a zero handle or a failed native call; IndexOf then loops zero times
				// and reports -1.
				return -1;
			}
		}

		/// <summary>
		/// Every read returns a fresh Iptcdatum wrapping the native entry pointer. A zero pointer,
		/// a closed handle or an exception gives null.
		/// </summary>
		public Iptcdatum this[int iIndex]
		{
			get
			{
				try
				{
					if (m_pPtr != System.IntPtr.Zero)
					{
						System.IntPtr pIptcDatum = IptcData_Get(m_pPtr, iIndex);
						if (pIptcDatum != System.IntPtr.Zero)
							return new Iptcdatum(pIptcDatum);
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
					IptcData_Close(m_pPtr);

					// Clearing the handle makes repeated Close calls return true without calling
					// native code again.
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

		public int Load(byte[] buf)
		{
			// Loads the whole array; a null buf throws here, before Load(byte[], int) and its
			// exception handler run.
			return Load(buf, buf.Length);
		}

		public int Load(byte[] buf, int len)
		{
			// The bytes are copied into unmanaged CoTaskMem memory so the native side receives a
			// pointer the garbage collector cannot move. The allocation sits outside the try, so a
			// failure here reaches the caller instead of being logged.
			System.IntPtr pBuffer = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(len);
			try
			{
				// If len exceeds buf.Length, Marshal.Copy throws and the catch returns -1 without
				// calling the native load.
				System.Runtime.InteropServices.Marshal.Copy(buf, 0, pBuffer, len);
				return IptcData_Load(m_pPtr, pBuffer, len);
			}
			catch (Exception e)
			{
				SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(e);
				return -1;
			}
			finally
			{
				// Frees the copy on every path, including after an exception, so the pointer is no
				// longer valid once Load returns.
				System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pBuffer);
			}
		}

		public void Clear()
		{
			try
			{
				if (m_pPtr != System.IntPtr.Zero)
				{
					IptcData_Clear(m_pPtr);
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
					IptcData_SortByKey(m_pPtr);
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
					IptcData_SortByTag(m_pPtr);
				}
			}
			catch (Exception e)
			{
				SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(e);
			}
		}

		public void Add(Iptcdatum pIptcdatum)
		{
			try
			{
				if (m_pPtr != System.IntPtr.Zero)
				{
					IptcData_Add(m_pPtr, pIptcdatum.Handle);
				}
			}
			catch (Exception e)
			{
				SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(e);
			}
		}

		public void Update(Iptcdatum pIptcdatum)
		{
			try
			{
				if (m_pPtr != System.IntPtr.Zero)
				{
					IptcData_Update(m_pPtr, pIptcdatum.Handle);
				}
			}
			catch (Exception e)
			{
				SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(e);
			}
		}

		public bool Remove(Iptcdatum pIptcdatum)
		{			
			// Removes by key, so the first entry whose key matches ignoring case is removed, which
			// may differ from the passed object.
			return Remove(pIptcdatum.Key);
		}

		public bool Remove(int iIndex)
		{
			try
			{
				if (m_pPtr != System.IntPtr.Zero)
				{
					// A true result reports only that the call completed without an exception; the
					// index is not range-checked here.
					IptcData_Remove(m_pPtr, iIndex);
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

		public bool Remove(IptcTagInfo _tag)
		{
			int iIndex = IndexOf(_tag);
			if (iIndex >= 0)
				return Remove(iIndex);
			return false;
		}

		public Iptcdatum GetByKey(string _key)
		{	
			int iIndex = IndexOf(_key);
			if (iIndex >= 0)
			{
				// Re-reads the entry through the indexer, so the caller gets a new wrapper, not
				// the one IndexOf disposed.
				return this[iIndex];
			}
			return null;
		}

		public Iptcdatum GetByTag(IptcTagInfo _tag)
		{
			int iIndex = IndexOf(_tag);
			if (iIndex >= 0)
			{
				return this[iIndex];
			}
			return null;
		}
		
		public bool IsExists(string _key)
		{
			return IndexOf(_key) != -1;
		}

		public bool IsExists(IptcTagInfo _tag)
		{
			return IndexOf(_tag) != -1;
		}

		public int IndexOf(string _key)
		{
			int iCount = Count;
			for (int i = 0; i < iCount; ++i)
			{
				Iptcdatum d = this[i];
                // Both keys are lowered before comparing, so "Iptc.Application2.Caption" matches
                // "iptc.application2.caption"; the first match in the current order is returned.
                if (d.Key.ToLower() == _key.ToLower())
				{
					d.Dispose();
					return i;
				}
				d.Dispose();
			}
			return -1;
		}

		public int IndexOf(IptcTagInfo _tag)
		{
			int iCount = Count;
			for (int i = 0; i < iCount; ++i)
			{
				Iptcdatum d = this[i];
				// An entry matches only when both the record and the tag ID agree, so the same tag
				// number in another record is skipped.
				if ((d.Record == _tag.IptcRecord) && (d.Tag == _tag.TagID))
				{
					d.Dispose();
					return i;
				}
				d.Dispose();
			}
			return -1;
		}

		#endregion

		public static IptcData FromBuffer(byte[] buf)
		{
			return FromBuffer(buf, buf.Length);
		}

		public static IptcData FromBuffer(byte[] buf, int len)
		{
			IptcData pIptcData = new IptcData();
			// The status from Load is not checked, so the caller receives the collection even when
			// loading returned -1 or failed.
			pIptcData.Load(buf, len);
			return pIptcData;
		}
	}
}
