using System;
using System.Data;

namespace Meter
{
	/// <summary>
	/// 报警记录: dtAlarm 按时间, dtAlarm1 按编号
	/// </summary>
	public class dsRecords : DataSet
	{
		public DataTable dtAlarm;
		public DataTable dtAlarm1;

		public dsRecords()
		{
			DataSetName = "dsRecords";
			dtAlarm = definetable("dtAlarm");
			dtAlarm.PrimaryKey = new DataColumn[] {dtAlarm.Columns["Datetime"]};
			dtAlarm1 = definetable("dtAlarm1");
			dtAlarm1.Columns.Add("iNo", typeof(int)).DefaultValue = -1;
			dtAlarm1.PrimaryKey = new DataColumn[] {dtAlarm1.Columns["alarmID"], dtAlarm1.Columns["iNo"], dtAlarm1.Columns["Datetime"]};
		}

		private DataTable definetable(String cname)
		{
			DataTable dt = Tables.Add(cname);
			dt.Columns.Add("alarmID", typeof(int));
			dt.Columns.Add("Datetime", typeof(DateTime));
			dt.Columns.Add("PreAlarmCode", typeof(int));
			dt.Columns.Add("PreAlarm", typeof(String));
			dt.Columns.Add("AlarmCode", typeof(int));
			dt.Columns.Add("Alarm", typeof(String));
			dt.Columns.Add("y", typeof(String));
			dt.Columns.Add("ym", typeof(String));
			dt.Columns.Add("ymd", typeof(String));
			dt.Columns.Add("iAlarmNumber", typeof(int));
			return dt;
		}
	}

	/// <summary>
	/// 保存的参数值 (dtAdr) 和传感器曲线 (dtSensor)
	/// </summary>
	public class dsSaveData : DataSet
	{
		public dsSaveData()
		{
			DataSetName = "dsSaveData";
			DataTable dt = Tables.Add("dtAdr");
			dsSys.InitColumns(dt, "cCode,dValue,Name,Type,Page", 0);
			dt.Columns.Add("iValue", typeof(long));
			String cs = "cSensorId,Name";
			for (int i = 1; i <= 20; i++) {
				cs = cs + (i <= 10 ? ",dR" + i + ",dV" + i : "") + ",i" + i;
			}
			dsSys.InitColumns(Tables.Add("dtSensor"), cs, 0);
		}
	}
}
