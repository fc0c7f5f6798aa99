using System;
using System.Collections.Generic;
using System.IO;
using Elrinex;
using Xunit;

namespace lsmApp.Tests
{
	public class ElrinexTests
	{
		static double[] lift = {0, .5, 1, .5};

		/// <summary>
		/// Writes raw lines as the device sends them and returns the file's path.
		/// </summary>
		public static string device(params string[] lines)
		{
			string path = Path.GetTempFileName();
			File.WriteAllLines(path, lines);
			return path;
		}

		public static string raw(double scl, double pulse)
		{
			int s=(int)Math.Round(scl*100), h=(int)Math.Round(pulse*1000);
			return String.Format("<RAW>{0:X2}{1:X2} {2:X2}{3:X2}", s/256, s%256, h/256, h%256);
		}

		/// <summary>
		/// A pulse of base .5 that rises to 1.5 at the start of each beat interval (ms).
		/// </summary>
		public static string beats(params int[] intervals)
		{
			List<string> lines = new List<string>();
			foreach(int ms in intervals)
				for(int k=0;k<ms/20;k++)
					lines.Add(raw(5, .5+(k<4?lift[k]:0)));
			return device(lines.ToArray());
		}

		static List<double> readBeats(string path, Peak P)
		{
			USBelrinex LS = new USBelrinex(path);
			List<double> rr = new List<double>();
			for(sample s=LS.read(); s!=null; s=LS.read())
				if(P.isPeak(s.heart)){rr.Add(P.addPeak(P.peak));}
			return rr;
		}

		[Fact]
		public void readsOneSampleALineStampedByCount()
		{
			USBelrinex LS = new USBelrinex(device("<RAW>0102 0102", "<RAW>0102 0102"));
			Assert.Equal(LS.start_time, LS.read().moment);
			Assert.Equal(LS.start_time.AddMilliseconds(20), LS.read().heart.moment);
			Assert.Equal(2, LS.n_sample);
			Assert.Null(LS.read());
		}

		[Fact]
		public void convertsRawLineToSclAndPulse()
		{
			sample s = new USBelrinex(device("<RAW>0102 0304")).read();
			Assert.Equal(2.58, s.SclPoint.signal, 6);
			Assert.Equal(.772, s.heart.signal, 6);
		}

		[Fact]
		public void malformedFieldsReadAsZero()
		{
			USBelrinex LS = new USBelrinex(device("<RAW>zz", "<RAW>0102"));
			sample bad = LS.read(), noPulse = LS.read();
			Assert.Equal(0, bad.SclPoint.signal);
			Assert.Equal(0, bad.heart.signal);
			Assert.Equal(2.58, noPulse.SclPoint.signal, 6);
			Assert.Equal(0, noPulse.heart.signal);
		}

		[Fact]
		public void tracksLowestAndHighest()
		{
			USBelrinex LS = new USBelrinex(device(raw(5, .5), raw(7, 1.5), raw(6, 1)));
			lsRange range = new lsRange();
			for(sample s=LS.read(); s!=null; s=LS.read()){range.update(s);}
			Assert.Equal(5, range.current.scl.min, 6);
			Assert.Equal(7, range.current.scl.max, 6);
			Assert.Equal(.5, range.current.heart.min, 6);
			Assert.Equal(1.5, range.current.heart.max, 6);
		}

		[Fact]
		public void findsOneBeatPerPulse()
		{
			Peak P = new Peak(new AutoGain());
			Assert.Equal(5, readBeats(beats(1000, 900, 1100, 800, 1200), P).Count);
			Assert.Equal(5, P.beats);
			Assert.Equal(1.5, P.peak.signal, 6);
		}

		[Fact]
		public void givesRRIntervalsAndHRV()
		{
			Peak P = new Peak(new AutoGain());
			Assert.Equal(new double[]{0, 1000, 900, 1100, 800}, readBeats(beats(1000, 900, 1100, 800, 1200), P));
			Assert.Equal(129.1, P.getHRV(), 1);
		}

		static Peak peaks(params int[] atMs)
		{
			Peak P = new Peak(new AutoGain());
			dataPoint p = new dataPoint();
			foreach(int ms in atMs)
			{
				p.moment = new DateTime(2026, 1, 1).AddMilliseconds(ms);
				P.addPeak(p);
			}
			return P;
		}

		[Fact]
		public void leavesOutlyingIntervalsOutOfHRV()
		{
			// intervals 1000, 400, 900, 1600 and 1100: 400 and 1600 are left out
			Assert.Equal(100, peaks(0, 1000, 1400, 2300, 3900, 5000).getHRV(), 6);
			// one interval left: no spread rather than NaN
			Assert.Equal(0, peaks(0, 1000, 1400).getHRV());
		}

		[Fact]
		public void keepsTheLast400Intervals()
		{
			int[] atMs = new int[401];
			for(int i=0;i<atMs.Length;i++){atMs[i]=i*1000;}
			Peak P = peaks(atMs);
			P.getHRV();
			Assert.Equal(400, P.aPeaks.Count);
			Assert.Equal(1000, ((dataPoint)P.aPeaks[0]).ms);
		}
	}
}
