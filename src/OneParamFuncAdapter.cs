/*
 * Wraps a one-argument delegate as an IFunction declaring one parameter.
 */
using System;

namespace Welriria.MathParser
{
	#region OneParamFuncAdapter

	class OneParamFuncAdapter: IFunction
	{
		public OneParamFuncAdapter(OneParamFunc eventHandler)
		{
			m_EventHandler = eventHandler;
		}

		public System.IConvertible Run(IParameter[] p)
		{
			// Only element zero is read, so an empty array throws; the double result is returned
			// boxed as IConvertible.
			return m_EventHandler(p[0]);
		}

		public int GetNumberOfParams()
		{
			return 1;
		}

		private OneParamFunc m_EventHandler;
	}
	#endregion OneParamFuncAdapter
}
