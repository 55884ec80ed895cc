/*
 * Concrete table editors built on frmSetTable, one per dsSys table. Each constructor only fills
 * cTable and the Chinese and English captions, which the base Load reads later, and each definegcs
 * returns the matching table style from frmdata, so frmdata must be set before the form loads.
 * Another editor needs only a new subclass of this shape.
 */
using System.Windows.Forms;

namespace Meter
{
	/// <summary>
	/// 控制器数据单元地址: 编辑 data_address。
	/// </summary>
	public class frmController : frmSetTable
	{
		public frmController()
		{
			// The table name must match a table in dsSys1, and that table needs a controller_type
			// column, because the base filter and Add both use it.
			cTable = "data_address";
			cTextCn = "控制器数据单元地址";
			cTextEn = "Address for Controller Data";
		}

		protected override DataGridTableStyle definegcs()
		{
			// Called from the base Load, so frmdata must already be assigned by the caller.
			return frmdata.define_data_address_gcs();
		}
	}

	/// <summary>
	/// 指示灯: 编辑 dtLamp。
	/// </summary>
	public class frmSetLamp : frmSetTable
	{
		public frmSetLamp()
		{
			cTable = "dtLamp";
			cTextCn = "指示灯";
			cTextEn = "Lamps";
		}

		protected override DataGridTableStyle definegcs()
		{
			return frmdata.define_dtLamp_gcs();
		}
	}

	/// <summary>
	/// 显示仪表设置: 编辑 dtMeter。
	/// </summary>
	public class frmSetMeter : frmSetTable
	{
		public string cLanguage;
		public frmSetMeter()
		{
			cTable = "dtMeter";
			cTextCn = "显示仪表设置";
			cTextEn = "Meters";
		}

		protected override DataGridTableStyle definegcs()
		{
			return frmdata.define_dtMeter_gcs();
		}
	}

	/// <summary>
	/// 传感器资料: 编辑 dtSensor。
	/// </summary>
	public class frmSetSensor : frmSetTable
	{
		public string cLanguage;
		public frmSetSensor()
		{
			cTable = "dtSensor";
			cTextCn = "传感器资料";
			cTextEn = "Sensors";
		}

		protected override DataGridTableStyle definegcs()
		{
			return frmdata.define_dtSensor_gcs();
		}
	}

	/// <summary>
	/// 报警代码表: 编辑 dtErrorCode。
	/// </summary>
	public class frmSetErrorCode : frmSetTable
	{
		public frmSetErrorCode()
		{
			cTable = "dtErrorCode";
			cTextCn = "报警代码表";
			cTextEn = "Alarm Codes";
		}

		protected override DataGridTableStyle definegcs()
		{
			return frmdata.define_dtErrorCode_gcs();
		}
	}

	/// <summary>
	/// 参数菜单页: 编辑 dtType。
	/// </summary>
	public class frmSetPage : frmSetTable
	{
		public frmSetPage()
		{
			// dtType rows also decide, through their cPageType column, which pages frmSetCalib
			// keeps.
			cTable = "dtType";
			cTextCn = "参数菜单页";
			cTextEn = "Parameter Pages";
		}

		protected override DataGridTableStyle definegcs()
		{
			return frmdata.define_dtType_gcs();
		}
	}

	/// <summary>
	/// 代码列表项目: 编辑 dtComboData。
	/// </summary>
	public class frmComboData : frmSetTable
	{
		public frmComboData()
		{
			cTable = "dtComboData";
			cTextCn = "代码列表项目";
			cTextEn = "List Items";
		}

		protected override DataGridTableStyle definegcs()
		{
			return frmdata.define_dtComboData_gcs();
		}
	}

	/// <summary>
	/// 代码列表文件: 编辑 dtList。
	/// </summary>
	public class frmSetComboList : frmSetTable
	{
		public frmSetComboList()
		{
			cTable = "dtList";
			cTextCn = "代码列表文件";
			cTextEn = "List Options";
		}

		protected override DataGridTableStyle definegcs()
		{
			return frmdata.define_dtList_gcs();
		}
	}

	/// <summary>
	/// 动态控制参数: 编辑 dtDynamic。
	/// </summary>
	public class frmSetDynamic : frmSetTable
	{
		public bool bEN;
		public frmSetDynamic()
		{
			cTable = "dtDynamic";
			cTextCn = "动态控制参数";
			cTextEn = "Dynamic Parameters";
		}

		protected override DataGridTableStyle definegcs()
		{
			return frmdata.define_dtDynamic_gcs();
		}
	}

}
