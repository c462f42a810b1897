/*
 * Runs a license activation window. It builds a one-panel OperationForm with an input box,
 * prepares five message dialogs, and shows the form centred on the working area, or shows a size
 * warning that ends the process when the area is too small. Pressing the panel's execute button
 * splits the typed key into a prefix, a delimiter and three four-digit numbers, checks each number
 * through MethodsOfNumber.getChangedNumber against LICENSE_NUMBER, and on success writes a
 * read-only user file. The dialogs that follow either exit, launch NumberRoute.exe and then exit,
 * or call showDialog(false) on themselves again. Application.Run starts without a main form, so
 * the handlers call Environment.Exit to end the program.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using NumberRoute;

namespace ZalnoVan
{
    static class Program
    {
        /// <summary>
        /// These start as the full primary screen bounds; Main replaces both with the working area
        /// of the screen that holds MainForm before the size check.
        /// </summary>
        static int ScreenWidth  = Screen.PrimaryScreen.Bounds.Width;   // プライマリモニタ/ワーキングエリアの幅
        static int ScreenHeight = Screen.PrimaryScreen.Bounds.Height;  // プライマリモニタ/ワーキングエリアの高さ

        /// <summary>
        /// Each side needs this much spare room, so the working area must exceed the form by 20
        /// pixels in both width and height.
        /// </summary>
        static readonly int MARGIN              = 10;       // フォームの表示領域から確保する余白
        static readonly int OPERATION_TEXT_WIDTH= 200;      // 表示する説明文の文字数
        static readonly int MESSAGE_TEXT_WIDTH  = 360;      // 表示する説明文の文字数
        /// <summary>
        /// With one panel, Order 0 is the only valid command index throughout.
        /// </summary>
        static readonly int COMMAND_QTY         = 1;        // フォーム内に表示するコマンドパネルの数

        /// <summary>
        /// Set in Main from the size check; only 0 selects the warning branch, and any other value
        /// shows the form.
        /// </summary>
        static int DisplayLevel = 0;        // 表示レベル <1=通常表示, 0=画面サイズ不足で停止>
        //---------------------------

        static readonly string MAIN_TITLE               = "ライセンス認証";
        static readonly string COMMAND0_DESCRIPTION     = "ライセンスキーを入力して下さい。";
        static readonly string COMMAND0_BOTTOM_TEXT     = "入力";

        static readonly string SYSTEM_SIZE_MESSAGE_LINE1= "画面サイズが足りない為、ウィンドウを表示する事が出来ません。";
        static readonly string SYSTEM_SIZE_MESSAGE_LINE2= "プログラムを停止します。";
        static readonly string ALREADY_MESSAGE          = "既に認証済みです。(ユーザファイルが存在します)";
        static readonly string CREATE_FILE_MESSAGE      = "認証に成功した為、ユーザファイル(User.lcs)を作成しました。";
        static readonly string CANNOT_CREATE_FILE_MESSAGE= "認証に成功しましたが、ユーザファイルを作成出来ません。";
        static readonly string UNSUCCESS_MESSAGE_LINE1  = "認証に失敗しました。";
        static readonly string UNSUCCESS_MESSAGE_LINE2  = "入力したライセンスキーを確認して下さい。";
        static readonly string MESSAGE_BOTTOM_TEXT      = "了解";
        //---------------------------

        /// <summary>
        /// フォームの作成
        /// </summary>
        static OperationForm          MainForm;
        /// <summary>
        /// Each dialog is created once in Main and reused; their handlers call showDialog on the
        /// same instance rather than creating new ones.
        /// </summary>
        static MessageDialog SystemSizeMessage;
        static MessageDialog    AlreadyMessage;
        static MessageDialog   CreateFileMessage;
        static MessageDialog CannotCreateFileMessage;
        static MessageDialog     UnsuccessMessage;

        // ユーザファイル情報
        static readonly string USER_FILE        = "User";           // ユーザファイルの名称
        /// <summary>
        /// Combined with USER_FILE to name the user file that activation checks for and writes.
        /// </summary>
        static readonly string LICENSE_EXTENSION= ".lcs";           // ユーザファイルの拡張子/ライセンスキーの拡張子

        // ライセンスキー情報
        static readonly int RADIX               = 17;               // ライセンスキーの生成に使用した基数(初期値:17)
        /// <summary>
        /// Expected results for the three numeric segments, compared index by index with
        /// getChangedNumber(RADIX, segment).
        /// </summary>
        static readonly int[] LICENSE_NUMBER    = {
                                                    26102,
                                                    35913,
                                                    42010,
        };
        /// <summary>
        /// Compared with the first two characters of the input; exactly two characters are cut, so
        /// a prefix of any other length could never match.
        /// </summary>
        static readonly string  LICENSE_PREFIX  = "NR";             // ライセンスキーの先頭2文字 必ず2文字を指定
        /// <summary>
        /// Compared with the single character at index 6 of the input.
        /// </summary>
        static readonly string  LICENSE_DELIMITER= "a";             // ライセンスキーの区切り文字 必ず1文字を指定

        /// <summary>
        /// Parse results of the latest attempt; overwritten on each press and reused to build the
        /// string written to the user file.
        /// </summary>
        static int[] InputLicensePrime  = new int[3];
        static string InputLicensePrefix= "**";                     // 認証ダイアログへ入力したライセンスキーの先頭2文字
        static string InputLicenseDelimiter= "*";                   // 認証ダイアログへ入力したライセンスキーの区切り文字
        /// <summary>
        /// Starts as a placeholder; it is read only after being rebuilt from a key that passed
        /// every check.
        /// </summary>
        static string InputLicense      = "***************";        // 認証ダイアログへ入力したライセンスキー
        //---------------------------

        // NumberRouteプログラムファイル名
        static readonly string ACTIVATION_PROGRAM= "NumberRoute.exe";
        //---------------------------

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            /// 各種設定
            MainForm = new OperationForm(true, MAIN_TITLE, OPERATION_TEXT_WIDTH, COMMAND_QTY);
            // This mode gives panel 0 both an input field and an execute button.
            MainForm.showActionPart(0, OperationForm.NORMAL_INPUT_AND_EXECUTION);
            MainForm.setEnabled(0, true, COMMAND0_DESCRIPTION, COMMAND0_BOTTOM_TEXT);
            // 各種ダイアログ設定
            SystemSizeMessage = new MessageDialog(MESSAGE_TEXT_WIDTH, false, 2, 1);
            // Each dialog receives its lines by index, starting at 0, and then its button text.
            SystemSizeMessage.setMessage(0, SYSTEM_SIZE_MESSAGE_LINE1);
            SystemSizeMessage.setMessage(1, SYSTEM_SIZE_MESSAGE_LINE2);
            SystemSizeMessage.setPressText(MESSAGE_BOTTOM_TEXT);

            AlreadyMessage = new MessageDialog(MESSAGE_TEXT_WIDTH, false, 1, 1);
            AlreadyMessage.setMessage(0, ALREADY_MESSAGE);
            AlreadyMessage.setPressText(MESSAGE_BOTTOM_TEXT);

            CreateFileMessage = new MessageDialog(MESSAGE_TEXT_WIDTH, false, 1, 1);
            CreateFileMessage.setMessage(0, CREATE_FILE_MESSAGE);
            CreateFileMessage.setPressText(MESSAGE_BOTTOM_TEXT);

            CannotCreateFileMessage = new MessageDialog(MESSAGE_TEXT_WIDTH, false, 1, 1);
            CannotCreateFileMessage.setMessage(0, CANNOT_CREATE_FILE_MESSAGE);
            CannotCreateFileMessage.setPressText(MESSAGE_BOTTOM_TEXT);

            UnsuccessMessage = new MessageDialog(MESSAGE_TEXT_WIDTH, false, 2, 1);
            UnsuccessMessage.setMessage(0, UNSUCCESS_MESSAGE_LINE1);
            UnsuccessMessage.setMessage(1, UNSUCCESS_MESSAGE_LINE2);
            UnsuccessMessage.setPressText(MESSAGE_BOTTOM_TEXT);

            /// イベントハンドラ関連
            // プライマリスクリーン/ワーキングエリア
            ScreenWidth = Screen.GetWorkingArea(MainForm).Width;            // プライマリスクリーン/ワーキングエリアの幅
            // The working area leaves out taskbars, so the fit check and the centring use the
            // usable space rather than the raw screen bounds.
            ScreenHeight= Screen.GetWorkingArea(MainForm).Height;           // プライマリスクリーン/ワーキングエリアの高さ

            // フォームのイベント
            MainForm.ExecutionEvent += Commands_ExecutionEvent_MainForm;   // コマンドパネルの実行ボタンが押された時のイベント
            // The message loop runs without a main form, so closing this form would not end the
            // program by itself; this handler ends the process.
            MainForm.FormClosing    += (o, ea) => { Environment.Exit(0); }; // フォームを閉じられた時に終了

            // 各ダイアログのイベント
            SystemSizeMessage.ReplyEvent    += (o, ea) => { if (SystemSizeMessage.SelectReply == 0)
                                                                { Environment.Exit(0); } };                 // 了解/はい>プログラムの終了
            // Closing the size warning, like replying 0 to it, ends the program.
            SystemSizeMessage.FormClosing   += (o, ea) => { Environment.Exit(0); };                             // ダイアログを閉じられた時に終了

            // Reply 0 starts NumberRoute.exe when that file exists, then exits either way.
            AlreadyMessage.ReplyEvent       += (o, ea) => { if (AlreadyMessage.SelectReply == 0)
                                                                { if (MethodsOfFile.existFile(ACTIVATION_PROGRAM))
                                                                    { System.Diagnostics.Process.Start(ACTIVATION_PROGRAM); }
                                                                  Environment.Exit(0); } };                 // 了解/はい>NumberRouteプログラムを実行して終了
            // Closing this dialog calls showDialog(false) on it instead of exiting, which leaves
            // the reply as the way out.
            AlreadyMessage.FormClosing      += (o, ea) => { AlreadyMessage.showDialog(false); };                // ダイアログを閉じられた時に自動閉じ無しの指定で開く

            CreateFileMessage.ReplyEvent    += (o, ea) => { if (CreateFileMessage.SelectReply == 0)
                                                                { if (MethodsOfFile.existFile(ACTIVATION_PROGRAM))
                                                                    { System.Diagnostics.Process.Start(ACTIVATION_PROGRAM); }
                                                                  Environment.Exit(0); } };                 // 了解/はい>NumberRouteプログラムを実行して終了
            CreateFileMessage.FormClosing   += (o, ea) => { CreateFileMessage.showDialog(false); };             // ダイアログを閉じられた時に自動閉じ無しの指定で開く

            // For this dialog and the one below, reply 0 and closing both call showDialog(false);
            // neither handler exits, so the main form stays open for another attempt.
            CannotCreateFileMessage.ReplyEvent += (o, ea) => { if (CannotCreateFileMessage.SelectReply == 0)
                                                                    { CannotCreateFileMessage.showDialog(false); } };
            CannotCreateFileMessage.FormClosing+= (o, ea) => { CannotCreateFileMessage.showDialog(false); };            // ダイアログを閉じられた時に自動閉じ無しの指定で開く

            UnsuccessMessage.ReplyEvent += (o, ea) => { if (UnsuccessMessage.SelectReply == 0)
                                                            { UnsuccessMessage.showDialog(false); } };
            UnsuccessMessage.FormClosing+= (o, ea) => { UnsuccessMessage.showDialog(false); };                  // ダイアログを閉じられた時に自動閉じ無しの指定で開く

            /// 表示レベルの決定/表示レベルに応じたフォーム表示
            if (ScreenWidth < MainForm.Width  + MARGIN * 2 ||
                ScreenHeight< MainForm.Height + MARGIN * 2)// 表示領域と認証フォームの大きさに差が余白分無い場合
              { DisplayLevel = 0; }
            else
              { DisplayLevel = 1; }

            // Example: a form 300 by 200 needs a working area of at least 320 by 220; a working
            // area 310 wide gives level 0.
            switch (DisplayLevel)
            {
                /// ディスプレイのサイズが足りない>終了
                case 0:
                    // The warning's own handlers end the process, so MainForm is never shown in
                    // this branch.
                    SystemSizeMessage.showDialog(true);
                    break;

                /// 通常/カスタムメッセージの表示
                default:
                    // フォームを画面の中央へ持って来る
                    int locationX = (ScreenWidth  - MainForm.Width)  / 2;
                    // Centring uses integer division: a working area 1000 wide and a form 300 wide
                    // give x = 350.
                    int locationY = (ScreenHeight - MainForm.Height) / 2;
                    MainForm.Location = new System.Drawing.Point(locationX, locationY);
                    //---------------------------

                    // フォームを表示
                    MainForm.Visible = true;                // 認証フォームを表示
                    break;
            }
            // The loop runs with no form argument; it keeps running after MainForm is hidden or
            // closed, until Environment.Exit is called.
            Application.Run();
        }

        /// <summary>
        /// 認証フォームのイベントハンドラ
        /// </summary>
        private static void Commands_ExecutionEvent_MainForm(object o, EventArgs ea)
        {
            // Reads the SelectCommand that OperationForm sets while it raises ExecutionEvent; it
            // is -1 outside that call, so only a read inside this handler sees the pressed panel.
            switch (MainForm.SelectCommand)
            {
                /// 実行ボタンが押された時の処理
                // ライセンスキー認証
                case 0:
                    // ユーザファイルの存在確認
                    if (MethodsOfFile.existFile(USER_FILE, LICENSE_EXTENSION))
                      { AlreadyMessage.showDialog(true); return; }
                    //---------------------------

                    // 入力データの解析
                    bool[] validFlags = new  bool[3];

                    // Any exception while cutting or parsing the input, such as a string shorter
                    // than 15 characters or a segment that is not a number, lands in the catch and
                    // counts as a failed key.
                    try
                    {
                        // 解析するデータの取得
                        string InputLicenseInformation  = MainForm.getInputText(0);

                        // Fixed layout: characters 0 to 1 are the prefix, 2 to 5 the first number,
                        // 6 the delimiter, 7 to 10 the second number and 11 to 14 the third;
                        // anything after index 14 is ignored.
                        InputLicensePrefix              = InputLicenseInformation.Substring(0,2);
                        InputLicensePrime[0]            = int.Parse(InputLicenseInformation.Substring(2,4));
                        InputLicenseDelimiter           = InputLicenseInformation.Substring(6,1);
                        InputLicensePrime[1]            = int.Parse(InputLicenseInformation.Substring(7,4));
                        InputLicensePrime[2]            = int.Parse(InputLicenseInformation.Substring(11,4));
                        //---------------------------

                        // 解析したデータによるライセンスキーの判別
                        if (InputLicensePrefix == LICENSE_PREFIX)
                        {
                            // A segment counts only when its transformed value equals the matching
                            // LICENSE_NUMBER entry; the first segment needs the prefix to match,
                            // and the other two need both the prefix and the delimiter.
                            if (MethodsOfNumber.getChangedNumber(RADIX, InputLicensePrime[0]) == LICENSE_NUMBER[0])
                              { validFlags[0] = true; }
                            if (InputLicenseDelimiter == LICENSE_DELIMITER)
                            {
                                if (MethodsOfNumber.getChangedNumber(RADIX, InputLicensePrime[1]) == LICENSE_NUMBER[1])
                                { validFlags[1] = true; }
                                if (MethodsOfNumber.getChangedNumber(RADIX, InputLicensePrime[2]) == LICENSE_NUMBER[2])
                                { validFlags[2] = true; }
                            }
                        }
                        //---------------------------
                    }
                    catch (Exception )
                    { validFlags[0] = false; }
                    //---------------------------

                    // 解析済みライセンスキー判別後の処理
                    if (validFlags[0] == true && validFlags[1] == true && validFlags[2] == true)
                    {
                        // ユーザファイルへ入力されたライセンスキーを書き込む
                        InputLicense = InputLicensePrefix;
                        // The stored key is rebuilt from the parsed parts: the prefix, the first
                        // number, the delimiter, then the other two numbers with no separator
                        // between them.
                        InputLicense += InputLicensePrime[0].ToString();
                        InputLicense += InputLicenseDelimiter;
                        InputLicense += InputLicensePrime[1].ToString();
                        InputLicense += InputLicensePrime[2].ToString();
                        // A failed write is not detected here; the existence check below decides
                        // which dialog appears.
                        MethodsOfFile.writeToNewFile(USER_FILE, LICENSE_EXTENSION, InputLicense, MethodsOfFile.READ_ONLY);
                        //---------------------------

                        // ユーザファイルの存在確認>以降の処理(ダイアログで判定に失敗した時を含む)
                        if (MethodsOfFile.existFile(USER_FILE, LICENSE_EXTENSION))
                        { CreateFileMessage.showDialog(true); }
                        else
                        { CannotCreateFileMessage.showDialog(true); }
                        //---------------------------
                    }
                    // 解析済みライセンスキー不備の処理
                    else
                    { UnsuccessMessage.showDialog(true); }
                    //---------------------------
                    break;

                // コマンドが無い
                default:
                    // Any other SelectCommand, including -1, is ignored.
                    break;
            }
        }
        //---------------------------
    }
}
