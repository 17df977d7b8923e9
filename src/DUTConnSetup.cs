/*
 * Dialog that collects how to reach the DUT: HPIB or LAN, an HPIB address or host name, and a GPIB
 * bus name. The input controls are public so the caller can read them after the dialog closes.
 * Each button sets a DialogResult, so it closes a modal ShowDialog and reports OK or Cancel.
 */
namespace CXACommonCodeLib
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Agilent.TMFramework.InstrumentIO;

	public class DUTConnSetup : System.Windows.Forms.Form
	{
		public TextBox textBoxIOBussDUT;
		public TextBox textBoxNameDUT;
		private Label label8;
		private Label label5;
		/// <summary>
		/// Its style is left editable, so it can hold text other than HPIB or LAN.
		/// </summary>
		public ComboBox comboBoxDUT;
		private Label label6;
		private Label label7;
		private Button button3;
		private Button button4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DUTConnSetup()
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
			// Only an explicit Dispose releases components; a finalizer call skips managed
			// objects.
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
			this.textBoxIOBussDUT = new System.Windows.Forms.TextBox();
			this.textBoxNameDUT = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBoxDUT = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxIOBussDUT
			// 
			this.textBoxIOBussDUT.Location = new System.Drawing.Point(200, 176);
			this.textBoxIOBussDUT.Name = "textBoxIOBussDUT";
			this.textBoxIOBussDUT.Size = new System.Drawing.Size(100, 20);
			this.textBoxIOBussDUT.TabIndex = 43;
			this.textBoxIOBussDUT.Text = "GPIB0";
			// 
			// textBoxNameDUT
			// 
			this.textBoxNameDUT.Location = new System.Drawing.Point(152, 128);
			this.textBoxNameDUT.Name = "textBoxNameDUT";
			this.textBoxNameDUT.Size = new System.Drawing.Size(112, 20);
			this.textBoxNameDUT.TabIndex = 37;
			this.textBoxNameDUT.Text = "dut-host-01";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(64, 176);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(136, 23);
			this.label8.TabIndex = 42;
			this.label8.Text = "GPIB IO Bus (Ex. GPIB0)";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(64, 40);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 23);
			this.label5.TabIndex = 41;
			this.label5.Text = "DUT Com Setup:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxDUT
			// 
			this.comboBoxDUT.Items.AddRange(new object[] {
															 "HPIB",
															 "LAN"});
			this.comboBoxDUT.Location = new System.Drawing.Point(152, 80);
			this.comboBoxDUT.Name = "comboBoxDUT";
			this.comboBoxDUT.Size = new System.Drawing.Size(112, 21);
			this.comboBoxDUT.TabIndex = 40;
			this.comboBoxDUT.Text = "HPIB";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(64, 80);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 23);
			this.label6.TabIndex = 39;
			this.label6.Text = "Communication";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(64, 128);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(88, 32);
			this.label7.TabIndex = 38;
			this.label7.Text = "HPIB Address or Host Name";
			// 
			// button3
			// 
			this.button3.BackColor = System.Drawing.Color.Blue;
			this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button3.ForeColor = System.Drawing.Color.White;
			this.button3.Location = new System.Drawing.Point(192, 256);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(75, 23);
			this.button3.TabIndex = 47;
			this.button3.Text = "Cancel";
			this.button3.UseVisualStyleBackColor = false;
			// 
			// button4
			// 
			this.button4.BackColor = System.Drawing.Color.Blue;
			this.button4.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button4.ForeColor = System.Drawing.Color.White;
			this.button4.Location = new System.Drawing.Point(72, 256);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(75, 23);
			this.button4.TabIndex = 46;
			this.button4.Text = "Ok";
			this.button4.UseVisualStyleBackColor = false;
			// 
			// DUTConnSetup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(392, 406);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.textBoxIOBussDUT);
			this.Controls.Add(this.textBoxNameDUT);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.comboBoxDUT);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label7);
			this.Name = "DUTConnSetup";
			this.Text = "DUT Connection Setup";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
