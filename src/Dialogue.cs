/*
 * Shows one message in a borderless window. The text is set once in the constructor and Ok
 * disposes the form. A mouse press on the form releases the capture and sends the window a
 * WM_SYSCOMMAND through Utils.
 */
using System;
using System.Windows.Forms;

using Client;

namespace public_updater
{
	/// <summary>
	/// Message dialog of Public.affich_message: the text and an Ok button that closes it.
	/// </summary>
	public class Dialogue : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labMessage;
		private System.Windows.Forms.Button butOk;

		public Dialogue(string texte)
		{
			InitializeComponent();
			this.labMessage.Text = texte;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labMessage = new System.Windows.Forms.Label();
			this.butOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labMessage
			// 
			this.labMessage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.labMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labMessage.ForeColor = System.Drawing.Color.Brown;
			this.labMessage.Location = new System.Drawing.Point(16, 16);
			this.labMessage.Name = "labMessage";
			this.labMessage.Size = new System.Drawing.Size(328, 64);
			this.labMessage.TabIndex = 0;
			this.labMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// butOk
			// 
			this.butOk.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.butOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butOk.ForeColor = System.Drawing.Color.Brown;
			this.butOk.Location = new System.Drawing.Point(156, 86);
			this.butOk.Name = "butOk";
			this.butOk.Size = new System.Drawing.Size(48, 24);
			this.butOk.TabIndex = 1;
			this.butOk.Text = "Ok";
			this.butOk.Click += new System.EventHandler(this.butOk_Click);
			// 
			// Dialogue
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(218)), ((System.Byte)(171)), ((System.Byte)(106)));
			this.ClientSize = new System.Drawing.Size(360, 120);
			this.Controls.Add(this.butOk);
			this.Controls.Add(this.labMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Dialogue";
			this.Opacity = 0.9;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TransparencyKey = System.Drawing.Color.Black;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Dialogue_MouseDown);
			this.ResumeLayout(false);

		}
		#endregion

		private void butOk_Click(object sender, System.EventArgs e)
		{
			Dispose();
		}

		void Dialogue_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Utils.ReleaseCapture();
			Utils.SendMessage(Handle, Utils.WM_SYSCOMMAND, 61458, false);
		}
	}
}
