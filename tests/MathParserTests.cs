/*
 * xUnit tests that parse expressions and check evaluated results, variable binding, constant
 * folding, function calls, string concatenation and rejected syntax. FunctionParser builds the
 * function setup shared by the call and error tests.
 */
using System;
using Welriria.MathParser;
using Xunit;

namespace MathParserTests
{
	public class MathParserTests
	{
		private static double Eval(MathParser parser, string expression)
		{
			return parser.Parse(expression).GetValueAsDouble();
		}

		[Fact]
		public void EvaluatesArithmetic()
		{
			MathParser parser = new MathParser();
			Assert.Equal(7, Eval(parser, "1 + 2 * 3"));
			Assert.Equal(1, Eval(parser, "8 - 4 - 3"));
			Assert.Equal(2, Eval(parser, "8 / 2 / 2"));
			Assert.Equal(-7.5, Eval(parser, "-(1 + 2) * 5 / 2"));
			Assert.Equal(4.5, Eval(parser, "1.5 - -3"));
		}

		[Fact]
		public void ReadsVariablesAtEvaluation()
		{
			MathParser parser = new MathParser();
			parser.SetVariable("x", 2);
			Node node = parser.Parse("x * 3 + y");
			parser.VariableResolver = delegate(MathParser p, string name) { return name == "y" ? 10 : 0; };
			// Here x is 2 and the resolver answers 10 for y, so 2 * 3 + 10 = 16; with x = 4 the
			// same tree gives 22.
			Assert.Equal(16, node.GetValueAsDouble());
			parser.SetVariable("x", 4);
			Assert.Equal(22, node.GetValueAsDouble());
			parser.SetVariable("x", delegate(MathParser p, string name) { return 100; });
			// The provider's 100 replaces the stored 4, so 100 * 3 + 10 = 310.
			Assert.Equal(310, node.GetValueAsDouble());
		}

		[Fact]
		public void OptimizeNodeFoldsConstantsOnly()
		{
			MathParser parser = new MathParser();
			parser.SetConstant("c", 3);
			parser.SetVariable("v", 1);
			Node node = parser.Parse("v + c * 2 - -c");
			Assert.True(node.IsUsed("c"));
			// Both reads of c fold to constants, so c no longer occurs while v stays live; with v
			// = 2 the result is 2 + 6 + 3 = 11.
			node = MathParser.OptimizeNode(node);
			Assert.False(node.IsUsed("c"));
			Assert.True(node.IsUsed("v"));
			parser.SetVariable("v", 2);
			Assert.Equal(11, node.GetValueAsDouble());
		}

		private class Sum3 : INParamFunc
		{
			public double run(IParameter[] p)
			{
				return p[0].GetValueAsDouble() + p[1].GetValueAsDouble() + p[2].GetValueAsDouble();
			}

			public int getNumberOfParams()
			{
				return 3;
			}
		}

		private class Tick : IFunction
		{
			private int m_Calls;

			public IConvertible Run(IParameter[] p)
			{
				return ++m_Calls;
			}

			public int GetNumberOfParams()
			{
				return 0;
			}
		}

		private static MathParser FunctionParser()
		{
			MathParser parser = new MathParser();
			parser.AddFunction("half", delegate(IParameter x) { return x.GetValueAsDouble() / 2; });
			parser.AddFunction("max", delegate(IParameter x, IParameter y) { return Math.Max(x.GetValueAsDouble(), y.GetValueAsDouble()); });
			parser.AddFunction("sum3", new Sum3());
			parser.AddFunction("tick", new Tick());
			return parser;
		}

		[Fact]
		public void CallsFunctions()
		{
			MathParser parser = FunctionParser();
			Node node = parser.Parse("max(half(6), sum3(1, 2, 3)) + half(1)");
			// max(3, 6) + 0.5 = 6.5.
			Assert.Equal(6.5, node.GetValueAsDouble());
			Assert.True(node.IsUsed("half"));
			// Folding reaches 2 * 3 through the '+' call's arguments, but tick() runs on every
			// evaluation, giving 1 + 6 = 7 and then 2 + 6 = 8.
			node = MathParser.OptimizeNode(parser.Parse("tick() + 2 * 3"));
			Assert.Equal(7, node.GetValueAsDouble());
			Assert.Equal(8, node.GetValueAsDouble());
		}

		[Fact]
		public void ConcatenatesStrings()
		{
			MathParser parser = new MathParser();
			Assert.Equal("a1", parser.Parse("\"a\" + 1").GetValue());
			// With no string operand the '+' call adds numbers and yields a double.
			Assert.Equal(3.0, parser.Parse("1 + 2").GetValue());
			parser.StrConcatOp = STR_CONCAT_OP.AMPERSAND;
			Assert.Equal("12", parser.Parse("1 & 2").GetValue());
			Assert.Equal("a6", parser.Parse("\"a\" & 2 * 3").GetValue());
			// In AMPERSAND mode '+' is plain addition, which converts the string "1" to 1.
			Assert.Equal(3.0, parser.Parse("\"1\" + 2").GetValue());
		}

		[Theory]
		[InlineData("")]
		[InlineData("(1 + 2")]
		[InlineData("1 + 2)")]
		[InlineData("1 $ 2")]
		[InlineData("1 *")]
		[InlineData("\"a")]
		[InlineData("1 & 2")]
		[InlineData("max(1)")]
		[InlineData("min(1, 2)")]
		[InlineData("sum3(1, 2, )")]
		public void RejectsSyntaxErrors(string expression)
		{
			// Each case fails at parse time: an empty text has no operand, and "1 & 2" leaves '&'
			// unread in PLUS mode.
			Assert.Throws<FormatException>(() => FunctionParser().Parse(expression));
		}
	}
}
