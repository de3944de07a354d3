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
