 /*
  * Evaluates a one-argument function in an expression tree by passing its child node, unevaluated,
  * to the stored delegate; every value form derives from that double.
  */
 namespace Welriria.MathParser {
 	using System;
 
 	internal class OneParamNode : Node	{

		public	Node			Child;
		public	OneParamFunc	fPtr;

		public OneParamNode(Node ChildNode, OneParamFunc FuncAddr)	{
			this.Child = ChildNode;
			this.fPtr = FuncAddr;
		}

		public override IConvertible GetValue()	{
			return(this.GetValueAsDouble());
		}

		public override double GetValueAsDouble()	{
			return(this.fPtr(this.Child));
		}

		public override string GetValueAsString()	{
			return(MathParser.ToString(this.GetValue()));
		}

		/// <summary>
		/// True when Addr equals this delegate or anything in the child subtree uses it.
		/// </summary>
		public override bool IsUsed(Object Addr)	{
			return (Addr.Equals(this.fPtr) || this.Child.IsUsed(Addr));
		}

		public override void Optimize()	{
			this.Child = MathParser.OptimizeNode(this.Child);
		}
	} // class OneParamNode
} // namespace
