namespace SelveVia.ScavAPI.Common.Formatters
{
	using System;

	/// <summary>
	/// Simply formatter uses string.Format like string with {N} placeholders for output engine values
	/// </summary>
	[Serializable()]
	public class SimpleFormatter : SelveVia.ScavAPI.Common.Formatters.FormatterBase
	{
		protected string _formatString;

		protected SimpleFormatter() : base()
		{
		}
		
		public SimpleFormatter(string fmtString)
		{
			_formatString = fmtString;
		}
	
		public string FormatString
		{
			get {return _formatString;}
			set {_formatString = value;}
		}

		public string Format(params object[] values)
		{
			return string.Format(FormatString, values);
		}	
	}
}
