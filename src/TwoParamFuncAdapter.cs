/*
 * Wraps a two-argument delegate as an IFunction that declares two parameters, in the same way as
 * the one-parameter adapter.
 */
using System;

namespace Welriria.MathParser
{
	/// <summary>
	/// Adapterklasse für den Event-Handler für 2-stellige Funktionen
	/// </summary>
	#region TwoParamFuncAdapter

	class TwoParamFuncAdapter: IFunction
	{
		public TwoParamFuncAdapter(TwoParamFunc eventHandler)
		{
			m_EventHandler = eventHandler;
		}

		public System.IConvertible Run(IParameter[] p)
		{
			// Needs at least two elements; the double result is returned boxed as IConvertible.
			return m_EventHandler(p[0], p[1]);
		}

		public int GetNumberOfParams()
		{
			return 2;
		}

		private TwoParamFunc m_EventHandler;
	}
	#endregion TwoParamFuncAdapter
}
