/*
 * Shows a borderless dialog with five fixed rows that let the user pick the file server to
 * download from. The constructor builds the controls and then calls demarrage. That method asks
 * the server for the current version and fills each row from an XML reply through lire_mirroir1 to
 * lire_mirroir5. It then pings each row's ip and fetches its user count. A row whose reply is
 * missing, malformed or older than the current version shows as unavailable, and a 10-second timer
 * pings every row again. Clicking a row's Ok button stores the enabled rows' urls and the chosen
 * url in Public before the dialog is disposed, while the X label cancels and hides it.
 */
using System;
using System.Windows.Forms;

using System.Resources;
using Client;
using System.Xml;


namespace public_updater
{
	public class DialogMirr : FenetreModale
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labSelect;
		private System.Windows.Forms.Panel panMirr1;
		private System.Windows.Forms.Panel panMirr2;
		private System.Windows.Forms.Panel panMirr4;
		private System.Windows.Forms.Panel panMirr5;
		private System.Windows.Forms.Panel panMirr3;
		private System.Windows.Forms.Label labNom;
		private System.Windows.Forms.Label labLoc;
		private System.Windows.Forms.Label labPing;
		private System.Windows.Forms.Label labUser;
		private System.Windows.Forms.Label Nom1;
		private System.Windows.Forms.Label nom2;
		private System.Windows.Forms.Label nom3;
		private System.Windows.Forms.Label nom4;
		private System.Windows.Forms.Label nom5;
		private System.Windows.Forms.Label loc1;
        private System.Windows.Forms.Label loc2;
        private System.Windows.Forms.Label loc3;
        private System.Windows.Forms.Label loc4;
        private System.Windows.Forms.Label loc5;
        private System.Windows.Forms.Label user1;
        private System.Windows.Forms.Label user2;
        private System.Windows.Forms.Label user3;
        private System.Windows.Forms.Label user4;
        private System.Windows.Forms.Label user5;
        private System.Windows.Forms.Label ping1;
        private System.Windows.Forms.Label ping2;
        private System.Windows.Forms.Label ping3;
        private System.Windows.Forms.Label ping4;
        private System.Windows.Forms.Label ping5;
        private System.Windows.Forms.Button butOk1;
		private System.Windows.Forms.Button butOk2;
		private System.Windows.Forms.Button butOk3;
		private System.Windows.Forms.Button butOk4;
		private System.Windows.Forms.Button butOk5;
        /// <summary>
        /// Per-row server data, filled only by the matching lire_mirroirN; ipMirN is set to null
        /// when a row is unavailable so later pings skip it, and urlMirN is what verif_mirroir and
        /// the Ok handlers publish.
        /// </summary>
        private string urlMir1;
        private string urlMir2;
        private string urlMir3;
        private string urlMir4;
        private string urlMir5;
        private string ipMir1;
        private string ipMir2;
        private string ipMir3;
        private string ipMir4;
        private string ipMir5;
        private string typeMir1;
        private string typeMir2;
        private string typeMir3;
        private string typeMir4;
        private string typeMir5;
        private string nomMir1;
        private string nomMir2;
        private string nomMir3;
        private string nomMir4;
        private string nomMir5;
        private string paysMir1;
        private string paysMir2;
        private string paysMir3;
        private string paysMir4;
        private string paysMir5;
        private int versMir1;
        private int versMir2;
        private int versMir3;
        private int versMir4;
        private int versMir5;
		/// <summary>
		/// Starts enabled with a 10000 ms interval, so the rows are pinged again every ten seconds
		/// for as long as the dialog is open.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
        private Label label10;
        /// <summary>
        /// Created in InitializeComponent but never added to the form's Controls, so it is never
        /// shown; it serves only as the list of usable urls that verif_mirroir fills and the Ok
        /// handlers hand to Public.lesMirroirs.
        /// </summary>
        ListBox UrlMirroirs;
        
		/// <summary>
		/// InitializeComponent must run first, because demarrage writes into the labels and buttons
		/// it creates.
		/// </summary>
		public DialogMirr()
		{
			InitializeComponent();
            demarrage();
		}
		
