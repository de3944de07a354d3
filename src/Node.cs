/*
 * Abstract base for expression-tree nodes; because it implements IParameter, any node can be
 * passed directly as an IFunction argument.
 */
using System;

namespace Welriria.MathParser
{
	/// <summary>
	/// Basisklasse für alle Knoten eines MathParser-Ausdrucksbaumes.
	/// </summary>
	#region Node

	public abstract class Node: IParameter
	{
		#region abstract Node
		public abstract IConvertible GetValue();
		public abstract double GetValueAsDouble();
		public abstract string GetValueAsString();
		/// <summary>
		/// Reports whether the node references the given key; UnknownVarNode matches it against its
		/// variable name.
		/// </summary>
		public abstract bool IsUsed(object Addr);
		public abstract void Optimize();
		#endregion abstract Node
	}

	#endregion Node
}
