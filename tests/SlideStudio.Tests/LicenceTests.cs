/*
 * Checks the evaluation countdown, code entry and the licence and buy dialogs. Days left are
 * counted from a first-start date that the form stores through its registry read and write
 * methods. The count is clamped at zero, and showing the form with none left brings up the
 * unregistered reminder. Empty and wrong codes are refused without storing a serial number. The
 * unregistered licence text and the buy dialog are matched by their content.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Xunit;

namespace SlideStudio.Tests
{
	public class LicenceTests
	{
		private static string DaysAgo(int days)
		{
			// The invariant culture keeps the stored date format independent of the machine's
			// settings.
			return DateTime.Today.AddDays(-days).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		[Fact]
		public void TheReminderCountsThirtyDaysFromTheFirstStartAndNeverBelowZero()
		{
			GalleryForm form = TestHelper.NewForm();
			// The first call stores today's date and grants the full 30 days.
			Assert.Equal(30, form.GetEvaluationDaysLeft());
			Assert.Equal(DaysAgo(0), form.ReadRegistryValue("Date"));
			// 10 days ago gives 30 - 10 = 20; 40 days ago would give -10 and is clamped to 0.
			form.WriteRegistryValue("Date", DaysAgo(10));
			Assert.Equal(20, form.GetEvaluationDaysLeft());
			form.WriteRegistryValue("Date", DaysAgo(40));
			Assert.Equal(0, form.GetEvaluationDaysLeft());

			DialogWatcher dialogs = new DialogWatcher(null);
			using (dialogs)
			{
				form.Show();
				// The reminder appears only once window messages are processed, so they are pumped
				// up to 30 times, 50 ms apart, until a dialog is seen.
				for (int i = 0; i < 30 && dialogs.Seen.Count == 0; i++)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(50);
				}
			}
			form.Hide();
			Assert.Contains("unregistered copy of SlideStudio", dialogs.All);
			Assert.Equal("0", ((RegistryForm)TestHelper.Field(form, "registryForm")).labelDays.Text);
		}

		[Fact]
		public void AnEmptyOrWrongCodeIsRefusedAndNothingIsStored()
		{
			GalleryForm form = TestHelper.NewForm();
			TextBox code = (TextBox)TestHelper.Field(form.authForm, "textBoxCode");
			DialogWatcher dialogs = new DialogWatcher(null);
			using (dialogs)
			{
				code.Text = "";
				TestHelper.Click(form.authForm, "HandleOk");
				// Both an empty and a non-empty wrong code must produce the not-valid message.
				code.Text = "123-456-789-012-345-678-901";
				TestHelper.Click(form.authForm, "HandleOk");
			}
			Assert.Equal(2, dialogs.Seen.Count);
			Assert.Contains("not valid", (string)dialogs.Seen[0]);
			Assert.Contains("not valid", (string)dialogs.Seen[1]);
			// A refused code stores no serial number.
			Assert.Equal("", form.ReadRegistryValue("SerialNumber"));
			Assert.False(form.IsRegistered());
		}

		[Fact]
		public void TheLicenceShowsTheEvaluationTextAndBuyShowsTheAddress()
		{
			GalleryForm form = TestHelper.NewForm();
			DialogWatcher dialogs = new DialogWatcher(null);
			using (dialogs)
			{
				TestHelper.Click(form, "HandleLicense");
				form.HandleBuy(null, EventArgs.Empty);
			}
			Assert.Contains("LIMITED WARRANTY", (string)dialogs.Seen[0]);
			// The unregistered licence text has the warranty section but not the grant section.
			Assert.DoesNotContain("GRANT OF LICENSE", (string)dialogs.Seen[0]);
			Assert.Contains("http://www.gallerysoft.example", (string)dialogs.Seen[1]);
		}
	}
}
