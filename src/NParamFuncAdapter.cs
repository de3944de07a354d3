/*
 * Lets an INParamFunc sit in the parser's function table as an IFunction, forwarding the argument
 * array and the parameter count unchanged to its lowercase methods.
 */
using System;

namespace Welriria.MathParser
{
	/// <summary>
	/// Adapterklasse für Funktionen mit N Parametern
	/// </summary>
	#region NParamFuncAdapter

	class NParamFuncAdapter: IFunction
	{
		public NParamFuncAdapter(INParamFunc function)
		{
			m_Function = function;
		}

		public System.IConvertible Run(IParameter[] p)
		{
			return m_Function.run(p);
		}

		public int GetNumberOfParams()
		{
			return m_Function.getNumberOfParams();
		}

		private INParamFunc m_Function;
	}
	#endregion NParamFuncAdapter
}
