namespace Meter
{
	// limits of gbOl (low oil-level pre-alarm and alarm): csOp's dialog, as gbOl is gbOp's copy
	public class csOl : csOp
	{
		public csOl()
		{
			this.label3.Text = "油位低预警";
			this.label4.Text = "油位低故障";
			this.Text = "油量";
		}
	}
}
