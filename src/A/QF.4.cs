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
			K k = new K();
			// Nothing is stopped or reset unless the dialog returns OK.
			if ((YSB.A(k) == DialogResult.OK))
			{
				RYB.A(vATISCore.vShared.Subscribers);
				OUB.A(this.backgroundWorker2);
				OUB.A(this.backgroundWorker3);
				OUB.A(this.backgroundWorker4);
				this.flag3 = true;
				this.vcInstance.StopBroadcast();
				if (SUB.A(this.btnSettings))
				{
					this.vcInstance.LeaveChannel(QF.number1);
				}
				QF.Session.C();
				JL.A(this.btnDisconnect, false);
				JL.A(this.btnDeleteVatis, true);
				WWB.A(this.btnSettings, false);
				EG.A(this.btnSettings, ZF.A(44238));
				WWB.A(this.btnConnect, false);
				XWB.A(this.soundPlayer);
				WWB.A(this.btnSaveVoice, false);
				EG.A(this.btnShowErrorLog, FG.A(ZF.A(11818), KL.A()));
				EG.A(this.comboAtis, "");
				HW.A(this.comboAtis, -1);
				this.ClearControls((Control)this);
				EG.A(this.txtAddPresetContent, ZF.A(42947));
				NYB.A(CX.A(this.comboKeyWords));
				QF.flag2 = false;
				JL.A(this.lblConnectionInfo, false);
                this.text12 = null;
				VWB.A(FL.A(this.lstAtisPresets));
				VWB.A(FL.A(this.lstAtisLayout));
				XmlDocument document = QM.A();
				PM.A(document, this.dataFilePath);
				SM.A(this.btnPresetTest, true);
				XmlNodeList nodes = LW.A(document, NM.A(ZF.A(2507), KL.A(), ZF.A(11861)));
				IEnumerator enumerator = KW.A(nodes);
				try
				{
					while (QV.A(enumerator))
					{
						XmlNode xmlNode = (XmlNode)SV.A(enumerator);
						WSB.A(CX.A(this.comboKeyWords), new E(XM.A(JW.A(xmlNode, ZF.A(11902))), XM.A(JW.A(xmlNode, ZF.A(11902)))));
					}
				}
				finally
				{
					// This runs even if adding an item throws, so the enumerator is released
					// either way.
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						NG.A(disposable);
					}
				}
				if ((KL.A() != null))
				{
					JL.A(this.btnShowErrorLog, true);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls do nothing after the first.
			if ((!this.flag5))
			{
				this.flag5 = true;
				// The pk field is released only when disposing is true, and then set to null.
				if ((disposing & (this.components != null)))
				{
					NG.A(this.components);
					this.components = null;
				}
				base.Dispose(disposing);
			}
		}
	}
}
