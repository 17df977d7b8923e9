/*
 * Lays out a small setup dialog in InitializeComponent: a combo box offering HPIB or LAN, a text
 * box for an HPIB address or host name, and one for a GPIB bus name such as GPIB0. The input
 * controls and the heading label are public, so a caller can preset or read them before and after
 * showing the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CXACommonCodeLib
{
	/// <summary>
	/// Dialog for choosing how to communicate with an instrument.
	/// </summary>
	public class AnySetup : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button3;
		/// <summary>
		/// Its DialogResult of OK closes a modally shown form and returns OK; the Cancel button
		/// does the same with Cancel.
		/// </summary>
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label9;
		public System.Windows.Forms.TextBox textBoxNameAny;
		public System.Windows.Forms.TextBox textBoxIOBussAny;
		public System.Windows.Forms.ComboBox comboBoxAny;
		public System.Windows.Forms.Label AnyLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AnySetup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.textBoxNameAny = new System.Windows.Forms.TextBox();
			this.textBoxIOBussAny = new System.Windows.Forms.TextBox();
			this.AnyLabel = new System.Windows.Forms.Label();
			this.comboBoxAny = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// button3
			// 
			this.button3.BackColor = System.Drawing.Color.Blue;
			this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button3.ForeColor = System.Drawing.Color.White;
			this.button3.Location = new System.Drawing.Point(222, 272);
			this.button3.Name = "button3";
			this.button3.TabIndex = 60;
			this.button3.Text = "Cancel";
			// 
			// button4
			// 
			this.button4.BackColor = System.Drawing.Color.Blue;
			this.button4.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button4.ForeColor = System.Drawing.Color.White;
			this.button4.Location = new System.Drawing.Point(102, 272);
			this.button4.Name = "button4";
			this.button4.TabIndex = 59;
			this.button4.Text = "Ok";
			// 
			// textBoxNameAny
			// 
			this.textBoxNameAny.Location = new System.Drawing.Point(174, 136);
			this.textBoxNameAny.Name = "textBoxNameAny";
			this.textBoxNameAny.Size = new System.Drawing.Size(112, 20);
			this.textBoxNameAny.TabIndex = 54;
			this.textBoxNameAny.Text = "";
			// 
			// textBoxIOBussAny
			// 
			this.textBoxIOBussAny.Location = new System.Drawing.Point(214, 184);
			this.textBoxIOBussAny.Name = "textBoxIOBussAny";
			this.textBoxIOBussAny.TabIndex = 53;
			this.textBoxIOBussAny.Text = "";
			// 
			// AnyLabel
			// 
			this.AnyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.AnyLabel.Location = new System.Drawing.Point(0, 48);
			this.AnyLabel.Name = "AnyLabel";
			this.AnyLabel.Size = new System.Drawing.Size(392, 23);
			this.AnyLabel.TabIndex = 58;
			this.AnyLabel.Text = "Any Com Setup:";
			this.AnyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxAny
			// 
			this.comboBoxAny.Items.AddRange(new object[] {
															 "HPIB",
															 "LAN"});
			this.comboBoxAny.Location = new System.Drawing.Point(174, 88);
			this.comboBoxAny.Name = "comboBoxAny";
			this.comboBoxAny.Size = new System.Drawing.Size(112, 21);
			this.comboBoxAny.TabIndex = 57;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(86, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 23);
			this.label2.TabIndex = 56;
			this.label2.Text = "Communication";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(86, 136);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 32);
			this.label3.TabIndex = 55;
			this.label3.Text = "HPIB Address or Host Name";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(78, 184);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(136, 23);
			this.label9.TabIndex = 52;
			this.label9.Text = "GPIB IO Bus (Ex. GPIB0)";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// AnySetup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(392, 406);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.textBoxNameAny);
			this.Controls.Add(this.textBoxIOBussAny);
			this.Controls.Add(this.AnyLabel);
			this.Controls.Add(this.comboBoxAny);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label9);
			this.Name = "AnySetup";
			this.Text = "Setup";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
