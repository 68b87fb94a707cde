// Stand-in for Accord.Statistics' ChiSquareDistribution, which no package registry serves: only the
// members that the scoring form calls, with the computation handed on to MathNet.Numerics.
using MathNet.Numerics.Distributions;

namespace Accord.Statistics.Distributions.Univariate
{
	public class ChiSquareDistribution
	{
		private readonly ChiSquared distribution;

		public ChiSquareDistribution(int degreesOfFreedom)
		{
			distribution = new ChiSquared(degreesOfFreedom);
		}

		/// <summary>
		/// The upper tail: the probability of a value of x or more.
		/// </summary>
		public double ComplementaryDistributionFunction(double x)
		{
			return 1.0 - distribution.CumulativeDistribution(x);
		}
	}
}
