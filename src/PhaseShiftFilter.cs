/*
 * Runs each channel through a two-stage recursive filter in phaseShift, then rescales the result
 * by its peak. Because NeedPreprocess is set, the first pass only records the largest absolute
 * output in maxValue. The second pass restarts the filter state and divides each output by that
 * peak.
 */
using System;

namespace Distortion
{
	public class PhaseShiftFilter : Filter
	{
		public override string Name
		{
			get { return "PhaseShift"; }
		}
		/// <summary>
		/// Each input sample is stepped M times through both stages, and the step constants are
		/// divided by M.
		/// </summary>
		const int M = 5;
		/// <summary>
		/// State for each stage, one slot per channel: index 0 is R and index 1 is L.
		/// </summary>
		double[] v1 = new double[2];
		double[] v3 = new double[2];
		double maxValue;
		public PhaseShiftFilter()
		{
			NeedPreprocess = true;
			_OutputFileName = "_PhS";
		}
		protected override void IntializeParameters(bool isPreProcess)
		{
			// The state is cleared before both passes, so the second pass reproduces the outputs
			// that set the peak.
			v1[0] = v1[1] = 0.0;
			v3[0] = v3[1] = 0.0;
			if (isPreProcess)
			{
				maxValue = 0.0;
			}
			else
			{
				// The peak is raised to at least 32767, so quiet results keep their level and only
				// outputs above full scale are scaled down.
				if (maxValue < 32767)
				{
					maxValue = 32767;
				}
			}
		}
		private double phaseShift(double inputSample,int channel)
		{
		double v2, v4;
		double outputSample = 0.0;

    for ( int i = 0; i < M; i++) 
    {
		double Q = (inputSample - v1[channel]) / (62000.0 * 2.2e-8 * 44100.0 * M);
		// Each stage adds half its increment before its output is formed and the other half
		// afterwards.
		v1[channel] += Q/2.0;
		v2 = 2.0 * v1[channel] - inputSample;
		double j = (v2 - v3[channel]) / (24000.0 * 2.2e-9 * 44100.0 * M);
		v3[channel] += j/2.0 ;
		v4 = 2.0 * v3[channel] - v2;
		outputSample = v4;
		v1[channel] += Q/2.0 ;
		v3[channel] += j /2.0;
	}

	return outputSample;
}
		protected override void PreProcessNSamples()
		{

			{
				for (int i = 0; i < inN; i++)
				{
					double temp;
					temp = Math.Abs(phaseShift(Rin[i], 0));
					if (temp > maxValue)
					{
						maxValue = temp;
					}
					temp = Math.Abs(phaseShift(Lin[i], 1));
					if (temp > maxValue)
					{
						maxValue = temp;
					}
				}
			}
			outN = inN;	
		}
	
		protected override void ProcessNSamples()
		{
			double temp;
			double fullscale = 32767.0;
			for (int i = 0; i < inN; i++)
			{
				// Dividing by the peak maps the largest output seen in preprocessing to ±32767.
				temp = phaseShift(Rin[i], 0) / maxValue * fullscale;
				Rout[i] = (short)temp;

				temp = phaseShift(Lin[i], 1) / maxValue * fullscale;
				Lout[i] = (short)temp;
			}
			outN = inN;
		}
	}
}
