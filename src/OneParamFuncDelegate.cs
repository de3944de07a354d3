namespace Welriria.MathParser
{
	#region Delegates für benutzerdefinierte Funktionen

	/// <summary>
	/// Eine OneParamFunc ist eine benutzerdefinierte Funktion mit einem Parameter
	/// </summary>
	public delegate double OneParamFunc(IParameter x);

	#endregion
}
