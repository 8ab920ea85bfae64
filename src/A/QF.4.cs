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
		private void U(object A, EventArgs B)
		{
			K k = new K();
			// Nothing is stopped or reset unless the dialog returns OK.
			if ((YSB.A(k) == DialogResult.OK))
			{
				RYB.A(vATISCore.vShared.Subscribers);
				OUB.A(this.pc);
				OUB.A(this.pd);
				OUB.A(this.pe);
				this.ox = true;
				this.pa.F();
				if (SUB.A(this.qe))
				{
					this.pa.bsv(QF.ov);
				}
				QF.oz.C();
				JL.A(this.ss, false);
				JL.A(this.qh, true);
				WWB.A(this.qe, false);
				EG.A(this.qe, ZF.A(44238));
				WWB.A(this.qi, false);
				XWB.A(this.nz);
				WWB.A(this.qf, false);
				EG.A(this.ti, FG.A(ZF.A(11818), KL.A()));
				EG.A(this.ta, "");
				HW.A(this.ta, -1);
				this.A((Control)this);
				EG.A(this.qr, ZF.A(42947));
				NYB.A(CX.A(this.tj));
				QF.ou = false;
				JL.A(this.th, false);
                this.ow = null;
				VWB.A(FL.A(this.qt));
				VWB.A(FL.A(this.qq));
				XmlDocument document = QM.A();
				PM.A(document, this.oa);
				SM.A(this.tg, true);
				XmlNodeList nodes = LW.A(document, NM.A(ZF.A(2507), KL.A(), ZF.A(11861)));
				IEnumerator enumerator = KW.A(nodes);
				try
				{
					while (QV.A(enumerator))
					{
						XmlNode xmlNode = (XmlNode)SV.A(enumerator);
						WSB.A(CX.A(this.tj), new E(XM.A(JW.A(xmlNode, ZF.A(11902))), XM.A(JW.A(xmlNode, ZF.A(11902)))));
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
					JL.A(this.ti, true);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls do nothing after the first.
			if ((!this.pl))
			{
				this.pl = true;
				// The pk field is released only when disposing is true, and then set to null.
				if ((disposing & (this.pk != null)))
				{
					NG.A(this.pk);
					this.pk = null;
				}
				MG.A(this, disposing);
			}
		}
	}
}
