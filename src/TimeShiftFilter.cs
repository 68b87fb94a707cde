using System;

namespace Distortion
{
	public class TimeShiftFilter:Filter
	{
		private byte[] shift;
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
					shift = new byte[Math.Abs(_RShift)];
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
		protected override void ProcessNSamples()
		{

		}
	}
}