		/// <summary>
		/// Disposes the designer container, which owns timer1, before the base form releases its
		/// controls; the Ok handlers call this directly to close the dialog.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
		/// Every Ok button starts disabled, so a row can be chosen only after a ping result turns
		/// its button on. The rows sit 32 pixels apart at y 120, 152, 184, 216 and 248, and
		/// panMirr3 is placed at 184, between rows 2 and 4, even though it is added last. The
		/// French texts set here are defaults that demarrage replaces with localized strings.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogMirr));
			this.labSelect = new System.Windows.Forms.Label();
			this.panMirr1 = new System.Windows.Forms.Panel();
			this.butOk1 = new System.Windows.Forms.Button();
			this.ping1 = new System.Windows.Forms.Label();
			this.user1 = new System.Windows.Forms.Label();
			this.loc1 = new System.Windows.Forms.Label();
			this.Nom1 = new System.Windows.Forms.Label();
			this.panMirr2 = new System.Windows.Forms.Panel();
			this.butOk2 = new System.Windows.Forms.Button();
			this.ping2 = new System.Windows.Forms.Label();
			this.user2 = new System.Windows.Forms.Label();
			this.loc2 = new System.Windows.Forms.Label();
			this.nom2 = new System.Windows.Forms.Label();
			this.panMirr4 = new System.Windows.Forms.Panel();
			this.butOk4 = new System.Windows.Forms.Button();
			this.ping4 = new System.Windows.Forms.Label();
			this.user4 = new System.Windows.Forms.Label();
			this.nom4 = new System.Windows.Forms.Label();
			this.loc4 = new System.Windows.Forms.Label();
			this.panMirr5 = new System.Windows.Forms.Panel();
			this.butOk5 = new System.Windows.Forms.Button();
			this.ping5 = new System.Windows.Forms.Label();
			this.user5 = new System.Windows.Forms.Label();
			this.loc5 = new System.Windows.Forms.Label();
			this.nom5 = new System.Windows.Forms.Label();
			this.panMirr3 = new System.Windows.Forms.Panel();
			this.butOk3 = new System.Windows.Forms.Button();
			this.ping3 = new System.Windows.Forms.Label();
			this.user3 = new System.Windows.Forms.Label();
			this.loc3 = new System.Windows.Forms.Label();
			this.nom3 = new System.Windows.Forms.Label();
			this.labNom = new System.Windows.Forms.Label();
			this.labLoc = new System.Windows.Forms.Label();
			this.labPing = new System.Windows.Forms.Label();
			this.labUser = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.UrlMirroirs = new System.Windows.Forms.ListBox();
			this.panMirr1.SuspendLayout();
			this.panMirr2.SuspendLayout();
			this.panMirr4.SuspendLayout();
			this.panMirr5.SuspendLayout();
			this.panMirr3.SuspendLayout();
			this.SuspendLayout();
			// 
			// labSelect
			// 
			this.labSelect.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.labSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labSelect.ForeColor = System.Drawing.Color.Brown;
			this.labSelect.Location = new System.Drawing.Point(56, 80);
			this.labSelect.Name = "labSelect";
			this.labSelect.Size = new System.Drawing.Size(312, 16);
			this.labSelect.TabIndex = 0;
			this.labSelect.Text = "Sélectionner le serveur de fichiers à utiliser :";
			// 
			// panMirr1
			// 
			this.panMirr1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.panMirr1.Controls.Add(this.butOk1);
			this.panMirr1.Controls.Add(this.ping1);
			this.panMirr1.Controls.Add(this.user1);
			this.panMirr1.Controls.Add(this.loc1);
			this.panMirr1.Controls.Add(this.Nom1);
			this.panMirr1.Location = new System.Drawing.Point(56, 120);
			this.panMirr1.Name = "panMirr1";
			this.panMirr1.Size = new System.Drawing.Size(400, 24);
			this.panMirr1.TabIndex = 1;
			// 
			// butOk1
			// 
			this.butOk1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.butOk1.Enabled = false;
			this.butOk1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butOk1.ForeColor = System.Drawing.Color.Brown;
			this.butOk1.Location = new System.Drawing.Point(352, 2);
			this.butOk1.Name = "butOk1";
			this.butOk1.Size = new System.Drawing.Size(48, 20);
			this.butOk1.TabIndex = 37;
			this.butOk1.Text = "Ok";
			this.butOk1.Click += new System.EventHandler(this.butOk1_Click);
			// 
			// ping1
			// 
			this.ping1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.ping1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ping1.ForeColor = System.Drawing.Color.Brown;
			this.ping1.Location = new System.Drawing.Point(288, 0);
			this.ping1.Name = "ping1";
			this.ping1.Size = new System.Drawing.Size(56, 24);
			this.ping1.TabIndex = 36;
			this.ping1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// user1
			// 
			this.user1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.user1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.user1.ForeColor = System.Drawing.Color.Brown;
			this.user1.Location = new System.Drawing.Point(216, 0);
			this.user1.Name = "user1";
			this.user1.Size = new System.Drawing.Size(64, 24);
			this.user1.TabIndex = 35;
			this.user1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// loc1
			// 
			this.loc1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.loc1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.loc1.ForeColor = System.Drawing.Color.Brown;
			this.loc1.Location = new System.Drawing.Point(128, 0);
			this.loc1.Name = "loc1";
			this.loc1.Size = new System.Drawing.Size(80, 24);
			this.loc1.TabIndex = 34;
			this.loc1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Nom1
			// 
			this.Nom1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.Nom1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Nom1.ForeColor = System.Drawing.Color.Brown;
			this.Nom1.Location = new System.Drawing.Point(0, 0);
			this.Nom1.Name = "Nom1";
			this.Nom1.Size = new System.Drawing.Size(120, 24);
			this.Nom1.TabIndex = 33;
			this.Nom1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panMirr2
			// 
			this.panMirr2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.panMirr2.Controls.Add(this.butOk2);
			this.panMirr2.Controls.Add(this.ping2);
			this.panMirr2.Controls.Add(this.user2);
			this.panMirr2.Controls.Add(this.loc2);
			this.panMirr2.Controls.Add(this.nom2);
			this.panMirr2.Location = new System.Drawing.Point(56, 152);
			this.panMirr2.Name = "panMirr2";
			this.panMirr2.Size = new System.Drawing.Size(400, 24);
			this.panMirr2.TabIndex = 2;
			// 
			// butOk2
			// 
			this.butOk2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.butOk2.Enabled = false;
			this.butOk2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butOk2.ForeColor = System.Drawing.Color.Brown;
			this.butOk2.Location = new System.Drawing.Point(352, 1);
			this.butOk2.Name = "butOk2";
			this.butOk2.Size = new System.Drawing.Size(48, 20);
			this.butOk2.TabIndex = 38;
			this.butOk2.Text = "Ok";
			this.butOk2.Click += new System.EventHandler(this.butOk2_Click);
			// 
			// ping2
			// 
			this.ping2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.ping2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ping2.ForeColor = System.Drawing.Color.Brown;
			this.ping2.Location = new System.Drawing.Point(288, -1);
			this.ping2.Name = "ping2";
			this.ping2.Size = new System.Drawing.Size(56, 24);
			this.ping2.TabIndex = 37;
			this.ping2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// user2
			// 
			this.user2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.user2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.user2.ForeColor = System.Drawing.Color.Brown;
			this.user2.Location = new System.Drawing.Point(216, 0);
			this.user2.Name = "user2";
			this.user2.Size = new System.Drawing.Size(64, 24);
			this.user2.TabIndex = 36;
			this.user2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// loc2
			// 
			this.loc2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.loc2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.loc2.ForeColor = System.Drawing.Color.Brown;
			this.loc2.Location = new System.Drawing.Point(128, 0);
			this.loc2.Name = "loc2";
			this.loc2.Size = new System.Drawing.Size(80, 24);
			this.loc2.TabIndex = 35;
			this.loc2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nom2
			// 
			this.nom2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.nom2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.nom2.ForeColor = System.Drawing.Color.Brown;
			this.nom2.Location = new System.Drawing.Point(0, 0);
			this.nom2.Name = "nom2";
			this.nom2.Size = new System.Drawing.Size(120, 24);
			this.nom2.TabIndex = 34;
			this.nom2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panMirr4
			// 
			this.panMirr4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.panMirr4.Controls.Add(this.butOk4);
			this.panMirr4.Controls.Add(this.ping4);
			this.panMirr4.Controls.Add(this.user4);
			this.panMirr4.Controls.Add(this.nom4);
			this.panMirr4.Controls.Add(this.loc4);
			this.panMirr4.Location = new System.Drawing.Point(56, 216);
			this.panMirr4.Name = "panMirr4";
			this.panMirr4.Size = new System.Drawing.Size(400, 24);
			this.panMirr4.TabIndex = 3;
			// 
			// butOk4
			// 
			this.butOk4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.butOk4.Enabled = false;
			this.butOk4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butOk4.ForeColor = System.Drawing.Color.Brown;
			this.butOk4.Location = new System.Drawing.Point(352, 0);
			this.butOk4.Name = "butOk4";
			this.butOk4.Size = new System.Drawing.Size(48, 20);
			this.butOk4.TabIndex = 39;
			this.butOk4.Text = "Ok";
			this.butOk4.Click += new System.EventHandler(this.butOk4_Click);
			// 
			// ping4
			// 
			this.ping4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.ping4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ping4.ForeColor = System.Drawing.Color.Brown;
			this.ping4.Location = new System.Drawing.Point(288, 0);
			this.ping4.Name = "ping4";
			this.ping4.Size = new System.Drawing.Size(56, 24);
			this.ping4.TabIndex = 38;
			this.ping4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// user4
			// 
			this.user4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.user4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.user4.ForeColor = System.Drawing.Color.Brown;
			this.user4.Location = new System.Drawing.Point(216, 0);
			this.user4.Name = "user4";
			this.user4.Size = new System.Drawing.Size(64, 24);
			this.user4.TabIndex = 37;
			this.user4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nom4
			// 
			this.nom4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.nom4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.nom4.ForeColor = System.Drawing.Color.Brown;
			this.nom4.Location = new System.Drawing.Point(0, 0);
			this.nom4.Name = "nom4";
			this.nom4.Size = new System.Drawing.Size(120, 24);
			this.nom4.TabIndex = 34;
			this.nom4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// loc4
			// 
			this.loc4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.loc4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.loc4.ForeColor = System.Drawing.Color.Brown;
			this.loc4.Location = new System.Drawing.Point(128, 0);
			this.loc4.Name = "loc4";
			this.loc4.Size = new System.Drawing.Size(80, 24);
			this.loc4.TabIndex = 36;
			this.loc4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panMirr5
			// 
			this.panMirr5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.panMirr5.Controls.Add(this.butOk5);
			this.panMirr5.Controls.Add(this.ping5);
			this.panMirr5.Controls.Add(this.user5);
			this.panMirr5.Controls.Add(this.loc5);
			this.panMirr5.Controls.Add(this.nom5);
			this.panMirr5.Location = new System.Drawing.Point(56, 248);
			this.panMirr5.Name = "panMirr5";
			this.panMirr5.Size = new System.Drawing.Size(400, 24);
			this.panMirr5.TabIndex = 4;
			// 
			// butOk5
			// 
			this.butOk5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.butOk5.Enabled = false;
			this.butOk5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butOk5.ForeColor = System.Drawing.Color.Brown;
			this.butOk5.Location = new System.Drawing.Point(352, 1);
			this.butOk5.Name = "butOk5";
			this.butOk5.Size = new System.Drawing.Size(48, 20);
			this.butOk5.TabIndex = 38;
			this.butOk5.Text = "Ok";
			this.butOk5.Click += new System.EventHandler(this.butOk5_Click);
			// 
			// ping5
			// 
			this.ping5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.ping5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ping5.ForeColor = System.Drawing.Color.Brown;
			this.ping5.Location = new System.Drawing.Point(288, 0);
			this.ping5.Name = "ping5";
			this.ping5.Size = new System.Drawing.Size(56, 24);
			this.ping5.TabIndex = 37;
			this.ping5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// user5
			// 
			this.user5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.user5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.user5.ForeColor = System.Drawing.Color.Brown;
			this.user5.Location = new System.Drawing.Point(216, 0);
			this.user5.Name = "user5";
			this.user5.Size = new System.Drawing.Size(64, 24);
			this.user5.TabIndex = 36;
			this.user5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// loc5
			// 
			this.loc5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.loc5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.loc5.ForeColor = System.Drawing.Color.Brown;
			this.loc5.Location = new System.Drawing.Point(128, -1);
			this.loc5.Name = "loc5";
			this.loc5.Size = new System.Drawing.Size(80, 24);
			this.loc5.TabIndex = 35;
			this.loc5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nom5
			// 
			this.nom5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.nom5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.nom5.ForeColor = System.Drawing.Color.Brown;
			this.nom5.Location = new System.Drawing.Point(0, 0);
			this.nom5.Name = "nom5";
			this.nom5.Size = new System.Drawing.Size(120, 24);
			this.nom5.TabIndex = 34;
			this.nom5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panMirr3
			// 
			this.panMirr3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.panMirr3.Controls.Add(this.butOk3);
			this.panMirr3.Controls.Add(this.ping3);
			this.panMirr3.Controls.Add(this.user3);
			this.panMirr3.Controls.Add(this.loc3);
			this.panMirr3.Controls.Add(this.nom3);
			this.panMirr3.Location = new System.Drawing.Point(56, 184);
			this.panMirr3.Name = "panMirr3";
			this.panMirr3.Size = new System.Drawing.Size(400, 24);
			this.panMirr3.TabIndex = 4;
			// 
			// butOk3
			// 
			this.butOk3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.butOk3.Enabled = false;
			this.butOk3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butOk3.ForeColor = System.Drawing.Color.Brown;
			this.butOk3.Location = new System.Drawing.Point(352, 1);
			this.butOk3.Name = "butOk3";
			this.butOk3.Size = new System.Drawing.Size(48, 20);
			this.butOk3.TabIndex = 38;
			this.butOk3.Text = "Ok";
			this.butOk3.Click += new System.EventHandler(this.butOk3_Click);
			// 
			// ping3
			// 
			this.ping3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.ping3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ping3.ForeColor = System.Drawing.Color.Brown;
			this.ping3.Location = new System.Drawing.Point(288, 0);
			this.ping3.Name = "ping3";
			this.ping3.Size = new System.Drawing.Size(56, 24);
			this.ping3.TabIndex = 37;
			this.ping3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// user3
			// 
			this.user3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.user3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.user3.ForeColor = System.Drawing.Color.Brown;
			this.user3.Location = new System.Drawing.Point(216, 0);
			this.user3.Name = "user3";
			this.user3.Size = new System.Drawing.Size(64, 24);
			this.user3.TabIndex = 36;
			this.user3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// loc3
			// 
			this.loc3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.loc3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.loc3.ForeColor = System.Drawing.Color.Brown;
			this.loc3.Location = new System.Drawing.Point(128, 0);
			this.loc3.Name = "loc3";
			this.loc3.Size = new System.Drawing.Size(80, 24);
			this.loc3.TabIndex = 35;
			this.loc3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nom3
			// 
			this.nom3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.nom3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.nom3.ForeColor = System.Drawing.Color.Brown;
			this.nom3.Location = new System.Drawing.Point(0, 0);
			this.nom3.Name = "nom3";
			this.nom3.Size = new System.Drawing.Size(120, 24);
			this.nom3.TabIndex = 34;
			this.nom3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labNom
			// 
			this.labNom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.labNom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labNom.ForeColor = System.Drawing.Color.Brown;
			this.labNom.Location = new System.Drawing.Point(56, 104);
			this.labNom.Name = "labNom";
			this.labNom.Size = new System.Drawing.Size(104, 16);
			this.labNom.TabIndex = 32;
			this.labNom.Text = "Nom du serveur :";
			// 
			// labLoc
			// 
			this.labLoc.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.labLoc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labLoc.ForeColor = System.Drawing.Color.Brown;
			this.labLoc.Location = new System.Drawing.Point(176, 104);
			this.labLoc.Name = "labLoc";
			this.labLoc.Size = new System.Drawing.Size(72, 16);
			this.labLoc.TabIndex = 33;
			this.labLoc.Text = "Localisation :";
			// 
			// labPing
			// 
			this.labPing.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.labPing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labPing.ForeColor = System.Drawing.Color.Brown;
			this.labPing.Location = new System.Drawing.Point(344, 104);
			this.labPing.Name = "labPing";
			this.labPing.Size = new System.Drawing.Size(48, 16);
			this.labPing.TabIndex = 34;
			this.labPing.Text = "Ping :";
			// 
			// labUser
			// 
			this.labUser.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
			this.labUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labUser.ForeColor = System.Drawing.Color.Brown;
			this.labUser.Location = new System.Drawing.Point(264, 104);
			this.labUser.Name = "labUser";
			this.labUser.Size = new System.Drawing.Size(72, 16);
			this.labUser.TabIndex = 35;
			this.labUser.Text = "Utilisateurs :";
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 10000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(218)), ((System.Byte)(171)), ((System.Byte)(106)));
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.ForeColor = System.Drawing.Color.Brown;
			this.label10.Location = new System.Drawing.Point(464, 24);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(12, 12);
			this.label10.TabIndex = 36;
			this.label10.Text = "X";
			this.label10.Click += new System.EventHandler(this.label10_Click);
			// 
			// UrlMirroirs
			// 
			this.UrlMirroirs.Location = new System.Drawing.Point(0, 0);
			this.UrlMirroirs.Name = "UrlMirroirs";
			this.UrlMirroirs.TabIndex = 0;
			// 
			// DialogMirr
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(496, 320);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.labUser);
			this.Controls.Add(this.labPing);
			this.Controls.Add(this.labLoc);
			this.Controls.Add(this.labNom);
			this.Controls.Add(this.panMirr1);
			this.Controls.Add(this.labSelect);
			this.Controls.Add(this.panMirr2);
			this.Controls.Add(this.panMirr4);
			this.Controls.Add(this.panMirr5);
			this.Controls.Add(this.panMirr3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DialogMirr";
			this.Opacity = 0.9;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Sélectionner le serveur de fichiers à utiliser";
			this.TransparencyKey = System.Drawing.Color.Black;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DialogMirr_MouseDown);
			this.Load += new System.EventHandler(this.DialogMirr_Load);
			this.panMirr1.ResumeLayout(false);
			this.panMirr2.ResumeLayout(false);
			this.panMirr4.ResumeLayout(false);
			this.panMirr5.ResumeLayout(false);
			this.panMirr3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


        /// <summary>
        /// Runs once from the constructor, and the order matters: the version is needed before any
        /// row is read, the rows must be read before pinging so unavailable rows already have a
        /// null ip, and user counts come last.
        /// </summary>
        private void demarrage()
        {
            // Keeps 0 unless the server's version reply parses as an integer.
            int newVers = 0;

            // Each header is replaced with the text that Public.rechercheLang returns for its key.
            this.labSelect.Text = Public.rechercheLang("MirrSelect");
            this.labNom.Text = Public.rechercheLang("MirrNom");
            this.labLoc.Text = Public.rechercheLang("MirrLoc");
            this.labPing.Text = Public.rechercheLang("MirrPing");
            this.labUser.Text = Public.rechercheLang("MirrUser");
            this.Text = Public.rechercheLang("MirrSelect");
            
            // A network failure or a reply that is not an integer shows the server error message
            // and calls Public.Exit.
            try
            {
                newVers = int.Parse(Public.envoiInfoServeur("getVersion"));
            }
            catch
            {
                Public.affich_message(Public.rechercheLang("ErrorServer"));
                Public.Exit();  
            }
            // Each call reads one row, and every row is compared against the same newVers.
            lire_mirroir1(newVers);
            lire_mirroir2(newVers);
            lire_mirroir3(newVers);
            lire_mirroir4(newVers);
            lire_mirroir5(newVers);
            
            // Lecture des pings
            Public.ping(ipMir1, this.ping1, this.butOk1);
            Public.ping(ipMir2, this.ping2, this.butOk2);
            Public.ping(ipMir3, this.ping3, this.butOk3);
            Public.ping(ipMir4, this.ping4, this.butOk4);
            Public.ping(ipMir5, this.ping5, this.butOk5);

            // These run after the row readers, so the counts fetched here replace the empty user
            // text those readers left, including on rows marked unavailable.
            this.user1.Text = Public.envoiInfoServeur("getUsers&numero=1");
            this.user2.Text = Public.envoiInfoServeur("getUsers&numero=2");
            this.user3.Text = Public.envoiInfoServeur("getUsers&numero=3");
            this.user4.Text = Public.envoiInfoServeur("getUsers&numero=4");
            this.user5.Text = Public.envoiInfoServeur("getUsers&numero=5");
        }
        /// <summary>
        /// Asks the server for row 1's XML at the current version and shows its name and country.
        /// The reply "null" means no server for this row. A missing tag makes Item(0) return null,
        /// and the InnerText access then throws, as does int.Parse on a non-numeric version; the
        /// catch turns each case into an unavailable row.
        /// </summary>
        private void lire_mirroir1(int newVers)
        {
            try
            {
                // newVers is sent as part of the request, so the server can answer for that
                // version.
                string xml = Public.envoiInfoServeur("getMirroir&version=" + newVers + "&numero=1");
                // This is a comparison with the four-letter text the server sends, not a null
                // check on the reference.
                if (!xml.Equals("null"))
                {
                    XmlDocument infos = new XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities that the
                    // reply refers to.
                    infos.XmlResolver = null;
                    infos.LoadXml(xml);
                    urlMir1 = infos.GetElementsByTagName("url").Item(0).InnerText;
                    ipMir1 = infos.GetElementsByTagName("ip").Item(0).InnerText;
                    nomMir1 = infos.GetElementsByTagName("nom").Item(0).InnerText;
                    typeMir1 = infos.GetElementsByTagName("type").Item(0).InnerText;
                    paysMir1 = infos.GetElementsByTagName("pays").Item(0).InnerText;
                    versMir1 = int.Parse(infos.GetElementsByTagName("version").Item(0).InnerText);
                    
                
                    this.Nom1.Text = nomMir1;
                    this.loc1.Text = paysMir1;
                    // Cleared here, and filled later by demarrage's getUsers calls.
                    this.user1.Text = "";

                    // Only an older version disables the row. For example, with newVers 12 a reply
                    // with version 11 gives 11 < 12 and the row shows MirrDispo, while version 12
                    // or 13 keeps the row's name and country.
                    if (versMir1 < newVers)
                    {
                        this.butOk1.Enabled = false;
                        // A stale slot gets no ping: a ping that answers would enable its button again.
                        ipMir1 = null;
                        this.Nom1.Text = Public.rechercheLang("MirrDispo");
                        this.loc1.Text = "";
                        this.user1.Text = "";
                        this.ping1.Text = "";
                    }
                    
                    
                }
                else
                {
                    // The row shows as unavailable, but ipMir1 is left unchanged here.
                    this.butOk1.Enabled = false;
                    this.Nom1.Text = Public.rechercheLang("MirrDispo");
                    this.loc1.Text = "";
                    this.user1.Text = "";
                    this.ping1.Text = "";
                }
            }
            catch
            {
                // Covers network errors, malformed XML, missing tags and a non-integer version
                // alike. An ip read before the failure is dropped, so no ping enables the button.
                this.butOk1.Enabled = false;
                ipMir1 = null;
                this.Nom1.Text = Public.rechercheLang("MirrDispo");
                this.loc1.Text = "";
                this.user1.Text = "";
                this.ping1.Text = "";
            }
        }
        /// <summary>
        /// Same steps as lire_mirroir1 for row 2, writing urlMir2 to versMir2 and the nom2, loc2,
        /// user2, ping2 and butOk2 controls.
        /// </summary>
        private void lire_mirroir2(int newVers)
        {
            try
            {
                string xml = Public.envoiInfoServeur("getMirroir&version=" + newVers + "&numero=2");
                if (!xml.Equals("null"))
                {
                    XmlDocument infos = new XmlDocument();
                    infos.XmlResolver = null;
                    infos.LoadXml(xml);
                    urlMir2 = infos.GetElementsByTagName("url").Item(0).InnerText;
                    ipMir2 = infos.GetElementsByTagName("ip").Item(0).InnerText;
                    nomMir2 = infos.GetElementsByTagName("nom").Item(0).InnerText;
                    typeMir2 = infos.GetElementsByTagName("type").Item(0).InnerText;
                    paysMir2 = infos.GetElementsByTagName("pays").Item(0).InnerText;
                    versMir2 = int.Parse(infos.GetElementsByTagName("version").Item(0).InnerText);

                    this.nom2.Text = nomMir2;
                    this.loc2.Text = paysMir2;
                    this.user2.Text = "";

                    // Same rule as row 1: a version below newVers blanks the row and drops its ip.
                    if (versMir2 < newVers)
                    {
                        this.butOk2.Enabled = false;
                        ipMir2 = null;
                        this.nom2.Text = Public.rechercheLang("MirrDispo");
                        this.loc2.Text = "";
                        this.user2.Text = "";
                        this.ping2.Text = "";
                    }
                    

                }
                else
                {
                    this.butOk2.Enabled = false;
                    this.nom2.Text = Public.rechercheLang("MirrDispo");
                    this.loc2.Text = "";
                    this.user2.Text = "";
                    this.ping2.Text = "";
                }
            }
            catch
            {
                // Any exception while reading row 2 leaves it disabled, labeled MirrDispo and with
                // a null ip.
                this.butOk2.Enabled = false;
                ipMir2 = null;
                this.nom2.Text = Public.rechercheLang("MirrDispo");
                this.loc2.Text = "";
                this.user2.Text = "";
                this.ping2.Text = "";
            }
        }
        /// <summary>
        /// Adds the url of every row whose Ok button is enabled at the moment of the call, in row
        /// order 1 to 5. For example, if rows 1 and 3 answered their pings, the list holds urlMir1
        /// then urlMir3. The clicked row is always enabled, so its url is included too. Items are
        /// appended without clearing, so each call adds to what is already there.
        /// </summary>
        private void verif_mirroir()
        {
            if (this.butOk1.Enabled)
                UrlMirroirs.Items.Add(urlMir1);
            if (this.butOk2.Enabled)
                UrlMirroirs.Items.Add(urlMir2);
            if (this.butOk3.Enabled)
                UrlMirroirs.Items.Add(urlMir3);
            if (this.butOk4.Enabled)
                UrlMirroirs.Items.Add(urlMir4);
            if (this.butOk5.Enabled)
                UrlMirroirs.Items.Add(urlMir5);

        }
        
        /// <summary>
        /// Same steps as lire_mirroir1 for row 3, filling the urlMir3 to versMir3 fields and the
        /// row 3 controls.
        /// </summary>
        private void lire_mirroir3(int newVers)
        {
            try
            {
                string xml = Public.envoiInfoServeur("getMirroir&version=" + newVers + "&numero=3");
                if (!xml.Equals("null"))
                {
                    XmlDocument infos = new XmlDocument();
                    infos.XmlResolver = null;
                    infos.LoadXml(xml);
                    urlMir3 = infos.GetElementsByTagName("url").Item(0).InnerText;
                    ipMir3 = infos.GetElementsByTagName("ip").Item(0).InnerText;
                    nomMir3 = infos.GetElementsByTagName("nom").Item(0).InnerText;
                    typeMir3 = infos.GetElementsByTagName("type").Item(0).InnerText;
                    paysMir3 = infos.GetElementsByTagName("pays").Item(0).InnerText;
                    versMir3 = int.Parse(infos.GetElementsByTagName("version").Item(0).InnerText);

                    this.nom3.Text = nomMir3;
                    this.loc3.Text = paysMir3;
                    this.user3.Text = "";

                    // With an older version, the row shows MirrDispo and ipMir3 becomes null, so
                    // later pings leave butOk3 as it is.
                    if (versMir3 < newVers)
                    {
                        this.butOk3.Enabled = false;
                        ipMir3 = null;
                        this.nom3.Text = Public.rechercheLang("MirrDispo");
                        this.loc3.Text = "";
                        this.user3.Text = "";
                        this.ping3.Text = "";
                    }
                    
                }
                else
                {
                    this.butOk3.Enabled = false;
                    this.nom3.Text = Public.rechercheLang("MirrDispo");
                    this.loc3.Text = "";
                    this.user3.Text = "";
                    this.ping3.Text = "";
                }
            }
            catch
            {
                this.butOk3.Enabled = false;
                ipMir3 = null;
                this.nom3.Text = Public.rechercheLang("MirrDispo");
                this.loc3.Text = "";
                this.user3.Text = "";
                this.ping3.Text = "";
            }
        }
        /// <summary>
        /// Same steps as lire_mirroir1 for row 4, reading the reply for numero=4 into the row 4
        /// fields and controls.
        /// </summary>
        private void lire_mirroir4(int newVers)
        {
            try
            {
                 string xml = Public.envoiInfoServeur("getMirroir&version=" + newVers+ "&numero=4");
                if (!xml.Equals("null"))
                {
                    XmlDocument infos = new XmlDocument();
                    infos.XmlResolver = null;
                    infos.LoadXml(xml);
                    urlMir4 = infos.GetElementsByTagName("url").Item(0).InnerText;
                    ipMir4 = infos.GetElementsByTagName("ip").Item(0).InnerText;
                    nomMir4 = infos.GetElementsByTagName("nom").Item(0).InnerText;
                    typeMir4 = infos.GetElementsByTagName("type").Item(0).InnerText;
                    paysMir4 = infos.GetElementsByTagName("pays").Item(0).InnerText;
                    versMir4 = int.Parse(infos.GetElementsByTagName("version").Item(0).InnerText);

                    this.nom4.Text = nomMir4;
                    this.loc4.Text = paysMir4;
                    this.user4.Text = "";

                    // A row 4 server behind newVers is shown as unavailable, and its ip is
                    // dropped.
                    if (versMir4 < newVers)
                    {
                        this.butOk4.Enabled = false;
                        ipMir4 = null;
                        this.nom4.Text = Public.rechercheLang("MirrDispo");
                        this.loc4.Text = "";
                        this.user4.Text = "";
                        this.ping4.Text = "";
                    }
                    
                }
                else
                {
                    this.butOk4.Enabled = false;
                    this.nom4.Text = Public.rechercheLang("MirrDispo");
                    this.loc4.Text = "";
                    this.user4.Text = "";
                    this.ping4.Text = "";
                }
            }
            catch
            {
                this.butOk4.Enabled = false;
                ipMir4 = null;
                this.nom4.Text = Public.rechercheLang("MirrDispo");
                this.loc4.Text = "";
                this.user4.Text = "";
                this.ping4.Text = "";
            }
        }
        /// <summary>
        /// Same steps as lire_mirroir1 for row 5, the last row that demarrage reads.
        /// </summary>
        private void lire_mirroir5(int newVers)
        {
            try
            {
                string xml = Public.envoiInfoServeur("getMirroir&version=" + newVers + "&numero=5");
                if (!xml.Equals("null"))
                {
                    XmlDocument infos = new XmlDocument();
                    infos.XmlResolver = null;
                    infos.LoadXml(xml);
                    urlMir5 = infos.GetElementsByTagName("url").Item(0).InnerText;
                    ipMir5 = infos.GetElementsByTagName("ip").Item(0).InnerText;
                    nomMir5 = infos.GetElementsByTagName("nom").Item(0).InnerText;
                    typeMir5 = infos.GetElementsByTagName("type").Item(0).InnerText;
                    paysMir5 = infos.GetElementsByTagName("pays").Item(0).InnerText;
                    versMir5 = int.Parse(infos.GetElementsByTagName("version").Item(0).InnerText);

                    this.nom5.Text = nomMir5;
                    this.loc5.Text = paysMir5;
                    this.user5.Text = "";

                    // Same version rule as the other rows, applied to versMir5.
                    if (versMir5 < newVers)
                    {
                        this.butOk5.Enabled = false;
                        ipMir5 = null;
                        this.nom5.Text = Public.rechercheLang("MirrDispo");
                        this.loc5.Text = "";
                        this.user5.Text = "";
                        this.ping5.Text = "";
                    }
                    
                }
                else
                {
                    this.butOk5.Enabled = false;
                    this.nom5.Text = Public.rechercheLang("MirrDispo");
                    this.loc5.Text = "";
                    this.user5.Text = "";
                    this.ping5.Text = "";
                }
            }
            catch
            {
                this.butOk5.Enabled = false;
                ipMir5 = null;
                this.nom5.Text = Public.rechercheLang("MirrDispo");
                this.loc5.Text = "";
                this.user5.Text = "";
                this.ping5.Text = "";
            }
        }

		
		/// <summary>
		/// Closes the dialog without setting anything in Public.
		/// </summary>
		private void butOk_Click(object sender, System.EventArgs e)
		{
            Dispose();
		}

		
		/// <summary>
		/// Lets the user drag the borderless form by its background: it releases the mouse capture
		/// and sends a system-command message with code 61458 to the form's own handle.
		/// </summary>
		void DialogMirr_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            Utils.ReleaseCapture();
            Utils.SendMessage(Handle, Utils.WM_SYSCOMMAND, 61458, false);
		}

		private void DialogMirr_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// The list of usable urls must be built before it is published, and it reflects the button
		/// states at the moment of the click. The chosen row's url always goes to Public.urlMir1,
		/// whatever its row number. estAnnule is reset to false so the choice counts as confirmed,
		/// and the server is told which row was picked before the dialog is disposed.
		/// </summary>
		private void butOk1_Click(object sender, System.EventArgs e)
		{
            this.verif_mirroir();
            Public.lesMirroirs = this.UrlMirroirs;
            Public.urlMir1 = urlMir1;
            Public.estAnnule = false;
			Public.envoiInfoServeur("connectMirr&numero=1"); 
			Dispose();
		}

		/// <summary>
		/// Same sequence as butOk1_Click, but it publishes urlMir2 as the chosen url and reports
		/// row 2 to the server.
		/// </summary>
		private void butOk2_Click(object sender, System.EventArgs e)
		{
            this.verif_mirroir();
            Public.lesMirroirs = this.UrlMirroirs;
            Public.urlMir1 = urlMir2;
            Public.estAnnule = false;
			Public.envoiInfoServeur("connectMirr&numero=2"); 
			Dispose();
		}

		/// <summary>
		/// Same sequence for row 3: Public.urlMir1 receives urlMir3, and the server is told
		/// numero=3.
		/// </summary>
		private void butOk3_Click(object sender, System.EventArgs e)
		{
            this.verif_mirroir();
            Public.lesMirroirs = this.UrlMirroirs;
            Public.urlMir1 = urlMir3;
            Public.estAnnule = false;
			Public.envoiInfoServeur("connectMirr&numero=3"); 
			Dispose();
		}

		/// <summary>
		/// Same sequence for row 4, so the first url in Public becomes urlMir4.
		/// </summary>
		private void butOk4_Click(object sender, System.EventArgs e)
		{
            this.verif_mirroir();
            Public.lesMirroirs = this.UrlMirroirs;
            Public.urlMir1 = urlMir4;
            Public.estAnnule = false;
			Public.envoiInfoServeur("connectMirr&numero=4"); 
			Dispose();
		}

		/// <summary>
		/// Same sequence for row 5, ending with connectMirr&amp;numero=5 and Dispose.
		/// </summary>
		private void butOk5_Click(object sender, System.EventArgs e)
		{
            this.verif_mirroir();
            Public.lesMirroirs = this.UrlMirroirs;
            Public.urlMir1 = urlMir5;
            Public.estAnnule = false;
			Public.envoiInfoServeur("connectMirr&numero=5"); 
			Dispose();
		}

		/// <summary>
		/// Repeats demarrage's ping pass in the same row order. Rows whose ip was set to null while
		/// being read are still passed in, with a null ip.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			Public.ping(ipMir1, this.ping1, this.butOk1);
			Public.ping(ipMir2, this.ping2, this.butOk2);
			Public.ping(ipMir3, this.ping3, this.butOk3);
			Public.ping(ipMir4, this.ping4, this.butOk4);
			Public.ping(ipMir5, this.ping5, this.butOk5);
		}

		/// <summary>
		/// Cancels by setting estAnnule to true and only hiding the form; unlike the Ok handlers,
		/// it neither disposes the dialog nor changes lesMirroirs or urlMir1.
		/// </summary>
		private void label10_Click(object sender, System.EventArgs e)
		{
			Public.estAnnule = true;
			this.Visible = false;
		}

	}
}
