/*
 * Asks the user for a mirror when the window loads, then checks the files on a separate thread.
 * The window hides itself if the mirror window was cancelled, or if the checking thread could not
 * be created or started. Otherwise the ThreadCheckSum gets both progress bars, the usable mirrors,
 * the chosen mirror's URL and this window, and hides the window when it is done.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace public_updater
{
	/// <summary>
	/// File verification window of the "Verify" button: once a mirror is chosen, ThreadCheckSum
	/// checks every file's MD5 and downloads the missing or changed ones, then hides this window.
	/// </summary>
	public class DialogCheck : FenetreModale
	{
		private System.Windows.Forms.Label labVerif;
		private System.Windows.Forms.ProgressBar progressCheck;
		private System.Windows.Forms.Label labDL;
		private System.Windows.Forms.ProgressBar progressCheckDL;

		public DialogCheck()
		{
			InitializeComponent();
			this.labVerif.Text = Public.rechercheLang("CheckVerif");
			this.labDL.Text = Public.rechercheLang("CheckDL");
			this.Text = Public.rechercheLang("ValidFich");
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labVerif = new System.Windows.Forms.Label();
			this.progressCheck = new System.Windows.Forms.ProgressBar();
			this.labDL = new System.Windows.Forms.Label();
			this.progressCheckDL = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// labVerif
			// 
			this.labVerif.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.labVerif.ForeColor = System.Drawing.Color.Brown;
			this.labVerif.Location = new System.Drawing.Point(16, 16);
			this.labVerif.Name = "labVerif";
			this.labVerif.Size = new System.Drawing.Size(328, 16);
			this.labVerif.TabIndex = 0;
			// 
			// progressCheck
			// 
			this.progressCheck.Location = new System.Drawing.Point(16, 36);
			this.progressCheck.Name = "progressCheck";
			this.progressCheck.Size = new System.Drawing.Size(328, 16);
			this.progressCheck.TabIndex = 1;
			// 
			// labDL
			// 
			this.labDL.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.labDL.ForeColor = System.Drawing.Color.Brown;
			this.labDL.Location = new System.Drawing.Point(16, 64);
			this.labDL.Name = "labDL";
			this.labDL.Size = new System.Drawing.Size(328, 16);
			this.labDL.TabIndex = 2;
			// 
			// progressCheckDL
			// 
			this.progressCheckDL.Location = new System.Drawing.Point(16, 84);
			this.progressCheckDL.Name = "progressCheckDL";
			this.progressCheckDL.Size = new System.Drawing.Size(328, 16);
			this.progressCheckDL.TabIndex = 3;
			// 
			// DialogCheck
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(218)), ((System.Byte)(171)), ((System.Byte)(106)));
			this.ClientSize = new System.Drawing.Size(360, 116);
			this.Controls.Add(this.progressCheckDL);
			this.Controls.Add(this.labDL);
			this.Controls.Add(this.progressCheck);
			this.Controls.Add(this.labVerif);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "DialogCheck";
			this.Opacity = 0.9;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.TransparencyKey = System.Drawing.Color.Black;
			this.Load += new System.EventHandler(this.DialogCheck_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void DialogCheck_Load(object sender, System.EventArgs e)
		{
			//Choix du mirroir
			Public.affich_mirroir();
			if(Public.estAnnule)
			{
				// Queued with BeginInvoke so the hide runs after Load returns, once ShowDialog's
				// message loop is running.
				BeginInvoke(new MethodInvoker(Hide));
				return;
			}
			try
			{
				ThreadCheckSum check = new ThreadCheckSum(progressCheck, progressCheckDL, Public.lesMirroirs, Public.urlMir1, this);
				Thread thrCheck = new Thread(new ThreadStart(check.ExecuteThread));
				thrCheck.Start();
			}
			catch
			{
				Public.affich_message(Public.rechercheLang("CheckError"));
				BeginInvoke(new MethodInvoker(Hide));
			}
		}
	}
}
