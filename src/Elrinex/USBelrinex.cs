using System;
using System.IO;

namespace Elrinex
{
	/// <summary>
	/// Reads the Elrinex Microcontroller: one raw ASCII line per sample, "<RAW>ssss hhhh".
	/// </summary>
	public class USBelrinex
	{
		public System.DateTime start_time;
		public int n_sample=0;
		// ms between the device's samples
		public int sample_interval=20;
		StreamReader device;

		public USBelrinex(string path)
		{
			device = new StreamReader(path);
			start_time = System.DateTime.Now;
		}

		/// <summary>
		/// Returns the next sample, or null at the end of the stream.
		/// </summary>
		public sample read()
		{
			string line = device.ReadLine();
			if(line==null){return null;}
			sample Sample = new sample(line, this);
			n_sample++;
			return Sample;
		}
	}
}
