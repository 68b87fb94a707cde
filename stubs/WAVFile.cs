// Stand-in for EricOulashin.WAVFile, which no package registry serves: only the members that
// Filter calls, with the reading and writing of the files handed on to NAudio.Core.
using System;
using NAudio.Wave;

namespace EricOulashin
{
	public class WAVFile
	{
		public enum WAVFileMode
		{
			READ
		}

		private WaveFileReader reader;
		private WaveFileWriter writer;

		public void Open(string fileName, WAVFileMode mode)
		{
			reader = new WaveFileReader(fileName);
		}

		public void Create(string fileName, bool stereo, int sampleRate, int bitsPerSample)
		{
			writer = new WaveFileWriter(fileName, new WaveFormat(sampleRate, bitsPerSample, stereo ? 2 : 1));
		}

		private int BytesPerSample
		{
			get { return reader.WaveFormat.BitsPerSample / 8; }
		}

		/// <summary>
		/// Channel samples left to read: a stereo frame counts as two.
		/// </summary>
		public int NumSamplesRemaining
		{
			get { return (int)((reader.Length - reader.Position) / BytesPerSample); }
		}

		/// <summary>
		/// The raw bytes of the next numSamples channel samples, fewer at the end of the data.
		/// </summary>
		public byte[] GetNextSamples_ByArray(int numSamples)
		{
			byte[] buffer = new byte[numSamples * BytesPerSample];
			int read = reader.Read(buffer, 0, buffer.Length);
			if (read < buffer.Length)
			{
				Array.Resize(ref buffer, read);
			}
			return buffer;
		}

		public void SeekToAudioDataStart()
		{
			reader.Position = 0;
		}

		public void AddSample_16bit(short sample)
		{
			writer.Write(BitConverter.GetBytes(sample), 0, 2);
		}

		public void Close()
		{
			if (reader != null)
			{
				reader.Dispose();
			}
			if (writer != null)
			{
				writer.Dispose();
			}
		}
	}
}
