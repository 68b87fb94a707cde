/*
 * Models an exponential transfer curve. Each sample is mapped into the window from Bottom to Top,
 * with zero at its midpoint Bias. The mapped value is passed through exp and rescaled so that
 * exp(Bias) gives 0 and exp(Top) gives full scale. The setters keep Bias at the midpoint, and
 * Distortion, which is (Top − Bottom)/8, moves Bottom. Each accepted change renames the output
 * with the Distortion percentage.
 */
using System;

namespace Distortion
{
	public class StoneFilter :Filter
	{
		public override string Name
		{
			get { return "トランジスタ"; }
		}
		private double _Bottom;
		public double Bottom
		{
			get { return _Bottom; }
			set 
			{
				// Accepted only in [0, 2) and below Top; Bias then becomes the new midpoint.
				if (0.0 <= value && value < 2 && value < _Top)
				{
					_Bottom = value;
					_Bias = (_Bottom + _Top) / 2;
					OnPropertyChanged("Bias");
					OnPropertyChanged("Bottom");
					OnPropertyChanged("Distortion");
					setFileName();
				}
			}
		}
		private double _Top = 2.0;
		public double Top
		{
			get { return _Top; }
			set 
			{
				if (0 <= value && value <= 2 && _Bottom < value)
				{
					_Top = value;
					_Bias = (_Bottom + _Top) / 2;
					OnPropertyChanged("Bias");
					OnPropertyChanged("Top");
					OnPropertyChanged("Distortion");
					setFileName();
				}
			}
		}
		private double _Bias = 1;
		public double Bias
		{
			get { return _Bias; }
			set 
			{
				// The last two tests keep the derived Top above Bottom and at or below 2.
				if (0 <= value && value < 2 && _Bottom < value && value * 2 - _Bottom <= 2)
				{
					_Bias = value;
					_Top = _Bias * 2 - _Bottom;
					OnPropertyChanged("Bias");
					OnPropertyChanged("Top");
					OnPropertyChanged("Distortion");
					setFileName();
				}
			}
		}
		public double Distortion
		{
			get { return (_Top - _Bottom)/8; }
			set 
			{
				// Only (0, 0.25] is accepted, and 0.25 is the whole window from 0 to 2.
				if (value <= 0.00 || 0.25 < value)
					throw new Exception("");
				// With Top 2 and value 0.1, bottom is 1.2; with Top 1 and value 0.25, bottom is
				// -1, so Top is raised to 2 and Bottom is set to 0.
				double bottom = _Top - value * 8;
				if (bottom < 0.0)
				{
					_Top -= bottom;
					bottom = 0.0;
				}
				Bottom = bottom;
				setFileName();
				
			}
		}
		private void setFileName()
		{
			_OutputFileName = "_T" + ((int)(Distortion*100.0)).ToString("00");
			OnPropertyChanged("OutputFileName");
		}
		public StoneFilter()
		{
			_OutputFileName = "_T25";
		}
		protected override void ProcessNSamples()
		{
			double temp;
			double fullscale = 32767.0;
			for (int i = 0; i < inN; i++)
			{
				// Maps -32768 to 32767 onto about Bottom to Top; with the defaults Bottom 0 and
				// Top 2, an input of 0 gives 1, which is Bias.
				temp = (Top - Bottom) / 2 * (Rin[i] / (fullscale + 1)) + (Top + Bottom) / 2;
				temp = Math.Exp(temp);
				// Because exp is convex, negative peaks come out smaller than positive ones: with
				// the defaults, -32768 gives about -12054 while 32767 gives about 32767.
				temp = (temp - Math.Exp(Bias)) / (Math.Exp(Top) - Math.Exp(Bias)) * fullscale;
				Rout[i] = (short)temp;

				temp = (Top - Bottom) / 2 * (Lin[i] / (fullscale + 1)) + (Top + Bottom) / 2;
				temp = Math.Exp(temp);
				temp = (temp - Math.Exp(Bias)) / (Math.Exp(Top) - Math.Exp(Bias)) * fullscale;
				Lout[i] = (short)temp;
			}
			outN = inN;
		}		
	}
}
