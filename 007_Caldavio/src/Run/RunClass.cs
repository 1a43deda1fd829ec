/*
 * Entry point of the program. It shows a start-up form on its own thread, makes sure the data
 * folders exist, and copies files from an older data folder under the application directory into
 * them. It then checks the license locally and against the server before opening the main form.
 * The license check runs in a loop: continue restarts it after registration or after a recoverable
 * server answer, and break ends it otherwise. Each handled failure shows a message box and ends
 * the process with exit code 0. MainForm runs only when the loop ends with success still true, and
 * the server's answers are stored in static members of LicenseClass.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using Ldl.ServerCertification.License;
using Ldl.com.kamui_srv.www;
using Ldl.ServerCertification;
using Ldl.Path;
using Caldavio.KS;
using Caldavio.O4;
using Caldavio.O5;
using System.IO;

namespace Caldavio.Run
{
    public class RunClass
    {
        /// <summary>
        /// STAThread puts the main thread in the single-threaded apartment that the Windows Forms
        /// dialogs and Application.Run on it need.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // The start-up form runs its own modal loop on this second thread, so it stays up
            // while this thread creates folders and copies files.
            ThreadStart ts = new ThreadStart(ShowStartUpForm);
            Thread thread = new Thread(ts);
            thread.Start();
            RunClass runClass = new RunClass();
            // Folders are created before migration so that every File.Copy target folder exists.
            runClass.CreateFolders();

            // Migration runs only when this older folder exists. Only its nine subfolders o1, o2,
            // o4, o5, HR, KS, UM, SE and RA are copied, each into the matching folder that
            // CreateFolders made. Files lying directly in data are never copied and go when the
            // folder is deleted.
            string dataFolderPath = System.IO.Path.Combine(Application.StartupPath, "data");
            if (Directory.Exists(dataFolderPath))
            {
                string oldFolderPath;
                // Stays true only while every file is in its new folder, copied now or before.
                bool allCopied = true;
                oldFolderPath = System.IO.Path.Combine(dataFolderPath, "o1");
                string newFolderPath_O1 = Ldl.Path.PathsClass.Folders.O1;
                if (Directory.Exists(oldFolderPath))
                {
                    // GetFiles lists only the top level of the old folder, so files in deeper
                    // subfolders are not copied.
                    string[] files = Directory.GetFiles(oldFolderPath);
                    foreach (string filePath in files)
                    {
                        string fileName = System.IO.Path.GetFileName(filePath);
                        string newFilePath = System.IO.Path.Combine(newFolderPath_O1, fileName);
                        try
                        {
                            // overwrite is false, so a file already present in the new folder
                            // wins; the copy throws and the catch skips it, keeping the newer
                            // data.
                            File.Copy(filePath, newFilePath, false);
                        }
                        catch
                        {
                            // After a failed copy, allCopied stays true only if the target already
                            // exists. A failure that leaves no target, such as an unreadable
                            // source, marks the migration incomplete and keeps the old folder.
                            allCopied &= File.Exists(newFilePath);
                        }
                    }
                }
                // The blocks for o2, o4, o5, HR, KS, UM, SE and RA repeat the o1 steps and differ
                // only in source and target folder.
                oldFolderPath = System.IO.Path.Combine(dataFolderPath, "o2");
                string newFolderPath_O2 = Ldl.Path.PathsClass.Folders.O2;
                if (Directory.Exists(oldFolderPath))
                {
                    string[] files = Directory.GetFiles(oldFolderPath);
                    foreach (string filePath in files)
                    {
                        string fileName = System.IO.Path.GetFileName(filePath);
                        string newFilePath = System.IO.Path.Combine(newFolderPath_O2, fileName);
                        try
                        {
                            File.Copy(filePath, newFilePath, false);
                        }
                        catch
                        {
                            allCopied &= File.Exists(newFilePath);
                        }
                    }
                }
                oldFolderPath = System.IO.Path.Combine(dataFolderPath, "o4");
                string newFolderPath_O4 = Ldl.Path.PathsClass.Folders.O4;
                if (Directory.Exists(oldFolderPath))
                {
                    string[] files = Directory.GetFiles(oldFolderPath);
                    foreach (string filePath in files)
                    {
                        string fileName = System.IO.Path.GetFileName(filePath);
                        string newFilePath = System.IO.Path.Combine(newFolderPath_O4, fileName);
                        try
                        {
                            File.Copy(filePath, newFilePath, false);
                        }
                        catch
                        {
                            allCopied &= File.Exists(newFilePath);
                        }
                    }
                }
                oldFolderPath = System.IO.Path.Combine(dataFolderPath, "o5");
                string newFolderPath_O5 = Ldl.Path.PathsClass.Folders.O5;
                if (Directory.Exists(oldFolderPath))
                {
                    string[] files = Directory.GetFiles(oldFolderPath);
                    foreach (string filePath in files)
                    {
                        string fileName = System.IO.Path.GetFileName(filePath);
                        string newFilePath = System.IO.Path.Combine(newFolderPath_O5, fileName);
                        try
                        {
                            File.Copy(filePath, newFilePath, false);
                        }
                        catch
                        {
                            allCopied &= File.Exists(newFilePath);
                        }
                    }
                }
                oldFolderPath = System.IO.Path.Combine(dataFolderPath, "HR");
                string newFolderPath_HR = Ldl.Path.PathsClass.Folders.HR;
                if (Directory.Exists(oldFolderPath))
                {
                    string[] files = Directory.GetFiles(oldFolderPath);
                    foreach (string filePath in files)
                    {
                        string fileName = System.IO.Path.GetFileName(filePath);
                        string newFilePath = System.IO.Path.Combine(newFolderPath_HR, fileName);
                        try
                        {
                            File.Copy(filePath, newFilePath, false);
                        }
                        catch
                        {
                            allCopied &= File.Exists(newFilePath);
                        }
                    }
                }

                oldFolderPath = System.IO.Path.Combine(dataFolderPath, "KS");
                string newFolderPath_KS = Ldl.Path.PathsClass.Folders.KS;
                if (Directory.Exists(oldFolderPath))
                {
                    string[] files = Directory.GetFiles(oldFolderPath);
                    foreach (string filePath in files)
                    {
                        string fileName = System.IO.Path.GetFileName(filePath);
                        string newFilePath = System.IO.Path.Combine(newFolderPath_KS, fileName);
                        try
                        {
                            File.Copy(filePath, newFilePath, false);
                        }
                        catch
                        {
                            allCopied &= File.Exists(newFilePath);
                        }
                    }
                }

                oldFolderPath = System.IO.Path.Combine(dataFolderPath, "UM");
                string newFolderPath_UM = Ldl.Path.PathsClass.Folders.UM;
                if (Directory.Exists(oldFolderPath))
                {
                    string[] files = Directory.GetFiles(oldFolderPath);
                    foreach (string filePath in files)
                    {
                        string fileName = System.IO.Path.GetFileName(filePath);
                        string newFilePath = System.IO.Path.Combine(newFolderPath_UM, fileName);
                        try
                        {
                            File.Copy(filePath, newFilePath, false);
                        }
                        catch
                        {
                            allCopied &= File.Exists(newFilePath);
                        }
                    }
                }

                oldFolderPath = System.IO.Path.Combine(dataFolderPath, "SE");
                string newFolderPath_SE = Ldl.Path.PathsClass.Folders.SE;
                if (Directory.Exists(oldFolderPath))
                {
                    string[] files = Directory.GetFiles(oldFolderPath);
                    foreach (string filePath in files)
                    {
                        string fileName = System.IO.Path.GetFileName(filePath);
                        string newFilePath = System.IO.Path.Combine(newFolderPath_SE, fileName);
                        try
                        {
                            File.Copy(filePath, newFilePath, false);
                        }
                        catch
                        {
                            allCopied &= File.Exists(newFilePath);
                        }
                    }
                }

                oldFolderPath = System.IO.Path.Combine(dataFolderPath, "RA");
                string newFolderPath_RA = Ldl.Path.PathsClass.Folders.RA;
                if (Directory.Exists(oldFolderPath))
                {
                    string[] files= Directory.GetFiles(oldFolderPath);
                    foreach(string filePath in files)
                    {
                        string fileName=System.IO.Path.GetFileName(filePath);
                        string newFilePath=System.IO.Path.Combine(newFolderPath_RA, fileName);
                        try
                        {
                            File.Copy(filePath, newFilePath, false);
                        }
                        catch
                        {
                            allCopied &= File.Exists(newFilePath);
                        }
                    }
                }

                try
                {
                    // Skipped when a file could not be copied, so it is not lost with the old
                    // folder. The empty catch leaves the folder in place if it is locked; either
                    // way the migration repeats on the next start.
                    if (allCopied)
                    {
                        Directory.Delete(dataFolderPath, true);
                    }
                }
                catch
                {

                }
            }

            // The generic SoapException handler is the only path that clears this and still
            // reaches the check after the loop; the other failures exit first.
            bool success = true;

            // 起動画面の描画と同時に画面を描かないよう、閉じるまで待つ（Monoの文字描画はスレッドセーフでない）
            StartUpForm.WaitUntilClosed();

            // Each pass reads the license and both machine codes again, so a pass started by
            // continue sees a newly registered or a removed key.
            while (true)
            {
                LicenseKeyClass license = new LicenseKeyClass();
                string windowsCode = Ldl.WindowsCode.WindowsCodeClass.GetHashedWindowsCode();
                string hddSerialNumber = Ldl.HDD.HDDSerialNumberClass.GetHDDSerialNumber();
                try
                {
                    KamuiWorking kw = new KamuiWorking();

                    try
                    {
                        // Only a missing key and an undecryptable key are caught here. Other
                        // exceptions from Load go to the outer handlers or leave Main.
                        license.Load();
                    }
                    catch (LicenseKeyClass.Exceptions.LicenseKeyNotFoundException)
                    {
                        // 2022.05.06 Add 旧ソフトライセンス移行案内画面表示
                        using (Ldl.ServerCertification.License
                            .LicenseMigrationForm licenseMigrationForm = new Ldl.ServerCertification.License.LicenseMigrationForm())
                        {
                            // The migration form appears only when an older license is present. OK
                            // exits so that the next start uses the migrated license, Cancel falls
                            // through to registration, and any other result exits with an error
                            // message.
                            if (licenseMigrationForm.CheckObsoleteLicenseExists())
                            {
                                DialogResult migrationResult = licenseMigrationForm.ShowDialog();
                                if (migrationResult == DialogResult.OK)
                                {
                                    MessageBox.Show("ライセンス移行が完了しました。\r\n一度Kamuiを終了します。\r\n「OK」ボタンを押した後、Kamuiを起動し直してください。",
                                        "ライセンス移行完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    Environment.Exit(0);  
                                    return;
                                }
                                else if(migrationResult!=DialogResult.Cancel)
                                {
                                    MessageBox.Show("ライセンス移行時に強制終了したため、ライセンスが正常に移行していない可能性があります。\r\nKamuiがご利用できない可能性があります。",
                                        "ライセンス移行エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    Environment.Exit(0);
                                    return;
                                }
                             
                            }
                        }
                        // Registration follows whenever there is no key and migration was skipped
                        // or cancelled. A result other than OK ends the program, while OK restarts
                        // the loop to load the license again.
                        RegistrationForm registrationForm = new RegistrationForm();
                        if (registrationForm.ShowDialog() != DialogResult.OK)
                        {
                            MessageBox.Show("ユーザー登録はキャンセルされました。\r\n再度起動して登録しなおしてください。",
                                "終了します", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Environment.Exit(0);
                            return;
                        }
                        continue;
                    }
                    catch (LicenseKeyClass.Exceptions.LicenseKeyInvalidException)
                    {
                        MessageBox.Show("個体識別情報が破損しています。\r\nご利用中のPCでKamuiはご使用できません。",
                            "復号化処理中にエラーが発生しました。", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Environment.Exit(0);
                        return;
                    }

                    // The key is checked against a verification code before any server call; both
                    // a mismatch and a missing code end the program.
                    LicenseKeyVerificationCodeClass licenseKeyVerificationCode = new LicenseKeyVerificationCodeClass();
                    try
                    {
                        if(licenseKeyVerificationCode.VerifyVerificationCode(license.LicenseKey) == false)
                        {
                            MessageBox.Show("ライセンスキー検証コードによる検証に失敗しました。\r\nご利用のPCではKamuiをご利用いただけません。\r\n終了します。", 
                                "検証コードによる検証失敗", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Environment.Exit(0);
                            return;
                        }
                    }
                    catch(LicenseKeyVerificationCodeClass.Exceptions.LicenseKeyVerificationCodeNotFoundException error)
                    {
                        MessageBox.Show("ライセンスキー検証コードが見つかりませんでした。\r\nご利用のPCではKamuiをご利用いただけません。\r\n終了します。\r\n"
                            + error.Message, "検証コードが見つかりません", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Environment.Exit(0);
                        return;
                    }

                    // A null status skips both expiry notices and leaves LicenseClass.Id unset.
                    ServiceStatusClass serviceStatus = kw.GetServiceStatus(license.LicenseKey, windowsCode, hddSerialNumber);
                    if(serviceStatus != null)
                    {
                        // Id is stored whenever a status arrives, even when the service has
                        // already ended.
                        Ldl.ServerCertification.License.LicenseClass.Id = serviceStatus.Id;
                        TimeSpan remainingTimeSpan = serviceStatus.ServiceEndDate - DateTime.Now;
   
                        // Remaining days in (0, 10] give the closing-soon form with the count
                        // rounded by Convert.ToInt32, so 3.4 days shows 3. Zero or less gives the
                        // expired form instead. Both forms are modal, and afterwards the flow
                        // continues rather than exiting.
                        if (remainingTimeSpan.TotalDays <= 10 && remainingTimeSpan.TotalDays > 0)
                        {
                            ServiceExpirationClosedForm serviceExpirationClosedForm = 
                                new ServiceExpirationClosedForm(Convert.ToInt32(remainingTimeSpan.TotalDays), license.LicenseKey);
                            serviceExpirationClosedForm.BringToFront();
                            serviceExpirationClosedForm.ShowDialog();
                        }
                        else if(remainingTimeSpan.TotalDays <= 0)
                        {
                            ServiceExpiredForm serviceExpiredForm = new ServiceExpiredForm(license.LicenseKey);
                            serviceExpiredForm.BringToFront();
                            serviceExpiredForm.ShowDialog();
                        }
                    }

                    ServerCertificationClass.CertificateCredentials();

                    // The four flags returned by GetLicenses are copied one by one into static
                    // members of LicenseClass.
                    Ldl.com.kamui_srv.www.LicenseClass licenseClass = kw.GetLicenses(license.LicenseKey);
                
                    Ldl.ServerCertification.License.LicenseClass.IsBracketQuinella = licenseClass.IsBracketQuinella;
                    Ldl.ServerCertification.License.LicenseClass.IsQuinella = licenseClass.IsQuinella;
                    Ldl.ServerCertification.License.LicenseClass.IsPlace = licenseClass.IsPlace;
                    Ldl.ServerCertification.License.LicenseClass.IsTrio = licenseClass.IsTrio;
                }
                catch(ServerCertificationClass.Exceptions.PCIdentityNotGottenException)
                {
                    success = false;
                    MessageBox.Show("LKが削除されました。\r\nKamuiを再度起動してください。", "削除されました。",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Environment.Exit(0);
                    return;
                }
                catch (System.Net.WebException exc)
                {
                    // A network failure ends the program at once; there is no retry.
                    success = false;
                    string message = String.Format("サーバー認証に失敗しました。\r\n" +
                        "インターネットに接続されていないか、セキュリティソフトによって通信がブロックされています。\r\n" +
                        "\r\n{0}", exc.Message);
                    MessageBox.Show(message, "サーバー認証に失敗しました。", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Environment.Exit(0);
                    return;
                }
                catch (System.Web.Services.Protocols.SoapException exc)
                {
                    // For this code, the stored credentials replace the current ones. licenseKey
                    // starts null and the two codes start as the current values, all passed by ref
                    // to GetCredentials before the status is asked for again.
                    if (exc.Message.IndexOf("ERROR_CODE:0x01") > -1)
                    {
                        string licenseKey = null;
                        string windowsCodeOld = windowsCode;
                        string hddSerialNumberOld = hddSerialNumber;
                        ServerCertificationClass.GetCredentials(ref licenseKey, ref windowsCodeOld, ref hddSerialNumberOld);

                        // A second client, used only for the status request with the stored
                        // credentials.
                        KamuiWorking kw = new KamuiWorking();

                        ServiceStatusClass serviceStatus = kw.GetServiceStatus(licenseKey, windowsCodeOld, hddSerialNumberOld);
                        // No status removes the local key and restarts the loop. An available
                        // service restarts it unchanged. Otherwise UCEnabled picks one of two
                        // messages, and the program ends.
                        if (serviceStatus == null)
                        {
                            LicenseKeyClass.Remove();
                            continue;
                        }
                        else if (serviceStatus.ServiceAvailable == true)
                        {
                            continue;
                        }
                        else
                        {
                            if (serviceStatus.UCEnabled == true)
                            {
                                MessageBox.Show(
                                    "ユーザー登録が完了しました。\r\n" +
                                    "ご登録のメールアドレス宛てに後日お支払い方法を記載したメールをお送りいたします。\r\n" +
                                    "お支払いいただいてから５営業日以内にお客様のソフトの使用が可能になります。\r\n\r\n" +
                                    "ソフトを終了します。",
                                    "お支払い案内",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information
                                    );
                            }
                            else
                            {
                                MessageBox.Show(
                                    "ユーザー登録された識別情報が一致しません。\r\n" +
                                    "ご登録いただいた識別情報(WC/HS)が一致しません。\r\n" +
                                    "本製品はハードウェアを新しくした場合やWindowsをバージョンアップした場合はKamuiライセンスを新しく購入し直す必要があります。\r\n\r\n" +
                                    "ソフトを終了します。",
                                    "お支払い案内",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning
                                    );
                            }
                            Environment.Exit(0);
                            return;
                        }
                    }
                    // Each of these two markers ends the program with the license key in the
                    // message. Any other SOAP message falls through to the generic handler.
                    if (exc.Message.IndexOf("(X-ERROR:StatusDisabledException)") > -1)
                    {
                        string errorMessage = string.Format("指定されたIDは現在無効です。\r\n" +
                            "IDを有効にする必要があります。\r\n" +
                            "サポートセンターへお問い合わせください。\r\n" +
                            "\r\n" +
                            "ライセンスキー: {0}", license.LicenseKey);
                        MessageBox.Show(errorMessage, "認証エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Environment.Exit(0);
                        return;
                    }
                    if (exc.Message.IndexOf("(X-ERROR:ServicePeriodElapsedException)") > -1)
                    {
                        string errorMessage = string.Format("指定されたIDのサービス期限が切れています。\r\n" +
                            "IDのサービス期限を確認してください。\r\n" +
                            "サポートセンターへお問い合わせください。\r\n" +
                            "\r\n" +
                            "ライセンスキー: {0}", license.LicenseKey);
                        MessageBox.Show(errorMessage, "認証エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Environment.Exit(0);
                        return;
                    }
                    // Clearing success here sends the flow, after the break, to the
                    // Environment.Exit below.
                    success = false;
                    MessageBox.Show("サーバー認証に失敗しました。\r\n" + "詳細は次のとおり。\r\n" + "\r\n" + exc.Message, "サーバー認証に失敗しました。",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Reached after a full pass or after the generic SOAP handler; every continue
                // skips it.
                break;
            }
           
            // StartDateTime is set just before the main form opens, and Application.Run blocks
            // until MainForm closes.
            if (success == true)
            {
                Ldl.ServerCertification.License.LicenseClass.StartDateTime = DateTime.Now;
                MainForm mf = new MainForm();
                Application.Run(mf);
            }
            else
            {
                Environment.Exit(0);
            }
        }

        public static void ShowStartUpForm()
        {
            // Runs on the thread started in Main. ShowDialog blocks that thread until the form
            // closes, and the using then disposes the form.
            using(StartUpForm StartUpForm = new StartUpForm())
            {
                StartUpForm.ShowDialog();
            }
        }
        private void CreateFolders()
        {
            // CreateDirectory also creates missing parent folders and leaves an existing folder as
            // it is, so this can run on every start. It creates the same nine folders that the
            // migration copies into.
            System.IO.Directory.CreateDirectory(PathsClass.Folders.RA);
            System.IO.Directory.CreateDirectory(PathsClass.Folders.SE);
            System.IO.Directory.CreateDirectory(PathsClass.Folders.UM);
            System.IO.Directory.CreateDirectory(PathsClass.Folders.KS);
            System.IO.Directory.CreateDirectory(PathsClass.Folders.HR);
            System.IO.Directory.CreateDirectory(PathsClass.Folders.O1);
            System.IO.Directory.CreateDirectory(PathsClass.Folders.O2);
            System.IO.Directory.CreateDirectory(PathsClass.Folders.O4);
            System.IO.Directory.CreateDirectory(PathsClass.Folders.O5);
        }
    }
}
