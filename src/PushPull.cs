/*
 * Applies the cubic curve x + c·x³ to normalized samples and divides by 1 + |c|, so that ±1 inputs
 * stay within full scale. Distortion is derived from c and sets the percentage in the output
 * suffix.
 */
using System;
using EricOulashin;


namespace Distortion
{
	public class PushPull : Filter
	{
		public override string Name
		{
			get { return "PushPull"; }
		}
		private double _c;
		public double c
		{
			get { return _c; }
			set 
			{ 
				_c = value; 
				OnPropertyChanged("c"); 
				OnPropertyChanged("Distortion"); 
				// With c = 1, Distortion is sqrt(1/49) ≈ 0.143, so the suffix becomes _PP14.
				_OutputFileName = "_PP" + ((int)(Distortion * 100)).ToString("00");
				OnPropertyChanged("OutputFileName"); 
			}
		}
		public PushPull()
		{
			_OutputFileName = "_PP00";
		}
		public double Distortion
		{
			get { return Math.Sqrt((c * c) / (4 + 3 * c) / (4 + 3 * c)); }
		}
		protected override void ProcessNSamples()
		{
			double temp;
			double fullscale = 32767.0;
			for (int i = 0; i < inN; i++ )
			{
				temp = Rin[i] / (fullscale + 1);
				temp += c * temp * temp * temp;
				// With c = 1 and input -32768, temp is -1 - 1 = -2; divided by 2 this gives -1, so
				// the output is -32767.
				Rout[i] = (short)(temp / (1 + Math.Abs(c)) * fullscale);

				temp = Lin[i] / (fullscale + 1);
				temp += c * temp * temp * temp;
				Lout[i] = (short)(temp / (1 + Math.Abs(c)) * fullscale);
			}
			outN = inN;
		}
	}
}
