using System;
using System.IO;
using Xunit;

namespace lsmApp.Tests
{
	public class ProgramTests
	{
		[Fact]
		public void showsEachBeatInBothWindowsAndOnTheConsole()
		{
			// 350 samples: the Power window's 300-slot ring wraps
			Program app = new Program(ElrinexTests.beats(1000, 900, 1100, 800, 1200, 1000, 1000));
			TextWriter stdout = Console.Out;
			StringWriter console = new StringWriter();
			Console.SetOut(console);
			try{while(app.step()){}}
			finally{Console.SetOut(stdout);}
			string[] lines = console.ToString().Trim().Split('\n');
			Assert.Equal(7, lines.Length);
			Assert.StartsWith("RR 0 ms", lines[0]);
			Assert.Equal("RR 1000 ms  HRV 141.4 ms  SCL 5.00-5.00  pulse 0.500-1.500", lines[6].Trim());
			Assert.Equal("1.5", app.power.peakValue.Text);
			Assert.Equal("1000", app.rrig.RRValue.Text);
			// 300 more intervals: the RR window's ring wraps too
			for(int i=0;i<300;i++){app.rrig.updateChartRR(1000);}
		}
	}
}
