using System;

namespace Elrinex
{
	/// <summary>
	/// Lowest and highest value seen of one signal.
	/// </summary>
	public struct minMax
	{
		public double min;
		public double max;
	}

	/// <summary>
	/// Range of the conductance (scl) and pulse (heart) signals.
	/// </summary>
	public class sampleRange
	{
		public minMax scl;
		public minMax heart;
	}
}
