namespace Meter
{
	// oil-level dial of gbOl: opMeter's dial over 0..100 %
	public class olMeter : opMeter
	{
		/// <summary>
		/// Scale 0..100, with alarm band ending at 10 and pre-alarm at 20.
		/// </summary>
		public olMeter()
		{
			this.MaxLc = 100;
			this.MinLc = 0;
			this.Unit = "%";
			this.AlarmMin = 10;
			this.pAlarmMin = 20;
			this.Value = "50";
		}
	}
}
