/*
 * Opens one shared connection to data.mdb in the startup folder and then shows Form1 modally. Any
 * exception during that shows a critical message box.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace textbox_and_listbox
{
	[StandardModule]
	sealed class Module1
	{
		/// <summary>
		/// Form1 queries use this connection and expect Main to have opened it.
		/// </summary>
		public static OleDbConnection cn = new OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=" + Application.StartupPath + @"\data.mdb");
		[System.STAThread()]
		public static void Main()
		{
			try
			{
				cn.Open();
				new Form1().ShowDialog();
			}
			catch (System.Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Interaction.MsgBox("البيانات غير متوفرة", MsgBoxStyle.Critical, "تنبيه");
				ProjectData.ClearProjectError();
			}
		}
	}

}
