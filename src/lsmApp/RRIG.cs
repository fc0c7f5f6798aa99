/*
 * Shows a window that plots interval values in milliseconds on a 300-slot line chart.
 * updateChartRR places each new interval after the previous one and wraps back to the start once
 * slot 299 is filled.
 */
using System;
using SoftwareFX.ChartFX.Lite;
using System.Windows.Forms;
using System.Drawing;

namespace lsmApp
{
	public class RRIG : System.Windows.Forms.Form
    {
		private SoftwareFX.ChartFX.Lite.Chart rrgraph;
		public System.Windows.Forms.Label RRValue;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private int chartPoint=0;
		public RRIG()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// set up chart

			rrgraph.ClearData(SoftwareFX.ChartFX.Lite.ClearDataFlag.All);
			

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.rrgraph = new SoftwareFX.ChartFX.Lite.Chart();
			this.RRValue = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// rrgraph
			// 
			this.rrgraph.AxisX.ForceZero = false;
			this.rrgraph.AxisX.TextColor = System.Drawing.Color.FloralWhite;
			this.rrgraph.AxisY.ForceZero = false;
			this.rrgraph.AxisY.Gridlines = true;
			this.rrgraph.AxisY.Max = 1200;
			this.rrgraph.AxisY.Min = 800;
			this.rrgraph.AxisY.TextColor = System.Drawing.Color.FloralWhite;
			this.rrgraph.BackColor = System.Drawing.Color.Black;
			this.rrgraph.Border = false;
			this.rrgraph.BorderObject = new SoftwareFX.ChartFX.Lite.DefaultBorder(SoftwareFX.ChartFX.Lite.BorderType.Raised, System.Drawing.SystemColors.ActiveBorder);
			this.rrgraph.BottomGap = 6;
			this.rrgraph.CausesValidation = false;
			this.rrgraph.Gallery = SoftwareFX.ChartFX.Lite.Gallery.Lines;
			this.rrgraph.InsideColor = System.Drawing.Color.Black;
			this.rrgraph.LeftGap = 15;
			this.rrgraph.Location = new System.Drawing.Point(8, 24);
			this.rrgraph.MarkerShape = SoftwareFX.ChartFX.Lite.MarkerShape.None;
			this.rrgraph.Name = "rrgraph";
			this.rrgraph.NSeries = 1;
			this.rrgraph.NValues = 20;
			this.rrgraph.RightGap = 10;
			this.rrgraph.Size = new System.Drawing.Size(624, 88);
			this.rrgraph.TabIndex = 31;
			this.rrgraph.TopGap = 5;
			// 
			// RRValue
			// 
			this.RRValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RRValue.ForeColor = System.Drawing.Color.Red;
			this.RRValue.Location = new System.Drawing.Point(302, 3);
			this.RRValue.Name = "RRValue";
			this.RRValue.Size = new System.Drawing.Size(70, 16);
			this.RRValue.TabIndex = 42;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(238, 5);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(70, 16);
			this.label6.TabIndex = 41;
			this.label6.Text = "Interval (ms):";
			// 
			// RRIG
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(640, 118);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.RRValue,
																		  this.label6,
																		  this.rrgraph});
			this.Name = "RRIG";
			this.Text = "RR Interval Graph (Peak-Peak)";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The value fills the current slot and 500 goes into the following slot, which is slot 0
		/// after a write to 299. The slot just after the newest value therefore holds 500 until the
		/// next call overwrites it.
		/// </summary>
		public void updateChartRR(double rr)
		{
			// show only XX samples (limitation of chart control)
			if(chartPoint>299){chartPoint=0;}
			
			// open data-- 1 series, 300 values
			rrgraph.OpenData(SoftwareFX.ChartFX.Lite.COD.Values, 1, 300);
		
			// pass current value
			rrgraph.Value[0, chartPoint++] = rr;
			
			// limit of chart - set to max value
			rrgraph.Value[0, chartPoint%300] = 500;
			
			// close and display
			rrgraph.CloseData(SoftwareFX.ChartFX.Lite.COD.Values);

		}
	}
}
