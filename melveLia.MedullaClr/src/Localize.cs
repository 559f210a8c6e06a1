using System;
using System.Globalization;

namespace melveLia.pSystemClr
{
	/// <summary>
	/// The language and region of the current UI culture, as the text tables pick them. No value
	/// is ever null.
	/// </summary>
	public static class Localize
	{
		/// <summary>
		/// The two-letter ISO language name of the UI culture ("de"; "iv" for the invariant culture).
		/// </summary>
		public static string TwoLetterLanguageName
		{
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName ?? ""; }
		}

		/// <summary>
		/// The region part of the UI culture's name ("pt-BR" gives "BR"); empty for a neutral or the
		/// invariant culture.
		/// </summary>
		public static string TwoLetterCountryName
		{
			get
			{
				CultureInfo culture = CultureInfo.CurrentUICulture;
				int dash = culture.Name.LastIndexOf( '-' );
				return ( culture.IsNeutralCulture || dash < 0 ) ? "" : culture.Name.Substring( dash + 1 );
			}
		}

		/// <summary>
		/// The two-letter ISO name of the UI culture; the same value as <see cref="TwoLetterLanguageName"/>.
		/// </summary>
		public static string TwoLetterISOName
		{
			get { return TwoLetterLanguageName; }
		}
	}
}
