/*
 * Evaluates to the parser Variable it wraps, reading it anew on each evaluation so that trees
 * follow later SetVariable calls; m_Variable is internal so OptimizeNode can check IsConstant and
 * fold.
 */
using System;

namespace Welriria.MathParser
{
	// Liest bei jeder Auswertung den aktuellen Wert einer Variablen des Parsers
	internal class VarNode : Node
	{
		public VarNode(Variable variable)
		{
			m_Variable = variable;
		}

		public override IConvertible GetValue()
		{
			return m_Variable.GetRuntimeValue();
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
			return Addr is string && m_Variable.Name.Equals(Addr as string);
		}

		public override void Optimize() { }

		internal Variable m_Variable;
	}
}
