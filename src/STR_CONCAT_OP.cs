using System;

namespace Welriria.MathParser
{
	/// <summary>
	/// STR_CONCAT_OP gibt an, wie ein String konkateniert wird: additiv (PLUS)
	/// oder mit einem &amp;-Zeichen
	/// </summary>
	#region STR_CONCAT_OP

	public enum STR_CONCAT_OP
	{
		/// <summary>
		/// Numeric values are fixed, so stored or compared settings keep their meaning.
		/// </summary>
		PLUS	 = 0,
		AMPERSAND = 1
	}

	#endregion STR_CONCAT_OP
}
