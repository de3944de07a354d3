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
			Assert.Equal(16, node.GetValueAsDouble());
			parser.SetVariable("x", 4);
			Assert.Equal(22, node.GetValueAsDouble());
			parser.SetVariable("x", delegate(MathParser p, string name) { return 100; });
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
			node = MathParser.OptimizeNode(node);
			Assert.False(node.IsUsed("c"));
			Assert.True(node.IsUsed("v"));
			parser.SetVariable("v", 2);
			Assert.Equal(11, node.GetValueAsDouble());
		}

		[Theory]
		[InlineData("")]
		[InlineData("(1 + 2")]
		[InlineData("1 + 2)")]
		[InlineData("1 $ 2")]
		[InlineData("1 *")]
		public void RejectsSyntaxErrors(string expression)
		{
			Assert.Throws<FormatException>(() => new MathParser().Parse(expression));
		}
	}
}
