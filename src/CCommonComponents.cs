using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyelvoTor
{
	/// <summary>
	/// The windows that the main window and the viewer share: the guide and the about window, where
	/// the control pad's position is chosen (kept in the registry as pad_state).
	/// </summary>
	public class CCommonComponents : IDisposable
	{
		private static readonly string[] PadPosNames = { "左上", "右上", "左下", "右下", "中央下" };

		/// <summary>GUIDE shows the guide at page (1 to 12); APPINFO shows the about window.</summary>
		public void ShowDialog(e_CommonComponents kind, Form owner, int page)
		{
			if (kind == e_CommonComponents.GUIDE)
			{
				using (GuideForm guide = new GuideForm())
				{
					if (page >= 1)
					{
						guide.SetGuideImage(page - 1);
					}
					guide.StartPosition = FormStartPosition.CenterParent;
					guide.ShowDialog(owner);
				}
				return;
			}
			using (Form info = new Form())
			{
				info.Text = "アプリについて";
				info.FormBorderStyle = FormBorderStyle.FixedDialog;
				info.StartPosition = FormStartPosition.CenterParent;
				info.MaximizeBox = info.MinimizeBox = false;
				info.ClientSize = new Size(320, 150);
				info.Controls.Add(new Label { Text = "3Dプレイスビューア For Windows", Location = new Point(12, 12), AutoSize = true });
				info.Controls.Add(new Label { Text = "コントロールパッドの位置", Location = new Point(12, 48), AutoSize = true });
				ComboBox padPos = new ComboBox { Name = "PadPosCmbBox", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 70), Width = 200 };
				padPos.Items.AddRange(PadPosNames);
				padPos.SelectedIndex = (int)GetControlPadPosState();
				info.Controls.Add(padPos);
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(232, 110) };
				info.Controls.Add(ok);
				info.AcceptButton = ok;
				if (info.ShowDialog(owner) == DialogResult.OK)
				{
					EditRegistry.WriteKey("Software\\zenlerix", "pad_state", padPos.SelectedIndex.ToString());
				}
			}
		}

		/// <summary>The chosen control pad position, RightUp until one is chosen.</summary>
		public e_ControlPadPos GetControlPadPosState()
		{
			string read = EditRegistry.ReadKey("Software\\zenlerix", "pad_state");
			return read != null ? (e_ControlPadPos)int.Parse(read) : e_ControlPadPos.RightUp;
		}

		public void Dispose()
		{
		}
	}
}
