/*
 * Drives the main window through the closed-area flows: entering an access code, choosing or
 * backing out of saved codes, deleting one, and searching inside an area. Most tests start from
 * ShowClosedArea and register an OnDialog handler before the menu click that shows a form, so the
 * handler can fill that form in and close it. Results are read from the list's ids, the header
 * label, codelist.txt in the data folder and the accesscode registry value.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MyelvoTor.Tests.Host;

namespace MyelvoTor.Tests
{
	/// <summary>Closed areas and access codes.</summary>
	public class ClosedAreaTests
	{
		/// <summary>
		/// Fills the code dialog and presses OK. If the dialog is still visible afterwards, Cancel
		/// is pressed too, so the menu click at the end of this method can return whatever the
		/// answer was.
		/// </summary>
		private static void EnterCode(MainForm form, string code)
		{
			OnDialog(f => f is CodeRegistForm, f =>
			{
				Get<MaskedTextBox>(f, "InputTextBox").Text = code;
				Get<Button>(f, "OkBtn").PerformClick();
				if (f.Visible) Get<Button>(f, "CancelBtn").PerformClick();
			});
			Get<MenuBarCrl>(form, "m_MenuBar").MenuItem_InCode.PerformClick();
			Assert.True(TakesInput(form));
		}

		/// <summary>Chooses code in the saved-code list, or its 戻る when code is null.</summary>
		private static void ChooseCode(MainForm form, string code)
		{
			// A null code presses the back button. Otherwise exactly one radio button must carry
			// the code as its text, or Single throws inside the dialog.
			OnDialog(f => f is AccessCodeListForm, f =>
			{
				if (code == null) Get<Button>(f, "PopBackBtn").PerformClick();
				else Host.AllControls(f).OfType<RadioButton>().Single(r => r.Text == code).Checked = true;
			});
			Get<MenuBarCrl>(form, "m_MenuBar").MenuItem_LogList.PerformClick();
			Assert.True(TakesInput(form));
		}

		private static MainForm ShowClosedArea()
		{
			MainForm form = ShowMainForm();
			Get<ToolStripButton>(form, "ClosedAreaBtn").PerformClick();
			// Waits for the ids in the order 2002 then 2001 and for the first-update worker to be
			// idle, so later clicks do not race the loading list.
			WaitFor(() => Ids(form).SequenceEqual(new[] { "2002", "2001" }) && !form.m_DataList.FirstUpdateBgw.IsBusy);
			Assert.Equal("クローズドエリア - サンプル展示場", form.HeaderLabel.Text);
			return form;
		}

		[Fact]
		public void AValidCodeOpensItsAreaAndIsSaved()
		{
			Run(() =>
			{
				MainForm form = ShowClosedArea();
				EnterCode(form, "modelhouse");
				WaitFor(() => Ids(form).SequenceEqual(new[] { "3001" }));
				Assert.Equal("クローズドエリア - モデルハウス見学会", form.HeaderLabel.Text);
				// The code was typed in lower case but is saved in upper case, both in
				// codelist.txt and in the registry.
				Assert.Contains("MODELHOUSE", File.ReadAllLines(Module1.DataFolder + "codelist.txt"));
				Assert.Equal("MODELHOUSE", EditRegistry.ReadKey("Software\\zenlerix\\", "accesscode"));
			});
		}

		[Fact]
		public void ACodeTheServerDoesNotKnowIsRefused()
		{
			Run(() =>
			{
				MainForm form = ShowClosedArea();
				Func<string> message = OnMessageBox();
				EnterCode(form, "NOSUCHCODE");
				Assert.Contains("対象の3Dデータが存在しません", message());
				Assert.DoesNotContain("NOSUCHCODE", File.ReadAllText(Module1.DataFolder + "codelist.txt"));
				Assert.Equal(new[] { "2002", "2001" }, Ids(form));
			});
		}

		[Fact]
		public void ChoosingASavedCodeOpensItsAreaAndTheButtonReturnsToIt()
		{
			Run(() =>
			{
				MainForm form = ShowClosedArea();
				EnterCode(form, "MODELHOUSE");
				WaitFor(() => Ids(form).SequenceEqual(new[] { "3001" }) && !form.m_DataList.FirstUpdateBgw.IsBusy);
				ChooseCode(form, "XTCRNEHFIN");
				WaitFor(() => Ids(form).SequenceEqual(new[] { "2002", "2001" }) && !form.m_DataList.FirstUpdateBgw.IsBusy);
				Assert.Equal("XTCRNEHFIN", EditRegistry.ReadKey("Software\\zenlerix\\", "accesscode"));

				// Backing out of the list without a choice leaves the saved registry code as it
				// was.
				ChooseCode(form, null);
				Assert.Equal("XTCRNEHFIN", EditRegistry.ReadKey("Software\\zenlerix\\", "accesscode"));
				ChooseCode(form, "MODELHOUSE");
				WaitFor(() => Ids(form).SequenceEqual(new[] { "3001" }) && !form.m_DataList.FirstUpdateBgw.IsBusy);

				Get<ToolStripButton>(form, "OpenAreaBtn").PerformClick();
				WaitFor(() => Items(form).Count == 24 && !form.m_DataList.FirstUpdateBgw.IsBusy);
				// Leaving for the open area and coming back reopens the last chosen area, 3001,
				// not the sample one.
				Get<ToolStripButton>(form, "ClosedAreaBtn").PerformClick();
				WaitFor(() => Ids(form).SequenceEqual(new[] { "3001" }));
				Assert.Equal("クローズドエリア - モデルハウス見学会", form.HeaderLabel.Text);
			});
		}

		[Fact]
		public void DeletingACodeRemovesItFromTheListAndItsFile()
		{
			Run(() =>
			{
				MainForm form = ShowClosedArea();
				EnterCode(form, "MODELHOUSE");
				WaitFor(() => Ids(form).SequenceEqual(new[] { "3001" }) && !form.m_DataList.FirstUpdateBgw.IsBusy);
				OnDialog(f => f is AccessCodeDeleteForm, f =>
				{
					Host.AllControls(f).OfType<CheckBox>().Single(c => c.Text == "MODELHOUSE").Checked = true;
					Get<Button>(f, "DeleteBtn").PerformClick();
				});
				Get<MenuBarCrl>(form, "m_MenuBar").MenuItem_LogDelete.PerformClick();
				Assert.DoesNotContain("MODELHOUSE", File.ReadAllLines(Module1.DataFolder + "codelist.txt"));
				// The code is gone from the saved-code form's in-memory dictionary as well as from
				// the file.
				Assert.False(Get<AccessCodeListForm>(form, "m_CodeListForm")._codeList.ContainsKey("MODELHOUSE"));
				WaitFor(() => Ids(form).SequenceEqual(new[] { "2002", "2001" }));
			});
		}

		[Fact]
		public void SavedCodesAreListedOnceAndKeptWhileTheServerCannotBeReached()
		{
			Run(() =>
			{
				string file = Path.Combine(Path.GetTempPath(), "codes-" + Guid.NewGuid().ToString("N") + ".txt");
				File.WriteAllLines(file, new[] { "XTCRNEHFIN", "MODELHOUSE", "MODELHOUSE", "SHOWROOM" });
				// Building the form on a file with a repeated line rewrites the file with each
				// code once, in first-seen order.
				new AccessCodeListForm(file).Dispose();
				Assert.Equal(new[] { "XTCRNEHFIN", "MODELHOUSE", "SHOWROOM" }, File.ReadAllLines(file));

				// Points ServerUrl at port 1 on the loopback address so the server cannot be
				// reached. The form still lists the three codes and leaves the file unchanged.
				MyelvoTor.Properties.Settings.Default.ServerUrl = "http://127.0.0.1:1/";
				AccessCodeListForm away = new AccessCodeListForm(file);
				Assert.Equal(new[] { "XTCRNEHFIN", "MODELHOUSE", "SHOWROOM" }, away._codeList.Keys);
				away.Dispose();
				Assert.Equal(new[] { "XTCRNEHFIN", "MODELHOUSE", "SHOWROOM" }, File.ReadAllLines(file));
			});
		}

		[Fact]
		public void SearchWorksInsideAnArea()
		{
			Run(() =>
			{
				MainForm form = ShowClosedArea();
				Get<TextBox>(form, "SearchTextBox").Text = "A棟";
				Call(form, "SearchBtn_Click", form, EventArgs.Empty);
				WaitFor(() => Ids(form).SequenceEqual(new[] { "2001" }));
			});
		}
	}
}
