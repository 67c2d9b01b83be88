namespace BELTARIA.Agent.Common.Utilities.Threshold
{
	/// <summary>
	/// A limit (Value) and the share of it (Percent, 0..1) a threshold algorithm keeps.
	/// </summary>
	public class ThresholdValue
	{
		public long Value { get; set; }
		public decimal Percent { get; set; }
	}
}
