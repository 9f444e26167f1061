/*
 * Runs the borderless updater window. At construction it loads the community package list, the
 * language strings and the local config, checks that the update server answers, and reads the mods
 * folder from the registry. The first paint calls debutApplication, which checks for maintenance,
 * for a newer updater and for a newer game update, then fills the Multi tab. Every server request
 * goes through envoiInfoServeur and every shown string through rechercheLang, so choixLang must
 * have loaded the shared resource enumerator before any message can be shown. Updates run on a
 * worker thread, while timer1 reads the shared progress bar each second to show rate and times and
 * to save a resume point.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Text;
using System.Xml;
using System.Threading;
using Client;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Resources;

namespace public_updater
{
   public class Public : System.Windows.Forms.Form
   {
      private System.Windows.Forms.TabControl tabMenu;
      private System.Windows.Forms.TabPage tabMulti;
      private System.Windows.Forms.TabPage tabCoop;
      private System.Windows.Forms.TabPage tabComm;
      private System.Windows.Forms.TabPage tabIndex;
      private System.Windows.Forms.PictureBox picSGTLS;
      private System.Windows.Forms.Label labTransfere;
      private System.Windows.Forms.ListBox txtDownload;
      private System.Windows.Forms.Label labTransfert;
      private System.Windows.Forms.Label labPourDownload;
      private System.Windows.Forms.ProgressBar progDownload;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.ComboBox comboUpdate;
      private System.Windows.Forms.Button btnReDL;
      private System.Windows.Forms.Label label9;
      private System.Windows.Forms.Button btnUpdate;
      private System.Windows.Forms.TextBox txtDescript;
      private System.Windows.Forms.Label labSiteWeb;
      private System.Windows.Forms.Label label8;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label labDate;
      private System.Windows.Forms.Label labTaille;
      private System.Windows.Forms.Label labMessage;
      private System.Windows.Forms.Label label10;
      private System.Windows.Forms.Label labelMinimize;
      private System.Windows.Forms.PictureBox pictComm;
      private System.Windows.Forms.Label labNomCom;
      private System.Windows.Forms.Label labTypeCom;
      private System.Windows.Forms.Label labAutCom;
      private System.Windows.Forms.PictureBox picNote;
      private System.Windows.Forms.ListBox listDLCom;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.NotifyIcon notifyIcon1;
      private System.Windows.Forms.Button buttCheck;
      private System.Windows.Forms.Button butTelComm;
      private System.Windows.Forms.PictureBox picMenuMulti;
      private System.Windows.Forms.PictureBox pictureBox2;
      private System.Windows.Forms.Label labVersCom;
      private System.Windows.Forms.PictureBox note1;
      private System.Windows.Forms.PictureBox note2;
      private System.Windows.Forms.PictureBox note3;
      private System.Windows.Forms.PictureBox note4;
      private System.Windows.Forms.ToolTip toolTip1;
      private System.ComponentModel.IContainer components;
         
      //Débug
      private System.Windows.Forms.Label labPing1;
      /// <summary>
      /// Full-size image URL of the selected community package; afficher_descComm replaces it and
      /// pictComm_Click opens it.
      /// </summary>
      private string urlImageComG = "http://updates.example";
	   /// <summary>
	   /// Installed multiplayer version, read from config.xml by lire_config; btnReDL_Click
	   /// overwrites it with the chosen combo index before a re-download.
	   /// </summary>
	   private int version = 0;
      /// <summary>
      /// Updater version from config.xml, compared in debutApplication with the server's
      /// getVersionUpdater answer.
      /// </summary>
      private int versionUpdate = 1;
      private int tailleUpdate = 0;
      /// <summary>
      /// Set on the first call of debutApplication so that later Paint events do not repeat the
      /// startup checks.
      /// </summary>
      private bool estDemarre=false;
      /// <summary>
      /// Total bytes of the download, copied from the worker when it starts; it starts at 1 because
      /// timer1_Tick divides by it.
      /// </summary>
      private int octetTotal=1;
      /// <summary>
      /// Once true, the hover handlers stop switching tabs, so the Multi tab stays shown during a
      /// download.
      /// </summary>
      private bool estEntrainTelecharger = false;
      /// <summary>
      /// Mods install folder taken from the registry, or "c:" when it cannot be read; handed to
      /// DialogPackage.
      /// </summary>
      private string ReperSourceMods;
      private System.Collections.ArrayList lesFichiers;
      private System.Windows.Forms.Timer timer1;
      /// <summary>
      /// Kept so that save_position can read which file the worker is currently downloading.
      /// </summary>
      private ThreadDownMulti threadDownMulti;

      //Var de CLasse
      public static string langue = "en";
      /// <summary>
      /// Set before each Application.Exit call to mark that the program is closing.
      /// </summary>
      public static bool estEntrainQuitter = false;
      /// <summary>
      /// Static so that the mirror list can be shared outside this form and handed to the download
      /// worker.
      /// </summary>
      public static ListBox lesMirroirs = new ListBox();
      /// <summary>
      /// Checked after affich_mirroir returns; when true, UpdateMultiVersion starts nothing.
      /// </summary>
      public static bool estAnnule = false;
      public static string urlMir1;

      private System.Windows.Forms.Timer timerMaintenance;
      private System.Windows.Forms.Label richDescComm;
      /// <summary>
      /// Shared enumerator over the loaded language file; rechercheLang rewinds and scans it on
      /// each lookup, so choixLang must set it first.
      /// </summary>
      public static System.Collections.IDictionaryEnumerator idict;
      private System.Resources.ResXResourceReader ressourceLang;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.Panel panel2;
      private System.Windows.Forms.Panel panel3;
      private System.Windows.Forms.Panel panel4;
      /// <summary>
      /// Counts timer1 ticks, one per second at the 1000 ms interval; it starts at 1 and is
      /// incremented before use, so the first tick already reads 2.
      /// </summary>
      private int temps = 1;
		
      public Public()
      {
         // The form stays hidden until debutApplication has run the server checks and shows it.
         this.Visible = false;
         this.InitializeComponent();

         // Package requests use whatever langue holds at this point, because lire_lang only runs
         // afterwards.
         informationPackages();

         //langue
         lire_lang();
         // After choixLang sets idict, rechercheLang can resolve message keys for the error
         // dialogs below.
         choixLang(langue);

         //Vérifier le Ping
         ping("updates.example",labPing1,btnUpdate).Join();
            
         // The Join above waits for the ping thread, so the label text read here is its final
         // result; "Time Out" ends the program.
         if(labPing1.Text.Equals("Time Out"))
         {
            affich_message(rechercheLang("ErrorServer"));
            estEntrainQuitter = true;
            // Application.Exit only asks the message loops to close and then returns, so the
            // constructor keeps running below.
            Application.Exit();
         }
         
         lire_config();

          // This second read of lang.xml refreshes langue for the langue= parameter of later
          // server calls, but the labels keep the strings choixLang already set.
          lire_lang();

         
         
         //Déterminer le chemin du jeu Multi
         try
         {
            // A missing key makes OpenSubKey return null, and the next line then throws into the
            // same catch as any other read failure.
            RegistryKey Key = Registry.CurrentUser.OpenSubKey("Software\\Valve\\Steam",false);
            ReperSourceMods = Key.GetValue("SourceModInstallPath").ToString();
         }
         catch
         {
             affich_message(rechercheLang("ErrorSteam"));
   
            ReperSourceMods = "c:";
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

		/// <summary>
		/// Builds the layout. Tabs are added in the order Index, Multi, Coop, Communaute, which
		/// gives the indexes 0 to 3 used by the hover handlers. timer1 ticks every 1000 ms and
		/// timerMaintenance every 10000 ms. The form has no border and makes black pixels
		/// transparent.
		/// </summary>
		private void InitializeComponent()
		{
         this.components = new System.ComponentModel.Container();
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Public));
         this.tabMenu = new System.Windows.Forms.TabControl();
         this.tabIndex = new System.Windows.Forms.TabPage();
         this.labPing1 = new System.Windows.Forms.Label();
         this.labSiteWeb = new System.Windows.Forms.Label();
         this.picSGTLS = new System.Windows.Forms.PictureBox();
         this.tabMulti = new System.Windows.Forms.TabPage();
         this.buttCheck = new System.Windows.Forms.Button();
         this.labMessage = new System.Windows.Forms.Label();
         this.label8 = new System.Windows.Forms.Label();
         this.label4 = new System.Windows.Forms.Label();
         this.labDate = new System.Windows.Forms.Label();
         this.labTaille = new System.Windows.Forms.Label();
         this.comboUpdate = new System.Windows.Forms.ComboBox();
         this.btnReDL = new System.Windows.Forms.Button();
         this.label9 = new System.Windows.Forms.Label();
         this.btnUpdate = new System.Windows.Forms.Button();
         this.txtDescript = new System.Windows.Forms.TextBox();
         this.labPourDownload = new System.Windows.Forms.Label();
         this.progDownload = new System.Windows.Forms.ProgressBar();
         this.label1 = new System.Windows.Forms.Label();
         this.labTransfert = new System.Windows.Forms.Label();
         this.txtDownload = new System.Windows.Forms.ListBox();
         this.labTransfere = new System.Windows.Forms.Label();
         this.tabCoop = new System.Windows.Forms.TabPage();
         this.tabComm = new System.Windows.Forms.TabPage();
         this.richDescComm = new System.Windows.Forms.Label();
         this.note4 = new System.Windows.Forms.PictureBox();
         this.note3 = new System.Windows.Forms.PictureBox();
         this.note2 = new System.Windows.Forms.PictureBox();
         this.note1 = new System.Windows.Forms.PictureBox();
         this.butTelComm = new System.Windows.Forms.Button();
         this.label3 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.listDLCom = new System.Windows.Forms.ListBox();
         this.picNote = new System.Windows.Forms.PictureBox();
         this.labVersCom = new System.Windows.Forms.Label();
         this.labAutCom = new System.Windows.Forms.Label();
         this.labTypeCom = new System.Windows.Forms.Label();
         this.labNomCom = new System.Windows.Forms.Label();
         this.pictComm = new System.Windows.Forms.PictureBox();
         this.label10 = new System.Windows.Forms.Label();
         this.labelMinimize = new System.Windows.Forms.Label();
         this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
         this.pictureBox2 = new System.Windows.Forms.PictureBox();
         this.picMenuMulti = new System.Windows.Forms.PictureBox();
         this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
         this.timer1 = new System.Windows.Forms.Timer(this.components);
         this.timerMaintenance = new System.Windows.Forms.Timer(this.components);
         this.panel1 = new System.Windows.Forms.Panel();
         this.panel2 = new System.Windows.Forms.Panel();
         this.panel3 = new System.Windows.Forms.Panel();
         this.panel4 = new System.Windows.Forms.Panel();
         this.tabMenu.SuspendLayout();
         this.tabIndex.SuspendLayout();
         this.tabMulti.SuspendLayout();
         this.tabComm.SuspendLayout();
         this.SuspendLayout();
         // 
         // tabMenu
         // 
         this.tabMenu.Alignment = System.Windows.Forms.TabAlignment.Bottom;
         this.tabMenu.Controls.Add(this.tabIndex);
         this.tabMenu.Controls.Add(this.tabMulti);
         this.tabMenu.Controls.Add(this.tabCoop);
         this.tabMenu.Controls.Add(this.tabComm);
         this.tabMenu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.tabMenu.ItemSize = new System.Drawing.Size(70, 16);
         this.tabMenu.Location = new System.Drawing.Point(34, 88);
         this.tabMenu.Multiline = true;
         this.tabMenu.Name = "tabMenu";
         this.tabMenu.Padding = new System.Drawing.Point(2, 0);
         this.tabMenu.SelectedIndex = 0;
         this.tabMenu.ShowToolTips = true;
         this.tabMenu.Size = new System.Drawing.Size(424, 384);
         this.tabMenu.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
         this.tabMenu.TabIndex = 0;
         this.tabMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabMenu_MouseDown);
         // 
         // tabIndex
         // 
         this.tabIndex.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(29)), ((System.Byte)(25)), ((System.Byte)(43)));
         this.tabIndex.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabIndex.BackgroundImage")));
         this.tabIndex.Controls.Add(this.labPing1);
         this.tabIndex.Controls.Add(this.labSiteWeb);
         this.tabIndex.Controls.Add(this.picSGTLS);
         this.tabIndex.Location = new System.Drawing.Point(4, 4);
         this.tabIndex.Name = "tabIndex";
         this.tabIndex.Size = new System.Drawing.Size(416, 360);
         this.tabIndex.TabIndex = 3;
         this.tabIndex.Text = "Index";
         this.tabIndex.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabIndex_MouseDown);
         // 
         // labPing1
         // 
         this.labPing1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.labPing1.ForeColor = System.Drawing.SystemColors.ActiveBorder;
         this.labPing1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.labPing1.Location = new System.Drawing.Point(184, 56);
         this.labPing1.Name = "labPing1";
         this.labPing1.Size = new System.Drawing.Size(120, 16);
         this.labPing1.TabIndex = 33;
         this.labPing1.Visible = false;
         // 
         // labSiteWeb
         // 
         this.labSiteWeb.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.labSiteWeb.Cursor = System.Windows.Forms.Cursors.Hand;
         this.labSiteWeb.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)));
         this.labSiteWeb.ForeColor = System.Drawing.Color.Brown;
         this.labSiteWeb.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.labSiteWeb.Location = new System.Drawing.Point(120, 328);
         this.labSiteWeb.Name = "labSiteWeb";
         this.labSiteWeb.Size = new System.Drawing.Size(240, 16);
         this.labSiteWeb.TabIndex = 30;
         this.labSiteWeb.Text = "Site Web de Zenlelix Party";
         this.labSiteWeb.Click += new System.EventHandler(this.labSiteWeb_Click);
         // 
         // picSGTLS
         // 
         this.picSGTLS.Image = ((System.Drawing.Image)(resources.GetObject("picSGTLS.Image")));
         this.picSGTLS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.picSGTLS.Location = new System.Drawing.Point(40, 104);
         this.picSGTLS.Name = "picSGTLS";
         this.picSGTLS.Size = new System.Drawing.Size(344, 136);
         this.picSGTLS.TabIndex = 17;
         this.picSGTLS.TabStop = false;
         // 
         // tabMulti
         // 
         this.tabMulti.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(29)), ((System.Byte)(25)), ((System.Byte)(43)));
         this.tabMulti.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabMulti.BackgroundImage")));
         this.tabMulti.Controls.Add(this.buttCheck);
         this.tabMulti.Controls.Add(this.labMessage);
         this.tabMulti.Controls.Add(this.label8);
         this.tabMulti.Controls.Add(this.label4);
         this.tabMulti.Controls.Add(this.labDate);
         this.tabMulti.Controls.Add(this.labTaille);
         this.tabMulti.Controls.Add(this.comboUpdate);
         this.tabMulti.Controls.Add(this.btnReDL);
         this.tabMulti.Controls.Add(this.label9);
         this.tabMulti.Controls.Add(this.btnUpdate);
         this.tabMulti.Controls.Add(this.txtDescript);
         this.tabMulti.Controls.Add(this.labPourDownload);
         this.tabMulti.Controls.Add(this.progDownload);
         this.tabMulti.Controls.Add(this.label1);
         this.tabMulti.Controls.Add(this.labTransfert);
         this.tabMulti.Controls.Add(this.txtDownload);
         this.tabMulti.Controls.Add(this.labTransfere);
         this.tabMulti.Location = new System.Drawing.Point(4, 4);
         this.tabMulti.Name = "tabMulti";
         this.tabMulti.Size = new System.Drawing.Size(416, 360);
         this.tabMulti.TabIndex = 0;
         this.tabMulti.Text = "Multi";
         this.tabMulti.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabMulti_MouseDown);
         // 
         // buttCheck
         // 
         this.buttCheck.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.buttCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.buttCheck.ForeColor = System.Drawing.Color.Brown;
         this.buttCheck.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.buttCheck.Location = new System.Drawing.Point(240, 326);
         this.buttCheck.Name = "buttCheck";
         this.buttCheck.Size = new System.Drawing.Size(168, 24);
         this.buttCheck.TabIndex = 38;
         this.buttCheck.Text = "Vérifier la validité des fichiers";
         this.buttCheck.Click += new System.EventHandler(this.buttCheck_Click);
         // 
         // labMessage
         // 
         this.labMessage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.labMessage.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
         this.labMessage.ForeColor = System.Drawing.Color.Brown;
         this.labMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.labMessage.Location = new System.Drawing.Point(24, 16);
         this.labMessage.Name = "labMessage";
         this.labMessage.Size = new System.Drawing.Size(376, 16);
         this.labMessage.TabIndex = 37;
         this.labMessage.Text = "Il y a une mise à jour du mode multijoueur";
         this.labMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // label8
         // 
         this.label8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.label8.ForeColor = System.Drawing.Color.Brown;
         this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.label8.Location = new System.Drawing.Point(208, 48);
         this.label8.Name = "label8";
         this.label8.Size = new System.Drawing.Size(144, 16);
         this.label8.TabIndex = 36;
         this.label8.Text = "Update :";
         // 
         // label4
         // 
         this.label4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.label4.ForeColor = System.Drawing.Color.Brown;
         this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.label4.Location = new System.Drawing.Point(24, 48);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(160, 16);
         this.label4.TabIndex = 35;
         this.label4.Text = "Description de la mise à jour :";
         // 
         // labDate
         // 
         this.labDate.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.labDate.ForeColor = System.Drawing.Color.Brown;
         this.labDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.labDate.Location = new System.Drawing.Point(24, 32);
         this.labDate.Name = "labDate";
         this.labDate.Size = new System.Drawing.Size(152, 16);
         this.labDate.TabIndex = 33;
         this.labDate.Text = "Date :";
         // 
         // labTaille
         // 
         this.labTaille.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.labTaille.ForeColor = System.Drawing.Color.Brown;
         this.labTaille.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.labTaille.Location = new System.Drawing.Point(208, 32);
         this.labTaille.Name = "labTaille";
         this.labTaille.Size = new System.Drawing.Size(168, 16);
         this.labTaille.TabIndex = 34;
         this.labTaille.Text = "Taille :";
         // 
         // comboUpdate
         // 
         this.comboUpdate.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.comboUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
         this.comboUpdate.ForeColor = System.Drawing.SystemColors.ActiveBorder;
         this.comboUpdate.ItemHeight = 16;
         this.comboUpdate.Location = new System.Drawing.Point(304, 128);
         this.comboUpdate.Name = "comboUpdate";
         this.comboUpdate.Size = new System.Drawing.Size(42, 24);
         this.comboUpdate.TabIndex = 32;
         // 
         // btnReDL
         // 
         this.btnReDL.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.btnReDL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnReDL.ForeColor = System.Drawing.Color.Brown;
         this.btnReDL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.btnReDL.Location = new System.Drawing.Point(352, 128);
         this.btnReDL.Name = "btnReDL";
         this.btnReDL.Size = new System.Drawing.Size(32, 24);
         this.btnReDL.TabIndex = 31;
         this.btnReDL.Text = "Go";
         this.btnReDL.Click += new System.EventHandler(this.btnReDL_Click);
         // 
         // label9
         // 
         this.label9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.label9.ForeColor = System.Drawing.Color.Brown;
         this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.label9.Location = new System.Drawing.Point(136, 136);
         this.label9.Name = "label9";
         this.label9.Size = new System.Drawing.Size(176, 16);
         this.label9.TabIndex = 30;
         this.label9.Text = "Re-Télécharger depuis l\'update n°";
         // 
         // btnUpdate
         // 
         this.btnUpdate.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.btnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnUpdate.ForeColor = System.Drawing.Color.Brown;
         this.btnUpdate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.btnUpdate.Location = new System.Drawing.Point(16, 128);
         this.btnUpdate.Name = "btnUpdate";
         this.btnUpdate.Size = new System.Drawing.Size(112, 24);
         this.btnUpdate.TabIndex = 28;
         this.btnUpdate.Text = "Mise à jour";
         this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
         // 
         // txtDescript
         // 
         this.txtDescript.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.txtDescript.ForeColor = System.Drawing.SystemColors.ActiveBorder;
         this.txtDescript.Location = new System.Drawing.Point(16, 64);
         this.txtDescript.Multiline = true;
         this.txtDescript.Name = "txtDescript";
         this.txtDescript.ReadOnly = true;
         this.txtDescript.Size = new System.Drawing.Size(384, 56);
         this.txtDescript.TabIndex = 29;
         this.txtDescript.Text = "";
         // 
         // labPourDownload
         // 
         this.labPourDownload.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.labPourDownload.ForeColor = System.Drawing.Color.Brown;
         this.labPourDownload.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.labPourDownload.Location = new System.Drawing.Point(312, 160);
         this.labPourDownload.Name = "labPourDownload";
         this.labPourDownload.Size = new System.Drawing.Size(72, 16);
         this.labPourDownload.TabIndex = 27;
         this.labPourDownload.Text = "0 %";
         this.labPourDownload.Visible = false;
         // 
         // progDownload
         // 
         this.progDownload.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.progDownload.Location = new System.Drawing.Point(8, 176);
         this.progDownload.Name = "progDownload";
         this.progDownload.Size = new System.Drawing.Size(400, 16);
         this.progDownload.TabIndex = 26;
         // 
         // label1
         // 
         this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.label1.ForeColor = System.Drawing.Color.Brown;
         this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.label1.Location = new System.Drawing.Point(8, 160);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(288, 16);
         this.label1.TabIndex = 25;
         this.label1.Text = "Téléchargement de la Mise à Jour :";
         // 
         // labTransfert
         // 
         this.labTransfert.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.labTransfert.ForeColor = System.Drawing.Color.Brown;
         this.labTransfert.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.labTransfert.Location = new System.Drawing.Point(8, 200);
         this.labTransfert.Name = "labTransfert";
         this.labTransfert.Size = new System.Drawing.Size(376, 16);
         this.labTransfert.TabIndex = 24;
         this.labTransfert.Text = "0 Ko/s          00:00:00 Ecoulées          00:00:00 Restantes";
         // 
         // txtDownload
         // 
         this.txtDownload.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.txtDownload.ForeColor = System.Drawing.Color.Brown;
         this.txtDownload.Location = new System.Drawing.Point(8, 215);
         this.txtDownload.Name = "txtDownload";
         this.txtDownload.Size = new System.Drawing.Size(400, 108);
         this.txtDownload.TabIndex = 23;
         // 
         // labTransfere
         // 
         this.labTransfere.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(29)), ((System.Byte)(25)), ((System.Byte)(43)));
         this.labTransfere.ForeColor = System.Drawing.SystemColors.ActiveBorder;
         this.labTransfere.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.labTransfere.Location = new System.Drawing.Point(8, 360);
         this.labTransfere.Name = "labTransfere";
         this.labTransfere.Size = new System.Drawing.Size(200, 16);
         this.labTransfere.TabIndex = 22;
         this.labTransfere.Text = "Téléchargé : 0 / 0 Ko";
         // 
         // tabCoop
         // 
         this.tabCoop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(29)), ((System.Byte)(25)), ((System.Byte)(43)));
         this.tabCoop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabCoop.BackgroundImage")));
         this.tabCoop.Location = new System.Drawing.Point(4, 4);
         this.tabCoop.Name = "tabCoop";
         this.tabCoop.Size = new System.Drawing.Size(416, 360);
         this.tabCoop.TabIndex = 1;
         this.tabCoop.Text = "Coop";
         this.tabCoop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabCoop_MouseDown);
         // 
         // tabComm
         // 
         this.tabComm.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(29)), ((System.Byte)(25)), ((System.Byte)(43)));
         this.tabComm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabComm.BackgroundImage")));
         this.tabComm.Controls.Add(this.richDescComm);
         this.tabComm.Controls.Add(this.note4);
         this.tabComm.Controls.Add(this.note3);
         this.tabComm.Controls.Add(this.note2);
         this.tabComm.Controls.Add(this.note1);
         this.tabComm.Controls.Add(this.butTelComm);
         this.tabComm.Controls.Add(this.label3);
         this.tabComm.Controls.Add(this.label2);
         this.tabComm.Controls.Add(this.listDLCom);
         this.tabComm.Controls.Add(this.picNote);
         this.tabComm.Controls.Add(this.labVersCom);
         this.tabComm.Controls.Add(this.labAutCom);
         this.tabComm.Controls.Add(this.labTypeCom);
         this.tabComm.Controls.Add(this.labNomCom);
         this.tabComm.Controls.Add(this.pictComm);
         this.tabComm.Location = new System.Drawing.Point(4, 4);
         this.tabComm.Name = "tabComm";
         this.tabComm.Size = new System.Drawing.Size(416, 360);
         this.tabComm.TabIndex = 2;
         this.tabComm.Text = "Communaute";
         this.tabComm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabComm_MouseDown);
         // 
         // richDescComm
         // 
         this.richDescComm.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.richDescComm.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.richDescComm.ForeColor = System.Drawing.Color.Brown;
         this.richDescComm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.richDescComm.Location = new System.Drawing.Point(16, 128);
         this.richDescComm.Name = "richDescComm";
         this.richDescComm.Size = new System.Drawing.Size(392, 88);
         this.richDescComm.TabIndex = 48;
         // 
         // note4
         // 
         this.note4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.note4.Image = ((System.Drawing.Image)(resources.GetObject("note4.Image")));
         this.note4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.note4.Location = new System.Drawing.Point(296, 240);
         this.note4.Name = "note4";
         this.note4.Size = new System.Drawing.Size(26, 96);
         this.note4.TabIndex = 47;
         this.note4.TabStop = false;
         this.note4.Visible = false;
         // 
         // note3
         // 
         this.note3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.note3.Image = ((System.Drawing.Image)(resources.GetObject("note3.Image")));
         this.note3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.note3.Location = new System.Drawing.Point(264, 232);
         this.note3.Name = "note3";
         this.note3.Size = new System.Drawing.Size(26, 96);
         this.note3.TabIndex = 46;
         this.note3.TabStop = false;
         this.note3.Visible = false;
         // 
         // note2
         // 
         this.note2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.note2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.note2.Image = ((System.Drawing.Image)(resources.GetObject("note2.Image")));
         this.note2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.note2.Location = new System.Drawing.Point(224, 224);
         this.note2.Name = "note2";
         this.note2.Size = new System.Drawing.Size(26, 96);
         this.note2.TabIndex = 45;
         this.note2.TabStop = false;
         this.note2.Visible = false;
         // 
         // note1
         // 
         this.note1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.note1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.note1.Image = ((System.Drawing.Image)(resources.GetObject("note1.Image")));
         this.note1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.note1.Location = new System.Drawing.Point(176, 232);
         this.note1.Name = "note1";
         this.note1.Size = new System.Drawing.Size(26, 96);
         this.note1.TabIndex = 44;
         this.note1.TabStop = false;
         this.note1.Visible = false;
         // 
         // butTelComm
         // 
         this.butTelComm.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.butTelComm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.butTelComm.ForeColor = System.Drawing.Color.Brown;
         this.butTelComm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.butTelComm.Location = new System.Drawing.Point(264, 224);
         this.butTelComm.Name = "butTelComm";
         this.butTelComm.Size = new System.Drawing.Size(112, 24);
         this.butTelComm.TabIndex = 43;
         this.butTelComm.Text = "Télécharger";
         this.toolTip1.SetToolTip(this.butTelComm, "Cliquez ici pour télécharger ce pack");
         this.butTelComm.Click += new System.EventHandler(this.butTelComm_Click);
         // 
         // label3
         // 
         this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.label3.ForeColor = System.Drawing.Color.Brown;
         this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.label3.Location = new System.Drawing.Point(20, 112);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(72, 16);
         this.label3.TabIndex = 42;
         this.label3.Text = "Description :";
         // 
         // label2
         // 
         this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.label2.ForeColor = System.Drawing.Color.Brown;
         this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.label2.Location = new System.Drawing.Point(16, 232);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(232, 16);
         this.label2.TabIndex = 41;
         this.label2.Text = "Liste des fichiers disponibles :";
         // 
         // listDLCom
         // 
         this.listDLCom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.listDLCom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
         this.listDLCom.ForeColor = System.Drawing.Color.Brown;
         this.listDLCom.ItemHeight = 15;
         this.listDLCom.Location = new System.Drawing.Point(16, 254);
         this.listDLCom.Name = "listDLCom";
         this.listDLCom.Size = new System.Drawing.Size(392, 94);
         this.listDLCom.TabIndex = 40;
         this.listDLCom.SelectedIndexChanged += new System.EventHandler(this.listDLCom_SelectedIndexChanged);
         // 
         // picNote
         // 
         this.picNote.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.picNote.Image = ((System.Drawing.Image)(resources.GetObject("picNote.Image")));
         this.picNote.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.picNote.Location = new System.Drawing.Point(368, 24);
         this.picNote.Name = "picNote";
         this.picNote.Size = new System.Drawing.Size(26, 96);
         this.picNote.TabIndex = 38;
         this.picNote.TabStop = false;
         this.toolTip1.SetToolTip(this.picNote, "Note :");
         // 
         // labVersCom
         // 
         this.labVersCom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.labVersCom.ForeColor = System.Drawing.Color.Brown;
         this.labVersCom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.labVersCom.Location = new System.Drawing.Point(120, 96);
         this.labVersCom.Name = "labVersCom";
         this.labVersCom.Size = new System.Drawing.Size(232, 16);
         this.labVersCom.TabIndex = 37;
         this.labVersCom.Text = "Version :";
         // 
         // labAutCom
         // 
         this.labAutCom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.labAutCom.ForeColor = System.Drawing.Color.Brown;
         this.labAutCom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.labAutCom.Location = new System.Drawing.Point(120, 72);
         this.labAutCom.Name = "labAutCom";
         this.labAutCom.Size = new System.Drawing.Size(232, 16);
         this.labAutCom.TabIndex = 36;
         this.labAutCom.Text = "Auteur :";
         // 
         // labTypeCom
         // 
         this.labTypeCom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.labTypeCom.ForeColor = System.Drawing.Color.Brown;
         this.labTypeCom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.labTypeCom.Location = new System.Drawing.Point(120, 48);
         this.labTypeCom.Name = "labTypeCom";
         this.labTypeCom.Size = new System.Drawing.Size(232, 16);
         this.labTypeCom.TabIndex = 35;
         this.labTypeCom.Text = "Type :";
         // 
         // labNomCom
         // 
         this.labNomCom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.labNomCom.ForeColor = System.Drawing.Color.Brown;
         this.labNomCom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.labNomCom.Location = new System.Drawing.Point(120, 24);
         this.labNomCom.Name = "labNomCom";
         this.labNomCom.Size = new System.Drawing.Size(232, 16);
         this.labNomCom.TabIndex = 34;
         this.labNomCom.Text = "Nom :";
         // 
         // pictComm
         // 
         this.pictComm.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(147)), ((System.Byte)(107)));
         this.pictComm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictComm.BackgroundImage")));
         this.pictComm.Cursor = System.Windows.Forms.Cursors.Hand;
         this.pictComm.Image = ((System.Drawing.Image)(resources.GetObject("pictComm.Image")));
         this.pictComm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.pictComm.Location = new System.Drawing.Point(16, 20);
         this.pictComm.Name = "pictComm";
         this.pictComm.Size = new System.Drawing.Size(90, 90);
         this.pictComm.TabIndex = 0;
         this.pictComm.TabStop = false;
         this.toolTip1.SetToolTip(this.pictComm, "Cliquez ici pour agrandir l\'image");
         this.pictComm.Click += new System.EventHandler(this.pictComm_Click);
         // 
         // label10
         // 
         this.label10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(218)), ((System.Byte)(171)), ((System.Byte)(106)));
         this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
         this.label10.ForeColor = System.Drawing.Color.Brown;
         this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.label10.Location = new System.Drawing.Point(456, 8);
         this.label10.Name = "label10";
         this.label10.Size = new System.Drawing.Size(12, 12);
         this.label10.TabIndex = 19;
         this.label10.Text = "X";
         this.toolTip1.SetToolTip(this.label10, "Fermer l\'Updater");
         this.label10.Click += new System.EventHandler(this.label10_Click);
         this.label10.MouseEnter += new System.EventHandler(this.label10_MouseEnter);
         this.label10.MouseLeave += new System.EventHandler(this.label10_MouseLeave);
         // 
         // labelMinimize
         // 
         this.labelMinimize.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(218)), ((System.Byte)(171)), ((System.Byte)(106)));
         this.labelMinimize.Font = new System.Drawing.Font("Microsoft Sans Serif", 25F, System.Drawing.FontStyle.Bold);
         this.labelMinimize.ForeColor = System.Drawing.Color.Brown;
         this.labelMinimize.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.labelMinimize.Location = new System.Drawing.Point(452, 25);
         this.labelMinimize.Name = "labelMinimize";
         this.labelMinimize.Size = new System.Drawing.Size(10, 10);
         this.labelMinimize.TabIndex = 29;
         this.labelMinimize.Text = "¯";
         this.labelMinimize.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         this.toolTip1.SetToolTip(this.labelMinimize, "Reduire l\'Updater");
         this.labelMinimize.Click += new System.EventHandler(this.labelMinimize_Click);
         this.labelMinimize.MouseEnter += new System.EventHandler(this.labelMinimize_MouseEnter);
         this.labelMinimize.MouseLeave += new System.EventHandler(this.labelMinimize_MouseLeave);
         // 
         // notifyIcon1
         // 
         this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
         this.notifyIcon1.Text = "SGTLS Updater";
         this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
         // 
         // pictureBox2
         // 
         this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
         this.pictureBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.pictureBox2.Location = new System.Drawing.Point(344, 24);
         this.pictureBox2.Name = "pictureBox2";
         this.pictureBox2.Size = new System.Drawing.Size(68, 23);
         this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
         this.pictureBox2.TabIndex = 2;
         this.pictureBox2.TabStop = false;
         this.toolTip1.SetToolTip(this.pictureBox2, "Eléments non officiels de Stargate TLS");
         this.pictureBox2.MouseEnter += new System.EventHandler(this.pictureBox2_MouseEnter);
         // 
         // picMenuMulti
         // 
         this.picMenuMulti.Image = ((System.Drawing.Image)(resources.GetObject("picMenuMulti.Image")));
         this.picMenuMulti.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.picMenuMulti.Location = new System.Drawing.Point(96, 32);
         this.picMenuMulti.Name = "picMenuMulti";
         this.picMenuMulti.Size = new System.Drawing.Size(69, 23);
         this.picMenuMulti.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
         this.picMenuMulti.TabIndex = 0;
         this.picMenuMulti.TabStop = false;
         this.toolTip1.SetToolTip(this.picMenuMulti, "Mode Multijoueur de Stargate TLS");
         this.picMenuMulti.MouseEnter += new System.EventHandler(this.picMenuMulti_MouseEnter);
         // 
         // timer1
         // 
         this.timer1.Interval = 1000;
         this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
         // 
         // timerMaintenance
         // 
         this.timerMaintenance.Interval = 10000;
         this.timerMaintenance.Tick += new System.EventHandler(this.timerMaintenance_Tick);
         // 
         // panel1
         // 
         this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
         this.panel1.Location = new System.Drawing.Point(34, 88);
         this.panel1.Name = "panel1";
         this.panel1.Size = new System.Drawing.Size(424, 24);
         this.panel1.TabIndex = 30;
         // 
         // panel2
         // 
         this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
         this.panel2.Location = new System.Drawing.Point(32, 448);
         this.panel2.Name = "panel2";
         this.panel2.Size = new System.Drawing.Size(432, 24);
         this.panel2.TabIndex = 31;
         // 
         // panel3
         // 
         this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
         this.panel3.Location = new System.Drawing.Point(33, 112);
         this.panel3.Name = "panel3";
         this.panel3.Size = new System.Drawing.Size(7, 336);
         this.panel3.TabIndex = 32;
         // 
         // panel4
         // 
         this.panel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel4.BackgroundImage")));
         this.panel4.Location = new System.Drawing.Point(453, 112);
         this.panel4.Name = "panel4";
         this.panel4.Size = new System.Drawing.Size(8, 336);
         this.panel4.TabIndex = 33;
         // 
         // Public
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.ClientSize = new System.Drawing.Size(500, 500);
         this.Controls.Add(this.panel4);
         this.Controls.Add(this.panel3);
         this.Controls.Add(this.panel2);
         this.Controls.Add(this.panel1);
         this.Controls.Add(this.labelMinimize);
         this.Controls.Add(this.label10);
         this.Controls.Add(this.tabMenu);
         this.Controls.Add(this.picMenuMulti);
         this.Controls.Add(this.pictureBox2);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.Name = "Public";
         this.Opacity = 0.9;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Zenlelix Updater";
         this.TransparencyKey = System.Drawing.Color.Black;
         this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Public_MouseDown);
         this.Paint += new System.Windows.Forms.PaintEventHandler(this.Public_Paint);
         this.MouseEnter += new System.EventHandler(this.Public_MouseEnter);
         this.tabMenu.ResumeLayout(false);
         this.tabIndex.ResumeLayout(false);
         this.tabMulti.ResumeLayout(false);
         this.tabComm.ResumeLayout(false);
         this.ResumeLayout(false);
            
		}

      /// <summary>
      /// Windows Forms needs a single-threaded apartment on the UI thread.
      /// </summary>
      [STAThread]
      static void Main() 
      {
         Application.EnableVisualStyles();
         // The first form shown is langChoose; Main never constructs Public itself.
         Application.Run(new langChoose());
         
        
      }
         

      ///<summary>
      /// met à jour la version du jeu
      /// </summary>
      private void UpdateMultiVersion()
      {
         //Mettre la fenetre en déplacable
         estEntrainTelecharger=true;

         //Vérifier s'il y a d'autres mirroirs
         affich_mirroir();

         //Vérfier si l'utilisateur n'a pas choisi le mirroir spécifique
         if(estAnnule == false)
         {

            try
            {  
		         // timer1 starts before the worker, and the worker receives the progress bar,
		         // download list, percent label and update button directly.
		         timer1.Start();
               
               threadDownMulti = new ThreadDownMulti(version,	versionUpdate,progDownload,txtDownload,labPourDownload,btnUpdate,lesMirroirs,urlMir1);
               Thread thrDownMulti = new Thread(new ThreadStart(threadDownMulti.ExecuteThread));
               thrDownMulti.Start();
               // This is read right after Start, so it holds whatever the worker object has at
               // this moment.
               octetTotal = threadDownMulti.octetTotal;
               // Re-download and the file check are disabled while a download is under way.
               btnReDL.Enabled=false;
               buttCheck.Enabled = false;
         
            }
            catch 
            {   
               affich_message(rechercheLang("ErrorMAJ"));
               estEntrainQuitter = true;
               Application.Exit();
            }
         }
              
      }

      //Informations Packages
      ///<summary>
      /// recupère les informations des packages
      /// </summary>
      private void informationPackages()
      {
         // Each line of the response is one complete XML document describing one package.
         string desc = envoiInfoServeur("getPackages&langue="+langue);
         string lg = "\n";
         char[] carg = lg.ToCharArray();
         // A response that ends with a newline leaves a last empty string, which LoadXml rejects
         // and the empty catch drops.
         string[] description = desc.Split(carg);
            
         for(int i=0;i<description.Length;i++)
         {
            // Any parse failure, or a missing tag whose Item(0) is null, skips only that line.
            try
            {
               XmlDocument xmlDoc = new XmlDocument();
               xmlDoc.LoadXml(description[i]);

               string urlImageMini = xmlDoc.GetElementsByTagName("urlImageMini").Item(0).InnerText;
               string urlImage = xmlDoc.GetElementsByTagName("urlImage").Item(0).InnerText;
               string auteur = xmlDoc.GetElementsByTagName("auteur").Item(0).InnerText;
               // [br] markers in the server text become line breaks.
               string des = xmlDoc.GetElementsByTagName("description").Item(0).InnerText.Replace("[br]","\n");
               string urlDownload = xmlDoc.GetElementsByTagName("urlDownload").Item(0).InnerText;
               string nomMap = xmlDoc.GetElementsByTagName("nomMap").Item(0).InnerText;
               string Type = xmlDoc.GetElementsByTagName("type").Item(0).InnerText;
               // bool.Parse accepts "true" or "false" in any letter case and throws on anything
               // else.
               bool nouveau = bool.Parse(xmlDoc.GetElementsByTagName("nouveau").Item(0).InnerText);
               int id = int.Parse(xmlDoc.GetElementsByTagName("id").Item(0).InnerText);
               int Version = int.Parse(xmlDoc.GetElementsByTagName("version").Item(0).InnerText);
               int note = int.Parse(xmlDoc.GetElementsByTagName("note").Item(0).InnerText);
                  
               package pac = new package(id,urlImageMini,urlImage,auteur,Type,Version,des,urlDownload,note,nomMap,nouveau);

               //Ajout du package dans la liste
               listDLCom.Items.Add(pac);
                  
            }
            catch{}
               
         }
      }
      /// <summary>
      /// Vérifie s'il y a besoin mettre à jour
      /// </summary>
      private void debutApplication()
      {
         // Paint calls this repeatedly; the flag is set first so that dialogs opened below, which
         // cause repaints, do not re-enter.
         if(estDemarre == false)
         {
            try
            {
               //On met á jour
               estDemarre = true;

               //on vérifie s'il y a une maintenance
               rech_maintenance();

               //Mise à jour de l'Updater
               int versionUp = int.Parse(envoiInfoServeur("getVersionUpdater"));
               // A newer updater replaces this program: maj_updater downloads it, launches it and
               // exits.
               if(versionUp > versionUpdate)
               {
                  //Mise à jour de l'Updater
                  affich_message(rechercheLang("NewUpdater"));
                  maj_updater();
               }
            
               int versionUpMulti = int.Parse(envoiInfoServeur("getVersion"));
               // With a server version of 3 the items are "0", "1" and "2", so an item's index
               // equals its version number, which btnReDL_Click relies on.
               for(int i = 0; i <versionUpMulti;i++)
               {
                  comboUpdate.Items.Add(i.ToString());
               }

               if(versionUpMulti > version) //update present
               {
                  //Afficher la descript, taille,derniere update
                  txtDescript.Text = envoiInfoServeur("getDescription&langue="+langue);
                  label8.Text = rechercheLang("LabUpdate")+" "+versionUpMulti;
                  tailleUpdate = int.Parse(envoiInfoServeur("getTaille"));
                  // Integer division gives whole KB; for example, 1,500,000 bytes is shown as
                  // 1464.
                  labTaille.Text = rechercheLang("SizeLab")+" "+tailleUpdate/1024+" "+rechercheLang("KB");
                  labDate.Text = rechercheLang("DateLab")+" "+envoiInfoServeur("getDate&langue="+langue);
                  lesFichiers = new ArrayList();
               }
               else
               {
   
                  labMessage.Text = rechercheLang("noUpdateMessage");
                  btnUpdate.Enabled = false;
               
               }
               this.Visible = true;
               // error_update.xml is what save_position writes during a download; when it and
               // update.xml both exist, the update restarts on the Multi tab without a click.
               if(File.Exists("error_update.xml") && File.Exists("update.xml"))
               {
                  tabMenu.SelectedIndex = 1;
                  UpdateMultiVersion();
               }

            }
            catch
            {
               // Any failure above ends here, including int.Parse of the empty string that
               // envoiInfoServeur returns after its own error.
               affich_message(rechercheLang("ErrorServer"));
               estEntrainQuitter = true;
               Application.Exit();
            
            }
            this.Visible = true;
         }	
      
      }
      public static void Exit()
      {
         estEntrainQuitter = true;
         Application.Exit();
      }
      private void rech_maintenance()
      {
         // Only the exact reply "on" means maintenance.
         string maintenanceMode = envoiInfoServeur("getMaintenance");
         if(maintenanceMode.Equals("on"))
         {
            timerMaintenance.Stop();
            affich_message(rechercheLang("MaintenanceMode"));
            estEntrainQuitter = true;
            Application.Exit();
      
         }

      }
      ///<summary>
      /// affiche le message
      /// </summary>
      ///<param name="texte">texte du message a afficher</param>
      public static void affich_message(string texte)
      {
         Dialogue form = new Dialogue(texte);
         // ShowDialog is modal, so the caller waits until the message is closed.
         form.ShowDialog();
      }
      public static void affich_mirroir()
      {
         DialogMirr dialog = new DialogMirr();
         // Modal as well; UpdateMultiVersion reads estAnnule only after this dialog closes.
         dialog.ShowDialog();
      }
      ///<summary>
      /// met à jour l'updater
      /// </summary>
      private void maj_updater()
      {
         try
         {
            string urlUp = envoiInfoServeur("getUrlUpdater");
      
            // A URL ending in "/files/Up2.exe" saves "Up2.exe" in the working directory.
            string nomUp = Path.GetFileName(urlUp);
            WebClient wc = new WebClient();
            wc.DownloadFile (urlUp, nomUp);
            wc.Dispose();
            try
            {
               // The version is asked again so that config.xml records the new updater version for
               // the next start.
               versionUpdate = int.Parse(envoiInfoServeur("getVersionUpdater"));
            }
            catch
            {
               affich_message(rechercheLang("ErrorServer"));
               estEntrainQuitter = true;
               Application.Exit();
            }
            //Mise à jour de la config
            ecrire_config(version, versionUpdate);

            StreamWriter sw;
            try
            {
               sw = new StreamWriter("launch.bat");
               // The empty "" is the window title argument of start, so the quoted file name is
               // run rather than taken as the title.
               sw.Write("start \"\" \"" + nomUp + "\"");
               sw.Close();
            }
            catch(Exception e)
            {
               affich_message("launcher Write"+e.ToString());

            }
            Process p = new Process();
            p.StartInfo.FileName = "launch.bat";
            p.StartInfo.UseShellExecute = false;
            // With UseShellExecute off and CreateNoWindow on, the batch file runs without a
            // console window.
            p.StartInfo.CreateNoWindow = true;
            p.Start();
            estEntrainQuitter = true;
            Application.Exit();
         }
         catch
         {
            affich_message(rechercheLang("ErrorMAJU"));
            estEntrainQuitter = true;
            Application.Exit();
         }

      }
      ///<summary>
      /// écrit le fichier de configuration
      /// </summary>
      ///<param name="version">version de la multi</param>
      ///<param name="versionUpdate">version de l'updater</param>
      public static void ecrire_config(int version, int versionUpdate)
      {
         // Version 3 and updater 2 give
         // "<config><version>3</version><updater>2</updater></config>", the tags that lire_config
         // reads back.
         string xml = "";
         xml += "<config>";
         xml += "<version>"+version+"</version>";
         xml += "<updater>"+versionUpdate+"</updater></config>";
         StreamWriter sw;
         try
         {
            // The file is overwritten each time.
            sw = new StreamWriter("config.xml");
            sw.Write(xml);
            sw.Close();
         }
         catch
         {
            affich_message(rechercheLang("ErrorFichConfig"));
            estEntrainQuitter = true;
            Application.Exit();
         }
      
      }
      ///<summary>
      /// envoi une requete au serveur et prend en cas la réponse
      /// </summary>
      ///<params name="chaine">requete pour le serveur</params>
      public static string envoiInfoServeur(string chaine)
      {	
         HttpWebResponse webres = null;
         StreamReader webstream = null;
         try
         {
            // chaine is appended to the query as is, so callers add their own extra parameters, as
            // in "getDescription&langue=en".
            HttpWebRequest webreq = (HttpWebRequest) HttpWebRequest.Create("http://updates.example/updater/YOUR_SERVER_PATH/serveur/comm.php?action="+chaine);
            webres = (HttpWebResponse)webreq.GetResponse();
			   webstream = new StreamReader(webres.GetResponseStream());
            string result = webstream.ReadToEnd();
            webstream.Close();
            return result;
         }
         catch
         {
            affich_message(rechercheLang("ErrorConnex2"));
            estEntrainQuitter = true;
            Application.Exit();
            // Callers get "" after the error dialog; those that parse it as an int then throw into
            // their own catch.
            return "";
         }
   
      }
      ///<summary>
      /// permet de faire un ping sur le serveur
      /// </summary>
      ///<param name="ip">IP du serveur</param>
      ///<param name="label">label à prendre dans l'Updater pour écrire le temps de la ping</param>
      ///<param name="button">Button à paramètrer si déconnexion au serveur</param>
      ///<returns>le thread du ping, à attendre pour lire le résultat</returns>
      public static Thread ping(string ip, Label label, Button button)
      {
         // The thread is returned already started; callers Join it before reading the label.
         ThreadPing threadPing = new ThreadPing(ip,label,button);
         Thread thrPing = new Thread(new ThreadStart(threadPing.ExecuteThread));
         thrPing.Start();
         return thrPing;
      
      }
      ///<summary>
      /// Lecture du fichier de configuration
      /// </summary>
      private void lire_config()
      {
         try
         {  
            StreamReader sr = new StreamReader("config.xml");
            string xml = sr.ReadToEnd();
            sr.Close();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            version = int.Parse(xmlDoc.GetElementsByTagName("version").Item(0).InnerText);
            versionUpdate = int.Parse(xmlDoc.GetElementsByTagName("updater").Item(0).InnerText);
         }
         catch
         {
            // The config is rewritten from the current fields: 0 and 1 unless the version tag was
            // read before the failure.
            affich_message(rechercheLang("ConfigCorrompu"));
            ecrire_config(version, versionUpdate);
         }
      }
      ///<summary>
      /// Lecture du fichier Langue
      /// </summary>
      private void lire_lang()
      {
         try
         {
            //Lire fichier langue
            StreamReader sr = new StreamReader("lang.xml");
            string xml = sr.ReadToEnd();
            sr.Close();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            // Only the first language element is used.
            langue = xmlDoc.GetElementsByTagName("language").Item(0).InnerText;
         }
         catch
         {
            affich_message(rechercheLang("ConfigCorrompu"));
         }

      }
      ///<summary>
      /// retourne le MD5 d'un texte
      /// </summary>
      ///<param name="Text">texte à encoder</param>
      public static string MD5(string Text)
      {
         Byte[] tmpSource;
         Byte[] tmpHash;
		 // Encoding.Default is the system's ANSI code page, so the bytes hashed depend on that
		 // setting.
		 tmpSource = System.Text.Encoding.Default.GetBytes(Text);
         MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        
         try
         {
            //Calcule le hash en byte[]
            tmpHash = md5.ComputeHash(tmpSource);

            //Conversion
            string Md5 = "";
            // Each byte becomes two uppercase hex digits, so the 16-byte hash gives 32 characters;
            // 0x0F gives "0F" and 0xAB gives "AB".
            foreach(Byte asb in tmpHash)
            {
               //ex: 0x0F est OK alors que 0xF s'affiche comment F d'ou le caractère suplémentaire
               if(asb < 16)
               {
                  Md5 = Md5 + '0' + asb.ToString("X");
               }else{
                  Md5 = Md5+asb.ToString("X");
               }
            }
            return Md5;
         }
         catch
         {
            // A bare throw passes the exception on with its stack trace unchanged.
            throw;
         }
      }
      ///<summary>
      /// Retourne le MD5 d'un fichier
      /// </summary>
      ///<param name="file">chemin du fichier à encoder</param>
      public static string MD5_File(string file)
      { 
         // A missing file and a read failure both give "".
         if (System.IO.File.Exists(file))
         {
            System.IO.FileStream objFileStream = null;
            try
            {
               //Lire le fichier
               objFileStream = System.IO.File.Open(file, System.IO.FileMode.Open, System.IO.FileAccess.Read);
               
			   //Calcule le hash en byte[]
                
               MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
               // The hash is computed from the open stream, without loading the whole file first.
               byte[] HashValue = md5.ComputeHash(objFileStream);
               //Conversion
				string Md5 = "";
				foreach(Byte asb in HashValue)
				{
					//ex: 0x0F est OK alors que 0xF s'affiche comment F d'ou le caractère suplémentaire
					if(asb < 16)
					{
						Md5 = Md5 + '0' + asb.ToString("X");
					}else{
						Md5 = Md5+asb.ToString("X");
					}
				}
				return Md5;

            }
            catch
            {
               return "";
            }
            finally
            {
               // finally closes the stream on both the success path and the failure path.
               if (objFileStream != null)
                  objFileStream.Close();
            }
         }
         return "";
      }
      ///<summary>
      /// Afficher la note
      /// </summary>
      private void afficher_descComm(string urlImageMini, string urlImage,string auteur,string type,int version,string description, string urlDownload, int note, string nomMap)
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Public));
         try
         {
            // The thumbnail is downloaded synchronously on the UI thread; on any failure the
            // built-in resource image is used instead.
            this.pictComm.BackgroundImage = new Bitmap(new MemoryStream(new WebClient().DownloadData(urlImageMini)));
         }
         catch
         {
            pictComm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictComm.BackgroundImage")));
         }

         labAutCom.Text = rechercheLang("AutCom")+ " " + auteur;		
         labTypeCom.Text = rechercheLang("TypeCom")+ " "+ type;
         labVersCom.Text = rechercheLang("versCom")+ " "+version;
         richDescComm.Text = description;
         labNomCom.Text = rechercheLang("NomCom") +" "+ nomMap;
         try
         {
            // The resource name is built from the note, so note 3 gives "note3.Image";
            // InitializeComponent has images note1 to note4.
            picNote.Image = ((System.Drawing.Image)(resources.GetObject("note"+note+".Image")));
         }
         catch
         {
            picNote.Image = ((System.Drawing.Image)(resources.GetObject("note1.Image")));
         }
         // The tooltip shows the note out of 4.
         toolTip1.SetToolTip(picNote, rechercheLang("NoteCom")+" "+note+"/4");
         // Stored for pictComm_Click, which opens the full-size image.
         urlImageComG = urlImage;
      
      }

      private void label10_Click(object sender, System.EventArgs e)
      {
         estEntrainQuitter=true;
         Application.Exit();
      }
      private void labelMinimize_Click(object sender, System.EventArgs e)
      {
         // Minimizing hides the form and shows the tray icon; a double-click on the icon reverses
         // this.
         notifyIcon1.Visible = true;
         this.Visible = false;
      }
      private void notifyIcon1_DoubleClick(object sender, System.EventArgs e)
      {
         notifyIcon1.Visible = false;
         this.Visible = true;
      }
      private void label10_MouseEnter(object sender, System.EventArgs e)
      {
         label10.ForeColor = System.Drawing.Color.White;
      }

      private void label10_MouseLeave(object sender, System.EventArgs e)
      {
         label10.ForeColor = System.Drawing.Color.Brown;
      }

      private void labelMinimize_MouseEnter(object sender, System.EventArgs e)
      {
         labelMinimize.ForeColor = System.Drawing.Color.White;
      }

      private void labelMinimize_MouseLeave(object sender, System.EventArgs e)
      {
         labelMinimize.ForeColor = System.Drawing.Color.Brown;
      }

      private void Public_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         //Déplacer le formulaire
         Utils.ReleaseCapture();
         // With no border, the form is moved by handing each mouse press to the system as a window
         // command; the tab control and every tab page repeat the same two calls.
         Utils.SendMessage(Handle,Utils.WM_SYSCOMMAND,0xF012,false);
      }

      private void tabMenu_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         //Déplacer le formulaire
         Utils.ReleaseCapture();
         Utils.SendMessage(Handle,Utils.WM_SYSCOMMAND,0xF012,false);
      }

      private void tabMulti_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         //Déplacer le formulaire
         Utils.ReleaseCapture();
         Utils.SendMessage(Handle,Utils.WM_SYSCOMMAND,0xF012,false);
      }

      private void tabIndex_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         //Déplacer le formulaire
         Utils.ReleaseCapture();
         Utils.SendMessage(Handle,Utils.WM_SYSCOMMAND,0xF012,false);
      }

      private void tabCoop_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         //Déplacer le formulaire
         Utils.ReleaseCapture();
         Utils.SendMessage(Handle,Utils.WM_SYSCOMMAND,0xF012,false);
      }

      private void tabComm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         //Déplacer le formulaire
         Utils.ReleaseCapture();
         Utils.SendMessage(Handle,Utils.WM_SYSCOMMAND,0xF012,false);
      }
      private void pictComm_Click(object sender, System.EventArgs e)
      {
         // The image URL is opened with the shell's default handler.
         Process.Start(urlImageComG);
      }

      private void textDescCom_TextChanged(object sender, System.EventArgs e)
      {
      
      }

      private void labSiteWeb_Click(object sender, System.EventArgs e)
      {
         Process.Start("http://updates.example");
      }
      ///<summary>
      /// affiche les informations du package
      /// </summary>
      private void listDLCom_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         package pac = (package) listDLCom.SelectedItem;
         // SelectedItem is null when the selection is cleared.
         if(pac != null)
         {
            afficher_descComm(pac.getUrlImageMini(),pac.getUrlImage(), pac.getAuteur(), pac.getType(), pac.getVersion(), pac.getDescription(), pac.getUrlDownload(), pac.getNote(), pac.getNomMap());
         }

      }

      private void Public_MouseEnter(object sender, System.EventArgs e)
      {

      }

      private void btnUpdate_Click(object sender, System.EventArgs e)
      {
         UpdateMultiVersion();
      }

      private void Public_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
      {
         // Paint fires on every repaint; the estDemarre guard in debutApplication makes only the
         // first one do any work.
         debutApplication();
      }

      private void timerMaintenance_Tick(object sender, System.EventArgs e)
      {

      }

      private void picMenuMulti_MouseEnter(object sender, System.EventArgs e)
      {
         // Hovering over the header pictures picks tabs by index: 1 is Multi, 2 is Coop and 3 is
         // Communaute, following the order set in InitializeComponent.
         if(estEntrainTelecharger == false)
         {
            tabMenu.SelectedIndex = 1;
         }
      }

      private void picMenuSolo_MouseEnter(object sender, System.EventArgs e)
      {
         if(estEntrainTelecharger == false)
         {
            tabMenu.SelectedIndex = 2;
         }		
      }

      private void pictureBox2_MouseEnter(object sender, System.EventArgs e)
      {
         if(estEntrainTelecharger == false)
         {
            tabMenu.SelectedIndex = 3;
         }
      }

      private void buttCheck_Click(object sender, System.EventArgs e)
      {
         DialogCheck dialog = new DialogCheck();
         dialog.ShowDialog();
      }

      private void butTelComm_Click(object sender, System.EventArgs e)
      {
         package pac = (package) listDLCom.SelectedItem;
         if(pac != null)
         {
            // Hands over the package URL, the mods folder found in the constructor and the map
            // name.
            DialogPackage dialog = new DialogPackage(pac.getUrlDownload(),ReperSourceMods,pac.getNomMap());
            dialog.ShowDialog();
         }
      }
      ///<summary>
      /// sauvegarde la position de l'updater
      /// </summary>
      private void save_position()
      {
         string xml = "";
         fichierMulti ficheEnCours;
         // threadDownMulti is set in UpdateMultiVersion, the same place that starts timer1, which
         // is this method's only caller.
         ficheEnCours = threadDownMulti.fichEnCours;
         // Only the current file is written, as a single fichier element, replacing any earlier
         // content.
         xml += "<fichier><repertoire>"+ficheEnCours.getRepertoire()+"</repertoire>";
         xml += "<nom>"+ficheEnCours.getNom()+"</nom>";
         xml += "<MD5>"+ficheEnCours.getMD5()+"</MD5>";
         xml += "<taille>"+ficheEnCours.getTaille()+"</taille>";
         xml += "<versFich>"+ficheEnCours.getVersion()+"</versFich></fichier>\n";
         StreamWriter sw;
         try
         {
            sw = new StreamWriter("error_update.xml");
            sw.Write(xml);
            sw.Close();
         }
         catch(Exception e)
         {
            MessageBox.Show("config Write"+e.ToString());
         }
      }
      ///<summary>
      /// Recherche dans le fichier de langue la valeur en fonction de la clé
      /// </summary>
      ///<param name="cle">clé du text recherché</param>
      public static string rechercheLang(System.String cle)
      {
         string val = "";
         // Reset is needed because the enumerator is shared and the previous lookup left it
         // midway; a missing key returns "".
         idict.Reset();
         while(idict.MoveNext())
         {
            
            if(idict.Key.ToString().Equals(cle))
            {
               val = idict.Value.ToString();
               break;
            }
         }
         return val;
      }
      /// <summary>
      /// change la langue dans l'Updater
      /// </summary>
      private void choixLang(string langue)
      {
         // Chargement du fichier de ressources
         ressourceLang = new System.Resources.ResXResourceReader( langue + ".resx" );
         // The language file is "<langue>.resx" in the working directory, such as "en.resx".
         idict = ressourceLang.GetEnumerator();
        
         btnUpdate.Text= rechercheLang("btnUpdate");
         notifyIcon1.Text =rechercheLang("notifyIcon");
         this.Text =rechercheLang("TitleForm");

         //Accueil
         labSiteWeb.Text =rechercheLang("labWebSite");

         //Multi
         buttCheck.Text =rechercheLang("ValidFich");
         labMessage.Text =rechercheLang("UpdateMessage");
		 label8.Text =rechercheLang("LabUpdate");
         label4.Text =rechercheLang("DescLab");
         labDate.Text =rechercheLang("DateLab");
         labTaille.Text =rechercheLang("SizeLab");
         btnReDL.Text =rechercheLang("Gobtn");
         label9.Text =rechercheLang("DlingMessage");
         label1.Text =rechercheLang("dlmiseaj");
         labTransfert.Text =rechercheLang("TransfertLab");
         labTransfere.Text =rechercheLang("DLedLab");

         //Communauté
         butTelComm.Text =rechercheLang("ComDL");
         label3.Text =rechercheLang("ComDesc");
         label2.Text =rechercheLang("FichDispo");
         toolTip1.SetToolTip(picNote,rechercheLang("NoteCom"));
         labVersCom.Text =rechercheLang("versCom");
         labAutCom.Text =rechercheLang("AutCom");
         labTypeCom.Text =rechercheLang("TypeCom");
         labNomCom.Text =rechercheLang("NomCom");
         toolTip1.SetToolTip(pictComm,rechercheLang("clicimg"));

         //Autre
         toolTip1.SetToolTip(label10,rechercheLang("fermUpd"));
         toolTip1.SetToolTip(labelMinimize,rechercheLang("redUpd"));
         toolTip1.SetToolTip(pictureBox2,rechercheLang("ElemCom"));
         toolTip1.SetToolTip(picMenuMulti,rechercheLang("TitreMulti"));
   

      }
      private void timer1_Tick(object sender, System.EventArgs e)
      {
         temps++;
         // Nothing is shown until the average rate reaches 1 KB/s; this also keeps debitDL, the
         // divisor below, above zero.
         if((progDownload.Value/temps)/1024 != 0)
         {
            // With temps counting from 2, saves fall at ticks 5, 15, 25 and so on, once every ten
            // ticks while the rate check passes.
            if(temps %10 == 5)
            {
               //On sauvegarde la position
               save_position();
            }

            //On calcul l'heure écoulé
            int heureE = temps / 3600;
            // For temps 3725 this gives 1 h, 2 min and 5 s.
            int minE = ((temps - (heureE * 3600)) / 60);
            int secE = (temps - ((heureE * 3600) + (minE * 60)));
         
            //On calcul l'heure restante
            int valeurProg = progDownload.Value;
            int valeurPourCent = (valeurProg * 100) / octetTotal;
         
            int debitDL = progDownload.Value/temps/1024;
            // With octetTotal 10,240,000, a bar value of 1,024,000 and temps 10, the rate is 100
            // KB/s and (10000 − 10×100)/100 gives 90 s left, shown as 0:1:30, at 10 %.
            int mint = (octetTotal/1024-(temps*debitDL))/debitDL;
            int heure = (mint / 3600);
            int min = ((mint - (heure * 3600))/60);
            int sec = (mint - ((heure * 3600) + (min * 60)));
				
         
            //On affiche le temps
            labTransfert.Text = debitDL+" "+rechercheLang("KB")+"/s          "+heureE+":"+minE+":"+secE+" "+rechercheLang("ElapsedLab")+"          "+heure+":"+min+":"+sec+" "+rechercheLang("ResteLab");
            labPourDownload.Visible = false;
            labPourDownload.Text = valeurPourCent+" %";
            labTransfere.Text = rechercheLang("DLedLab1")+" "+(progDownload.Value / 1024).ToString()+" / "+(progDownload.Maximum / 1024).ToString()+" "+rechercheLang("KB");

         }
         //Si fin de téléch, stop
         if(progDownload.Value == progDownload.Maximum)
         {
            // Stops once the bar is full.
            timer1.Stop();
         }
      }

      private void btnReDL_Click(object sender, System.EventArgs e)
      {
         // By the way comboUpdate is filled, the selected index equals the version number; it is
         // -1 when nothing is selected.
         version = comboUpdate.SelectedIndex;
         UpdateMultiVersion();
      }
	}
}
