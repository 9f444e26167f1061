/*
 * Installs an update. The constructor builds the list of files to fetch and saves it to
 * update.xml. The list comes fresh from the server for the current version, or, when both
 * error_update.xml and update.xml exist, it is a resumed list that starts at the entry stored in
 * error_update.xml. ExecuteThread downloads, extracts, MD5-checks and moves each file into the
 * install root in list order, tracking the highest file version. Only after every file succeeds
 * does it delete update.xml, store the version, delete error_update.xml and exit. Any failure
 * shows an error, keeps update.xml and exits.
 */
using System;
using System.Net;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;

using ICSharpCode.SharpZipLib.Zip;

namespace public_updater
{
	public class ThreadDownMulti
	{
		public int version;
		public int versionUpdate;
		ArrayList lesFich;
		IEnumerator myEnumerator;
		
		/// <summary>
		/// Set to each file as its processing starts.
		/// </summary>
		public fichierMulti fichEnCours;
		
		private ProgressBar progressDownload;
		private ListBox lesMirroirs = new ListBox();
		private Label labPourDown;
		private string directSource;
		
		private System.Windows.Forms.Button btnUpdate;
		
		private ListBox txtDownload;
		
		public int octetRecu = 1;
		public int octetTotal = 1;
		
		private string urlMir1;
		
		private int ComptDownl = 0;
		private int ComptDecompr = 0;
		/// <summary>
		/// Constructeur de la classe ThreadDownMulti.
		/// </summary>
		public ThreadDownMulti(int version, int versionUpdate, ProgressBar progressDownload, ListBox txtDownload ,Label labPourDown, Button btnUpdate, ListBox lesMirroirs, string urlMir1)
		{
			try
			{
				this.version = version;
				this.versionUpdate = versionUpdate;
				this.progressDownload = progressDownload;
				
				this.txtDownload = txtDownload;
				
				this.labPourDown = labPourDown;

				this.btnUpdate=btnUpdate;

				lesFich = new ArrayList();
				
				this.lesMirroirs = lesMirroirs;
				this.urlMir1 = urlMir1;
				
				if( File.Exists("error_update.xml") && File.Exists("update.xml")  )
				{
					StreamReader sr1 = new StreamReader ("update.xml");
					string strFile1 = sr1.ReadToEnd();
					sr1.Close();
					StreamReader sr2 = new StreamReader ("error_update.xml");
					string strFile2 = sr2.ReadToEnd();
					sr2.Close();
					
					// Cuts update.xml at the text of error_update.xml. With update.xml "A\nB\nC\n"
					// and error_update.xml "B\n", file1 is "A\n\tC\n" and fichiers[1] is "C\n".
					// The resulting update is "B\nC\n", which drops the entries before B. If the
					// error text is not found, there is no second piece and the index throws.
					string file1 = strFile1.Replace(strFile2, "\t");
					
					char[] sep = {'\t'};
					string[] fichiers = file1.Split(sep);
					
					string update = strFile2 + fichiers[1];
					
					char[] sep2 = {'\n'};
					string[] fichiersa = update.TrimEnd(sep2).Split(sep2);
					
					for(int i = 0; i < fichiersa.Length; i++)
					{
						System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
						xmlDoc.LoadXml(fichiersa[i]);
						
						string repertoire = xmlDoc.GetElementsByTagName("repertoire").Item(0).InnerText;
						string nom = xmlDoc.GetElementsByTagName("nom").Item(0).InnerText;
						string MD5 = xmlDoc.GetElementsByTagName("MD5").Item(0).InnerText;
						int taille = int.Parse(xmlDoc.GetElementsByTagName("taille").Item(0).InnerText);
						int versFich = int.Parse(xmlDoc.GetElementsByTagName("versFich").Item(0).InnerText);
						
						fichierMulti temp = new fichierMulti(repertoire, nom, taille, MD5, versFich);
						lesFich.Add(temp);
						octetTotal += taille;
					}
					
					try
					{
						// Saves the shortened list back so that a further restart resumes from the
						// same point. Write errors are ignored.
						StreamWriter maj = new StreamWriter ("update.xml");
						
						maj.Write(update);
						maj.Close();
					}
					catch{}
				}
				else
				{
					string result = Public.envoiInfoServeur("getFichiers&version="+version);
					
					try
					{
						// The server list is stored on disk before parsing, so a resumed run can
						// rebuild from it.
						StreamWriter maj = new StreamWriter ("update.xml");
						
						maj.Write(result);
						maj.Close();
					}
					catch{}
					
					char[] sep = {'\n'};
					string[] fichiers = result.TrimEnd(sep).Split(sep);
					
					for(int i = 0; i < fichiers.Length; i++)
					{
						System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
						xmlDoc.LoadXml(fichiers[i]);
						
						string repertoire = xmlDoc.GetElementsByTagName("repertoire").Item(0).InnerText;
						string nom = xmlDoc.GetElementsByTagName("nom").Item(0).InnerText;
						string MD5 = xmlDoc.GetElementsByTagName("MD5").Item(0).InnerText;
						int taille = int.Parse(xmlDoc.GetElementsByTagName("taille").Item(0).InnerText);
						int versFich = int.Parse(xmlDoc.GetElementsByTagName("versFich").Item(0).InnerText);
						
						fichierMulti temp = new fichierMulti(repertoire, nom, taille, MD5, versFich);
						lesFich.Add(temp);
						octetTotal += taille;
					}
				}
			}
			catch
			{
				throw;
			}
		}
		
