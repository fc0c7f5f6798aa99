using System;
using System.Windows.Forms;
using Elrinex;

namespace lsmApp
{
	/// <summary>
	/// Starts lsmApp on a device: every sample read goes to the range, the beat finder and both windows.
	/// </summary>
	public class Program
	{
		public USBelrinex LS;
		public lsRange range = new lsRange();
		public AutoGain gain = new AutoGain();
		public Peak peak;
		public Power power = new Power();
		public RRIG rrig = new RRIG();
		public Timer timer = new Timer();

		public Program(string path)
		{
			LS = new USBelrinex(path);
			peak = new Peak(gain);
			timer.Interval = LS.sample_interval;
			timer.Tick += new EventHandler(tick);
		}

		[STAThread]
		static void Main(string[] args)
		{
			Program app = new Program(args[0]);
			app.rrig.Show();
			app.timer.Start();
			Application.Run(app.power);
		}

		void tick(object sender, EventArgs e)
		{
			if(!step()){timer.Stop();}
		}

		/// <summary>
		/// Reads one sample and hands it on; false at the end of the stream.
		/// </summary>
		public bool step()
		{
			sample Sample = LS.read();
			if(Sample==null){return false;}
			sampleRange current = range.update(Sample);
			power.updateChartPower(Sample.heart.signal);
			if(peak.isPeak(Sample.heart))
			{
				power.peakValue.Text = peak.peak.signal.ToString();
				double rr = peak.addPeak(peak.peak);
				rrig.updateChartRR(rr);
				rrig.RRValue.Text = rr.ToString();
				double hrv = peak.getHRV();
				Console.WriteLine("RR {0} ms  HRV {1:0.0} ms  SCL {2:0.00}-{3:0.00}  pulse {4:0.000}-{5:0.000}",
					rr, hrv, current.scl.min, current.scl.max, current.heart.min, current.heart.max);
			}
			return true;
		}
	}
}
