/*
 * Modal dialog for picking another port when the default one is taken. The Port property reads and
 * writes a spinner limited to 1..65535 that starts at 3306. Test only reports whether
 * InstallScript.IsPortAvailable accepts the value. OK repeats that check and closes with
 * DialogResult.OK only when it passes. Cancel, or Escape through CancelButton, closes with
 * DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Database_Setup_Library
{
  public class FormDatabaseConfig : Form
  {
    private System.ComponentModel.IContainer components;
    private NumericUpDown numericUpDownPort;
    private Label label2;
    private Button buttonOk;
    private Label label3;
    private GroupBox groupBoxPortNumber;
    private Button buttonTest;
    private Button button_cancel;

    public FormDatabaseConfig()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Setting a value outside 1..65535 makes NumericUpDown throw ArgumentOutOfRangeException, so
    /// callers must keep to that range.
    /// </summary>
    internal int Port
    {
      get { return (int)numericUpDownPort.Value; }
      set { numericUpDownPort.Value = value; }
    }

    private void buttonTest_Click(object sender, EventArgs e)
    {
      if (InstallScript.IsPortAvailable(Port))
        MessageBox.Show("This Port is available and can be used.", "NORDEVEX Attendance Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
      else
        MessageBox.Show("This Port is in use. Please, try another one.", "NORDEVEX Attendance Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
      if (!InstallScript.IsPortAvailable(Port))
      {
        MessageBox.Show("This Port is in use and cannot be used.", "NORDEVEX Attendance Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
      this.label2 = new System.Windows.Forms.Label();
      this.buttonOk = new System.Windows.Forms.Button();
      this.label3 = new System.Windows.Forms.Label();
      this.groupBoxPortNumber = new System.Windows.Forms.GroupBox();
      this.buttonTest = new System.Windows.Forms.Button();
      this.button_cancel = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
      this.groupBoxPortNumber.SuspendLayout();
      this.SuspendLayout();
      // 
      // numericUpDownPort
      // 
      this.numericUpDownPort.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(60)))), ((int)(((byte)(150)))));
      this.numericUpDownPort.Location = new System.Drawing.Point(6, 19);
      this.numericUpDownPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
      this.numericUpDownPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.numericUpDownPort.Name = "numericUpDownPort";
      this.numericUpDownPort.Size = new System.Drawing.Size(120, 22);
      this.numericUpDownPort.TabIndex = 1;
      this.numericUpDownPort.Value = new decimal(new int[] { 3306, 0, 0, 0 });
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(60)))), ((int)(((byte)(150)))));
      this.label2.Location = new System.Drawing.Point(12, 9);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(217, 32);
      this.label2.TabIndex = 3;
      this.label2.Text = "MySQL Default Port (3306) is in use.\r\nPlease enter another port.";
      // 
      // buttonOk
      // 
      this.buttonOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(210)))), ((int)(((byte)(230)))));
      this.buttonOk.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
      this.buttonOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
      this.buttonOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
      this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(60)))), ((int)(((byte)(150)))));
      this.buttonOk.Image = global::Database_Setup_Library.Properties.Resources.Apply;
      this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonOk.Location = new System.Drawing.Point(12, 135);
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Size = new System.Drawing.Size(90, 35);
      this.buttonOk.TabIndex = 4;
      this.buttonOk.Text = "OK";
      this.buttonOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonOk.UseVisualStyleBackColor = false;
      this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.ForeColor = System.Drawing.Color.Red;
      this.label3.Location = new System.Drawing.Point(6, 44);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(238, 32);
      this.label3.TabIndex = 5;
      this.label3.Text = "Note: The same port must be specified\r\nin all Client applications.";
      // 
      // groupBoxPortNumber
      // 
      this.groupBoxPortNumber.Controls.Add(this.numericUpDownPort);
      this.groupBoxPortNumber.Controls.Add(this.label3);
      this.groupBoxPortNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.groupBoxPortNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(60)))), ((int)(((byte)(150)))));
      this.groupBoxPortNumber.Location = new System.Drawing.Point(12, 44);
      this.groupBoxPortNumber.Name = "groupBoxPortNumber";
      this.groupBoxPortNumber.Size = new System.Drawing.Size(282, 85);
      this.groupBoxPortNumber.TabIndex = 6;
      this.groupBoxPortNumber.TabStop = false;
      this.groupBoxPortNumber.Text = "Port Number";
      // 
      // buttonTest
      // 
      this.buttonTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(210)))), ((int)(((byte)(230)))));
      this.buttonTest.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
      this.buttonTest.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
      this.buttonTest.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
      this.buttonTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(60)))), ((int)(((byte)(150)))));
      this.buttonTest.Image = global::Database_Setup_Library.Properties.Resources.Database;
      this.buttonTest.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonTest.Location = new System.Drawing.Point(108, 135);
      this.buttonTest.Name = "buttonTest";
      this.buttonTest.Size = new System.Drawing.Size(90, 35);
      this.buttonTest.TabIndex = 7;
      this.buttonTest.Text = "Test";
      this.buttonTest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonTest.UseVisualStyleBackColor = false;
      this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
      // 
      // button_cancel
      // 
      this.button_cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(210)))), ((int)(((byte)(230)))));
      this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.button_cancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
      this.button_cancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
      this.button_cancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
      this.button_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.button_cancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(60)))), ((int)(((byte)(150)))));
      this.button_cancel.Image = global::Database_Setup_Library.Properties.Resources.Cancel;
      this.button_cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.button_cancel.Location = new System.Drawing.Point(204, 135);
      this.button_cancel.Name = "button_cancel";
      this.button_cancel.Size = new System.Drawing.Size(90, 35);
      this.button_cancel.TabIndex = 13;
      this.button_cancel.Text = "Cancel";
      this.button_cancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.button_cancel.UseVisualStyleBackColor = false;
      // 
      // FormDatabaseConfig
      // 
      this.AcceptButton = this.buttonOk;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(225)))), ((int)(((byte)(240)))));
      this.CancelButton = this.button_cancel;
      this.ClientSize = new System.Drawing.Size(306, 182);
      this.ControlBox = false;
      this.Controls.Add(this.button_cancel);
      this.Controls.Add(this.buttonTest);
      this.Controls.Add(this.groupBoxPortNumber);
      this.Controls.Add(this.buttonOk);
      this.Controls.Add(this.label2);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormDatabaseConfig";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "NORDEVEX Attendance System Server";
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
      this.groupBoxPortNumber.ResumeLayout(false);
      this.groupBoxPortNumber.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
