/*
 * Applies a square-law transfer curve in the window [0, 1]. Each sample is mapped into the range
 * from Bottom to Top around the midpoint Bias, squared, and rescaled so that Bias² gives 0 and
 * Top² gives full scale. The setters keep Bias at the midpoint, and Distortion sets Bottom
 * relative to Top. Each accepted change renames the output with the Distortion percentage.
 */
using System;
using EricOulashin;


namespace Distortion
{
	public class VacumeFilter : Filter
	{
		public override string Name
		{
			get { return "真空管"; }
		}
		private double _Bottom;
		public double Bottom
		{
			get { return _Bottom; }
			set 
			{
				if (0 <= value && value <=1 && value < _Top)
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
		private void setFileName()
		{
			// With the defaults, Top 1 and Bottom 0, Distortion is 0.25, which gives _V25, the
			// same suffix the constructor sets.
			_OutputFileName = "_V" + ((int)(Distortion * 100)).ToString("00");
			OnPropertyChanged("OutputFileName");
		}
		private double _Top = 1.0;
		public double Top
		{
			get { return _Top; }
			set 
			{
				if (0 <= value && value <= 1 && value > _Bottom)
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
		private double _Bias = 0.5;
		public double Bias
		{
			get { return _Bias; }
			set 
			{
				// The last test keeps the derived Top, 2·Bias − Bottom, at or below 1.
				if (0 <= value && value <= 1 && _Bottom < value && value*2-_Bottom <= 1)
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
			// Measured relative to Top, so a fixed gap counts as more distortion when Top is
			// smaller.
			get { return (_Top - _Bottom) / _Top / 4; }
			set 
			{
				if (value <= 0.00 || 0.25 < value)
					throw new Exception("");
				// Solves for Bottom with Top held fixed: Top 1 and value 0.1 give Bottom 0.6, and
				// checking back, (1 − 0.6)/1/4 = 0.1.
				Bottom = _Top - value * 4 * _Top;
				setFileName();
			}
		}
		public VacumeFilter()
		{
			_OutputFileName = "_V25";
		}
		protected override void ProcessNSamples()
		{
			double temp;
			double fullscale = 32767.0;
			for( int i = 0 ; i < inN ; i++ )
			{
				temp = (Top - Bottom) / 2 * (Rin[i]/(fullscale+1))+(Top + Bottom) / 2 ;
				temp *= temp ;
				// With the defaults Bottom 0, Top 1 and Bias 0.5, input 0 gives 0, while -32768
				// maps to 0 before squaring and comes out at about -10922.
				temp = (temp - Bias*Bias) / (Top*Top - Bias*Bias ) * fullscale;
				Rout[i] = (short)temp;

				temp = (Top - Bottom) / 2 * (Lin[i]/(fullscale+1))+(Top + Bottom) / 2 ;
				temp *= temp ;
				temp = (temp - Bias*Bias) / (Top*Top - Bias*Bias ) * fullscale;
				Lout[i] = (short)temp;
			}
			outN = inN;
		}		
	}

}
