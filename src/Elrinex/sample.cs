/*
 * Parses one ASCII line from the device into two timestamped readings, keeps their running min and
 * max, and finds beats by normalising a signal against a decaying peak envelope. Peak holds an
 * AutoGain given at construction and passes every point through it; after isPeak returns true, its
 * peak field holds the highest point of that crossing. addPeak stores such points with the
 * milliseconds since the previous one, and getHRV reports the spread of the plausible intervals.
 */
using System;
using System.Collections;

namespace Elrinex
{
	/// <summary>
	/// Holds conversion formulas for Elrinex Microcontroller
	/// </summary>
	public class sample
	{
		public dataPoint SclPoint;
		public dataPoint heart;
		public string raw;
		public System.DateTime moment;
		
		public string dataSet=null;
		public string strHex=null;
		int b1=0;
		int b2=0;
		
		/// <summary>
		/// The timestamp comes from the sample count, not the clock: sample 10 at a 100 ms interval
		/// is start_time plus 1000 ms.
		/// </summary>
		public sample(string rawAscii, USBelrinex LS)
		{
			moment = LS.start_time.AddMilliseconds(LS.n_sample * LS.sample_interval);
			
			raw=rawAscii;

			// Characters 5 to 8 hold two hex pairs. If the line is too short or not hex, the catch
			// keeps any byte already parsed, and a byte that was not parsed counts as 0.
			try{
				dataSet = rawAscii.Substring (5, 4);
				strHex = dataSet.Substring(0,2);
				b1 = Convert.ToByte (strHex, 16);
				strHex = dataSet.Substring(2,2);
				b2 = Convert.ToByte (strHex, 16);
			}catch{}

			// The high byte is scaled by 256. Example: bytes 01 and 02 give (256+2)*.01 = 2.58.
			SclPoint.signal=(((b1*256)+b2)*.01);
			SclPoint.moment = moment;
			// Reset so that a failed parse of the second field does not reuse the first field's
			// bytes.
			b1=0;b2=0;
			try{
				dataSet = rawAscii.Substring (10, 4);
				strHex = dataSet.Substring(0,2);
				b1 = Convert.ToByte (strHex, 16);
				strHex = dataSet.Substring(2,2);
				b2 = Convert.ToByte (strHex, 16);
			}catch{}

			// Pulse uses the same byte pair rule at a finer scale: bytes 01 and 02 give 0.258.
			heart.signal=(((b1*256)+b2)*.001);
			heart.moment = moment;
		}
	}

	/// <summary>
	/// lsRange contains the range of current signal samples of the Elrinex Microcontroller signal.
	/// </summary>
	public class lsRange
	{
		public sampleRange current;

		public lsRange()
		{
			current = new sampleRange();
			// Minimums start at 99, so the first reading below that replaces them.
			current.scl.min=99;
			current.heart.min=99;
		}

		public sampleRange update (sample Sample)
		{
			if(Sample.SclPoint.signal<current.scl.min){current.scl.min=Sample.SclPoint.signal;}
			if(Sample.SclPoint.signal>current.scl.max){current.scl.max=Sample.SclPoint.signal;}
			if(Sample.heart.signal<current.heart.min){current.heart.min=Sample.heart.signal;}
			if(Sample.heart.signal>current.heart.max){current.heart.max=Sample.heart.signal;}
			
			return(current);
		}

	}


	public class Peak
	{
		public ArrayList aPeaks;

		dataPoint peak_candidate;
		public dataPoint peak;
		AutoGain myGain;
		public double hrv=0;
		public int max_rrsamples=400;
		public int beats=0;
		public double currPointG=0;
		public double lower_bound=.9975;
		public double upper_bound=.99;
		bool detected = false;
		bool near_peak = false;

		public Peak(AutoGain oGain)
		{
			
			myGain = oGain;
			aPeaks = new System.Collections.ArrayList();
		}

