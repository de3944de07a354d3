/*
 * Named variable that either stores a value or defers to a provider delegate. GetRuntimeValue
 * prefers the provider and passes it the owning parser and the name.
 */
using System;

namespace Welriria.MathParser
{
	class Variable
	{
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public bool IsConstant
		{
			get { return m_IsConstant; }
			set { m_IsConstant = value; }
		}

		public IConvertible Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}

		public VariableDelegate ValueProvider
		{
			get { return m_ValueProvider; }
			set { m_ValueProvider = value; }
		}

		public IConvertible GetRuntimeValue()
		{
			// When a provider is set, the stored Value is ignored even if it was assigned.
			if (m_ValueProvider !=null)
				return m_ValueProvider(this.m_Parser, m_Name);
			return m_Value;
		}

		/// <summary>
		/// Private, so outside code must supply the owning parser and the name.
		/// </summary>
		private Variable() { }

		public Variable(MathParser parser, string aName, IConvertible newVal, VariableDelegate valueProvider)
		{
			m_Parser = parser;
			m_Name = aName;
			m_Value = newVal;
			m_ValueProvider = valueProvider;
		}

		private MathParser m_Parser;
		private string m_Name;
		private bool m_IsConstant;
		private IConvertible m_Value;
		private VariableDelegate m_ValueProvider;
	}
}
