 /*
  * Evaluates a two-argument function in an expression tree by passing both child nodes,
  * unevaluated, to the stored delegate; the string and IConvertible values derive from its double
  * result.
  */
 namespace Welriria.MathParser {
 	using System;
 
 	internal class TwoParamNode : Node {

		public	Node			Left;
		public	Node			Right;
		public	TwoParamFunc	fPtr;

		public TwoParamNode(Node LeftNode, Node RightNode, TwoParamFunc FuncAddr)	{
			this.Left = LeftNode;
			this.Right = RightNode;
			this.fPtr = FuncAddr;
		}

		public override IConvertible GetValue()	{
			return(this.GetValueAsDouble());
		}

		public override double GetValueAsDouble()	{
			return(this.fPtr(this.Left, this.Right));
		}

		public override string GetValueAsString()	{
			return(MathParser.ToString(this.GetValue()));
		}

		/// <summary>
		/// Checks stop at the first match: the delegate first, then the left subtree, then the
		/// right.
		/// </summary>
		public override bool IsUsed(Object Addr)	{
			return Addr.Equals(this.fPtr) || this.Left.IsUsed(Addr) || this.Right.IsUsed(Addr);
		}

		public override void Optimize()	{
			this.Left  = MathParser.OptimizeNode(this.Left);
			this.Right = MathParser.OptimizeNode(this.Right);
		}
	} // class TwoParamNode
} // namespace
