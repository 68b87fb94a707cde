/*
 * Truncates each 16-bit stereo sample to its top NumberOfBit bits by clearing the low bits, and
 * keeps the output suffix in step with that count.
 */
namespace Distortion
{
	public class BitCutFilter:Filter
	{
		public override string Name
		{
			get { return "Bit制限"; }
		}
		private int _NumberOfBit = 12;
		public int NumberOfBit
		{
			get { return _NumberOfBit; }
			set 
			{
				// Only 1 to 15 are accepted; any other value is ignored, and the count and suffix
				// stay as they were.
				if (0 < value && value < 16)
				{
					_NumberOfBit = value;
					OnPropertyChanged("NumberOfBit");
					_OutputFileName = "_B" + value.ToString("00");
					OnPropertyChanged("OutputFileName");
				}
			}
		}
		public BitCutFilter()
		{
			_OutputFileName = "_B12";
		}
		protected override void ProcessNSamples()
		{
			short temp;
			int shift = 16 - NumberOfBit;
			for (int i = 0; i < inN; i++)
			{
				temp =Rin[i];
				// Shifting right and then left clears the low bits and rounds toward negative
				// infinity: with 12 bits the shift is 4, so 100 becomes 96 and -1 becomes -16.
				temp >>= shift;
				temp <<= shift;
				Rout[i] = temp;
				temp = Lin[i];
				temp >>= shift;
				temp <<= shift;
				Lout[i] = temp;
			}
			outN = inN;
		}		
	}
}
