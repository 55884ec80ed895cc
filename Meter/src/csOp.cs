namespace Meter
{
	// limits of gbOp (low-pressure pre-alarm and alarm): the last two rows of csZs's dialog
	public class csOp : csZs
	{
		public csOp()
		{
			settworows(label3, numericUpDown3, label4, numericUpDown4);
			this.label3.Text = "低压预警";
			this.label4.Text = "低压故障";
			this.Name = "csOp";
			this.Text = "油压";
		}
	}
}
