using System;
using System.Windows.Forms;

namespace public_updater
{
	/// <summary>
	/// A window shown with ShowDialog and ended by hiding it: DialogMirr's X, and ThreadCheckSum and
	/// ThreadDLCom, which hide their window from their own thread. Under Mono it is hidden on its own
	/// thread, through DialogResult: hidden from another thread, both threads wait for each other,
	/// and a modal window hidden through Visible leaves the main window disabled.
	/// </summary>
	public class FenetreModale : System.Windows.Forms.Form
	{
		protected override void SetVisibleCore(bool value)
		{
			if(InvokeRequired)
				BeginInvoke(new MethodInvoker(delegate { SetVisibleCore(value); }));
			else if(!value && Modal)
				DialogResult = DialogResult.OK;
			else
				base.SetVisibleCore(value);
		}
	}
}
