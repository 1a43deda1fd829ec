/*
 * Drives a WebView2 browser through a betting site's login screens and ticket-entry screens by
 * injecting JavaScript. It either stops at the confirmation screen or presses purchase when
 * automatic betting was requested. The login pages are chained through NavigationCompleted
 * handlers, and each handler detaches itself and attaches the next one before triggering its page
 * action. After the voting menu, screens change without navigation, so SetRaceLocation,
 * SetRaceNumber, SetTicketType, SetTickets and InputTotalAmount call one another in that order
 * after polling loading indicators. Most failed checks end the chain with an interrupted banner
 * and an error dialog, and closing the form clears the fields and disposes the browser.
 */
using JVLinkOperation;
using NumberCombination = JVLinkOperation.NumberCombination;
using AnalysisResultOutputOperation.XML;
using Caldavio.Bet;
using Caldavio.Setting;
using Ldl.Version;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Media;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace Caldavio.Bet
{
    public partial class BetExplorer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Exposes the settings passed to the constructor. It has no setter, and ReleaseValues sets
        /// the backing field to null, so it reads null once the form has closed.
        /// </summary>
        public Caldavio.Setting.Settings Settings
        {
            get
            {
                return settings;
            }
        }

        /// <summary>
        /// Race date used, with its "ddd" weekday, to build the venue button text, and shown in
        /// error dialogs. The steps read the backing field when they run, so a change made
        /// mid-chain affects only later steps.
        /// </summary>
        public DateTime RaceDate
        {
            get
            {
                return raceDate;
            }

            set
            {
                raceDate = value;
            }
        }

        /// <summary>
        /// Venue whose RaceLocationName is matched against the trimmed span text on the venue
        /// selection screen.
        /// </summary>
        public RaceLocationContainer RaceLocation
        {
            get
            {
                return raceLocation;
            }

            set
            {
                raceLocation = value;
            }
        }

        /// <summary>
        /// Matched as the exact trimmed text of a race button, so 1 matches the text "1" and not
        /// "01".
        /// </summary>
        public int RaceNumber
        {
            get
            {
                return raceNumber;
            }

            set
            {
                raceNumber = value;
            }
        }

        /// <summary>
        /// Its TicketTypeName must equal an option text of the ticket-type select list, and its
        /// enumeration decides which checkbox ids SetTickets clicks.
        /// </summary>
        public TicketTypeContainer TicketType
        {
            get
            {
                return ticketType;
            }

            set
            {
                ticketType = value;
            }
        }

        /// <summary>
        /// Tickets are entered in list order, and each must carry a NumberCombination of the
        /// concrete type that SetTickets casts to for the chosen ticket type.
        /// </summary>
        public List<BetTicketClass> BetTickets
        {
            get
            {
                return betTickets;
            }

            set
            {
                betTickets = value;
            }
        }

        /// <summary>
        /// One-shot timer created by ExecuteWithDelaying; every call overwrites this field, so only
        /// the newest timer is reachable.
        /// </summary>
        private System.Timers.Timer delayTimer;
        /// <summary>
        /// Kept in a field so the handler lambda can name itself when it unsubscribes from the
        /// timer.
        /// </summary>
        private ElapsedEventHandler delayTimer_ElapsedEventHandler;

        /// <summary>
        /// Page opened first; the login chain starts from whatever loads there.
        /// </summary>
        private const string IPAT_URL = "https://www.ipat.jra.go.jp/";

        // バインディングField群
        private Caldavio.Setting.Settings settings;

        private DateTime raceDate;
        private RaceLocationContainer raceLocation;
        private int raceNumber;
        private TicketTypeContainer ticketType;
        private List<BetTicketClass> betTickets;

        /// <summary>
        /// True when the caller asked for the purchase button to be pressed automatically. False
        /// leaves the final purchase to the user.
        /// </summary>
        public bool IsAutomaticBet
        {
            get
            {
                return isAutomaticBet;
            }
        }

        // 作業Field群
        private int sum;

        /// <summary>
        /// Holds the venue with its weekday in parentheses, the race number and the ticket type
        /// name, and is built once in the constructor.
        /// </summary>
        private string[] searchValues;
        private bool isAutomaticBet;
        /// <summary>
        /// Reset before the basic-bet click and tested by the loop that waits for the venue
        /// selection screen.
        /// </summary>
        private bool isNormalBetPageLoaded;
        private HtmlDocument document;

        /// <summary>
        /// InitializeComponent runs first because the banner label and the debug menu item used
        /// below are created there. Browser setup continues asynchronously after the constructor
        /// returns.
        /// </summary>
        public BetExplorer(DateTime raceDate, RaceLocationContainer raceLocation, int raceNumber, TicketTypeContainer ticketType, List<BetTicketClass> betTickets, Caldavio.Setting.Settings settings, bool isAutomaticBet)
        {
            InitializeComponent();

            // When the edition check returns true, the form shows no window icon.
            if (Authentication.AuthenticationOperation.CheckAtheneEdition())
            {
                this.Icon = null;
            }

            // バインディングField初期化
            this.settings = settings;
            this.isAutomaticBet = isAutomaticBet;

            this.raceDate = raceDate;
            this.raceLocation = raceLocation;
            this.raceNumber = raceNumber;
            this.ticketType = ticketType;
            this.betTickets = betTickets;

            // 作業Field初期化
            searchValues = new string[] { string.Format("{0}({1})", raceLocation, raceDate.ToString("ddd")), raceNumber.ToString(), ticketType.TicketTypeName };

            // Shows the banner in the running colour while the browser is being created; the
            // initialization handler replaces the text.
            this.SetCautionLabel("初期化中です。操作せずにお待ちください。", CautionLabelTypes.Running);

            // The Debug menu and its two items exist in the layout but are hidden on every run.
            this.debugToolStripMenuItem.Visible = false;

            // This call is not awaited because a constructor cannot await. The chain continues
            // when CoreWebView2InitializationCompleted fires.
            this.InitializeAsync();
        }

        /// <summary>
        /// Empty load handler wired in InitializeComponent.
        /// </summary>
        private void BetExplorer_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Attaches the completion handler before EnsureCoreWebView2Async so the event cannot be
        /// missed. Profile data such as cookies is stored in a WebView2 user data folder under
        /// SerializeOperation.FOLDER_PATH and is reused by later runs.
        /// </summary>
        private async void InitializeAsync()
        {
            this.webView21.CoreWebView2InitializationCompleted += webView21_CoreWebView2InitializationCompleted;
            var webView21Folder = Path.Combine(SerializeOperation.FOLDER_PATH, "WebView2");
            // The two nulls leave the browser executable folder and the environment options at
            // their defaults.
            var coreWebView2Environment = await CoreWebView2Environment.CreateAsync(null, webView21Folder, null);
            await this.webView21.EnsureCoreWebView2Async(coreWebView2Environment);
        }

        /// <summary>
        /// WebView2のキャッシュクリア（未使用）
        /// </summary>
        private async void ClearWebView2Cache()
        {
            // ClearBrowsingDataAsync needs an existing CoreWebView2, so the method does nothing
            // before initialization has completed.
            if (webView21.CoreWebView2 != null)
            {
                var profile = this.webView21.CoreWebView2.Profile;
                await profile.ClearBrowsingDataAsync();
            }
        }

        /// <summary>
        /// Runs once the browser core exists. On failure the run ends with only a banner and a
        /// dialog. On success the first navigation handler is attached before navigating, so the
        /// first page load is caught.
        /// </summary>
        private void webView21_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            if (!e.IsSuccess)
            {
                this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                MessageBox.Show("ブラウザを初期化できませんでした。\r\n投票処理を中断しました。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            SetCautionLabel("投票処理中です。操作せずにお待ちください。", CautionLabelTypes.Running);
            // Must come before Navigate in AccessIpatPage. The handler removes itself after its
            // first successful load.
            webView21.CoreWebView2.NavigationCompleted += INETPage_NavigationCompleted;
            this.SetProgressStatus(ProgressingStatusTypes.Processing);
            ShowLogMessage("IPAT投票ページをロードしています。\r\nしばらくお待ちください。", "IPAT投票ページをロードします。");
            this.AccessIpatPage();
        }

        /// <summary>
        /// Starts the login chain; every later step is triggered by a navigation event or by the
        /// previous step finishing.
        /// </summary>
        private void AccessIpatPage()
        {
            webView21.CoreWebView2.Navigate(IPAT_URL);
        }

        /// <summary>
        /// INETページ呼び出し完了イベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void INETPage_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // A failed navigation leaves this handler attached, so a later successful load still
            // runs it.
            if (e.IsSuccess)
            {
                // Detached first so the page transitions triggered below do not rerun the login
                // step.
                webView21.CoreWebView2.NavigationCompleted -= INETPage_NavigationCompleted;
                // Shows the page at 60% zoom inside the fixed browser area.
                webView21.ZoomFactor = 0.6;
                ShowLogMessage("自動ログイン(INET ID)を実行中です。\r\nしばらくお待ちください。", "ログインページをロードしました。");

                // INET ID入力画面か判定
                string script = @"
                    (function() {
                        var elements = document.getElementsByName('inetid');
                        return elements.length > 0;
                    })();
                    ";
                // ExecuteScriptAsync returns the script result as JSON, so a boolean true comes
                // back as the text "true". Anything else, including "null", counts as false.
                bool? isINETIDPage = (await webView21.ExecuteScriptAsync(script) == "true");
                // When no element named inetid exists, the page is treated as closed for voting or
                // under maintenance. The status strip and the information label keep that
                // explanation after the dialog closes.
                if (isINETIDPage == false)
                {
                    this.SetProgressStatus(ProgressingStatusTypes.Idle);
                    this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                    MessageBox.Show("投票時間外やメンテナンスのためにログインできません。\r\n投票処理を中断しました。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.toolStripStatusLabel1.Text = "ログインページを検出できませんでした。";
                    this.informationLabel.Text = "投票時間外やメンテナンスのためにログインできません。\r\n投票処理を中断しました。";
                    return;
                }

                // INET ID入力画面と推測
                string inetIdValue = settings.Setting.IPat.INetId;
                // JsonConvert.ToString turns the setting into a quoted, escaped JavaScript string
                // literal, so quotes or backslashes in the stored value cannot break the injected
                // statement.
                string inetIdScript = "document.getElementsByName('inetid')[0].value = " + JsonConvert.ToString(inetIdValue) + ";";
                await webView21.CoreWebView2.ExecuteScriptAsync(inetIdScript);
                // Attached before send() runs, because that page function submits the form and
                // starts the navigation whose completion the next handler waits for.
                webView21.CoreWebView2.NavigationCompleted += SubscriberInformationPage_NavigationCompleted;
                string sendScript = "send();";
                await webView21.CoreWebView2.ExecuteScriptAsync(sendScript);
                ShowLogMessage("自動ログイン(INET ID)を実行中です。\r\nしばらくお待ちください。", "ログイン処理を実行しました。");
            }
        }

        /// <summary>
        /// 加入者情報のページ呼び出し完了イベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void SubscriberInformationPage_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // Fills the fields named i, p and r from the stored settings and submits them with the
            // page's ToModernMenu function. As in the previous step, a failed navigation leaves
            // the handler attached.
            if (e.IsSuccess)
            {
                webView21.CoreWebView2.NavigationCompleted -= SubscriberInformationPage_NavigationCompleted;
                ShowLogMessage("自動ログイン(加入者情報)を実行中です。\r\nしばらくお待ちください。", "加入者情報入力ページをロードしました。");

                string iValue = settings.Setting.IPat.AffiliateNumber;
                string pValue = settings.Setting.IPat.Password;
                string rValue = settings.Setting.IPat.PARS;
                // Every value goes through JsonConvert.ToString for the same quoting reason as the
                // id field.
                string script = "document.getElementsByName('i')[0].value = " + JsonConvert.ToString(iValue) + ";" +
                                "document.getElementsByName('p')[0].value = " + JsonConvert.ToString(pValue) + ";" +
                                "document.getElementsByName('r')[0].value = " + JsonConvert.ToString(rValue) + ";";
                await webView21.CoreWebView2.ExecuteScriptAsync(script);

                // Attached before ToModernMenu runs, so the completion of the menu page is not
                // missed.
                webView21.CoreWebView2.NavigationCompleted += SelectVoteMethodPage_NavigationCompleted;
                string sendScript = "ToModernMenu();";
                await webView21.CoreWebView2.ExecuteScriptAsync(sendScript);
                ShowLogMessage("自動ログイン(加入者情報)を実行中です。\r\nしばらくお待ちください。", "ログイン処理を実行しました。");
            }
        }

        /// <summary>
        /// 投票手段選択ページ呼び出し完了イベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void SelectVoteMethodPage_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // Handles the menu page in order: wait for loading, dismiss an announcement if one is
            // shown, wait for normal voting to be enabled, open the basic bet screen, then wait
            // for the venue selection screen before handing over to SetRaceLocation.
            if (e.IsSuccess)
            {
                webView21.CoreWebView2.NavigationCompleted -= SelectVoteMethodPage_NavigationCompleted;

                // Polls the page's loading indicators until none is active, then waits a further
                // half second.
                await this.ObserveLoading();
                // アナウンス画面かどうかを判定する
                string script = @"
                    (function() {
                        var announceDivs = document.querySelectorAll('.announce');
                        for (var div of announceDivs) {
                            var buttons = div.querySelectorAll('button');
                            for (var button of buttons) {
                                if (button.textContent.trim() === 'OK') {
                                    button.click();
                                    return true;
                                }
                            }
                        }
                        return false;
                    })();
                    ";
                // The script both detects and dismisses. It clicks the first button labelled OK
                // inside any element with class announce and returns true; otherwise it returns
                // false without clicking anything.
                bool? isAnnouncePage = (await webView21.ExecuteScriptAsync(script) == "true");
                if (isAnnouncePage == true)
                {
                    ShowLogMessage("アナウンス画面を検出しました。\r\nしばらくお待ちください。", "アナウンス画面はスキップされました。");
                }

                ShowLogMessage("投票入力画面を呼び出しています。\r\nしばらくお待ちください。", "メインページをロードしました。");

                // 通常投票が有効かの判定
                bool basicBetPredicateTestValue = await CheckWithRetry(basicBetPredicate, 40, 500);
                if (basicBetPredicateTestValue == false)
                {
                    this.SetProgressStatus(ProgressingStatusTypes.Idle);
                    this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                    MessageBox.Show("現在通常投票が有効ではありません。投票受付前あるいは終了した可能性があります。\r\n投票処理を中断しました。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Reset before the click so the loop below is entered.
                isNormalBetPageLoaded = false;
                // Clicks only the first button whose ui-sref is bet.basic. When no such button
                // exists, nothing is clicked and the venue-screen detection below is left to fail.
                string basicBetScript = @"var buttons = document.querySelectorAll('button[ui-sref=""bet.basic""]');if (buttons.length > 0) { buttons[0].click(); }";
                await webView21.CoreWebView2.ExecuteScriptAsync(basicBetScript);
                // Each pass either returns after an error dialog or sets the flag itself, so the
                // body runs at most once.
                while (isNormalBetPageLoaded == false)
                {
                    // Blocks the UI thread for one second, then pumps pending window messages.
                    Sleep(1000);

                    // Crash対策を導入
                    bool isDepositErrorMessageScreen = await this.ExecuteWithRetryInCaseArgumentOutOfRangeExceptionOccurred<bool>(DetectDepositErrorMessageScreen, 10);
                    // The detection call above is retried up to 10 times, and only when it throws
                    // ArgumentOutOfRangeException. Any visible error window ends the run before
                    // the venue screen is checked.
                    if (isDepositErrorMessageScreen)
                    {
                        this.SetProgressStatus(ProgressingStatusTypes.Idle);
                        this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                        MessageBox.Show("投票時にエラーが発生しました。画面の内容を確認してウィンドウを閉じて下さい。\r\n投票処理はキャンセルされました。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Up to 41 detection calls 500 ms apart, and each call first waits for loading
                    // to end.
                    bool isDetectedRaceLocationSelectScreen = await CheckWithRetry(this.DetectRaceLocationSelectScreen, 40, 500);
                    if (isDetectedRaceLocationSelectScreen == false)
                    {
                        this.SetProgressStatus(ProgressingStatusTypes.Idle);
                        this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                        MessageBox.Show("レース会場選択画面が正常にロードできませんでした。画面の内容を確認してウィンドウを閉じて下さい。\r\n投票処理はキャンセルされました。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    isNormalBetPageLoaded = true;
                }

                // Not awaited; this handler returns as soon as SetRaceLocation reaches its first
                // await.
                this.SetRaceLocation();
            }
        }

        /// <summary>
        /// レース会場指定開始
        /// </summary>
        private async void SetRaceLocation()
        {
            // Looks for a span whose trimmed text is the venue name followed by the abbreviated
            // weekday in full-width parentheses. It then clicks the button that contains that
            // span, waits for loading and passes on to SetRaceNumber.
            ShowLogMessage("レース会場を指定しています。\r\nしばらくお待ちください。", "レース会場を指定しています。");

            // The weekday comes from the "ddd" format in the current culture, so the built text
            // matches the page only when that culture yields the same weekday form the page shows.
            bool existsJYOButton = await webView21.CoreWebView2.ExecuteScriptAsync(string.Format(@"
                    var spans = document.querySelectorAll('span.ng-binding');
                    var exists = Array.from(spans).some(span => span.textContent.trim() === '{0}（{1:ddd}）');
                    exists;
                ", raceLocation.RaceLocationName, raceDate)) == "true";

            if (!existsJYOButton)
            {
                this.SetProgressStatus(ProgressingStatusTypes.Idle);
                this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                MessageBox.Show("指定された日時" + this.RaceDate.ToShortDateString() + "・会場" + raceLocation.RaceLocationName + "が投票できない可能性があります。\r\n投票処理を中断しました。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Braces are doubled because the script passes through string.Format. When several
            // spans match, the last one wins, and closest('button') finds the button that wraps
            // it.
            string clickScriptJYOButton = string.Format(@"
                    var spans = document.querySelectorAll('span.ng-binding');
                    var targetButton = null;

                    spans.forEach(function(span) {{
                        if (span.textContent.trim() === '{0}（{1:ddd}）') {{
                            targetButton = span.closest('button');
                        }}
                    }});

                    if (targetButton) {{
                        targetButton.click();
                    }}
                ", raceLocation.RaceLocationName, raceDate);
            await webView21.CoreWebView2.ExecuteScriptAsync(clickScriptJYOButton);

            // Waiting here keeps SetRaceNumber from searching the race buttons before the race
            // list has rendered.
            await ObserveLoading();

            ShowLogMessage("レース会場を指定しました。\r\nしばらくお待ちください。", "レース会場を指定しました。");
            this.SetRaceNumber();
        }

        /// <summary>
        /// レース番号指定
        /// </summary>
        private async void SetRaceNumber()
        {
            // Checks that a race button with the exact race-number text exists and is not
            // disabled, clicks it, waits for loading and passes on to SetTicketType.
            ShowLogMessage("レース番号を指定します。\r\nしばらくお待ちください。", "レース番号を指定します。");

            // The script returns JSON.stringify output, so the value coming back is a JSON string
            // that itself contains JSON. The disabled test reads the span's disabled attribute,
            // not the button's.
            string detectScriptRaceNumberButton = string.Format(@"
                (function() {{
                    var spans = document.querySelectorAll('span.text.ng-binding');
                    var spanExists = false;
                    var isDisabled = false;

                    spans.forEach(function(span) {{
                        if (span.textContent.trim() === '{0}') {{
                            spanExists = true;
                            isDisabled = span.hasAttribute('disabled');
                        }}
                    }});

                    return JSON.stringify({{ spanExists: spanExists, isDisabled: isDisabled }});
                }})();
            ", RaceNumber);

            // 結果を取得
            string result = await webView21.CoreWebView2.ExecuteScriptAsync(detectScriptRaceNumberButton);
            // Unwraps the result by hand. A returned text such as
            // "{\"spanExists\":true,\"isDisabled\":false}" with outer quotes becomes
            // {"spanExists":true,"isDisabled":false} once the quotes are trimmed and every
            // backslash is removed.
            result = result.Trim('"'); // 文字列の開始と終了のダブルクォートを削除
            result = result.Replace("\\", ""); // エスケープされた文字列を処理

            // JavaScriptから取得したデータをデシリアライズ
            dynamic existsRaceNoButton = JsonConvert.DeserializeObject(result);
            // The result is dynamic, so spanExists and isDisabled are JSON token members whose
            // Value holds the boolean.
            if (existsRaceNoButton.spanExists.Value)
            {
                // An existing but disabled number is reported as closed or not on sale, and a
                // missing number as not on sale. Both end the chain, each with its own message.
                if (existsRaceNoButton.isDisabled.Value)
                {
                    this.SetProgressStatus(ProgressingStatusTypes.Idle);
                    this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                    MessageBox.Show($"指定された{raceDate.ToShortDateString()}[{RaceNumber}R]は、既に終了したレースか、現在発売していない可能性があります。\r\n投票処理はキャンセルされました。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                this.SetProgressStatus(ProgressingStatusTypes.Idle);
                this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                MessageBox.Show($"指定された{raceDate.ToShortDateString()}[{RaceNumber}R]は、発売していない可能性があります。\r\n投票処理はキャンセルされました。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // レース番号指定処理スクリプト
            ShowLogMessage("レース番号を指定します。\r\nしばらくお待ちください。", "レース番号が存在しました。");
            // Uses the same lookup as the detection script, so the button clicked belongs to the
            // span that was just checked.
            string clickScriptRaceNumberButton = string.Format(@"
                    var spans = document.querySelectorAll('span.text.ng-binding');
                    var targetButton = null;

                    spans.forEach(function(span) {{
                        if (span.textContent.trim() === '{0}') {{
                            targetButton = span.closest('button');
                        }}
                    }});

                    if (targetButton) {{
                        targetButton.click();
                    }}
                ", RaceNumber);
            await webView21.CoreWebView2.ExecuteScriptAsync(clickScriptRaceNumberButton);

            // Loading must finish before SetTicketType looks for the ticket-type select element.
            await ObserveLoading();

            ShowLogMessage("レース番号を指定しました。\r\nしばらくお待ちください。", "レース番号を指定しました。");
            SetTicketType();
        }

        /// <summary>
        /// チケット種別指定
        /// </summary>
        private async void SetTicketType()
        {
            // Confirms the ticket type name among the options of the select with id bet-basic-type
            // and selects it by index. It then fires the element's change handlers so the page's
            // Angular model picks up the selection before SetTickets runs.
            ShowLogMessage("馬券を入力しています。\r\nしばらくお待ちください。", "馬券入力画面をロードしました。");

            // This check compares trimmed textContent, but the selection below compares the
            // untrimmed option text. An option with surrounding spaces therefore passes here and
            // ends the run at the second check with its own message.
            string detectSikiListScript = @"
                (function() {
                    var selectElement = document.getElementById('bet-basic-type');
                    if (!selectElement) return false;

                    var options = selectElement.querySelectorAll('option');
                    for (var i = 0; i < options.length; i++) {
                        if (options[i].textContent.trim() === '" + ticketType.TicketTypeName + @"') {
                            return true;
                        }
                    }
                    return false;
                })();
                ";
            bool existsDetectSikiListScript = await webView21.ExecuteScriptAsync(detectSikiListScript) == "true";
            if (!existsDetectSikiListScript)
            {
                this.SetProgressStatus(ProgressingStatusTypes.Idle);
                this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                MessageBox.Show($"指定されたレース{raceDate.ToShortDateString()}[{raceNumber}R]の{ticketType.TicketTypeName}は締め切られたか、販売されておりません。\r\n投票処理はキャンセルされました。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ShowLogMessage("馬券を入力しています。\r\nしばらくお待ちください。", "チケット種別が存在しました。");

            // Setting selectedIndex from a script does not raise a change event by itself, which
            // is why the trigger follows.
            string selectSikiScript = @"
                (function() {
                    var selectElement = document.getElementById('bet-basic-type');
                    if (!selectElement) return false;

                    for (var i = 0; i < selectElement.options.length; i++) {
                        if (selectElement.options[i].text === '" + ticketType.TicketTypeName + @"') {
                            selectElement.selectedIndex = i;
                            return true;
                        }
                    }
                    return false;
                })();
                ";
            bool existsSelectSikiScript = await webView21.ExecuteScriptAsync(selectSikiScript) == "true";
            if (!existsSelectSikiScript)
            {
                this.SetProgressStatus(ProgressingStatusTypes.Idle);
                this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                MessageBox.Show($"指定されたレース{raceDate.ToShortDateString()}[{raceNumber}R]には、{ticketType.TicketTypeName}は販売されておりません。\r\n投票処理はキャンセルされました。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ShowLogMessage("馬券を入力しています。\r\nしばらくお待ちください。", "チケット種別を選択しました。");
            // triggerHandler('change') runs the handlers Angular attached to the element, so the
            // model sees the value set from the script.
            string angularInvokeScript = "angular.element(document.getElementById('bet-basic-type')).triggerHandler('change');";
            await webView21.ExecuteScriptAsync(angularInvokeScript);

            ShowLogMessage("馬券を入力しています。\r\nしばらくお待ちください。", "チケット種別トリガーを実行しました。");
            this.SetTickets();
        }

        /// <summary>
        /// 馬券の設定開始
        /// </summary>
        private async void SetTickets()
        {
            // Enters each ticket in list order: click the number checkboxes for the ticket type,
            // type the amount in hundreds, press Set, and wait for the set spinner to disappear.
            // After all tickets it opens the cart list and hands over to InputTotalAmount.
            ShowLogMessage("馬券を入力しています。\r\nしばらくお待ちください。", "馬券入力処理を実行します。");

            Caldavio.Debug.Log.Write("投票ログ_23 : 馬券入力遅延実行開始");

            // SetTicket処理
            int betTicketIndex = 0;
            // An empty list goes straight to the finishing button, and InputTotalAmount then
            // enters a total of 0 on a fresh form.
            while (betTicketIndex < betTickets.Count)
            {
                ShowLogMessage("馬券を入力しています。\r\nしばらくお待ちください。", $"馬券({(betTicketIndex + 1)})の馬券入力処理を実行します。");
                // Half-second pause, blocking the UI thread, before touching this ticket's
                // checkboxes.
                this.Sleep(500);

                BetTicketClass betTicket = betTickets[betTicketIndex];
                // Only four ticket types have number-entry branches. For any other type no
                // checkbox is clicked, but the amount and Set steps still run.
                if (ticketType.TicketTypeEnumeration == TicketTypeContainer.EnumerationTicketType.BracketQuinella)
                {
                    // The cast throws InvalidCastException if this ticket's combination is not a
                    // NumberCombination2.
                    NumberCombination.NumberCombination2 numberCombination = (NumberCombination.NumberCombination2)betTicket.NumberCombination;
                    // Bracket checkboxes use the id frameNo plus the number, for example frameNo3
                    // for bracket 3.
                    string scriptFirstNumber = $@"
                        (function() {{
                            var checkbox = document.getElementById('frameNo{numberCombination.FirstNumber}');
                            if (checkbox) {{
                                checkbox.click();
                                return true;
                            }} else {{
                                return false;
                            }}
                        }})();
                        ";
                    bool existScriptFirstNumber = await webView21.ExecuteScriptAsync(scriptFirstNumber) == "true";
                    if (!existScriptFirstNumber)
                    {
                        this.SetProgressStatus(ProgressingStatusTypes.Idle);
                        this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                        MessageBox.Show($"指定された1番目の番号{numberCombination.FirstNumber}を選択できませんでした。\r\n投票せずに中断します。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // A pair such as 3-3 cannot be entered by clicking frameNo3 twice, because a
                    // second click would clear the box, so the same-number button is pressed
                    // instead.
                    bool useZorome = false;
                    if (numberCombination.FirstNumber == numberCombination.LastNumber)
                    {
                        useZorome = true;
                    }

                    if (useZorome)
                    {
                        // Only an enabled button whose trimmed text matches is clicked. A disabled
                        // or missing button ends the run with the same-number message.
                        string scriptZorome = @"
                            (function() {
                                var buttons = document.querySelectorAll('button');
                                for (var i = 0; i < buttons.length; i++) {
                                    if (buttons[i].textContent.trim() === 'ゾロ目' && !buttons[i].disabled) {
                                        buttons[i].click();
                                        return true;
                                    }
                                }
                                return false;
                            })();
                            ";
                        bool existScriptZorome = await webView21.ExecuteScriptAsync(scriptZorome) == "true";
                        if (!existScriptZorome)
                        {
                            this.SetProgressStatus(ProgressingStatusTypes.Idle);
                            this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                            MessageBox.Show($"指定された{numberCombination}はゾロ目指定ができないため投票は実行できませんでした。\r\n投票せずに中断します。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        // For different brackets the second pick is a second frameNo checkbox; for
                        // example, 2-6 clicks frameNo2 and then frameNo6.
                        string scriptLastNumber = $@"
                        (function() {{
                            var checkbox = document.getElementById('frameNo{numberCombination.LastNumber}');
                            if (checkbox) {{
                                checkbox.click();
                                return true;
                            }} else {{
                                return false;
                            }}
                        }})();
                        ";
                        bool existScriptLastNumber = await webView21.ExecuteScriptAsync(scriptLastNumber) == "true";
                        if (!existScriptLastNumber)
                        {
                            this.SetProgressStatus(ProgressingStatusTypes.Idle);
                            this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                            MessageBox.Show($"指定された2番目の番号{numberCombination.LastNumber}を選択できませんでした。\r\n投票せずに中断します。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }

                // Quinella uses no plus the horse number for both picks, for example no5 and no12
                // for 5-12.
                if (ticketType.TicketTypeEnumeration == TicketTypeContainer.EnumerationTicketType.Quinella)
                {
                    NumberCombination.NumberCombination2 numberCombination = (NumberCombination.NumberCombination2)betTicket.NumberCombination;
                    string scriptFirstNumber = $@"
                        (function() {{
                            var checkbox = document.getElementById('no{numberCombination.FirstNumber}');
                            if (checkbox) {{
                                checkbox.click();
                                return true;
                            }} else {{
                                return false;
                            }}
                        }})();
                        ";
                    bool existScriptFirstNumber = await webView21.ExecuteScriptAsync(scriptFirstNumber) == "true";
                    if (!existScriptFirstNumber)
                    {
                        this.SetProgressStatus(ProgressingStatusTypes.Idle);
                        this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                        MessageBox.Show($"指定された1番目の番号{numberCombination.FirstNumber}を選択できませんでした。\r\n投票せずに中断します。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    string scriptLastNumber = $@"
                        (function() {{
                            var checkbox = document.getElementById('no{numberCombination.LastNumber}');
                            if (checkbox) {{
                                checkbox.click();
                                return true;
                            }} else {{
                                return false;
                            }}
                        }})();
                        ";
                    bool existScriptLastNumber = await webView21.ExecuteScriptAsync(scriptLastNumber) == "true";
                    if (!existScriptLastNumber)
                    {
                        this.SetProgressStatus(ProgressingStatusTypes.Idle);
                        this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                        MessageBox.Show($"指定された2番目の番号{numberCombination.LastNumber}を選択できませんでした。\r\n投票せずに中断します。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // Exacta picks are positional: the first number goes to the horse1_no ids and the
                // last to the horse2_no ids, so 5-12 and 12-5 click different boxes.
                if (ticketType.TicketTypeEnumeration == TicketTypeContainer.EnumerationTicketType.Exacta)
                {
                    NumberCombination.NumberCombination2 numberCombination = (NumberCombination.NumberCombination2)betTicket.NumberCombination;
                    string scriptFirstNumber = $@"
                        (function() {{
                            var checkbox = document.getElementById('horse1_no{numberCombination.FirstNumber}');
                            if (checkbox) {{
                                checkbox.click();
                                return true;
                            }} else {{
                                return false;
                            }}
                        }})();
                        ";
                    bool existScriptFirstNumber = await webView21.ExecuteScriptAsync(scriptFirstNumber) == "true";
                    if (!existScriptFirstNumber)
                    {
                        this.SetProgressStatus(ProgressingStatusTypes.Idle);
                        this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                        MessageBox.Show($"指定された1番目の番号{numberCombination.FirstNumber}を選択できませんでした。\r\n投票せずに中断します。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    string scriptLastNumber = $@"
                        (function() {{
                            var checkbox = document.getElementById('horse2_no{numberCombination.LastNumber}');
                            if (checkbox) {{
                                checkbox.click();
                                return true;
                            }} else {{
                                return false;
                            }}
                        }})();
                        ";
                    bool existScriptLastNumber = await webView21.ExecuteScriptAsync(scriptLastNumber) == "true";
                    if (!existScriptLastNumber)
                    {
                        this.SetProgressStatus(ProgressingStatusTypes.Idle);
                        this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                        MessageBox.Show($"指定された2番目の番号{numberCombination.LastNumber}を選択できませんでした。\r\n投票せずに中断します。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // Trio clicks three no ids from the same list as quinella, and the run stops at
                // the first missing one.
                if (ticketType.TicketTypeEnumeration == TicketTypeContainer.EnumerationTicketType.Trio)
                {
                    NumberCombination.NumberCombination3 numberCombination = (NumberCombination.NumberCombination3)betTicket.NumberCombination;
                    string scriptFirstNumber = $@"
                        (function() {{
                            var checkbox = document.getElementById('no{numberCombination.FirstNumber}');
                            if (checkbox) {{
                                checkbox.click();
                                return true;
                            }} else {{
                                return false;
                            }}
                        }})();
                        ";
                    bool existScriptFirstNumber = await webView21.ExecuteScriptAsync(scriptFirstNumber) == "true";
                    if (!existScriptFirstNumber)
                    {
                        this.SetProgressStatus(ProgressingStatusTypes.Idle);
                        this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                        MessageBox.Show($"指定された1番目の番号{numberCombination.FirstNumber}を選択できませんでした。\r\n投票せずに中断します。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    string scriptSecondNumber = $@"
                        (function() {{
                            var checkbox = document.getElementById('no{numberCombination.SecondNumber}');
                            if (checkbox) {{
                                checkbox.click();
                                return true;
                            }} else {{
                                return false;
                            }}
                        }})();
                        ";
                    bool existScriptSecondNumber = await webView21.ExecuteScriptAsync(scriptSecondNumber) == "true";
                    if (!existScriptSecondNumber)
                    {
                        this.SetProgressStatus(ProgressingStatusTypes.Idle);
                        this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                        MessageBox.Show($"指定された2番目の番号{numberCombination.SecondNumber}を選択できませんでした。\r\n投票せずに中断します。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    string scriptThirdNumber = $@"
                        (function() {{
                            var checkbox = document.getElementById('no{numberCombination.ThirdNumber}');
                            if (checkbox) {{
                                checkbox.click();
                                return true;
                            }} else {{
                                return false;
                            }}
                        }})();
                        ";
                    bool existScriptThirdNumber = await webView21.ExecuteScriptAsync(scriptThirdNumber) == "true";
                    if (!existScriptThirdNumber)
                    {
                        this.SetProgressStatus(ProgressingStatusTypes.Idle);
                        this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                        MessageBox.Show($"指定された3番目の番号{numberCombination.ThirdNumber}を選択できませんでした。\r\n投票せずに中断します。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                // Pause after this ticket's number clicks and before its amount field is filled.
                this.Sleep(500);

                ShowLogMessage("馬券を入力しています。\r\nしばらくお待ちください。", $"馬券({(betTicketIndex + 1)})の金額入力処理を実行します。");
                // The total keeps the full amounts for InputTotalAmount, while the field receives
                // amount / 100. For amounts of 1500 and 300 the fields get 15 and 3, and sum
                // becomes 1800. Integer division drops any remainder, so 250 is entered as 2.
                sum += betTicket.BetAmount;
                int calcedBetAmount = betTicket.BetAmount / 100;

                // The input is found by its aria-labelledby value and must be enabled. The value
                // is assigned directly, which the page model does not see until the change trigger
                // below.
                string scriptInputBetValue = $@"
                    (function() {{
                        var inputElement = document.querySelector('input[aria-labelledby=\""select-list-amount-unit\""]');
                        if (inputElement && !inputElement.disabled) {{
                            inputElement.value = '{calcedBetAmount}';
                            return true;
                        }} else {{
                            return false;
                        }}
                    }})();
                    ";
                bool existScriptInputBetValue = await webView21.ExecuteScriptAsync(scriptInputBetValue) == "true";
                if (!existScriptInputBetValue)
                {
                    this.SetProgressStatus(ProgressingStatusTypes.Idle);
                    this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                    MessageBox.Show($"指定された金額（{betTicket.BetAmount}）を入力できませんでした。\r\n投票せずに中断します。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Angularバインディング強制実行
                string scriptTriggerAngularBinding = @"angular.element(document.querySelector('input[aria-labelledby=\""select-list-amount-unit\""]')).triggerHandler('change');";
                // Fires the input's change handlers so the directly assigned amount reaches the
                // page model before Set is pressed.
                await webView21.ExecuteScriptAsync(scriptTriggerAngularBinding);

                this.Sleep(500);
                ShowLogMessage("馬券を入力しています。\r\nしばらくお待ちください。", $"馬券({(betTicketIndex + 1)})のセット処理を実行します。");
                // Clicks the first enabled button whose trimmed text is セット. When there is none,
                // for example with a scratched horse as the dialog text says, the run ends without
                // voting.
                string scriptSetTicket = @"
                    (function() {
                        var buttons = document.querySelectorAll('button');
                        for (var i = 0; i < buttons.length; i++) {
                            if (buttons[i].textContent.trim() === 'セット' && !buttons[i].disabled) {
                                buttons[i].click();
                                return true;
                            }
                        }
                        return false;
                    })();
                    ";
                bool existScriptSetTicket = await webView21.ExecuteScriptAsync(scriptSetTicket) == "true";
                if (!existScriptSetTicket)
                {
                    this.SetProgressStatus(ProgressingStatusTypes.Idle);
                    this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                    MessageBox.Show($"取消馬が存在するなどの理由で馬券をセットできませんでした。\r\n投票処理はキャンセルされました。\r\n\r\n投票処理中の馬券：{betTicket.NumberCombination.ToString()}", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ShowLogMessage("馬券を入力しています。\r\nしばらくお待ちください。", $"馬券({(betTicketIndex + 1)})の処理完了まで待機しています。");

                // IsLoading checks only the set spinner, not the indicators ObserveLoading uses.
                // The loop has no limit and blocks the UI thread half a second per pass.
                while (await IsLoading())
                {
                    Caldavio.Debug.Log.Write("UUUU:馬券セット後のローディングマークの表示中：UUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUU");
                    this.Sleep(500);
                }

                // Advances only after the spinner has gone, so the next ticket's clicks are made
                // against a settled form.
                betTicketIndex++;
            }

            // 全馬券のセット終了ボタン
            ShowLogMessage("馬券を入力しています。\r\nしばらくお待ちください。", "馬券の入力終了処理を実行しています。");
            // Opens the list of set tickets through the button bound to vm.onShowBetList(); a
            // missing button ends the run.
            string clickScriptOnFinishedSetButton = @"
                (function() {
                    var button = document.querySelector('button[ng-click=""vm.onShowBetList()""]');
                    if (button) {
                        button.click();
                        return true;
                    }
                    return false;
                })();
                ";
            bool existClickScriptOnFinishedSetButton = await webView21.ExecuteScriptAsync(clickScriptOnFinishedSetButton) == "true";
            if (!existClickScriptOnFinishedSetButton)
            {
                this.SetProgressStatus(ProgressingStatusTypes.Idle);
                this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                MessageBox.Show("入力終了ボタンをクリックできませんでした。\r\n投票せずに中断します。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ShowLogMessage("馬券を入力しています。\r\nしばらくお待ちください。", "馬券の入力処理がすべて完了しました。");

            // Not awaited; SetTickets ends while InputTotalAmount carries on the chain.
            this.InputTotalAmount();
        }

        /// <summary>
        /// セットした金額を入力し確定する
        /// </summary>
        private async void InputTotalAmount()
        {
            // Types the accumulated sum into the cart's total field and fires its change handlers.
            // With automatic betting it then presses purchase, dismisses the confirmation dialog
            // and checks for the purchase-limit message; otherwise it stops so the user can
            // confirm.
            await this.ObserveLoading();

            // ここから最後の処理
            ShowLogMessage("合計金額を入力しています。\r\nしばらくお待ちください。", "合計金額の入力処理を実行しています。");
            // The value written is the sum of every ticket's full amount, not the per-field units;
            // for tickets of 1500 and 300 it writes 1800.
            string scriptInputTotalAmount =
                $@"
                (function() {{
                    var inputElement = document.querySelector('input[ng-attr-aria-labelledby=""cart-amount-total-unit""]');
                    if (inputElement && !inputElement.disabled) {{
                        inputElement.value = '{sum}';
                        return true;
                    }} else {{
                        return false;
                    }}
                }})();
                ";
            bool existScriptInputTotalAmount = await webView21.ExecuteScriptAsync(scriptInputTotalAmount) == "true";
            if (!existScriptInputTotalAmount)
            {
                this.SetProgressStatus(ProgressingStatusTypes.Idle);
                this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                MessageBox.Show("合計金額を入力できませんでした。\r\n投票せずに中断します。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ShowLogMessage("合計金額を入力しています。\r\nしばらくお待ちください。", "合計金額の入力トリガー処理を実行しています。");
            // Same binding trigger as for the per-ticket amount, so the page model holds the typed
            // total.
            string triggerScriptInputTotalAmount = "angular.element(document.querySelector('input[ng-attr-aria-labelledby=\"cart-amount-total-unit\"]')).triggerHandler('change');";
            await webView21.ExecuteScriptAsync(triggerScriptInputTotalAmount);

            ShowLogMessage("合計金額を入力しました。\r\nしばらくお待ちください。", "合計金額の入力処理が完了しました。");

            if (this.isAutomaticBet)
            {
                ShowLogMessage("自動投票処理を実行しています。\r\nしばらくお待ちください。", "自動投票処理を実行しています。");

                // Clicks only an enabled button bound to vm.clickPurchase().
                string clickScriptPurchaseButton = @"
            (function() {
                var button = document.querySelector('button[ng-click=""vm.clickPurchase()""]');
                if (button && !button.disabled) {
                    button.click();
                    return true;
                }
                return false;
            })();
            ";
                bool existClickScriptPurchaseButton =
                    await webView21.ExecuteScriptAsync(clickScriptPurchaseButton) == "true";
                if (!existClickScriptPurchaseButton)
                {
                    this.SetProgressStatus(ProgressingStatusTypes.Idle);
                    this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                    MessageBox.Show("購入ボタンを押せませんでした。\r\n投票せずに中断します。", "投票エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                ShowLogMessage("自動投票処理を実行しています。\r\nしばらくお待ちください。", "購入処理を開始しています。");
                // Waits, with up to 41 checks 500 ms apart, for an error-window div whose
                // aria-hidden is false. The dismissal step below runs whether or not such a window
                // appeared within that time.
                await CheckWithRetry(async () =>
                {
                    string detectScriptErrorWindow = @"
                (function() {
                    var div = document.querySelector('div.ipat-error-window[aria-hidden=""false""]');
                    return div !== null;
                })();
            ";
                    bool existDetectScriptErrorWindow =
                        await webView21.ExecuteScriptAsync(detectScriptErrorWindow) == "true";

                    return existDetectScriptErrorWindow;
                }, 40, 500);

                // One more second before looking for the OK button.
                this.Sleep(1000);
                ShowLogMessage("自動投票処理を実行しています。\r\nしばらくお待ちください。", "購入確認処理を実行中です。");
                // Clicks the first button bound to vm.dismiss() whose trimmed text is OK.
                string clickScriptOnConfirmationDialogOkButton = @"
                (function() {
                    var buttons = document.querySelectorAll('button[ng-click=""vm.dismiss()""]');
                    for (var i = 0; i < buttons.length; i++) {
                        if (buttons[i].textContent.trim() === 'OK') {
                            buttons[i].click();
                            return true;
                        }
                    }
                    return false;
                })();
            ";
                bool existClickScriptOnConfirmationDialogOkButton =
                    await webView21.ExecuteScriptAsync(clickScriptOnConfirmationDialogOkButton) == "true";
                if (!existClickScriptOnConfirmationDialogOkButton)
                {
                    this.SetProgressStatus(ProgressingStatusTypes.Idle);
                    this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                    MessageBox.Show("OKボタンを押せませんでした。\r\n投票せずに中断します。", "投票エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                ShowLogMessage("自動投票処理を実行しています。\r\nしばらくお待ちください。", "購入処理を実行中です。");
                // Waits for the loading indicators to clear and then one more second before
                // reading the result dialog text.
                await ObserveLoading();
                this.Sleep(1000);

                // Searches every element bound to vm.cBody for the purchase-limit message. A match
                // ends the run with an error even though purchase has already been pressed.
                string checkOverBuyScript = @"
                (function() {
                    var divs = document.querySelectorAll('div[ng-bind-html=""vm.cBody""]');
                    for (var i = 0; i < divs.length; i++) {
                        if (divs[i].textContent.includes('購入限度額を超えました。')) {
                            return true;
                        }
                    }
                    return false;
                })();
            ";
                bool existCheckOverBuyScript = await webView21.ExecuteScriptAsync(checkOverBuyScript) == "true";
                if (existCheckOverBuyScript)
                {
                    this.SetProgressStatus(ProgressingStatusTypes.Idle);
                    this.SetCautionLabel("投票処理は中断されました。", CautionLabelTypes.Interrupted);
                    MessageBox.Show("購入限度額を超えたため投票が中断しました。", "投票エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The absence of the limit message is treated as completion; the banner turns to
                // the completed colour.
                this.SetProgressStatus(ProgressingStatusTypes.Idle);
                this.SetCautionLabel("投票処理は完了しました。", CautionLabelTypes.Completed);
                ShowLogMessage("投票しました。この画面は自動的に閉じます。しばらくお待ちください。", "投票完了画面をロードしました。");
                // autoCloseTimer_Tick closes the form with DialogResult.OK after 6000 ms, which is
                // six seconds.
                this.autoCloseTimer.Interval = 6000;
                this.autoCloseTimer.Enabled = true;
            }
            else
            {
                // Manual mode leaves the filled cart on screen and plays a sound so the user can
                // check it and press purchase.
                this.SetProgressStatus(ProgressingStatusTypes.Idle);
                this.SetCautionLabel("投票の【準備】が完了しました。", CautionLabelTypes.Completed);
                ShowLogMessage("準備ができました。\r\n入力内容を必ず確認していただき、問題がなければ「購入する」ボタンをクリックしてください。\r\n\r\n投票後はこの画面を閉じてください。", "投票確認画面をロードしました。");
                SystemSounds.Exclamation.Play();
            }

            // Written at the end of both branches, but not on any early return above.
            Caldavio.Debug.Log.Write("投票ログ_99 : 処理終了");
        }

        /// <summary>
        /// 入出金エラー確認画面に遷移していないか確認
        /// </summary>
        /// <returns></returns>
        private async Task<bool> DetectDepositErrorMessageScreen()
        {
            // True when any error-window div has aria-hidden set to false, that is, when the page
            // is showing it. Called once per pass of the venue-screen wait loop.
            string resultString = await webView21.CoreWebView2.ExecuteScriptAsync("var divs = document.querySelectorAll('div.ipat-error-window[aria-hidden=\"false\"]'); var exists = divs.length > 0; exists;");
            return resultString == "true";
        }

        /// <summary>
        /// Each call waits for loading first, so under CheckWithRetry the 500 ms sleeps add to
        /// those waits.
        /// </summary>
        private async Task<bool> DetectRaceLocationSelectScreen()
        {
            await ObserveLoading();
            // The presence of any div with class ipat-vote is taken as the venue selection screen.
            bool resultValue = (await webView21.CoreWebView2.ExecuteScriptAsync("var divs = document.querySelectorAll('div.ipat-vote'); var exists = divs.length > 0; exists;") == "true");
            return resultValue;
        }

        /// <summary>
        /// True when no basic-bet button carries a disabled attribute. This includes a page with no
        /// basic-bet button at all.
        /// </summary>
        private async Task<bool> basicBetPredicate()
        {
            await ObserveLoading();
            bool resultValue = !(await webView21.CoreWebView2.ExecuteScriptAsync("var buttons = document.querySelectorAll('button[ui-sref=\"bet.basic\"][disabled]'); var exists = buttons.length > 0; exists;") == "true");
            return resultValue;
        }

        /// <summary>
        /// レース会場指定ページ呼び出し完了イベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void SelectRaceLocationPage_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // On success it detaches itself, sets isNormalBetPageLoaded so the wait loop after the
            // basic-bet click is skipped if it has not started, and waits for loading.
            if (e.IsSuccess)
            {
                webView21.CoreWebView2.NavigationCompleted -= SelectRaceLocationPage_NavigationCompleted;
                isNormalBetPageLoaded = true;

                await this.ObserveLoading();
            }
        }

        #region InitializeComponent

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ヘルプToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem バージョン情報ToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Holds the longer user-facing text from ShowLogMessage, while the status strip label
        /// holds the short step text.
        /// </summary>
        private System.Windows.Forms.Label informationLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ソースコピーToolStripMenuItem;
        /// <summary>
        /// Stays disabled until a completed automatic purchase, then closes the form once.
        /// </summary>
        private System.Windows.Forms.Timer autoCloseTimer;
        private System.Windows.Forms.ToolStripMenuItem ソースコピー2ToolStripMenuItem;
        /// <summary>
        /// Banner docked at the top; SetCautionLabel sets its text and background colour.
        /// </summary>
        private System.Windows.Forms.Label CautionL;
        /// <summary>
        /// Browser control filling the space left by the docked top and bottom controls; all page
        /// automation goes through it.
        /// </summary>
        private Microsoft.Web.WebView2.WinForms.WebView2 webView21;

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the auto-close timer, so disposing it here disposes
            // that timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BetExplorer));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ヘルプToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.バージョン情報ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ソースコピーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ソースコピー2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.informationLabel = new System.Windows.Forms.Label();
            this.autoCloseTimer = new System.Windows.Forms.Timer(this.components);
            this.CautionL = new System.Windows.Forms.Label();
            this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 738);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(957, 23);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 17);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(123, 18);
            this.toolStripStatusLabel1.Text = "投票処理を実行します。";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ヘルプToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(957, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ヘルプToolStripMenuItem
            // 
            this.ヘルプToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.バージョン情報ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.debugToolStripMenuItem});
            this.ヘルプToolStripMenuItem.Name = "ヘルプToolStripMenuItem";
            this.ヘルプToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.ヘルプToolStripMenuItem.Text = "ヘルプ";
            // 
            // バージョン情報ToolStripMenuItem
            // 
            this.バージョン情報ToolStripMenuItem.Name = "バージョン情報ToolStripMenuItem";
            this.バージョン情報ToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.バージョン情報ToolStripMenuItem.Text = "バージョン情報...";
            this.バージョン情報ToolStripMenuItem.Click += new System.EventHandler(this.バージョン情報ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(148, 6);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ソースコピーToolStripMenuItem,
            this.ソースコピー2ToolStripMenuItem});
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            this.debugToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.debugToolStripMenuItem.Text = "Debug";
            // 
            // ソースコピーToolStripMenuItem
            // 
            this.ソースコピーToolStripMenuItem.Name = "ソースコピーToolStripMenuItem";
            this.ソースコピーToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.ソースコピーToolStripMenuItem.Text = "ソースコピー";
            this.ソースコピーToolStripMenuItem.Click += new System.EventHandler(this.ソースコピーToolStripMenuItem_Click);
            // 
            // ソースコピー2ToolStripMenuItem
            // 
            this.ソースコピー2ToolStripMenuItem.Name = "ソースコピー2ToolStripMenuItem";
            this.ソースコピー2ToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.ソースコピー2ToolStripMenuItem.Text = "ソースコピー2";
            this.ソースコピー2ToolStripMenuItem.Click += new System.EventHandler(this.ソースコピー2ToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.informationLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 55);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(957, 63);
            this.panel1.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(870, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 47);
            this.button1.TabIndex = 1;
            this.button1.Text = "閉じる";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // informationLabel
            // 
            this.informationLabel.Location = new System.Drawing.Point(12, 8);
            this.informationLabel.Name = "informationLabel";
            this.informationLabel.Size = new System.Drawing.Size(723, 47);
            this.informationLabel.TabIndex = 0;
            this.informationLabel.Text = "投票処理を実行します。";
            // 
            // autoCloseTimer
            // 
            this.autoCloseTimer.Tick += new System.EventHandler(this.autoCloseTimer_Tick);
            // 
            // CautionL
            // 
            this.CautionL.BackColor = System.Drawing.Color.DarkRed;
            this.CautionL.Dock = System.Windows.Forms.DockStyle.Top;
            this.CautionL.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CautionL.ForeColor = System.Drawing.Color.White;
            this.CautionL.Location = new System.Drawing.Point(0, 24);
            this.CautionL.Name = "CautionL";
            this.CautionL.Size = new System.Drawing.Size(957, 31);
            this.CautionL.TabIndex = 4;
            this.CautionL.Text = "投票処理中です。操作せずにお待ちください。";
            this.CautionL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // webView21
            // 
            this.webView21.AllowExternalDrop = true;
            this.webView21.CreationProperties = null;
            this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webView21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webView21.Location = new System.Drawing.Point(0, 118);
            this.webView21.Name = "webView21";
            this.webView21.Size = new System.Drawing.Size(957, 620);
            this.webView21.TabIndex = 5;
            this.webView21.ZoomFactor = 1D;
            // 
            // BetExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(957, 761);
            this.Controls.Add(this.webView21);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.CautionL);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "BetExplorer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "投票エクスプローラー";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BetExplorer_FormClosing);
            this.Load += new System.EventHandler(this.BetExplorer_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion InitializeComponent

        #region ロジック関係

        private enum ControlNames
        {
            JYO,    // 開催場所
            Race,   // レース番号
            Siki    // 券種
        }

        /// <summary>
        /// SetProgressStatus accepts None and changes nothing for it.
        /// </summary>
        private enum ProgressingStatusTypes
        {
            None,
            Processing,
            Idle
        }

        /// <summary>
        /// Each value except None selects a banner colour in SetCautionLabel.
        /// </summary>
        private enum CautionLabelTypes
        {
            None,
            Running,
            Interrupted,
            Completed
        }

        /// <summary>
        /// 警告ラベルの設定
        /// </summary>
        /// <param name="message">設定する文言</param>
        private void SetCautionLabel(string message, CautionLabelTypes cautionLabelType)
        {
            // None keeps the current background but still replaces the text. The default branch
            // runs only for values outside the four declared members, such as a cast integer.
            switch (cautionLabelType)
            {
                case CautionLabelTypes.Running:
                    CautionL.BackColor = System.Drawing.ColorTranslator.FromHtml("#1975B5");
                    break;

                case CautionLabelTypes.Interrupted:
                    CautionL.BackColor = System.Drawing.ColorTranslator.FromHtml("#700C15");
                    break;

                case CautionLabelTypes.Completed:
                    CautionL.BackColor = System.Drawing.ColorTranslator.FromHtml("#4f8001");
                    break;

                case CautionLabelTypes.None:
                    break;

                default:
                    CautionL.BackColor = System.Drawing.ColorTranslator.FromHtml("#6D7E86");
                    break;
            }

            CautionL.Text = message;
        }

        /// <summary>
        /// Both labels are replaced on every call: informationLabel gets the longer user message
        /// and the status strip gets the short step description.
        /// </summary>
        private void ShowLogMessage(string informationLabelText, string toolStripStatusLabelText)
        {
            this.informationLabel.Text = informationLabelText;
            this.toolStripStatusLabel1.Text = toolStripStatusLabelText;
        }

        private void SetProgressStatus(ProgressingStatusTypes progressingStatusType)
        {
            // Processing switches to a marquee animation and Idle shows a full solid bar. None, or
            // any other value, leaves the bar unchanged.
            switch (progressingStatusType)
            {
                case ProgressingStatusTypes.Processing:
                    this.toolStripProgressBar1.Value = 30;
                    this.toolStripProgressBar1.Style = ProgressBarStyle.Marquee;
                    break;

                case ProgressingStatusTypes.Idle:
                    this.toolStripProgressBar1.Value = 100;
                    this.toolStripProgressBar1.Style = ProgressBarStyle.Blocks;
                    break;
            }
        }

        /// <summary>
        /// Blocks the calling thread, which here is the UI thread, then processes queued window
        /// messages. The form therefore repaints only after each pause, and events such as a click
        /// on 閉じる can run inside this call.
        /// </summary>
        private void Sleep(int milisecond = 1000)
        {
            System.Threading.Thread.Sleep(milisecond);
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Runs the action once after the interval. Because System.Timers.Timer raises Elapsed on a
        /// thread-pool thread, the action runs there, after the handler has stopped, unsubscribed
        /// and disposed the timer; UI work inside the action needs marshalling to the UI thread.
        /// </summary>
        private void ExecuteWithDelaying(Action action, int interval = 200)
        {
            delayTimer = new System.Timers.Timer();
            delayTimer.Interval = interval;
            delayTimer.AutoReset = false;

            delayTimer_ElapsedEventHandler = (xsender, xe) =>
            {
                delayTimer.Stop();
                delayTimer.Enabled = false;
                delayTimer.Elapsed -= delayTimer_ElapsedEventHandler;
                delayTimer.Close();
                delayTimer.Dispose();

                action();
            };
            delayTimer.Elapsed += delayTimer_ElapsedEventHandler;
            delayTimer.Start();
        }

        /// <summary>
        /// Polls CheckLoading every 300 ms until it reports false, then waits another 500 ms. There
        /// is no upper bound, so a page whose indicators never clear keeps this awaiting.
        /// </summary>
        private async Task ObserveLoading()
        {
            while (await CheckLoading())
            {
                await Task.Delay(300);
            }
            await Task.Delay(500);
        }

        /// <summary>
        /// Two checks in order. Loading is reported when no div has both the list-loading and
        /// ng-hide classes, that is, when no hidden list spinner is present; otherwise loading is
        /// still reported if any ipat-loading div exists.
        /// </summary>
        private async Task<bool> CheckLoading()
        {
            bool isLoading = false;

            // CASINOの画面.ローディング判定
            bool isListLoadingHidden = (await webView21.CoreWebView2.ExecuteScriptAsync("document.querySelectorAll('div.list-loading.ng-hide').length;") != "0");
            isLoading = !isListLoadingHidden;

            if (!isLoading)
            {
                // IPATの画面.ローディング判定
                bool isLoadingIpat = (await webView21.CoreWebView2.ExecuteScriptAsync("var divs = document.querySelectorAll('div.ipat-loading'); var exists = divs.length > 0; exists;") == "true");
                if (isLoadingIpat)
                {
                    isLoading = true;
                }
            }

            return isLoading;
        }

        /// <summary>
        /// 馬券セット後のローディング表示中か判定
        /// </summary>
        /// <returns></returns>
        private async Task<bool> IsLoading()
        {
            // Looks for the spinner span rendered under ng-if="vm.bLoading". ng-if removes the
            // element while its condition is false, so the span's presence alone means loading.
            string script = @"
                    (function() {
                        var span = document.querySelector('span.loader.ng-scope[ng-if=""vm.bLoading""]');
                        return span !== null;
                    })();
                    ";
            bool isLoading = await webView21.ExecuteScriptAsync(script) == "true";
            return isLoading;
        }

        /// <summary>
        /// Calls the predicate and, while it returns false and fewer than retryMaxCount retries
        /// have happened, sleeps and calls it again. With 40 and 500 that is at most 41 calls and
        /// 40 half-second sleeps; the last result is returned, and a retryMaxCount of 0 gives a
        /// single call.
        /// </summary>
        private async Task<bool> CheckWithRetry(Func<Task<bool>> predicate, int retryMaxCount = 10,
            int sleepMiliSecond = 1000)
        {
            int retryCount = 0;

            bool result = false;
            while (!(result = await predicate()) && retryCount++ < retryMaxCount)
            {
                Caldavio.Debug.Log.Write("Retried...Retried...Retried...Retried...Retried...Retried...Retried...");
                Sleep(sleepMiliSecond);
            }

            return result;
        }

        /// <summary>
        /// ArgumentOutOfRangeException発生時に再試行しながら処理を実行する
        /// </summary>
        /// <param name="retryMaxCount"></param>
        /// <returns></returns>
        private async Task<TResult> ExecuteWithRetryInCaseArgumentOutOfRangeExceptionOccurred<TResult>(Func<Task<TResult>> function, int retryMaxCount = 10)
        {
            // The count rises before each call, so with retryMaxCount 10 the function runs at most
            // 10 times and the tenth ArgumentOutOfRangeException is rethrown. Other exceptions
            // propagate at once, and a retryMaxCount of 0 or less skips the loop and returns
            // default(TResult), which is false for bool.
            int retryCount = 0;
            TResult returnedObject = default(TResult);

            while (!(retryCount >= retryMaxCount))
            {
                try
                {
                    retryCount++;
                    returnedObject = await function();
                }
                catch (ArgumentOutOfRangeException)
                {
                    Caldavio.Debug.Log.Write("RRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRR");
                    if (retryCount >= retryMaxCount)
                    {
                        throw;
                    }

                    // One-second blocking pause between attempts.
                    Sleep(1000);
                    continue;
                }
                // A call that does not throw leaves the loop with its result.
                break;
            }

            return returnedObject;
        }

        /// <summary>
        /// フィールド変数の解放
        /// </summary>
        public void ReleaseValues()
        {
            // Called from FormClosing; clears the stored inputs, the search values and the running
            // total, then disposes the browser control.
            delayTimer_ElapsedEventHandler = null;

            settings = null;
            raceDate = DateTime.MinValue;
            raceLocation = null;
            raceNumber = 0;
            ticketType = null;
            this.betTickets = null;
            sum = 0;
            searchValues = null;
            // The browser control is disposed here, on form closing, before the form itself is
            // disposed.
            webView21.Dispose();
        }

        /// <summary>
        /// 1桁の場合先頭に0を付ける
        /// </summary>
        /// <param name="valueString"></param>
        /// <returns></returns>
        private string ConvertToTwoDigit(string valueString)
        {
            // Parses the string and pads it to at least two digits: "7" becomes "07", "12" stays
            // "12" and "123" stays "123". Text that is not a number throws FormatException.
            return Convert.ToInt32(valueString).ToString("00");
        }

        /// <summary>
        /// 1桁の場合は先頭に0を付ける
        /// </summary>
        /// <param name="valueString"></param>
        /// <returns></returns>
        private string ConvertToTwoDigit(int value)
        {
            // Same padding for an int: 7 gives "07" and -5 gives "-05".
            return value.ToString("00");
        }

        #endregion ロジック関係

        #region イベントハンドラ

        private void button1_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it, which raises
            // FormClosing and so ReleaseValues.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Empty handler for an item in the Debug menu, which the constructor hides.
        /// </summary>
        private void ソースコピーToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void autoCloseTimer_Tick(object sender, EventArgs e)
        {
            // Disabled first so the tick acts only once.
            autoCloseTimer.Enabled = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ソースコピー2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void バージョン情報ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the version dialog modally, with this form as its owner.
            new VersionForm().ShowDialog(this);
        }

        #endregion イベントハンドラ

        #region Dispose(Final

        /// <summary>
        /// Runs on every close path, including the 閉じる button and the auto-close timer, and
        /// releases the fields and the browser. The close is not cancelled here.
        /// </summary>
        private void BetExplorer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // リリース
            this.ReleaseValues();
        }

        #endregion Dispose(破棄資源管理
    }
}
