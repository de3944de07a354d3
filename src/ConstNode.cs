using System;

namespace Welriria.MathParser
{
	// Ein fester Wert: eine Zahl, ein String oder ein vom Optimierer gefalteter Teilbaum
	internal class ConstNode : Node
	{
		public ConstNode(IConvertible value)
		{
			m_Value = value;
		}

		public override IConvertible GetValue()
		{
			return m_Value;
		}

		public override double GetValueAsDouble()
		{
			return MathParser.ToDouble(m_Value);
		}

		public override string GetValueAsString()
		{
			return MathParser.ToString(m_Value);
		}

		public override bool IsUsed(object Addr)
		{
			return false;
		}

		public override void Optimize() { }

		private IConvertible m_Value;
	}
}
