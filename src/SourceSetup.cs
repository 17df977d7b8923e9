/*
 * A dialog for a source's connection settings: the operator picks HPIB or LAN and types an HPIB
 * address or host name and a GPIB IO bus name. The Ok and Cancel buttons carry DialogResult
 * values, so clicking either closes a dialog shown with ShowDialog and returns OK or Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CXACommonCodeLib
{
	/// <summary>
	/// Summary description for SourceSetup.
	/// </summary>
	public class SourceSetup : System.Windows.Forms.Form
	{
		

		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		/// <summary>
		/// These controls are public so the caller can read their values after ShowDialog returns;
		/// the form itself neither checks nor stores them.
		/// </summary>
		public System.Windows.Forms.TextBox textBoxNameSource;
		public System.Windows.Forms.TextBox textBoxIOBussSource;
		public System.Windows.Forms.ComboBox comboBoxSource;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SourceSetup()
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
			// components is disposed only on an explicit Dispose call, not on the finalizer path
			// where disposing is false.
			if( disposing )
			{
				if (components != null) 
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
			this.textBoxNameSource = new System.Windows.Forms.TextBox();
			this.textBoxIOBussSource = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBoxSource = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxNameSource
			// 
			this.textBoxNameSource.Location = new System.Drawing.Point(152, 128);
			this.textBoxNameSource.Name = "textBoxNameSource";
			this.textBoxNameSource.Size = new System.Drawing.Size(112, 20);
			this.textBoxNameSource.TabIndex = 37;
			this.textBoxNameSource.Text = "";
			// 
			// textBoxIOBussSource
			// 
			this.textBoxIOBussSource.Location = new System.Drawing.Point(192, 176);
			this.textBoxIOBussSource.Name = "textBoxIOBussSource";
			this.textBoxIOBussSource.TabIndex = 36;
			this.textBoxIOBussSource.Text = "";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(64, 40);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(168, 23);
			this.label4.TabIndex = 41;
			this.label4.Text = "Source Com Setup:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxSource
			// 
			this.comboBoxSource.Items.AddRange(new object[] {
																 "HPIB",
																 "LAN"});
			this.comboBoxSource.Location = new System.Drawing.Point(152, 80);
			this.comboBoxSource.Name = "comboBoxSource";
			this.comboBoxSource.Size = new System.Drawing.Size(112, 21);
			this.comboBoxSource.TabIndex = 40;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(64, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 23);
			this.label2.TabIndex = 39;
			this.label2.Text = "Communication";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(64, 128);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 32);
			this.label3.TabIndex = 38;
			this.label3.Text = "HPIB Address or Host Name";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(56, 176);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(136, 23);
			this.label9.TabIndex = 35;
			this.label9.Text = "GPIB IO Bus (Ex. GPIB0)";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// button3
			// 
			this.button3.BackColor = System.Drawing.Color.Blue;
			this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button3.ForeColor = System.Drawing.Color.White;
			this.button3.Location = new System.Drawing.Point(200, 264);
			this.button3.Name = "button3";
			this.button3.TabIndex = 51;
			this.button3.Text = "Cancel";
			// 
			// button4
			// 
			this.button4.BackColor = System.Drawing.Color.Blue;
			this.button4.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button4.ForeColor = System.Drawing.Color.White;
			this.button4.Location = new System.Drawing.Point(80, 264);
			this.button4.Name = "button4";
			this.button4.TabIndex = 50;
			this.button4.Text = "Ok";
			// 
			// SourceSetup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(392, 406);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.textBoxNameSource);
			this.Controls.Add(this.textBoxIOBussSource);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.comboBoxSource);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label9);
			this.Name = "SourceSetup";
			this.Text = "Source Setup";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
