/*
 * Runs each filter end to end on tiny 16-bit WAV files and checks the exact samples written, the
 * progress reports and the setter rules. WriteWav and ReadWav move interleaved samples in and out,
 * and Run pumps the message loop until the filter reports Completed. Parallel runs are off because
 * the tests share the Projects.xml file and the thread-wide synchronization context.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Distortion;
using NAudio.Wave;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Distortion.Tests
{
	public class FilterTests
	{
		/// <summary>
		/// Writes a 16-bit stereo WAV of (R, L) frames into a new folder and returns its path.
		/// </summary>
		internal static string WriteWav(params short[] frames)
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, "in.wav");
			using (WaveFileWriter writer = new WaveFileWriter(path, new WaveFormat(44100, 16, 2)))
			{
				foreach (short sample in frames)
				{
					writer.Write(BitConverter.GetBytes(sample), 0, 2);
				}
			}
			return path;
		}

		internal static short[] ReadWav(string path)
		{
			using (WaveFileReader reader = new WaveFileReader(path))
			{
				byte[] bytes = new byte[reader.Length];
				reader.Read(bytes, 0, bytes.Length);
				short[] samples = new short[bytes.Length / 2];
				Buffer.BlockCopy(bytes, 0, samples, 0, bytes.Length);
				return samples;
			}
		}

		/// <summary>
		/// Starts the filter as a panel does, on a Windows Forms message loop, and waits for its result.
		/// </summary>
		static string Run(Filter filter, string input, List<int> progress = null)
		{
			// With this context the filter's events can be posted to this thread and run inside
			// PumpUntil's DoEvents calls.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			string result = null;
			filter.Completed += (sender, e) => result = (string)e.Result;
			if (progress != null)
			{
				filter.ProgressChanged += (sender, e) => progress.Add(e.ProgressPercentage);
			}
			filter.InputFileName = input;
			filter.Start();
			// On the 30-second timeout, result stays null, so the caller's check against
			// "Finished" fails.
			PumpUntil(() => result != null);
			return result;
		}

		/// <summary>
		/// Runs the message loop until done is true, for 30 seconds at most.
		/// </summary>
		internal static void PumpUntil(Func<bool> done)
		{
			DateTime limit = DateTime.Now.AddSeconds(30);
			while (!done() && DateTime.Now < limit)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
		}

		static short[] RunAndRead(Filter filter, string suffix, params short[] frames)
		{
			string input = WriteWav(frames);
			Assert.Equal("Finished", Run(filter, input));
			// Output goes beside the input as "in" plus the filter's suffix, for example
			// in_B08.wav.
			return ReadWav(Path.Combine(Path.GetDirectoryName(input), "in" + suffix + ".wav"));
		}

		[Fact]
		public void OctaveSquaresEachSample()
		{
			// 16384 and -16384 both give 8191, so the sign is lost.
			Assert.Equal(new short[] { 8191, 2047, 0, 8191 }, RunAndRead(new OctoveFilter(), "_Oct", 16384, -8192, 0, -16384));
		}

		[Fact]
		public void BitLimitClearsTheLowBits()
		{
			BitCutFilter filter = new BitCutFilter();
			filter.NumberOfBit = 8;
			// 1000 is 0x03E8 and keeps 0x0300 = 768; -1000 is 0xFC18 in two's complement and keeps
			// 0xFC00 = -1024.
			Assert.Equal(new short[] { 768, -1024 }, RunAndRead(filter, "_B08", 1000, -1000));
		}

		[Fact]
		public void PushPullAddsTheCube()
		{
			PushPull filter = new PushPull();
			filter.c = 1;
			Assert.Equal(new short[] { 10239, -10239 }, RunAndRead(filter, "_PP14", 16384, -16384));
		}

		[Fact]
		public void TransistorFollowsTheExponentialCurve()
		{
			// The curve is asymmetric: 16384 gives 12370 but -16384 gives -7503.
			Assert.Equal(new short[] { 0, 12370, -7503, 0 }, RunAndRead(new StoneFilter(), "_T25", 0, 16384, -16384, 0));
		}

		[Fact]
		public void VacuumTubeFollowsTheSquareCurve()
		{
			// This curve is asymmetric too, and -32768 reaches only -10922.
			Assert.Equal(new short[] { 13652, -8191, -10922, 0 }, RunAndRead(new VacumeFilter(), "_V25", 16384, -16384, -32768, 0));
		}

		[Fact]
		public void PhaseShiftScalesByThePeakOfTheFirstPass()
		{
			short[] square = new short[4096];
			for (int i = 0; i < square.Length; i++)
			{
				// Each half period is 200 interleaved samples (100 frames), with both channels at
				// ±32767.
				square[i] = (i / 200) % 2 == 0 ? (short)32767 : (short)-32767;
			}
			string input = WriteWav(square);
			List<int> progress = new List<int>();
			Assert.Equal("Finished", Run(new PhaseShiftFilter(), input, progress));
			short[] output = ReadWav(Path.Combine(Path.GetDirectoryName(input), "in_PhS.wav"));

			int peak = 0;
			foreach (short sample in output)
			{
				peak = Math.Max(peak, Math.Abs((int)sample));
			}
			Assert.Equal(32767, peak);
			// Four chunks a pass: 12, 25, 37, 50 while the peak is found, then 62 … 100.
			Assert.Equal(new int[] { 12, 25, 37, 50, 62, 75, 87, 100 }, progress.ToArray());
		}

		[Fact]
		public void TimeShiftDelaysOneChannelAcrossChunks()
		{
			short[] frames = new short[1200];
			for (int i = 0; i < 600; i++)
			{
				// Frame i holds i+1 and -(i+1), so each output value names its source frame.
				frames[2 * i] = (short)(i + 1);
				frames[2 * i + 1] = (short)(-i - 1);
			}
			TimeShiftFilter filter = new TimeShiftFilter();
			filter.RShift = 3;
			short[] output = RunAndRead(filter, "TSR3", frames);

			Assert.Equal(frames.Length, output.Length);
			for (int i = 0; i < 600; i++)
			{
				// A shift of 3 delays the first channel: frame i gets input frame i-3, whose value
				// is i-2, and frames 0 to 2 are 0. The length stays 1200, so the tail is dropped.
				Assert.Equal(i < 3 ? 0 : i - 2, output[2 * i]);
				Assert.Equal(-i - 1, output[2 * i + 1]);
			}

			// A shift of -2 delays the second channel instead: frame 1's second channel is 0, and
			// frame 513 gets frame 511's value of -512.
			filter.RShift = -2;
			output = RunAndRead(filter, "TSL2", frames);
			Assert.Equal(1, output[0]);
			Assert.Equal(0, output[3]);
			Assert.Equal(-512, output[2 * 513 + 1]);
		}

		[Fact]
		public void MissingInputEndsInError()
		{
			string input = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".wav");
			Assert.Equal("Error", Run(new OctoveFilter(), input));
		}

		[Fact]
		public void SettersKeepTheirRangesAndNameTheFile()
		{
			BitCutFilter bitCut = new BitCutFilter();
			bitCut.NumberOfBit = 16;
			bitCut.NumberOfBit = 0;
			// After 16 and then 0, the count reads 12, and the suffix follows it.
			Assert.Equal(12, bitCut.NumberOfBit);
			Assert.Equal("_B12", bitCut.OutputFileName);

			StoneFilter stone = new StoneFilter();
			// The suffix is Distortion in hundredths: 0.1 gives _T10 and moves Bottom to 1.2.
			Assert.Throws<Exception>(() => stone.Distortion = 0.3);
			Assert.Throws<Exception>(() => stone.Distortion = 0);
			stone.Distortion = 0.1;
			Assert.Equal(1.2, stone.Bottom, 10);
			Assert.Equal("_T10", stone.OutputFileName);
			stone.Top = 1.5;
			stone.Bottom = 0;
			// Top rises when Bottom would fall below zero.
			stone.Distortion = 0.25;
			Assert.Equal(0, stone.Bottom);
			Assert.Equal(2, stone.Top);
			Assert.Equal("_T25", stone.OutputFileName);
			// A Bias below Bottom would put Top under Bottom.
			stone.Bottom = 1;
			stone.Bias = 0.5;
			Assert.Equal(2, stone.Top);

			VacumeFilter vacume = new VacumeFilter();
			// 0.26 throws here, though 0.25 passed for the transistor.
			Assert.Throws<Exception>(() => vacume.Distortion = 0.26);
			vacume.Distortion = 0.1;
			Assert.Equal(0.6, vacume.Bottom, 10);
			Assert.Equal("_V10", vacume.OutputFileName);
			// Bias moves Top to 1 but leaves the suffix at _V10.
			vacume.Bias = 0.5;
			Assert.Equal(1, vacume.Top);
			Assert.Equal("_V10", vacume.OutputFileName);

			TimeShiftFilter timeShift = new TimeShiftFilter();
			// 1.5 ms gives 66 samples and TSR66; -1 ms gives TSL44, with the letter taken from the
			// sign.
			timeShift.RShiftMS = 1.5;
			Assert.Equal(66, timeShift.RShift);
			Assert.Equal("TSR66", timeShift.OutputFileName);
			timeShift.RShiftMS = -1;
			Assert.Equal("TSL44", timeShift.OutputFileName);
		}
	}
}
