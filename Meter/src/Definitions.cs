/*
 * Defines the members that a meter display panel exposes so callers can configure and refresh it.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Meter
{
	public interface gbBase
	{
		string controller_type{set;}
		string cMeterId{get;set;}
		string cMeterType{get;set;}
		bool Highlight{get;set;}
        string cLanguage { get; set; }
		void readdata();
	}
}
