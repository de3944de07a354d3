using System;

namespace Welriria.MathParser
{
	// Verbindet zwei Werte als String: bei AMPERSAND immer, bei PLUS nur mit einem String, sonst addiert es
	internal class StrConcatFunc : IFunction
	{
		public StrConcatFunc(STR_CONCAT_OP op)
		{
			m_Op = op;
		}

		public IConvertible Run(IParameter[] p)
		{
			IConvertible left = p[0].GetValue();
			IConvertible right = p[1].GetValue();
			if (m_Op == STR_CONCAT_OP.AMPERSAND || left is string || right is string)
				return MathParser.ToString(left) + MathParser.ToString(right);
			return MathParser.ToDouble(left) + MathParser.ToDouble(right);
		}

		public int GetNumberOfParams()
		{
			return 2;
		}

		private STR_CONCAT_OP m_Op;
	}
}
