/*
 * Runs frmData against a throwaway copy of the shipped data folder, so that setup.ini and the
 * language files can be read and written without touching the source tree. The constructor walks
 * up from the test binary's folder until it finds Controller/data/setupdata.xml. It copies that
 * folder's files into a new temp directory and makes it the current directory, and Dispose puts
 * the old directory back and deletes the copy. Each test builds a frmData, whose setup.ini path
 * resolves under that directory, and reads values back through the ini helper.
 */
using System;
using System.IO;
using System.Text;
using Meter;
using Xunit;

namespace Tests
{
	/// <summary>
	/// frmData on a copy of the Controller's shipped data folder (Controller/data), with the Language
	/// folder the build makes beside Controller.exe; the ini calls go through stubs/kernel32 (libkernel32.so).
	/// </summary>
	[Collection("CurrentDirectory")]
	public class RunFilesTests : IDisposable
	{
		readonly string gcOldDir = Directory.GetCurrentDirectory();
		readonly string gcDir = Path.Combine(Path.GetTempPath(), "runfiles" + Guid.NewGuid().ToString("N"));

		public RunFilesTests()
		{
			string lcdata = AppDomain.CurrentDomain.BaseDirectory;
			// Precondition: Controller/data must sit in some ancestor of the base directory.
			// TrimEnd('/') makes GetDirectoryName go up one level even when the path ends in a
			// slash.
			while (!File.Exists(Path.Combine(lcdata, "Controller/data/setupdata.xml")))
				lcdata = Path.GetDirectoryName(lcdata.TrimEnd('/'));
			Directory.CreateDirectory(Path.Combine(gcDir, "data"));
			Directory.CreateDirectory(Path.Combine(gcDir, "Language"));
			foreach (string f in Directory.GetFiles(Path.Combine(lcdata, "Controller/data")))
				File.Copy(f, Path.Combine(gcDir, "data", Path.GetFileName(f)));
			// The directory is switched only after the copy finishes, so frmData finds data/ and
			// Language/ under gcDir.
			Directory.SetCurrentDirectory(gcDir);
		}

		public void Dispose()
		{
			Directory.SetCurrentDirectory(gcOldDir);
			Directory.Delete(gcDir, true);
		}

		static string ini(frmData frmdata, string section, string key)
		{
			StringBuilder sb = new StringBuilder(256);
			// "none" comes back when the section or key is missing, which is how the test sees
			// that a section was removed.
			frmData.GetPrivateProfileString(section, key, "none", sb, sb.Capacity, frmdata.gcSetupiniFile);
			return sb.ToString();
		}

		[Fact]
		public void FrmDataReadsAndWritesSetupIni()
		{
			frmData frmdata = new frmData();
			Assert.Equal(Path.Combine(gcDir, "data/setup.ini"), frmdata.gcSetupiniFile);
			Assert.NotNull(frmdata.dssys.data_address.Rows.Find("GU331A"));
			Assert.Equal("English", frmdata.cLanguage);

			// With a null key the whole section is deleted, so the count read right after is
			// "none" until savetypename writes it again.
			frmData.WritePrivateProfileString("controller types", null, null, frmdata.gcSetupiniFile);
			Assert.Equal("none", ini(frmdata, "controller types", "count"));
			frmdata.savetypename();
			Assert.Equal("1", ini(frmdata, "controller types", "count"));
			Assert.Equal("GU331A", ini(frmdata, "controller types", "1"));

			frmData.WritePrivateProfileString("Com Setup", "Language", "Chinese_Simplified", frmdata.gcSetupiniFile);
			frmdata.getlanguagename();
			Assert.Equal("Chinese_Simplified", frmdata.cLanguage);
			Assert.True(File.Exists("Language/Chinese_Simplified_sysmenu.ini"));
			Assert.Equal("127.0.0.1:5020", ini(frmdata, "Modem", "PhoneNumber"));
		}

		[Fact]
		public void MenuLanguageWritesAndReadsTypeTexts()
		{
			frmData frmdata = new frmData();
			Assert.True(File.Exists("Language/English_sysmenu.ini"));
			Assert.True(File.Exists("Language/English_typestext.ini"));
			frmdata.menulanguage.controller_type = "GU331A";
			Assert.Equal("Engine speed", frmdata.menulanguage.getTypeText("dtAdr_M00"));
			Assert.Equal("Off", frmdata.menulanguage.getTypeText("dtList_1_0"));
			Assert.NotEqual("", frmdata.menulanguage.getText("TEXT_btnRead_Text"));
		}
	}
}
