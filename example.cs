#:project src/Welriria.MathParser.csproj
// Wertet jedes Argument mit einem MathParser aus: dotnet run example.cs -- "1 + 2 * 3"
using System;
using Welriria.MathParser;

MathParser parser = new MathParser();
foreach (string expression in args)
{
	Node node = parser.Parse(expression);
	Console.WriteLine(expression + " = " + node.GetValueAsString());
}
