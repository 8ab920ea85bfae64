/*
 * When the facility dialog returns OK, the form cancels its three background workers, stops voice
 * and the network session, and resets the UI to its disconnected state. It then reloads the
 * keyword combo from the data file for the current facility. Dispose uses a flag so the form's
 * components and base form are released once.
 */
using MetroFramework;
using MetroFramework.Controls;
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using vATISCore;

namespace A
{
	public sealed partial class QF : Form
	{
		private void ShowErrorLogForm(object A, EventArgs B)
		{
			FacilityDialog k = new FacilityDialog();
			// Nothing is stopped or reset unless the dialog returns OK.
			if (k.ShowDialog() == DialogResult.OK)
			{
				vATISCore.vShared.Subscribers.Clear();
				this.textWorker.CancelAsync();
				this.metarWorker.CancelAsync();
				this.voiceWorker.CancelAsync();
				this.disconnecting = true;
				this.voiceClient.StopBroadcast();
				// This check must run before btnSettings is unchecked below, or the voice channel
				// would never be left.
				if (this.btnSettings.Checked)
				{
					this.voiceClient.LeaveChannel(QF.voiceChannel);
				}
				QF.Session.Disconnect();
				this.btnDisconnect.Visible = false;
				this.btnDeleteVatis.Visible = true;
				this.btnSettings.Checked = false;
				this.btnSettings.Text = ZF.A(44238);
				this.btnConnect.Checked = false;
				this.soundPlayer.Stop();
				this.btnSaveVoice.Checked = false;
				this.btnShowErrorLog.Text = string.Format(ZF.A(11818), vATISCore.vShared.FacilityIcao);
				this.comboAtis.Text = "";
				this.comboAtis.SelectedIndex = -1;
				// ClearControls empties all nested inputs, so txtAddPresetContent must be refilled
				// after it rather than before.
				this.ClearControls((Control)this);
				this.txtAddPresetContent.Text = ZF.A(42947);
				this.comboKeyWords.Items.Clear();
				QF.metarChanged = false;
				this.lblConnectionInfo.Visible = false;
                this.profileName = null;
				this.lstAtisPresets.Items.Clear();
				this.lstAtisLayout.Items.Clear();
				XmlDocument document = new XmlDocument();
				// The file is read after the session is already disconnected, so a load failure
				// here leaves the form reset but with an empty keyword list.
				document.Load(this.dataFilePath);
				this.btnPresetTest.Enabled = true;
				XmlNodeList nodes = document.SelectNodes(string.Concat(ZF.A(2507), vATISCore.vShared.FacilityIcao, ZF.A(11861)));
				IEnumerator enumerator = nodes.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						XmlNode xmlNode = (XmlNode)enumerator.Current;
						// Each matching node adds one item, using the same child element's text
						// for both arguments.
						this.comboKeyWords.Items.Add(new ComboItem(xmlNode[ZF.A(11902)].InnerText, xmlNode[ZF.A(11902)].InnerText));
					}
				}
				finally
				{
					// This runs even if adding an item throws, so the enumerator is released
					// either way.
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				// The error log button is shown only when a facility ICAO is set.
				if (vATISCore.vShared.FacilityIcao != null)
				{
					this.btnShowErrorLog.Visible = true;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls do nothing after the first.
			if (!this.disposed)
			{
				this.disposed = true;
				// The components field is released only when disposing is true, and then set to null.
				if (disposing & (this.components != null))
				{
					this.components.Dispose();
					this.components = null;
				}
				// base.Dispose runs inside the guard, so it is reached only on the first call.
				base.Dispose(disposing);
			}
		}
	}
}
