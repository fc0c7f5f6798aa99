using System;

namespace Elrinex
{
	/// <summary>
	/// One point of a signal: its value, when it was sampled and, for a beat, the ms since the beat before.
	/// </summary>
	public struct dataPoint
	{
		public double signal;
		public System.DateTime moment;
		public double ms;
	}
}
