namespace Meter
{
	// limits of gbT (high-temperature alarm and pre-alarm): the first two rows of csZs's dialog
	public class csT : csZs
	{
		public csT()
		{
			settworows(label1, numericUpDown1, label2, numericUpDown2);
			this.label1.Text = "高温故障";
			this.label2.Text = "高温预警";
			this.Name = "csT";
			this.Text = "水温";
		}
	}
}
