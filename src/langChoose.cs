/*
 * Saves the user's language choice and starts the updater with it. Both buttons go through
 * choisir, which writes lang.xml and has langue write the resource files. It then loads the chosen
 * file into Public.idict, hides this window and shows a new Public.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace public_updater
{
	/// <summary>
	/// First window of Main: the user picks English or French. The choice is written to lang.xml
	/// (read back by Public.lire_lang), langue writes en.resx and fr.resx, the chosen one is loaded
	/// into Public.idict and the main window opens.
	/// </summary>
	public class langChoose : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labLangue;
		private System.Windows.Forms.Button butEn;
		private System.Windows.Forms.Button butFr;

		public langChoose()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labLangue = new System.Windows.Forms.Label();
			this.butEn = new System.Windows.Forms.Button();
			this.butFr = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labLangue
			// 
			this.labLangue.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.labLangue.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labLangue.ForeColor = System.Drawing.Color.Brown;
			this.labLangue.Location = new System.Drawing.Point(16, 16);
			this.labLangue.Name = "labLangue";
			this.labLangue.Size = new System.Drawing.Size(208, 24);
			this.labLangue.TabIndex = 0;
			this.labLangue.Text = "Language / Langue :";
			this.labLangue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// butEn
			// 
			this.butEn.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.butEn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butEn.ForeColor = System.Drawing.Color.Brown;
			this.butEn.Location = new System.Drawing.Point(16, 56);
			this.butEn.Name = "butEn";
			this.butEn.Size = new System.Drawing.Size(96, 24);
			this.butEn.TabIndex = 1;
			this.butEn.Text = "English";
			this.butEn.Click += new System.EventHandler(this.butEn_Click);
			// 
			// butFr
			// 
			this.butFr.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.butFr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butFr.ForeColor = System.Drawing.Color.Brown;
			this.butFr.Location = new System.Drawing.Point(128, 56);
			this.butFr.Name = "butFr";
			this.butFr.Size = new System.Drawing.Size(96, 24);
			this.butFr.TabIndex = 2;
			this.butFr.Text = "Français";
			this.butFr.Click += new System.EventHandler(this.butFr_Click);
			// 
			// langChoose
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(218)), ((System.Byte)(171)), ((System.Byte)(106)));
			this.ClientSize = new System.Drawing.Size(240, 96);
			this.Controls.Add(this.butFr);
			this.Controls.Add(this.butEn);
			this.Controls.Add(this.labLangue);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "langChoose";
			this.Opacity = 0.9;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Language / Langue";
			this.TransparencyKey = System.Drawing.Color.Black;
			this.ResumeLayout(false);

		}
		#endregion

		///<summary>
		/// écrit le choix de langue et ouvre l'Updater
		/// </summary>
		///<param name="choix">"en" ou "fr"</param>
		private void choisir(string choix)
		{
			// A relative path, so the file lands in the working directory; choix "fr" writes
			// <lang><language>fr</language></lang>.
			StreamWriter sw = new StreamWriter("lang.xml");
			sw.Write("<lang><language>" + choix + "</language></lang>");
			sw.Close();
			langue.ecrire_langue();

			//La langue doit être chargée avant le constructeur de Public
			Public.langue = choix;
			// Needs ecrire_langue to have run first, since choix.resx is one of the files it
			// writes.
			Public.idict = new System.Resources.ResXResourceReader(choix + ".resx").GetEnumerator();

			this.Visible = false;
			new Public().Show();
		}

		private void butEn_Click(object sender, System.EventArgs e)
		{
			choisir("en");
		}

		private void butFr_Click(object sender, System.EventArgs e)
		{
			choisir("fr");
		}
	}
}
