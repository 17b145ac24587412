/*
 * Turns the text of a value into a new string by matching it against a regular expression and
 * mapping each captured group through its own lookup table.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Text.RegularExpressions;

namespace SelveVia.ScavAPI.Common.Formatters
{
    [Serializable()]
    public class RegexMultipartFormatter : FormatterBase
    {
        #region Public Properties...
        private string _regexPattern = null;
        private StringDictionary[] _regexCaptureMaps = null;

        /// <summary>
        /// Map i serves capture group i + 1; passing no maps gives an empty array.
        /// </summary>
        public RegexMultipartFormatter( string regexPattern, params StringDictionary[] regexCaptureMaps )
        {
            _regexPattern = regexPattern;

            _regexCaptureMaps = regexCaptureMaps;
        }

        public string RegexPattern
        {
            get { return _regexPattern; }
        }

        public StringDictionary[] RegexCaptureMaps
        {
            get { return _regexCaptureMaps; }
        }

        #endregion

        #region Public methods...

        /// <summary>
        /// Only values[0] is used, and it must not be null. Returns an empty string for no values,
        /// null when the match fails, and otherwise the mapped captures joined together. Example:
        /// pattern '(\d)-(\d)' with maps {1:A} and {2:B} turns '1-2' into 'AB' and '1-3' into 'A',
        /// because a capture missing from its map adds nothing.
        /// </summary>
        public string Format( params object[] values )
        {
            if ( values == null || values.Length < 1 )
                return string.Empty;

            // The pattern is compiled again on every call; Singleline lets '.' match newlines.
            Regex regex = new Regex( this.RegexPattern, RegexOptions.Singleline );
            Match match = regex.Match( values[0].ToString() );

            // Group 0 is the whole match, hence the + 1. The group count depends only on the
            // pattern, so a pattern and map list that disagree make every call return null.
            if ( !match.Success || match.Groups.Count != ( this.RegexCaptureMaps.Length + 1 ) )
                return null;

            StringBuilder formattedValue = new StringBuilder();

            for ( int i = 0; i < this.RegexCaptureMaps.Length; i++ )
            {
                string rawValue = match.Groups[i + 1].Value;
                StringDictionary regexCaptureMap = this.RegexCaptureMaps[i];

                // StringDictionary lookups ignore case.
                if ( regexCaptureMap.ContainsKey( rawValue ) )
                    formattedValue.Append( regexCaptureMap[rawValue] );
            }

            return formattedValue.ToString();
        }
        #endregion
    }
}
