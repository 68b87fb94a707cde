using System;

namespace Distortion
{
	public class TimeShiftFilter:Filter
	{
		public override string Name
		{
			get { return "TimeShift"; }
		}
		private short[] shift = new short[0];
		private int shiftIndex;
		public TimeShiftFilter()
		{
			_OutputFileName = "_TS0";
		}
		private int _RShift;
		public int RShift 
		{
			get { return _RShift; }
			set 
			{ 
				_RShift = value;
				OnPropertyChanged("RShift");
				OnPropertyChanged("RShiftMS");
				if (_RShift >= 0)
				{
					_OutputFileName = "TSR" + RShift.ToString();
				}
				else
				{
					_OutputFileName = "TSL" + (-RShift).ToString();
				}
				OnPropertyChanged("OutputFileName");
					shift = new short[Math.Abs(_RShift)];
			}
		}

		/// <summary>
		/// Takes 44 samples per millisecond: 1.5 ms gives RShift 66 and suffix "TSR66"; negative
		/// shifts give "TSL".
		/// </summary>
		public double RShiftMS
		{
			get { return _RShift/44.0; }
			set 
			{ 
				RShift = (int)(value * 44.0);
			}
		}
		protected override void IntializeParameters(bool isPreProcess)
		{
			// Each run starts with |RShift| samples of silence in the delay line.
			Array.Clear(shift, 0, shift.Length);
			shiftIndex = 0;
		}
		/// <summary>
		/// Delays R by RShift samples, or L by -RShift, through the ring buffer shift, which carries
		/// the delayed samples across chunks; the output is as long as the input.
		/// </summary>
		protected override void ProcessNSamples()
		{
			for (int i = 0; i < inN; i++)
			{
				Rout[i] = Rin[i];
				Lout[i] = Lin[i];
				if (shift.Length > 0)
				{
					if (_RShift > 0)
					{
						Rout[i] = shift[shiftIndex];
						shift[shiftIndex] = Rin[i];
					}
					else
					{
						Lout[i] = shift[shiftIndex];
						shift[shiftIndex] = Lin[i];
					}
					shiftIndex = (shiftIndex + 1) % shift.Length;
				}
			}
			outN = inN;
		}
	}
}
