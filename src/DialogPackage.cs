/*
 * Downloads and unpacks one community package while this borderless window shows its progress. The
 * constructor keeps the package URL and the target folder. It titles the window with the localized
 * "PackDL" text plus the map name, so nomMap "dm_canyon" gives that text followed by " dm_canyon".
 * Load hands these values, the progress bar, the KB label and the window itself to a ThreadDLCom
 * started on a new thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace public_updater
{
	/// <summary>
	/// Community package download window: ThreadDLCom downloads the package's zip into the
	/// SourceMod folder, unzips it there, shows the KB received and hides this window.
	/// </summary>
	public class DialogPackage : FenetreModale
	{
		private System.Windows.Forms.Label labPack;
		private System.Windows.Forms.ProgressBar progressPack;
		private System.Windows.Forms.Label labKo;
		private string urlDownload;
		private string repSource;

		public DialogPackage(string urlDownload, string repSource, string nomMap)
		{
			InitializeComponent();
			this.urlDownload = urlDownload;
			this.repSource = repSource;
			this.labPack.Text = Public.rechercheLang("PackDL") + " " + nomMap;
			this.Text = this.labPack.Text;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labPack = new System.Windows.Forms.Label();
			this.progressPack = new System.Windows.Forms.ProgressBar();
			this.labKo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labPack
			// 
			this.labPack.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.labPack.ForeColor = System.Drawing.Color.Brown;
			this.labPack.Location = new System.Drawing.Point(16, 16);
			this.labPack.Name = "labPack";
			this.labPack.Size = new System.Drawing.Size(328, 16);
			this.labPack.TabIndex = 0;
			// 
			// progressPack
			// 
			this.progressPack.Location = new System.Drawing.Point(16, 40);
			this.progressPack.Name = "progressPack";
			this.progressPack.Size = new System.Drawing.Size(328, 16);
			this.progressPack.TabIndex = 1;
			// 
			// labKo
			// 
			this.labKo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.labKo.ForeColor = System.Drawing.Color.Brown;
			this.labKo.Location = new System.Drawing.Point(16, 64);
			this.labKo.Name = "labKo";
			this.labKo.Size = new System.Drawing.Size(328, 16);
			this.labKo.TabIndex = 2;
			this.labKo.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// DialogPackage
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(218)), ((System.Byte)(171)), ((System.Byte)(106)));
			this.ClientSize = new System.Drawing.Size(360, 96);
			this.Controls.Add(this.labKo);
			this.Controls.Add(this.progressPack);
			this.Controls.Add(this.labPack);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "DialogPackage";
			this.Opacity = 0.9;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.TransparencyKey = System.Drawing.Color.Black;
			this.Load += new System.EventHandler(this.DialogPackage_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void DialogPackage_Load(object sender, System.EventArgs e)
		{
			ThreadDLCom telecharge = new ThreadDLCom(progressPack, urlDownload, repSource, labKo, this);
			Thread thrTelecharge = new Thread(new ThreadStart(telecharge.ExecuteThread));
			thrTelecharge.Start();
		}
	}
}
