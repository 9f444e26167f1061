/*
 * Downloads one zip from a URL into tempCom.zip under RepSource, updating a progress bar and a
 * kilobyte label as it goes. It then extracts every entry into RepSource and hides the dialog.
 * estDansDossier is a static path check that the updater threads also call to keep writes inside a
 * base folder. Any failure closes the temporary file, shows an error message and hides the dialog.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

using ICSharpCode.SharpZipLib.Zip;

namespace public_updater
{
	public class ThreadDLCom
	{
		private string url;
		private string RepSource;
		private System.Windows.Forms.ProgressBar pb;
		private System.Windows.Forms.Label label1;
		private DialogPackage d;
		
		public ThreadDLCom(System.Windows.Forms.ProgressBar pb , string url ,string RepSource, System.Windows.Forms.Label label1,DialogPackage d)
		{		
			this.url = url;
			this.RepSource = RepSource;
			this.pb = pb;
			this.label1 = label1;
			this.d = d;
		}
		
		/// <summary>
		/// Unlike Zip.Decompression, this method writes each entry to its own path under cheminF
		/// and creates folders as needed.
		/// </summary>
		private void decompressFichier(string cheminD, string cheminF)
		{
			try
			{
				ZipInputStream s = new ZipInputStream(File.OpenRead(cheminD));

	            ZipEntry theEntry;
	            while ((theEntry = s.GetNextEntry()) != null)
	            {
	                System.Console.WriteLine( theEntry.Name );

	                // An entry whose name would land outside cheminF is skipped instead of failing
	                // the whole archive.
	                if (!estDansDossier(cheminF, cheminF + "\\" + theEntry.Name))
	                {
	                    continue;
	                }

	                string directoryName = Path.GetDirectoryName( theEntry.Name );
	                string fileName = Path.GetFileName( theEntry.Name );

	                Directory.CreateDirectory( cheminF + "\\" + directoryName );

	                // Directory entries have an empty file name, so for them only the folder is
	                // created.
	                if (fileName != String.Empty)
	                {
	                    FileStream streamWriter = File.Create(cheminF + "\\" + theEntry.Name);

	                    int size = 2048;
	                    byte[] data = new byte[2048];
	                    while (true)
	                    {
	                        size = s.Read(data, 0, data.Length);
	                        if (size > 0)
	                        {
	                            streamWriter.Write(data, 0, size);
	                        }
	                        else
	                        {
	                            break;
	                        }
	                    }

	                    streamWriter.Close();
	                }
	            }
	            s.Close();
			}
			catch
			{
				throw;
			}
		}
		public static bool estDansDossier(string dossier, string chemin)
		{
			// The trailing separator keeps out siblings that share a prefix. With base C:\Base,
			// the path C:\BaseX\f does not start with C:\Base\ and is rejected.
			string baseComplet = Path.GetFullPath(dossier + "\\");
			string cheminComplet = Path.GetFullPath(chemin);
			return cheminComplet.StartsWith(baseComplet, StringComparison.OrdinalIgnoreCase);
		}
		public void ExecuteThread()
		{
			FileStream SourceStream = null;
			try
			{
				pb.Visible = true;
				
				pb.Minimum=1;
				pb.Value = 1;
			
				// Stream to write File
				SourceStream = new FileStream(RepSource + "/tempCom.zip", FileMode.Create);
				
				WebRequest wr = WebRequest.Create(url);
				WebResponse response = wr.GetResponse();

				// Link Progress Bar
				pb.Maximum = Convert.ToInt32(response.ContentLength);
				
				// Get Response off file
				System.IO.Stream BitStream = response.GetResponseStream ();

				// block and do 1K at time
				byte[] downBuffer = new byte [1024];
				int bytesSize = 0;
				int cont=0;
				
				// Loop through buffer until whole file has been
				while( (bytesSize = BitStream.Read(downBuffer, 0, downBuffer.Length) )  > 0 )
				{
					SourceStream.Write(downBuffer, 0, bytesSize);
					// Update Progress Bar
					pb.Increment(bytesSize);
					cont += bytesSize;
					// Integer division shows whole kilobytes: after 3500 bytes the label reads 3.
					label1.Text = cont / 1024 +" "+ Public.rechercheLang("KB");
					
				}
				// Close All
				BitStream.Close();
				SourceStream.Close();
				response.Close();
				
				// Runs only after the file stream is closed, so the archive is complete when it is
				// reopened for reading.
				decompressFichier(RepSource + "/tempCom.zip",RepSource);
				
				d.Visible = false;
			}
			catch
			{
				// SourceStream is still null if the failure happened before or while it was
				// created.
				if(SourceStream != null)
					SourceStream.Close();
				Public.affich_message(Public.rechercheLang("PackError"));
				d.Visible = false;
			}
		}
	}
}
