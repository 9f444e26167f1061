/*
 * Pings one host once and shows the round-trip time in a label, enabling the button only when a
 * time is found and otherwise showing Time Out.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace public_updater
{
	public class ThreadPing
	{
		private string ip;
		private Label label1;
		private Button button1;
			
		public ThreadPing(string ip,Label label1,Button button)
		{
			this.ip = ip;
			this.label1 = label1;
			button1 = button;
		}
		
		public void ExecuteThread()
		{
			try
			{
				// Text that is neither a host name nor an IP address is rejected before any
				// process starts.
				if(Uri.CheckHostName(ip) == UriHostNameType.Unknown)
				{
					label1.Text = "Time Out";
					button1.Enabled = false;
					return;
				}
				
				//tentative d'affichage du ping
				Process myProcess = new Process();
				
				myProcess.StartInfo.FileName = "ping";
				// Sends one echo with a 500 ms timeout. WaitForExit allows up to one second.
				myProcess.StartInfo.Arguments = "-n 1 -w 500 "+ip;
				myProcess.StartInfo.UseShellExecute = false;
				myProcess.StartInfo.CreateNoWindow = true;
				myProcess.StartInfo.RedirectStandardOutput = true;
				myProcess.Start();
				myProcess.WaitForExit(1000);
 
				//Working only with english version
				char[] sep = {'=','m'};
				// Splitting on '=' and 'm' isolates the number in text such as "time=23ms", which
				// becomes "23". The first piece that int.Parse accepts wins, and an index past the
				// end only throws into the empty catch.
				string[] strings = myProcess.StandardOutput.ReadToEnd().Split(sep);
				myProcess.Close();

				bool trouve = false;
				int i = 0;
				while(trouve == false)
				{
					try
					{
						int Temps = int.Parse(strings[i]);
						label1.Text = Temps + " ms";
						button1.Enabled = true;
						trouve = true;
					}
					catch{}
					
					i++;
					// Gives up after trying pieces 0 to 20.
					if(i > 20)
					{
						label1.Text = "Time Out";
						button1.Enabled = false;
						break;
					}
				}
			}
			catch (System.Exception e)
			{
				MessageBox.Show("Caught Error 2 Down:" + e.ToString());
			}
		}
	}
}
