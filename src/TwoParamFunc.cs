namespace Welriria.MathParser
{
	#region Delegates für benutzerdefinierte Funktionen

	/// <summary>
	/// Eine TwoParamFunc ist eine benutzerdefinierte Funktion mit 2 Parametern
	/// </summary>
	public delegate double TwoParamFunc(IParameter x, IParameter y);

	#endregion
}
