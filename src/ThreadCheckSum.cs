/*
 * Checks the installed files against the server's file list and repairs any file that is missing
 * or whose MD5 differs. The constructor fetches the list and turns each newline-separated XML line
 * into a fichierMulti, adding each size to octetTotal. ExecuteThread then makes two passes that
 * share the lists and counters. The first pass hashes every listed file under the install root and
 * queues mismatches in lesFichaDL. The second downloads each queued file as a zip from a mirror,
 * extracts it into a tmp folder, checks its MD5 and moves it into place. Either outcome ends with
 * a message and a hidden dialog.
 */
using System;
using System.Net;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace public_updater
{
	public class ThreadCheckSum
	{
		private ArrayList lesFich;
		private ArrayList lesFichaDL;
		private IEnumerator myEnumerator;
		private IEnumerator myEnumerator2;
		private ProgressBar progressCheck;
		private ProgressBar progressCheckDL;
		private string directSource;
		private string urlMir1;
		private DialogCheck dialog;
		
		private ListBox lesMirroirs = new ListBox();
		/// <summary>
		/// Byte counters start at 1, so two files of 100 and 50 bytes give an octetTotal of 151.
		/// The progress bars take these totals as their Maximum.
		/// </summary>
		public int octetRecu = 1;
		public int octetTotal = 1;
		
		public int octetRecuaDL = 1;
		public int octetTotalaDL = 1;
		
		/// <summary>
		/// Retry counters for the current file. The recursive retries share them, and ExecuteThread
		/// resets both before each queued file.
		/// </summary>
		private int ComptDownl = 0;
		private int ComptDecompr = 0;
		/// <summary>
		/// Constructeur de la classe ThreadCheckSum.
		/// </summary>
		public ThreadCheckSum(ProgressBar progressCheck, ProgressBar progressCheckDL, ListBox lesMirroirs, string urlMir1, DialogCheck dialog)
		{
			try
			{
				this.progressCheck = progressCheck;
				this.progressCheckDL = progressCheckDL;
				
				lesFich = new ArrayList();
				lesFichaDL = new ArrayList();
				
				this.lesMirroirs = lesMirroirs;
				this.urlMir1 = urlMir1;
				this.dialog = dialog;
				
				//récupérer la liste des fichiers nécessaire au dernier update depuis le serveur
				string result = Public.envoiInfoServeur("getFichiers&version=0");
				
				char[] sep = {'\n'};
				// TrimEnd drops the trailing newline, so the split yields no empty last line. A
				// line that is not XML, or that lacks one of the five tags, throws, and the
				// rethrow below makes construction fail.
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
			catch (System.Exception e)
			{
				System.Console.WriteLine("Caught Error 1 Downl:" + e.ToString());
				throw;
			}
		}
		
		/// <summary>
		/// Downloads urlMir1 + cheminD to cheminA. On failure it selects mirror number ComptDownl
		/// modulo the mirror count and calls itself again: with three mirrors, the first three
		/// failures pick indexes 1, 2 and 0. The eleventh failed call rethrows through every retry
		/// frame. The switched mirror stays in urlMir1 for later files.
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
        	catch(Exception e)
        	{
        		System.Console.WriteLine("Caught Error 1 Downl:" + e.ToString());
        		
	        	if(ComptDownl <= 10)
	        	{
	            	int nbItem = lesMirroirs.Items.Count;
	            		
	            	//selectionne le mirroir en cours dans la liste
	            	lesMirroirs.SelectedIndex = ( ComptDownl ) % nbItem;
	            	string selectedMirroir = (string)lesMirroirs.SelectedItem;
	            	
	            	urlMir1 = selectedMirroir;
	            	
	            	System.Console.WriteLine("Switch Mirroir : " + selectedMirroir );
	            	System.Console.WriteLine("Fichier : " + urlMir1+cheminD );
	            	
	            	telechargeFichier(cheminD,cheminA);
	        	}
	        	else
	        	{
	        		throw;
	        	}
        	}
		}
		/// <summary>
		/// Deletes any earlier extract at cheminB, then unzips cheminD. Zip.Decompression writes
		/// next to the archive, which is the cheminB folder. It reports failure only through a
		/// return value that this method does not read, so this retry mostly sees errors from the
		/// delete. If the sixth attempt throws, the exception is dropped, and the MD5 check in
		/// ExecuteThread decides whether the file is usable.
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
        	catch(Exception e)
        	{
        		System.Console.WriteLine("Caught Error 1 Downl:" + e.ToString());
        		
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
				// The install root is a string value under the current user's registry hive. A
				// missing key or value throws into the outer catch.
				directSource = Rk.GetValue("SourceModInstallPath").ToString();
				
				//nettoyage des fichiers temps avant la procedure
				DirectoryInfo fTemp1 = new DirectoryInfo(directSource + "/elmedor_multi/tmp/");
				// Clears the tmp folder recursively so that extracts from an earlier run are not
				// reused.
				if (fTemp1.Exists == true)
					fTemp1.Delete(true);
				
				progressCheck.Maximum =octetTotal;
				progressCheck.Minimum =0;
				
				System.Console.WriteLine("OctectTotal : "+octetTotal);
				
				myEnumerator = lesFich.GetEnumerator();
				
				while(myEnumerator.MoveNext())
				{
					fichierMulti objVar = myEnumerator.Current as fichierMulti;
					string repertoire = objVar.getRepertoire();
					string nom = objVar.getNom();
					try
					{
						octetRecu += objVar.getTaille();
						
						string MD5 = objVar.getMD5();
						
						// A missing file is queued without hashing. An existing file is queued
						// only if its hash differs from the listed MD5.
						if(System.IO.File.Exists(directSource + "\\" + repertoire + "\\" + nom ))
						{
							
							string MD5Calcul = Public.MD5_File(directSource + "\\" + repertoire + "\\" + nom );
							
							if(!MD5Calcul.Equals(MD5))
							{
								System.Console.WriteLine(directSource + "\\" + repertoire + "\\" + nom + " old MD5 : "+ MD5 +"  new MD5 : "+ MD5Calcul +"\n");
								
								lesFichaDL.Add(objVar);
								
								//update du nb d'octet
								octetTotalaDL += objVar.getTaille();
							}
						}
						else
						{
							System.Console.WriteLine(directSource + "\\" + repertoire + "\\" + nom );
							
							lesFichaDL.Add(objVar);
								
							//update du nb d'octet
							octetTotalaDL += objVar.getTaille();
						}
					}
					catch(Exception e)
					{
						System.Console.WriteLine("Caught Error 1 Downl:" + e.ToString());
						
						lesFichaDL.Add(objVar);
								
						//update du nb d'octet
						octetTotalaDL += objVar.getTaille();
					}
					// The sum of sizes reaches octetTotal minus 1, because the total started at 1.
					progressCheck.Value += objVar.getTaille();
				}
				System.Console.WriteLine("OctectTotalDL : "+octetTotalaDL);
				progressCheckDL.Maximum =octetTotalaDL;
				progressCheckDL.Minimum =0;
				
				myEnumerator2 = lesFichaDL.GetEnumerator();
				
				while(myEnumerator2.MoveNext())
				{
					// Each queued file gets a fresh retry budget for downloading and for
					// extracting.
					ComptDownl = 0;
					ComptDecompr = 0;
					
					fichierMulti objVar = myEnumerator2.Current as fichierMulti;
					string repertoire = objVar.getRepertoire();
					string nom = objVar.getNom();
					try
					{
						octetRecuaDL += objVar.getTaille();
						
						// Rejects entries whose folder or name would resolve outside the install
						// root, such as a repertoire containing "..".
						if(!ThreadDLCom.estDansDossier(directSource, directSource + "\\" + repertoire + "\\" + nom))
						{
							throw new Exception(repertoire + "\\" + nom);
						}
						
						DirectoryInfo fTemp = new DirectoryInfo(directSource + "/elmedor_multi/tmp/" + repertoire);
						fTemp.Create();
						DirectoryInfo fTemp2 = new DirectoryInfo(directSource + "\\" + repertoire );
						fTemp2.Create();
						
						// The remote path uses forward slashes and appends .zip. For example,
						// folder "maps" and name "a.bsp" give "maps/a.bsp.zip" after the mirror
						// URL.
						string Qfile = repertoire + "/" + objVar.getNom() + ".zip";
						
						telechargeFichier(Qfile, directSource + "/elmedor_multi/tmp/" + repertoire + "\\" + nom + ".zip");

						//debut extract fichier mélange win et *nix
						string cheminD = directSource + "/elmedor_multi/tmp/" + repertoire + "\\" + nom + ".zip" ;
						
						string cheminA = directSource;
						
						decompressFichier(cheminD,cheminA,directSource + "/elmedor_multi/tmp/" + repertoire + "\\" + nom);
						
						//le fichier n'est installe que si son MD5 est celui de la liste
						if(!Public.MD5_File(directSource + "/elmedor_multi/tmp/" + repertoire + "\\" + nom).Equals(objVar.getMD5()))
						{
							throw new Exception(repertoire + "\\" + nom);
						}
		            	
						DirectoryInfo fTemp3 = new DirectoryInfo(directSource + "\\" + repertoire + "\\" );
						fTemp3.Create();
						// The old copy is deleted first because File.Move throws when the
						// destination already exists.
						System.IO.File.Delete(directSource + "\\" + repertoire + "\\" + nom);
		            
						//copie du fichier
						string fileC = directSource + "/elmedor_multi/tmp/" + repertoire + "\\" + nom;
						string fileC2 = directSource + "\\" + repertoire + "\\" + nom;
						System.IO.File.Move(fileC, fileC2);
						System.IO.File.Delete(directSource + "/elmedor_multi/tmp/" + repertoire + "\\" + nom +".zip");
						//fin extract
						
					}
					catch(Exception e)
					{
						System.Console.WriteLine("Caught Error 1 Downl:" + e.ToString());
						// Rethrowing ends the whole second pass. Files already moved stay
						// installed, and the outer catch shows the error message.
						throw;
					}
					progressCheckDL.Value += objVar.getTaille();
				}
				// Forces the bar to full, since the summed sizes stop one short of a total that
				// started at 1.
				progressCheckDL.Value = octetTotalaDL;
				
				Public.affich_message(Public.rechercheLang("CheckFinish"));
				dialog.Visible = false;
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine("Caught Error 1 Downl:" + e.ToString());
				Public.affich_message(Public.rechercheLang("CheckError2"));
				dialog.Visible = false;
			}
		}
	}
}
