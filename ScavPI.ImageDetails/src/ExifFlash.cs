/*
 * Packs and unpacks an image flash value as an integer bit field: bit 0 fired, bits 1 and 2 return
 * light, bits 3 and 4 mode, bit 5 function, bit 6 red-eye. Parse is run by the base constructor
 * and splits the integer into named entries of the base field collection. The two-bit parts become
 * constrained choice lists whose default holds the current code. Compose does the reverse after
 * FromRawStructure has refilled the fields, and it rebuilds the integer from zero.
 */
namespace SelveVia.ScavPI.ImageDetails
{
    #region Using Directives

    using System;
	using SelveVia.ScavAPI.Collections;
	using SelveVia.ScavAPI.Data;
	using SelveVia.ScavAPI.Log;

    #endregion 

	#region class ExifFlash

	internal class ExifFlash :StructureBase
	{
		public ExifFlash(int iFlash)
			:base(iFlash)
		{}

		protected override bool Parse()
		{
			// A null value is treated as 0, so every field is still added, with all flags false
			// and both codes 0.
			if(m_objValue == null)
			{
				m_objValue = 0;
			}

			m_slFields.Add("Fired", GetBit(0));
			
			// Example: a value of 25 (binary 11001) gives Fired true, return light 0 and mode 3,
			// auto mode.
			int Value = GetByte(1,2);
			
			AlternateDesc _return_light = new AlternateDesc();
			_return_light.AlternateKind = AlternateKind.Constrained;
			_return_light.Values.Add( new RawValueEx("No strobe return detection function",(object)0) );
			_return_light.Values.Add( new RawValueEx("Reserved", 1) );
			_return_light.Values.Add( new RawValueEx("Strobe return light not detected",2) );
			_return_light.Values.Add( new RawValueEx("Strobe return light detected", 3) );
			_return_light.DefaultValue = new RawValueEx( Value );
			
			m_slFields.Add("Return Light", _return_light);
			
			Value = GetByte(3,2);
			AlternateDesc _mode = new AlternateDesc();
			_mode.AlternateKind = AlternateKind.Constrained;
			_mode.Values.Add( new RawValueEx("unknown", (object)0) );
			_mode.Values.Add( new RawValueEx("Compulsory flash firing", 1) );
			_mode.Values.Add( new RawValueEx("Compulsory flash suppression", 2) );
			_mode.Values.Add( new RawValueEx("Auto mode", 3) );
			_mode.DefaultValue = new RawValueEx( Value );
			
			m_slFields.Add("Mode", _mode);
			m_slFields.Add("Function", GetBit(5));
			m_slFields.Add("Red-eye mode", GetBit(6));
			
			return base.Parse();
		}
		
		protected override bool Compose()
		{
			try
			{
				// Starting from 0 is needed because SetByte and SetBit only OR bits in; a field
				// that is missing leaves its bits clear.
				m_objValue = 0;
				
				if(m_slFields.IsExists("Fired"))
				{
					if( ((bool)m_slFields["Fired"]) ) 	{ SetBit(0);  }
				}

				if(m_slFields.IsExists("Return Light"))
				{
					AlternateDesc _return_light = (AlternateDesc)m_slFields["Return Light"];
					if( _return_light.DefaultValue != null )
					{
						// A default whose value is not a boxed int makes this cast throw, and the
						// catch below turns that into a false result.
						int iValue = (int)_return_light.DefaultValue.Value;
						SetByte (1, 2, iValue);
					}
				}

				if(m_slFields.IsExists("Mode"))
				{
					AlternateDesc _mode = (AlternateDesc)m_slFields["Mode"];
					if( _mode.DefaultValue != null )
					{
						int iValue = (int)_mode.DefaultValue.Value;
						SetByte (3, 2, iValue);
					}
				}

				if(m_slFields.IsExists("Function"))
				{
					if( ((bool)m_slFields["Function"]) ) 	{ SetBit(5);  }
				}
				
				if(m_slFields.IsExists("Red-eye mode"))
				{
					if( ((bool)m_slFields["Red-eye mode"]) ) 	{ SetBit(6);  }
				}
				
				return true;
			}
			catch(Exception exc)
			{
				Log.FMLog.WriteLogException(exc);
				return false;
			}
			
		}
		
		/// <summary>
		/// The copy reparses the packed integer, so it gets its own field collection rather than
		/// sharing this one.
		/// </summary>
		public override object Clone()
		{
			return new ExifFlash((int)m_objValue);
		}
	}
   #endregion

}
