/*
 * Offers type-ahead lookup of stock numbers. Each text change in TextBox1 queries STOCK_CARD
 * through the shared connection in Module1 and fills the hidden ListBox2 with matching numbers,
 * showing it only when there are matches. Double-clicking an item, or pressing Enter on it, copies
 * it into the text box and hides the list. While matches exist, the form remembers the current
 * text and caret position; when a change finds no match, it puts them back.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace textbox_and_listbox
{
	public class Form1 : Form
	{
		private IContainer components;

		private DataSet ds;

		public Form1()
		{
			ds = new DataSet();
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		// Disposes the form if needed.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private ListBox _ListBox2;

		/// <summary>
		/// The setter detaches the handlers from the old list box before attaching them to the new
		/// one, so reassigning the control leaves no handlers on the old instance.
		/// </summary>
		internal virtual ListBox ListBox2
		{
			get
			{
				return _ListBox2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_ListBox2 != null)
				{
					_ListBox2.DoubleClick -= ListBox2_DoubleClick;
					_ListBox2.KeyPress -= ListBox2_KeyPress;
				}
				_ListBox2 = value;
				if (_ListBox2 != null)
				{
					_ListBox2.DoubleClick += ListBox2_DoubleClick;
					_ListBox2.KeyPress += ListBox2_KeyPress;
				}
			}
		}

		private Label _Label1;

		internal virtual Label Label1
		{
			get
			{
				return _Label1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label1 = value;
			}
		}

		private TextBox _TextBox1;

		internal virtual TextBox TextBox1
		{
			get
			{
				return _TextBox1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_TextBox1 != null)
					_TextBox1.TextChanged -= TextBox1_TextChanged;
				_TextBox1 = value;
				if (_TextBox1 != null)
					_TextBox1.TextChanged += TextBox1_TextChanged;
			}
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.ListBox2 = new System.Windows.Forms.ListBox();
			this.TextBox1 = new System.Windows.Forms.TextBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			//ListBox2
			//
			this.ListBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ListBox2.Font = new System.Drawing.Font("Times New Roman", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
			this.ListBox2.ForeColor = System.Drawing.Color.Purple;
			this.ListBox2.ItemHeight = 15;
			this.ListBox2.Location = new System.Drawing.Point(153, 92);
			this.ListBox2.Name = "ListBox2";
			this.ListBox2.Size = new System.Drawing.Size(95, 60);
			this.ListBox2.TabIndex = 121;
			this.ListBox2.Visible = false;
			//
			//TextBox1
			//
			this.TextBox1.Font = new System.Drawing.Font("Times New Roman", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
			this.TextBox1.ForeColor = System.Drawing.Color.Purple;
			this.TextBox1.Location = new System.Drawing.Point(152, 72);
			this.TextBox1.MaxLength = 9;
			this.TextBox1.Name = "TextBox1";
			this.TextBox1.Size = new System.Drawing.Size(96, 22);
			this.TextBox1.TabIndex = 120;
			this.TextBox1.Text = "";
			//
			//Label1
			//
			this.Label1.Font = new System.Drawing.Font("Traditional Arabic", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
			this.Label1.Location = new System.Drawing.Point(8, 72);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(136, 24);
			this.Label1.TabIndex = 125;
			this.Label1.Text = "Enter the number";
			//
			//Form1
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(288, 246);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.ListBox2);
			this.Controls.Add(this.TextBox1);
			this.Name = "Form1";
			this.Text = "Form1";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Last text and caret position seen while the query still returned rows; they are restored
		/// when a later change matches nothing.
		/// </summary>
		private string stoc;
		private int selec;

		private void TextBox1_TextChanged(object sender, System.EventArgs e)
		{
			var da = new OleDbDataAdapter(
				"select stock_no from STOCK_CARD where stock_no like ?",
				Module1.cn);
			// OleDb parameters are positional, so only the single "?" matters, not the name. The
			// trimmed text gets "%" added for a prefix match, so "12" becomes "12%".
			da.SelectCommand.Parameters.AddWithValue("@stock_no", Strings.Mid(Strings.Trim(TextBox1.Text), 1) + "%");

			DataSet ds = new DataSet();
			da.Fill(ds, "stock1");
			ListBox2.Items.Clear();
			ListBox2.BeginUpdate();
			bool matched = false;
			foreach (DataRow r in ds.Tables["stock1"].Rows)
			{
				// This check runs only when rows came back. Empty text becomes "%", which matches
				// every row, and the caret sits at 0, so the list is hidden.
				if (TextBox1.SelectionStart == 0) // When empty ListBox2 must disappear
				{
					ListBox2.Visible = false;
					ListBox2.EndUpdate();
					return;
				}

				stoc = TextBox1.Text;
				selec = TextBox1.SelectionStart;

				ListBox2.Items.Add(r["stock_no"]);
				matched = true;
			}

			ListBox2.EndUpdate();
			if (matched == false)
			{
				// Setting Text here raises TextChanged again, which reruns the query with the
				// restored text.
				TextBox1.Text = stoc;
				TextBox1.SelectionStart = selec + 1;

				ListBox2.Visible = false;
			}
			// The list is shown only when at least one row matched and the box is not empty.
			if (matched == false | TextBox1.Text == "")
				ListBox2.Visible = false;
			else
			{
				ListBox2.Visible = true;
			}

		}
		private void ListBox2_DoubleClick(object sender, System.EventArgs e)
		{
			TextBox1.Text = Conversions.ToString(ListBox2.SelectedItem);
			ListBox2.Visible = false;
		}

		private void ListBox2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only Enter copies the selected entry into the box.
			if (e.KeyChar == ControlChars.Cr)
			{
				TextBox1.Text = Conversions.ToString(ListBox2.SelectedItem);
				ListBox2.Visible = false;
			}
		}
	}
}
