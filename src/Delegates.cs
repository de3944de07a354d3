using System;

namespace Welriria.MathParser
{
	/// <summary>
	/// Eine Variable mit dem angegebenen Namen wird ausgewertet
	/// </summary>
	public delegate IConvertible VariableDelegate(MathParser parser, string varName);
}
