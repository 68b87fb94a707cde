/*
 * Base class for stereo 16-bit WAV effects. Start runs Process on a BackgroundWorker. Process
 * reads the input in chunks, splits each four-byte frame into Rin and Lin, calls the overridable
 * ProcessNSamples, and writes Rout and Lout back interleaved to a new file. When a subclass sets
 * NeedPreprocess, a first full pass feeds PreProcessNSamples without writing, and the file is then
 * rewound for the real pass. IntializeParameters runs before each pass and is told which pass it
 * is; progress and completion are relayed through the ProgressChanged and Completed events.
 */
using System;
using System.ComponentModel;
using System.IO;
using EricOulashin;

namespace Distortion
{
	public class Filter : INotifyPropertyChanged
	{
		private string _InputFileName = "";
		public string InputFileName
		{
			get { return _InputFileName; }
			set 
			{ 
				_InputFileName = value;
				OnPropertyChanged(this, new PropertyChangedEventArgs("InputFileName"));
			}
		}
		protected string _OutputFileName = "_V00";
		public string OutputFileName
		{
			get { return _OutputFileName; }
			set 
			{ 
				_OutputFileName = value; 
				OnPropertyChanged("OutputFileName"); 
			}
		}
		private const int NumChunk = 1024;

		/// <summary>
		/// Buffers shared with subclasses for one chunk: Process fills Rin, Lin and inN, and the
		/// override fills Rout and Lout and sets outN.
		/// </summary>
		protected short[] Rin;
		protected short[] Lin;
		protected short[] Rout;
		protected short[] Lout;
		protected int inN;
		protected int outN;
		private bool _NeedPreprocess;
		protected bool NeedPreprocess
		{
			get { return _NeedPreprocess; }
			set { _NeedPreprocess = value; }
		}
	
		public virtual string Name
		{
			get{return "";}
		}
		public Filter()
		{
			// The buffers hold 512 frames, so a chunk read in Process must not exceed 2048 bytes
			// at four bytes per frame.
			Rin = new short[512];
			Rout = new short[512];
			Lin = new short[512];
			Lout = new short[512];
		}
		public void Start() 
		{
			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += new DoWorkEventHandler(Process);
			worker.WorkerReportsProgress = true;
			worker.ProgressChanged += new ProgressChangedEventHandler(OnProgressChanged);
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnCompleted);
			worker.RunWorkerAsync();
		}
		public event RunWorkerCompletedEventHandler Completed;
		private void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (Completed != null)
			{
				Completed(sender, e);
			}
		}
		public event ProgressChangedEventHandler ProgressChanged;
		private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (ProgressChanged != null)
			{
				ProgressChanged(sender, e);
			}
		}
		protected virtual void Process(object sender, DoWorkEventArgs e)
		{
			int i;
			WAVFile rdr = new WAVFile();
			WAVFile wrtr = new WAVFile();
			try 
			{
				rdr.Open(InputFileName, WAVFile.WAVFileMode.READ);
				// The output sits beside the input with the suffix added: dir\song.wav with suffix
				// _B12 becomes dir\song_B12.wav.
				String OutDat = Path.GetDirectoryName(InputFileName) + "\\" +
					Path.GetFileNameWithoutExtension(InputFileName) +
					OutputFileName +
					Path.GetExtension(InputFileName);
		
				// The output's rate and sample width are fixed at 44100 and 16 here, not taken
				// from the input.
				wrtr.Create(OutDat, true, 44100, 16);

				// Taken once before any reading and used as the denominator of every progress
				// figure.
				int Samples = rdr.NumSamplesRemaining;

				if (NeedPreprocess)
				{
					IntializeParameters(true);
					while (rdr.NumSamplesRemaining > 0)
					{
						byte[] stereoSample=rdr.GetNextSamples_ByArray(NumChunk);

						for(i=0;i<stereoSample.Length; i+=4)
						{
							// The first 16-bit value of each frame goes to Rin and the second to
							// Lin.
							Rin[i/4] = BitConverter.ToInt16(stereoSample, i);
							Lin[i/4] = BitConverter.ToInt16(stereoSample, i+2);
						}
						inN = stereoSample.Length/4;
						PreProcessNSamples();
						// The preprocess pass reports 0 to 50: with 1000 samples and 400
						// remaining, this gives 50 - 20 = 30.
						double percentage = 50 - rdr.NumSamplesRemaining * 50.0 / Samples;
						((BackgroundWorker)sender).ReportProgress((int)percentage);
					}
					// Rewinds so that the main pass reads the audio again from its start.
					rdr.SeekToAudioDataStart();
				}
				IntializeParameters(false);
				while (rdr.NumSamplesRemaining > 0)
				{
					byte[] stereoSample=rdr.GetNextSamples_ByArray(NumChunk);

					for(i=0;i<stereoSample.Length; i+=4)
					{
						Rin[i/4] = BitConverter.ToInt16(stereoSample, i);
						Lin[i/4] = BitConverter.ToInt16(stereoSample, i+2);
					}
					inN = stereoSample.Length/4;
					ProcessNSamples();
				
					// Only outN frames are written, so a filter may emit fewer frames than it
					// read.
					for( i =0 ; i < outN ; i++ )
					{
						wrtr.AddSample_16bit(Rout[i]);
						wrtr.AddSample_16bit(Lout[i]);
					}
					double percentage;
					if (NeedPreprocess)
					{
						// After a preprocess pass, the main pass reports 50 to 100: with 400 of
						// 1000 remaining, this gives 100 - 20 = 80.
						percentage = 100 - rdr.NumSamplesRemaining * 100.0 / Samples / 2;
					}
					else
					{
						percentage = 100 - rdr.NumSamplesRemaining * 100.0 / Samples;
					}

					((BackgroundWorker)sender).ReportProgress((int)percentage);
			  }
				rdr.Close();
				wrtr.Close();
				// Completed handlers read this string from e.Result.
				e.Result = "Finished";
			}
			catch (Exception )
			{
				// Any exception closes both files and sets the result to "Error" rather than
				// propagating.
				rdr.Close();
				wrtr.Close();
				e.Result = "Error";
			}
		}
		protected virtual void IntializeParameters(bool isPreProcess)
		{

		}
		protected virtual void ProcessNSamples()
		{
			// The default sets only the count and does not copy samples into Rout or Lout.
			outN = inN ;
		}
		protected virtual void PreProcessNSamples()
		{

		}
		#region INotifyPropertyChanged メンバ
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises the event with a sender chosen by the caller; the string overload below always
		/// passes this.
		/// </summary>
		protected void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(sender, e);
			}
		}
		protected void OnPropertyChanged(string which)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(which));
			}
		}
		#endregion
	}
}
