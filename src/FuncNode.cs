using System;

namespace Welriria.MathParser
{
	// Ruft eine Funktion mit ihren Argumenten auf; der Aufruf wird nie gefaltet,
	// da eine Funktion bei jedem Aufruf anders antworten darf
	internal class FuncNode : Node
	{
		public FuncNode(string name, IFunction function, Node[] arguments)
		{
			m_Name = name;
			m_Function = function;
			m_Arguments = arguments;
		}

		public override IConvertible GetValue()
		{
			return m_Function.Run(m_Arguments);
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
			if (Addr is string && m_Name.Equals(Addr as string))
				return true;
			foreach (Node argument in m_Arguments)
				if (argument.IsUsed(Addr))
					return true;
			return false;
		}

		public override void Optimize()
		{
			for (int i = 0; i < m_Arguments.Length; i++)
				m_Arguments[i] = MathParser.OptimizeNode(m_Arguments[i]);
		}

		private string m_Name;
		private IFunction m_Function;
		private Node[] m_Arguments;
	}
}