		/// <summary>
		/// A point enters the near-peak state once its normalised value reaches lower_bound, and
		/// the highest raw point seen meanwhile becomes the candidate. The peak is reported when
		/// the value drops below the lower upper_bound, and the candidate is zeroed so the next
		/// crossing starts fresh.
		/// </summary>
		public bool isPeak(dataPoint currPoint)
		{
			detected=false;
			currPointG = myGain.getGain(currPoint.signal);
			 if(currPointG>=lower_bound){near_peak=true;}
			 if(near_peak && currPoint.signal > peak_candidate.signal) 
 			{peak_candidate=currPoint;}
			 if(near_peak && currPointG<upper_bound)
			 {
				 near_peak=false;
				 detected=true;
				 
				 peak=peak_candidate;
				 peak_candidate.signal=0;
				 beats++;
			 }
			currPointG=0;
			return detected;

		}

		/// <summary>
		/// The first stored peak gets 0 ms, which calcSDNN drops as out of range.
		/// </summary>
		public double addPeak(dataPoint rrpeak)
		{
			if(aPeaks.Count>0)
			{
				dataPoint lastpeak = (dataPoint)aPeaks[aPeaks.Count-1];
				rrpeak.ms=(rrpeak.moment-lastpeak.moment).TotalMilliseconds;
			}
			else
			{
				rrpeak.ms=0;
			}
			aPeaks.Add(rrpeak);

			return rrpeak.ms;
			
		}

		public double getHRV()
		{
			// SDNN uses the whole list before the oldest entries beyond max_rrsamples are cut from
			// the front.
			hrv = calcSDNN();
			
			// keep max of 400 readings
			if(aPeaks.Count>max_rrsamples)
			{
				this.aPeaks.RemoveRange(0, aPeaks.Count-max_rrsamples);
			}
			
			return hrv;  // returns HRV in milliseconds
		}

		/// <summary>
		/// Sample variance from sums over intervals between 500 and 1500 ms. For example, 800 and
		/// 1000 give (1640000 - 1800*1800/2)/1 = 20000, so the result is about 141.4.
		/// </summary>
		private double calcSDNN()
		{
			int count = aPeaks.Count;
			double sumX=0;
			double sumX_2=0;
			double variance=0;
			double sdnn=0;
		
			// various HRV outlier tests - prune out 
			// bad R wave inter-peak readings
			// look for RR < 500 ms and > 1500 ms
			foreach(dataPoint tp in aPeaks)
			{
				if(tp.ms<500 || tp.ms>1500)
				{
					count--;	
				}
				else
				{
					sumX += tp.ms;
					sumX_2 += tp.ms * tp.ms;
				}
			}
			
			// fewer than two intervals give no spread
			if(count<2){return 0;}

			// some excel work: http://support.microsoft.com/?kbid=158071
			variance = (sumX_2 - (sumX)*(sumX)/count) / (count -1);
			
			sdnn = Math.Sqrt(variance);
			

			return sdnn;
		}

	}


	public class AutoGain
	{
		double peak = 0;
		double gain = 0;
		double _attack = .9875;
		double _decay = .992;
		public double signal_out = 0;
		
		public AutoGain(){}

		/// <summary>
		/// A new high sets the envelope to attack times the point, so the output is exactly 1;
		/// otherwise the envelope shrinks by decay on each call. For example, from 0, point 2 gives
		/// envelope 1.975 and output 1, then point 1.9 gives envelope 1.9592 and output about
		/// 0.958.
		/// </summary>
		public double getGain (double point)
		{
			if(point>peak)
				peak=_attack*point;
			else
				peak=_decay*peak;
			
			gain= _attack / peak;
			signal_out = gain * point;

			return signal_out;
		
		}

		public double attack
		{
			get{return _attack;}
			set{_attack = value;}
		}

		public double decay
		{
			get{return _decay;}
			set{_decay = value;}
		}
	}
}
