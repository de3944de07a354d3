/*
 * Parses an expression by recursive descent over a text cursor kept in fields, building a tree of
 * Nodes that can be evaluated as often as needed. Variables and functions are looked up while
 * parsing, so they must be registered before Parse. OptimizeNode can then replace subtrees whose
 * value cannot change with ConstNodes. Precedence climbs from sums through products and unary
 * minus to operands, and each binary level is left-associative.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Welriria.MathParser
{
	/// <summary>
	/// Übersetzt einen Ausdruck in einen Baum aus Nodes, der danach beliebig oft ausgewertet wird
	/// </summary>
	public class MathParser
	{
		/// <summary>
		/// Externe Variablenquelle für Namen, die der Parser nicht kennt; null, bis ein Aufrufer sie setzt
		/// </summary>
		public VariableDelegate VariableResolver;

		/// <summary>
		/// Read by each ParseSum call and captured by the StrConcatFunc it builds, so changing it
		/// affects only later Parse calls.
		/// </summary>
		public STR_CONCAT_OP StrConcatOp = STR_CONCAT_OP.PLUS;

		public void SetVariable(string name, IConvertible value)
		{
			// Goes through GetVariable, so a name keeps one Variable object, and trees already
			// holding it as a VarNode see the new value.
			GetVariable(name).Value = value;
		}

		public void SetVariable(string name, VariableDelegate valueProvider)
		{
			// Sets only the provider; the tests expect its result to win over a value stored
			// earlier.
			GetVariable(name).ValueProvider = valueProvider;
		}

		public void SetConstant(string name, IConvertible value)
		{
			Variable variable = GetVariable(name);
			variable.Value = value;
			// Marking it constant lets OptimizeNode fold reads into the value current at that
			// moment; later changes never reach folded trees.
			variable.IsConstant = true;
		}

		public void AddFunction(string name, IFunction function)
		{
			// The indexer replaces an earlier function of the same name, but FuncNodes already
			// parsed keep the old one.
			m_Functions[name] = function;
		}

		public void AddFunction(string name, OneParamFunc function)
		{
			AddFunction(name, new OneParamFuncAdapter(function));
		}

		public void AddFunction(string name, TwoParamFunc function)
		{
			AddFunction(name, new TwoParamFuncAdapter(function));
		}

		public void AddFunction(string name, INParamFunc function)
		{
			AddFunction(name, new NParamFuncAdapter(function));
		}

		// Liefert die Variable des Namens und legt sie an, wenn es sie noch nicht gibt
		private Variable GetVariable(string name)
		{
			Variable variable;
			if (!m_Variables.TryGetValue(name, out variable))
			{
				variable = new Variable(this, name, null, null);
				m_Variables.Add(name, variable);
			}
			return variable;
		}

		/// <summary>
		/// Faltet einen optimierten Knoten zu einer Konstanten, wenn alle seine Kinder Konstanten sind
		/// oder er eine konstante Variable liest
		/// </summary>
		public static Node OptimizeNode(Node node)
		{
			// Optimize runs first so that children it replaces are already ConstNodes when tested
			// below.
			node.Optimize();
			OneParamNode oneParamNode = node as OneParamNode;
			TwoParamNode twoParamNode = node as TwoParamNode;
			VarNode varNode = node as VarNode;
			// Folding evaluates the node once, now; a FuncNode matches none of these tests, so
			// calls stay live. Callers must keep the returned node, which may be a new instance.
			if ((oneParamNode != null && oneParamNode.Child is ConstNode)
				|| (twoParamNode != null && twoParamNode.Left is ConstNode && twoParamNode.Right is ConstNode)
				|| (varNode != null && varNode.m_Variable.IsConstant))
				return new ConstNode(node.GetValue());
			return node;
		}

		public static double ToDouble(IConvertible value)
		{
			return value.ToDouble(CultureInfo.InvariantCulture);
		}

		public static string ToString(IConvertible value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Throws FormatException, naming the position, for text it cannot read.
		/// </summary>
		public Node Parse(string expression)
		{
			m_Text = expression;
			m_Pos = 0;
			Node node = ParseSum();
			// Text left after a full sum, such as the ')' in "1 + 2)", is an error; positions are
			// zero-based character indices.
			if (Peek() != '\0')
				throw SyntaxError(m_Pos, "unexpected character");
			return node;
		}

		// Summe: Produkte, links nach rechts mit + und - (oder & nach StrConcatOp) verbunden
		private Node ParseSum()
		{
			Node node = ParseProduct();
			char concatOp = StrConcatOp == STR_CONCAT_OP.PLUS ? '+' : '&';
			while (true)
			{
				// The concat operator is tried before '+', so in PLUS mode every '+' builds a
				// StrConcatFunc call and the Add branch is reached only in AMPERSAND mode. Looping
				// keeps chains left-associative: "8 - 4 - 3" is (8 - 4) - 3 = 1.
				if (Accept(concatOp))
					node = new FuncNode(concatOp.ToString(), new StrConcatFunc(StrConcatOp), new Node[] { node, ParseProduct() });
				else if (Accept('+'))
					node = new TwoParamNode(node, ParseProduct(), Add);
				else if (Accept('-'))
					node = new TwoParamNode(node, ParseProduct(), Subtract);
				else
					return node;
			}
		}

		private Node ParseProduct()
		{
			Node node = ParseUnary();
			while (true)
			{
				if (Accept('*'))
					node = new TwoParamNode(node, ParseUnary(), Multiply);
				else if (Accept('/'))
					node = new TwoParamNode(node, ParseUnary(), Divide);
				else
					return node;
			}
		}

		private Node ParseUnary()
		{
			// Recursion allows repeated signs, and unary minus binds tighter than '*': "-(1 + 2) *
			// 5 / 2" is (-3) * 5 / 2 = -7.5.
			if (Accept('-'))
				return new OneParamNode(ParseUnary(), Negate);
			return ParseOperand();
		}

		// Zahl, String, Variable, Funktionsaufruf oder geklammerter Ausdruck
		private Node ParseOperand()
		{
			char c = Peek();
			int start = m_Pos;
			if (Accept('('))
			{
				Node node = ParseSum();
				Expect(')');
				return node;
			}
			if (Accept('"'))
			{
				// There are no escapes, so the string ends at the next quote. For "ab", start is 0
				// and end is 3, giving Substring(1, 2) = ab.
				int end = m_Text.IndexOf('"', m_Pos);
				if (end < 0)
					throw SyntaxError(start, "unclosed string");
				m_Pos = end + 1;
				return new ConstNode(m_Text.Substring(start + 1, end - start - 1));
			}
			if (char.IsDigit(c))
			{
				// A number is digits with an optional '.' and more digits; it cannot start with
				// '.' and has no exponent.
				SkipDigits();
				if (m_Pos < m_Text.Length && m_Text[m_Pos] == '.')
				{
					m_Pos++;
					SkipDigits();
				}
				return new ConstNode(double.Parse(m_Text.Substring(start, m_Pos - start), CultureInfo.InvariantCulture));
			}
			if (char.IsLetter(c))
			{
				while (m_Pos < m_Text.Length && char.IsLetterOrDigit(m_Text[m_Pos]))
					m_Pos++;
				string name = m_Text.Substring(start, m_Pos - start);
				if (Accept('('))
					return ParseCall(name, start);
				Variable variable;
				// Only names registered before Parse become VarNodes; any other name becomes an
				// UnknownVarNode.
				if (m_Variables.TryGetValue(name, out variable))
					return new VarNode(variable);
				return new UnknownVarNode(this, name);
			}
			throw SyntaxError(start, "operand expected");
		}

		// Argumente bis ')'; Run bekommt genau GetNumberOfParams() Parameter
		private Node ParseCall(string name, int start)
		{
			IFunction function;
			if (!m_Functions.TryGetValue(name, out function))
				throw SyntaxError(start, "unknown function " + name);
			List<Node> arguments = new List<Node>();
			if (!Accept(')'))
			{
				do
					arguments.Add(ParseSum());
				while (Accept(','));
				Expect(')');
			}
			// For example, max(1) passes 1 argument where max takes 2, so the error comes at parse
			// time rather than at evaluation.
			if (arguments.Count != function.GetNumberOfParams())
				throw SyntaxError(start, name + " takes " + function.GetNumberOfParams() + " arguments");
			return new FuncNode(name, function, arguments.ToArray());
		}

		private void SkipDigits()
		{
			while (m_Pos < m_Text.Length && char.IsDigit(m_Text[m_Pos]))
				m_Pos++;
		}

		// Überspringt Leerraum und liefert das nächste Zeichen, am Ende '\0'
		private char Peek()
		{
			while (m_Pos < m_Text.Length && char.IsWhiteSpace(m_Text[m_Pos]))
				m_Pos++;
			return m_Pos < m_Text.Length ? m_Text[m_Pos] : '\0';
		}

		private bool Accept(char c)
		{
			if (Peek() != c)
				return false;
			m_Pos++;
			return true;
		}

		private void Expect(char c)
		{
			if (!Accept(c))
				throw SyntaxError(m_Pos, "'" + c + "' expected");
		}

		private static FormatException SyntaxError(int position, string message)
		{
			return new FormatException("Syntax error at position " + position + ": " + message);
		}

		private static double Add(IParameter x, IParameter y)
		{
			return x.GetValueAsDouble() + y.GetValueAsDouble();
		}

		private static double Subtract(IParameter x, IParameter y)
		{
			return x.GetValueAsDouble() - y.GetValueAsDouble();
		}

		private static double Multiply(IParameter x, IParameter y)
		{
			return x.GetValueAsDouble() * y.GetValueAsDouble();
		}

		private static double Divide(IParameter x, IParameter y)
		{
			// The arithmetic is done in double, so a zero divisor yields infinity or NaN instead
			// of throwing.
			return x.GetValueAsDouble() / y.GetValueAsDouble();
		}

		private static double Negate(IParameter x)
		{
			return -x.GetValueAsDouble();
		}

		private Dictionary<string, IFunction> m_Functions = new Dictionary<string, IFunction>();
		private Dictionary<string, Variable> m_Variables = new Dictionary<string, Variable>();
		private string m_Text;
		private int m_Pos;
	}
}
