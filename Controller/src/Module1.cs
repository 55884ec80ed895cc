namespace elvalia
{
	/// <summary>
	/// 全局状态 (line / play / record flags and counters shared by Form1's parts)
	/// </summary>
	public static class Module1
	{
		/// <summary>
		/// These are plain statics with no locking, so every reader and writer in the process sees
		/// the same values.
		/// </summary>
		public static bool bchange;		//setup.ini 需要写回
		public static bool bdail;		//modem 拨号中
		public static bool bline;		//在线
		public static bool bplay;		//回放模式
		public static bool bplaying;	//回放中
		public static bool brec;		//记录数据
		public static int giPpunit;
		public static int imodemwait;	//拨号等待 (500ms)
		public static int iplayrecno;	//回放记录号
		public static int irecsum;		//记录总数
		public static int pnlvisible;	//7 pnlDl0, 8 pnlAdr, 9 pnleWave
		public static int rstat;		//0x88 ok, 0x40/4 error
		public static int xwidth;
		public static int yheight;
	}
}
