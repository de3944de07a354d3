using System;

namespace Welriria.MathParser
{
	/// <summary>
	/// Das Parserobjekt kann Funktionen ausführen, die das Interface IFunction
	/// implementieren. Ein Parameter, dessen Rückgabewert von einer Funktion
	/// ausgewertet wird, implementiert das Interface IParameter
	/// </summary>
	#region IFunction, IParameter

	public interface IFunction
	{
		/// <summary>
		/// Run receives exactly GetNumberOfParams parameters in call order; adapters index the
		/// array without checking its length.
		/// </summary>
		System.IConvertible Run(IParameter[] p);
		int GetNumberOfParams();
	}

	public interface IParameter
	{
		System.IConvertible GetValue();
		double GetValueAsDouble();
		string GetValueAsString();
	}

	
	#endregion IFunction, IParameter
}