		/// <summary>
		/// Uses the same mirror rotation as ThreadCheckSum: mirror ComptDownl modulo the mirror
		/// count, giving up with a rethrow on the eleventh failed call. Failures are not logged
		/// here.
		/// </summary>
		private void telechargeFichier(string cheminD,string cheminA)
		{
        	ComptDownl++;
        	try
        	{
	        	WebClient newFichDL = new WebClient();
	        	newFichDL.DownloadFile(urlMir1+cheminD,cheminA);
	        	newFichDL.Dispose();
        	}
        	catch
        	{
	        	if(ComptDownl <= 10)
	        	{
	            	int nbItem = lesMirroirs.Items.Count;
	            		
	            	//selectionne le mirroir en cours dans la liste
	            	lesMirroirs.SelectedIndex = ( ComptDownl ) % nbItem;
	            	string selectedMirroir = (string)lesMirroirs.SelectedItem;
	            	
	            	urlMir1 = selectedMirroir;
	            	
	            	telechargeFichier(cheminD,cheminA);
	        	}
	        	else
	        	{
	        		throw;
	        	}
        	}
		}
		/// <summary>
		/// Deletes the old extract, then unzips next to the archive, retrying up to five more
		/// times. If the sixth attempt throws, the error is dropped and the later MD5 check rejects
		/// a missing or bad file.
		/// </summary>
		private void decompressFichier(string cheminD, string cheminA, string cheminB)
		{
        	//Decompression du zip
        	ComptDecompr++;
        	try
        	{
               System.IO.File.Delete(cheminB);
               Zip unzip = new Zip(cheminD, cheminA);
               unzip.Decompression();
        	}
        	catch
        	{
        		if(ComptDecompr <= 5)
        		{
        			decompressFichier(cheminD,cheminA,cheminB);
        		}
        	}
		}
		public void ExecuteThread()
		{
			try
			{
				//recuperation du chemin du souce
				RegistryKey Rk = Registry.CurrentUser.OpenSubKey("Software\\Valve\\Steam");
				directSource = Rk.GetValue("SourceModInstallPath").ToString();
				
				//nettoyage des fichiers temps avant la procedure
				DirectoryInfo fTemp1 = new DirectoryInfo(directSource + "/mp_updater/tmp/");
				if (fTemp1.Exists == true)
					fTemp1.Delete(true);
				
				// The button stays disabled, because both outcomes end the process.
				btnUpdate.Enabled = false;
				progressDownload.Maximum = octetTotal;
				
				// versMax stays 0 for an empty list, and then the stored configuration is left
				// unchanged.
				int versMax = 0;
				myEnumerator = lesFich.GetEnumerator();
				
				while(myEnumerator.MoveNext())
				{
					ComptDownl = 0;
					ComptDecompr = 0;
					
					fichierMulti objVar = myEnumerator.Current as fichierMulti;
					fichEnCours = objVar;
					string repertoire = objVar.getRepertoire();
					string nom = objVar.getNom();
					try
					{
						if( objVar.getVersion() > versMax )
						{
							versMax = objVar.getVersion();
						}
						
						// Progress lines go to the top of the list, while the error line in the
						// catch goes to the bottom.
						txtDownload.Items.Insert(0,Public.rechercheLang("Add")+repertoire+"\\"+nom);

						octetRecu += objVar.getTaille();
						
						// Rejects entries that would resolve outside the install root.
						if(!ThreadDLCom.estDansDossier(directSource, directSource + "\\" + repertoire + "\\" + nom))
						{
							throw new Exception(repertoire + "\\" + nom);
						}
						
						DirectoryInfo fTemp = new DirectoryInfo(directSource + "/mp_updater/tmp/" + repertoire);
						fTemp.Create();
						DirectoryInfo fTemp2 = new DirectoryInfo(directSource + "\\" + repertoire );
						fTemp2.Create();
						
						string Qfile = repertoire + "/" + objVar.getNom() + ".zip";
						telechargeFichier(Qfile, directSource + "/mp_updater/tmp/" + repertoire + "\\" + nom + ".zip");

						//debut extract fichier mélange win et *nix
						string cheminD = directSource + "/mp_updater/tmp/" + repertoire + "\\" + nom + ".zip" ;
						
						string cheminA = directSource;
						
						decompressFichier(cheminD,cheminA,directSource + "/mp_updater/tmp/" + repertoire + "\\" + nom);
						
						//le fichier n'est installe que si son MD5 est celui de la liste
						if(!Public.MD5_File(directSource + "/mp_updater/tmp/" + repertoire + "\\" + nom).Equals(objVar.getMD5()))
						{
							throw new Exception(repertoire + "\\" + nom);
						}
		            	
						DirectoryInfo fTemp3 = new DirectoryInfo(directSource + "\\" + repertoire + "\\" );
						fTemp3.Create();
						// Deleted first because File.Move throws when the destination exists.
						System.IO.File.Delete(directSource + "\\" + repertoire + "\\" + nom);
						
                        //copie du fichier
						string fileC = directSource + "/mp_updater/tmp/" + repertoire + "\\" + nom;
						string fileC2 = directSource + "\\" + repertoire + "\\" + nom;
				        System.IO.File.Move(fileC, fileC2);
						
						System.IO.File.Delete(directSource + "/mp_updater/tmp/" + repertoire + "\\" + nom +".zip");
						//fin extract
					}
					catch
					{
						txtDownload.Items.Add(Public.rechercheLang("error")+repertoire+"\\"+nom);
						// Stops the loop before update.xml is deleted, so the list remains for the
						// next run.
						throw;
					}
					progressDownload.Value += objVar.getTaille();
				}
				System.IO.File.Delete("update.xml");

				if(versMax!=0)
				{
					// Stores the highest file version seen: files of versions 3, 5 and 4 store 5.
					Public.ecrire_config(versMax,versionUpdate);
				}
				Public.affich_message(Public.rechercheLang("UpdateFinished"));
				System.IO.File.Delete("error_update.xml");
				
				Public.Exit();

			}
			catch
			{
				Public.affich_message(Public.rechercheLang("ErrorMAJ"));
				Public.Exit();
			}
		}
	}
}
