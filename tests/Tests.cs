/*
 * Tests Form1's lookup box against the data.mdb found beside the test binaries: typing into
 * TextBox1 should fill ListBox2 with matching numbers, and Enter or a double-click on an entry
 * should copy it back. OpenForm sets the shared static Module1.cn and opens it before Form1 is
 * built, because the form queries through it.
 */
extern alias program;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
// The program's own OleDb types (the Jet stand-in off Windows), not System.Data's.
using OleDbConnection = program::System.Data.OleDb.OleDbConnection;

namespace textbox_and_listbox
{
	public class Tests
	{
		// The connection string as Module1 builds it, on a folder of the test's choosing.
		static OleDbConnection Connection(string folder)
		{
			return new OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=" + folder + @"\data.mdb");
		}

		static Form1 OpenForm()
		{
			// BaseDirectory ends with a separator, so trimming it avoids a doubled separator
			// before the appended data.mdb name.
			Module1.cn = Connection(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'));
			Module1.cn.Open();
			var form = new Form1();
			form.Show();
			return form;
		}

		// A keystroke: the character goes in at the caret, which moves past it.
		static void Type(TextBox box, string keys)
		{
			foreach (char key in keys)
				box.SelectedText = key.ToString();
		}

		static void Raise(Control control, string onEvent, EventArgs e)
		{
			// OnKeyPress and OnDoubleClick are protected on Control, so reflection fires the
			// form's handlers without real input.
			typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		[Fact]
		public void StartOpensTheDatabaseBesideTheProgramAndFailsWithoutIt()
		{
			Connection(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/')).Open();
			// A fresh GUID folder under temp holds no data.mdb, so opening must throw.
			Assert.Throws<FileNotFoundException>(() => Connection(Path.GetTempPath() + Guid.NewGuid()).Open());
		}

		[Fact]
		public void TypingListsMatchesUndoesAMissAndHidesWhenEmpty()
		{
			using (var form = OpenForm())
			{
				Type(form.TextBox1, "1");
				Assert.Equal(new[] { "1001", "1002", "1200" }, form.ListBox2.Items.Cast<string>());
				Assert.True(form.ListBox2.Visible);

				// The test expects "129" to match nothing, so that keystroke is removed, leaving
				// "12" with the list hidden.
				Type(form.TextBox1, "29");
				Assert.Equal("12", form.TextBox1.Text);
				Assert.False(form.ListBox2.Visible);

				form.TextBox1.Text = "";
				Assert.False(form.ListBox2.Visible);
			}
		}

		[Fact]
		public void EnterOrDoubleClickPutsTheNumberInTheBox()
		{
			using (var form = OpenForm())
			{
				Type(form.TextBox1, "1");
				form.ListBox2.SelectedIndex = 1;
				// A carriage return is the character the Enter key produces.
				Raise(form.ListBox2, "OnKeyPress", new KeyPressEventArgs('\r'));
				Assert.Equal("1002", form.TextBox1.Text);
				Assert.False(form.ListBox2.Visible);

				form.TextBox1.Text = "";
				Type(form.TextBox1, "2");
				form.ListBox2.SelectedIndex = 0;
				Raise(form.ListBox2, "OnDoubleClick", EventArgs.Empty);
				Assert.Equal("2001", form.TextBox1.Text);
				Assert.False(form.ListBox2.Visible);
			}
		}
	}
}
