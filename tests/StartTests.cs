/*
 * Tests the startup path: saving and loading the license key, checking the verification code,
 * offering migration from an old activation key, registration, and the main form's first download.
 * The constructor runs before every test, so each one starts with no saved license key or
 * verification code in the temporary folder that Sandbox sets up.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Caldavio;
using Caldavio.Data;
using Ldl.ServerCertification.License;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        public StartTests()
        {
            // Use has an empty body, but calling it runs Sandbox's static constructor first, so
            // the config folder points at the temporary root before any FILE_PATH below is read.
            Sandbox.Use();
            File.Delete(LicenseKeyClass.FILE_PATH);
            File.Delete(LicenseKeyVerificationCodeClass.FILE_PATH);
        }

        [Fact]
        public void LicenseKeyIsKeptEncryptedAndLoadedBack()
        {
            // With no file, Load throws NotFound; a file that exists but is unreadable throws
            // Invalid, as checked further down.
            Assert.Throws<LicenseKeyClass.Exceptions.LicenseKeyNotFoundException>(() => new LicenseKeyClass().Load());

            new LicenseKeyClass("ABCD-1234-EFGH").Save();
            // The key's text must not appear in the file, so Save stores it transformed, and Load
            // must reverse that to give back the exact key.
            Assert.DoesNotContain("ABCD", File.ReadAllText(LicenseKeyClass.FILE_PATH));
            LicenseKeyClass license = new LicenseKeyClass();
            license.Load();
            Assert.Equal("ABCD-1234-EFGH", license.LicenseKey);

            File.WriteAllText(LicenseKeyClass.FILE_PATH, "damaged");
            Assert.Throws<LicenseKeyClass.Exceptions.LicenseKeyInvalidException>(() => new LicenseKeyClass().Load());

            LicenseKeyClass.Remove();
            Assert.False(File.Exists(LicenseKeyClass.FILE_PATH));
        }

        [Fact]
        public void VerificationCodeMustBePresentAndOfTheKey()
        {
            LicenseKeyVerificationCodeClass verificationCode = new LicenseKeyVerificationCodeClass();
            Assert.Throws<LicenseKeyVerificationCodeClass.Exceptions.LicenseKeyVerificationCodeNotFoundException>(
                () => verificationCode.VerifyVerificationCode("ABCD-1234-EFGH"));
            // Checking against a different key returns false rather than throwing; only a missing
            // code file throws.
            verificationCode.Save("WXYZ-9876-STUV");
            Assert.False(verificationCode.VerifyVerificationCode("ABCD-1234-EFGH"));
            Assert.True(verificationCode.VerifyVerificationCode("WXYZ-9876-STUV"));
        }

        [Fact]
        public void MigrationIsOfferedOnlyWithAnOldActivationKey()
        {
            // The old activation key file is cleared before and after, so the check starts false
            // and later tests never find it.
            File.Delete(Caldavio.ActivationKey.ActivationKey.FILE_PATH);
            using (LicenseMigrationForm form = new LicenseMigrationForm())
            {
                Assert.False(form.CheckObsoleteLicenseExists());
                new Caldavio.ActivationKey.ActivationKey("12345678-0000-000").Save();
                Assert.True(form.CheckObsoleteLicenseExists());
            }
            File.Delete(Caldavio.ActivationKey.ActivationKey.FILE_PATH);
        }

        [Fact]
        public void RegistrationKeepsNoKeyTheServerRefuses()
        {
            using (RegistrationForm form = new RegistrationForm())
            {
                // PerformClick raises Click only when the button can be selected, so the form has
                // to be shown first.
                form.Show();
                form.okB.PerformClick();
                Assert.Contains("入力されていません", form.messageL.Text);

                // Once a key is entered, the refusal code shows in the message label, the dialog
                // result stays other than OK, and neither file is written.
                form.licenseKeyTB.Text = "ABCD-1234-EFGH";
                form.okB.PerformClick();
                Assert.Contains("(X-ERROR:StatusDisabledException)", form.messageL.Text);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.False(File.Exists(LicenseKeyClass.FILE_PATH));
                Assert.False(File.Exists(LicenseKeyVerificationCodeClass.FILE_PATH));
            }
        }

        [Fact]
        public void MainFormDownloadKeepsTheDatesRaceAndMasterFiles()
        {
            using (MainForm mainForm = new MainForm())
            {
                DateTime raceDate = mainForm.RaceDate;
                Assert.True(raceDate.DayOfWeek == DayOfWeek.Saturday || raceDate.DayOfWeek == DayOfWeek.Sunday);
                // RaceDate must be a Saturday or Sunday no later than today and within the past
                // seven days.
                Assert.True(raceDate <= DateTime.Today && raceDate > DateTime.Today.AddDays(-7));
                // The stamp is the yyyyMMdd of the day before the race followed by 120000, so a
                // race on the 24th gives the 23rd's date plus 120000.
                string stamp = raceDate.AddDays(-1).ToString("yyyyMMdd") + "120000";
                // In each array, the first item is the file name and the rest are its records. The
                // RACE file carries the RA and SE lines, and the RCVN file carries the UM and KS
                // lines.
                Sandbox.ServeJVData(
                    new[] { "RACE_" + stamp + ".txt", JVRecords.RA(raceDate, 5, 11, "ジャパンC", 2400, "1540"), JVRecords.SE(raceDate, 5, 11, 1, "ドウデュース", "01126", "武豊") },
                    new[] { "RCVN_" + stamp + ".txt", JVRecords.Plain("UM", raceDate, 1887), JVRecords.KS("00666", "武　豊", "19690315", "19870301") });
                mainForm.Download(DataSelectForm.DataTypes.RA | DataSelectForm.DataTypes.SE | DataSelectForm.DataTypes.UM | DataSelectForm.DataTypes.KS);

                // Each type's saved file path is keyed by the race date, so all four existing
                // shows that one Download call stored every flagged type.
                Assert.True(File.Exists(Caldavio.RA.RADateClass.GetFilePath(raceDate)));
                Assert.True(File.Exists(Caldavio.SE.SEDateClass.GetFilePath(raceDate)));
                Assert.True(File.Exists(Caldavio.UM.UMCollectionClass.GetFilePath(raceDate)));
                Assert.True(File.Exists(Caldavio.KS.KSCollectionClass.GetFilePath(raceDate)));
            }
        }
    }
}
