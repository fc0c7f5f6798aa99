/*
 * Shows a window with a line chart of incoming power values. Each updateChartPower call writes one
 * value into the next of 300 slots and wraps back to the start, so the trace sweeps across the
 * chart.
 */
using System;
using SoftwareFX.ChartFX.Lite;
using System.Windows.Forms;
using System.Drawing;

namespace lsmApp
{
	public class Power : System.Windows.Forms.Form
    {
		private SoftwareFX.ChartFX.Lite.Chart grPower;
		public System.Windows.Forms.Label peakValue;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private int chartPoint=0;
		public Power()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// set up chart

			grPower.ClearData(SoftwareFX.ChartFX.Lite.ClearDataFlag.All);
			
			grPower.Series[0].Color=Color.Red;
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

		/// <summary>
		/// The index wraps after slot 299. After the write it can be 300, and the modulo puts 2
		/// into slot 0, which is the slot the next call overwrites. For example, chartPoint 299
		/// writes slot 299 and then marks slot 0.
		/// </summary>
		public void updateChartPower(double power)
		{
			// show only XX samples (limitation of chart control)
			if(chartPoint>299){chartPoint=0;}
			
			// open data-- 1 series, 300 values
			grPower.OpenData(SoftwareFX.ChartFX.Lite.COD.Values, 1, 300);
		
			// pass current value
			grPower.Value[0, chartPoint++] = power;
			
			// limit of chart - set to max value
			grPower.Value[0, chartPoint%300] = 2;
			
			// close and display
			grPower.CloseData(SoftwareFX.ChartFX.Lite.COD.Values);

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grPower = new SoftwareFX.ChartFX.Lite.Chart();
			this.peakValue = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// grPower
			// 
			this.grPower.AxisX.ForceZero = false;
			this.grPower.AxisX.TextColor = System.Drawing.Color.FloralWhite;
			this.grPower.AxisY.ForceZero = false;
			this.grPower.AxisY.Gridlines = true;
			this.grPower.AxisY.Max = 4;
			this.grPower.AxisY.Min = 0;
			this.grPower.AxisY.TextColor = System.Drawing.Color.FloralWhite;
			this.grPower.BackColor = System.Drawing.Color.Black;
			this.grPower.Border = false;
			this.grPower.BorderObject = new SoftwareFX.ChartFX.Lite.DefaultBorder(SoftwareFX.ChartFX.Lite.BorderType.Raised, System.Drawing.SystemColors.ActiveBorder);
			this.grPower.BottomGap = 6;
			this.grPower.CausesValidation = false;
			this.grPower.Gallery = SoftwareFX.ChartFX.Lite.Gallery.Lines;
			this.grPower.InsideColor = System.Drawing.Color.Black;
			this.grPower.LeftGap = 15;
			this.grPower.Location = new System.Drawing.Point(8, 24);
			this.grPower.MarkerShape = SoftwareFX.ChartFX.Lite.MarkerShape.None;
			this.grPower.Name = "grPower";
			this.grPower.NSeries = 1;
			this.grPower.NValues = 20;
			this.grPower.RightGap = 10;
			this.grPower.Size = new System.Drawing.Size(624, 88);
			this.grPower.TabIndex = 32;
			this.grPower.TopGap = 5;
			// 
			// peakValue
			// 
			this.peakValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.peakValue.ForeColor = System.Drawing.Color.Red;
			this.peakValue.Location = new System.Drawing.Point(312, 6);
			this.peakValue.Name = "peakValue";
			this.peakValue.Size = new System.Drawing.Size(70, 16);
			this.peakValue.TabIndex = 44;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(248, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(70, 16);
			this.label6.TabIndex = 43;
			this.label6.Text = "Peak Value: ";
			// 
			// Power
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(640, 118);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.peakValue,
																		  this.label6,
																		  this.grPower});
			this.Name = "Power";
			this.Text = "Power Graph";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
