/*
 * Squares each sample after normalizing it, which folds negative half-waves upward, so every
 * output is zero or positive.
 */
using EricOulashin;

namespace Distortion
{
	public class OctoveFilter : Filter 
	{
		public override string Name
		{
			get { return "Octove"; }
		}
		public double Distortion
		{
			get { return 1; }
		}

		public OctoveFilter()
		{
			_OutputFileName = "_Oct";
		}
		protected override void ProcessNSamples()
		{
			double temp;
			double fullscale = 32767.0;
			for (int i = 0; i < inN; i++)
			{
				// Dividing by 32768 maps -32768 to exactly -1, so -32768 gives 32767 and 16384
				// gives 8191 after truncation.
				temp = Rin[i] / (fullscale + 1);
				temp *= temp;
				temp *= fullscale;
				Rout[i] = (short)temp;

				temp = Lin[i] / (fullscale + 1);
				temp *= temp;
				temp *= fullscale;
				Lout[i] = (short)temp;
			}
			outN = inN;
		}		

	}
}
