/*
 * Expression node for a name that is resolved only when evaluated. Each value request calls the
 * parser's VariableResolver again with this name, and the typed getters convert that result
 * through MathParser helpers.
 */
using System;

namespace Welriria.MathParser
{
	// Behält den Variablennamen und holt zur Laufzeit über MathParser.VariableResolver
	// den Wert aus einer externen Variablenquelle
	class UnknownVarNode : Node
	{
		public UnknownVarNode(MathParser parser, string varName)
		{
			m_MathParser = parser;
			m_VarName = varName;
		}

		public override IConvertible GetValue()
		{
			return m_MathParser.VariableResolver(m_MathParser, m_VarName);
		}

		public override double GetValueAsDouble()
		{
			return MathParser.ToDouble(this.GetValue());
		}

		public override string GetValueAsString()
		{
			return MathParser.ToString(this.GetValue());
		}

		public override bool IsUsed(object Addr)
		{
			// Matches only string keys, compared by exact ordinal equality, so case differences do
			// not match.
			if (Addr is string && m_VarName.Equals(Addr as string))
				return true;
			else
				return false;
		}

		public override void Optimize() { }

		internal string m_VarName;
		private MathParser m_MathParser;
	}
}
