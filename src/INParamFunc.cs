/*
 * Declares a function that computes a double from an IParameter array.
 */
namespace Welriria.MathParser {
	public interface INParamFunc {
		double	run(IParameter[] p);
		int     getNumberOfParams();
	}
}
