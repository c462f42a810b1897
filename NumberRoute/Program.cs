/*
 * Runs a sliding-number puzzle game. Main builds every window and dialog once, wires their events,
 * checks the screen's work area and a license file, then shows the title screen and enters the
 * message loop. Choosing a level calls setNewGame, which scrambles a board by random row and
 * column shifts and records the shift count as the perfect target, or setSaveGame, which rebuilds
 * the board, counters and statistics from the Data files. Each arrow press shifts one line and
 * bumps the move counter. Once checkNumberRoute reports a finished route, the press updates the
 * per-level statistics and shows a perfect or cleared dialog. All state lives in static fields
 * shared by the handlers, and the main, playing and description windows keep a fixed relative
 * layout by moving each other.
 */
namespace NumberRoute {
  using System;
  using System.Windows.Forms;
  using System.Drawing;

  internal static partial class Program {

    // show開始時の変数
    private static int OpeningLocationX, MainLocationX, PlayingLocationX, DescriptionLocationX;
    /// <summary>
    /// Window positions are computed into these fields right before each Location assignment, so
    /// nothing depends on their values between calls.
    /// </summary>
    private static int OpeningLocationY, MainLocationY, PlayingLocationY, DescriptionLocationY;
    /// <summary>
    /// Vertical overlap in pixels: the description window's top is placed this far above the
    /// playing window's bottom edge, and the required system height subtracts it too.
    /// </summary>
    private static readonly int ADJUSTMENT = 15;

    // サイズ取得用の変数
    private static int MainWidth, PlayingWidth, DescriptionWidth, SystemWidth;
    /// <summary>
    /// Starts as the primary screen's full bounds but is overwritten in Main with the work area of
    /// the screen holding MainForm, before any layout reads it.
    /// </summary>
    private static int ScreenWidth = Screen.PrimaryScreen.Bounds.Width;
    private static int MainHeight, PlayingHeight, DescriptionHeight, SystemHeight;
    private static int ScreenHeight = Screen.PrimaryScreen.Bounds.Height;

    // PlayingForm用の定数
    private static readonly int MARGIN = 10, GRID_QTY = 13;
    private static readonly int OPERATION_TEXT_WIDTH = 210;
    private static readonly int DESCRIPTION_TEXT_WIDTH = 450;
    /// <summary>
    /// Column widths of the move counter window: moves made, the slash, and the perfect target, in
    /// that order.
    /// </summary>
    private static readonly int[] TIMES_TEXT_WIDTH = new int[]{100, 30, 40};
    /// <summary>
    /// Column widths of the score window's four columns: label, count, rate label, rate.
    /// </summary>
    private static readonly int[] SCORE_TEXT_WIDTH = new int[]{75, 55, 90, 50};
    private static readonly int MESSAGE_TEXT_WIDTH = 360;
    private static readonly int TITLE_MAGNIFICATION = 3;
    private static readonly int CHOICES_MAGNIFICATION = 2;
    private static readonly int TIMES_MAGNIFICATION = 2;
    /// <summary>
    /// Number of command rows on the main window: level choice, retry/other choice, save, load and
    /// delete, indexed 0 to 4.
    /// </summary>
    private static readonly int COMMAND_QTY = 5;

    // 乱数用の変数
    private static int SeedValue = Environment.TickCount;

    // 表示レベル用の変数
    private static int DisplayLevel = 0;

    // プログラム用定数
    // タイトル定数
    private static readonly String TITLE = "NumberRoute";
    private static readonly String TIMES_TITLE = "移動回数";
    private static readonly String SCORE_TITLE = "成績表";

    // コマンド定数
    private static readonly String OPENING_BOTTOM_TEXT = "開始";
    private static readonly String COMMAND0_DESCRIPTION = "ゲームの難易度を選択";
    private static readonly String COMMAND0_BOTTOM_TEXT = "選択";
    private static readonly String COMMAND1_DESCRIPTION = "挑戦するゲームを選択";
    private static readonly String COMMAND1_BOTTOM_TEXT = "選択";
    private static readonly String COMMAND2_DESCRIPTION = "挑戦中のゲームを保存して終了";
    private static readonly String COMMAND2_BOTTOM_TEXT = "保存";
    private static readonly String COMMAND3_DESCRIPTION = "保存していたゲームを読込";
    private static readonly String COMMAND3_BOTTOM_TEXT = "読込";
    private static readonly String COMMAND4_DESCRIPTION = "保存していたゲームを削除";
    private static readonly String COMMAND4_BOTTOM_TEXT = "削除";

    // 選択レベル用定数
    private static readonly String[] CHOICE_TEXT_OF_LEVEL = {"ゲームの説明", "レベル１",
      "レベル２", "レベル３", "レベル４", "レベル５", "レベル６", "レベル７", "レベル８"
      , "レベル９", "レベル10", "レベル11", "レベルＭＡＸ"
      };
    /// <summary>
    /// Extra title choice that loads the saved game. It is added only when licensed and all five
    /// save files exist, and the title's execute handler compares against it to choose setSaveGame
    /// over setNewGame.
    /// </summary>
    private static readonly String SAVE_CHOICE_TEXT = "挑戦中のゲーム";
    /// <summary>
    /// The two choices of the main window's second command row, with retry selected first.
    /// </summary>
    private static readonly String RETRY_CHOICE_TEXT = "今のゲームに再挑戦";
    private static readonly String OTHER_CHOICE_TEXT = "別のゲームに挑戦";

    // DescriptionForm用定数
    private static readonly String GAME_DESCRIPTION_LINE1
      = "左上のスタート地点から右下のゴール地点まで数字を並べるとゲームクリアです。";
    private static readonly String GAME_DESCRIPTION_LINE2
      = "数字は１から順に縦横で並べます。";
    private static readonly String GAME_DESCRIPTION_LINE3
      = "上下のボタンを押すと矢印の方向にその列の数字が移動します。";
    private static readonly String GAME_DESCRIPTION_LINE4
      = "左右のボタンを押すと矢印の方向にその行の数字が移動します。";


    // PlayingForm用定数
    private static readonly String SLASH_TEXT = "／";
    /// <summary>
    /// Labels of the score window: row 0 shows games played, and rows 1 and 2 show the perfect and
    /// cleared counts with their rate labels in column 2.
    /// </summary>
    private static readonly String SCORE_TEXT10 = "ゲーム数";
    private static readonly String SCORE_TEXT21 = "パーフェクト";
    private static readonly String SCORE_TEXT22 = "パーフェクト率";
    private static readonly String SCORE_TEXT31 = "クリア";
    private static readonly String SCORE_TEXT32 = "クリア率";
    private static readonly String COLON_TEXT = "： ";
    private static readonly String PERCENT_TEXT = "％";

    // MessageDialog用定数
    private static readonly String SYSTEM_SIZE_MESSAGE_LINE1
      = "画面サイズが足りない為、ウィンドウを表示する事が出来ません。";
    private static readonly String SYSTEM_SIZE_MESSAGE_LINE2 = "プログラムを停止します。";
    private static readonly String NOT_YET_ACTIVATION_MESSAGE1
      = "ライセンス認証を行うと選択出来るレベルが増えます。";
    private static readonly String NOT_YET_ACTIVATION_MESSAGE2
      = "ライセンス認証を行うと保存ボタンが有効になります。";
    private static readonly String CAN_NOT_ACTIVATION_MESSAGE
      = "認証に失敗しました。再びライセンス認証を行って下さい。";
    private static readonly String INFORMATION_MESSAGE_BOTTOM = "了解";
    private static readonly String PERFECT_GAME_MESSAGE = "！！！！！パーフェクト！！！！！";
    private static readonly String GAME_CLEARED_MESSAGE = "！！！！！クリア！！！！！";
    private static readonly String NEXT_GAME_MESSAGE_BOTTOM = "次へ";

    // フォームとメッセージ
    private static TitleForm OpeningForm;
    private static OperationForm MainForm;
    private static NRPuzzleForm PlayingForm;
    private static TextForm DescriptionForm;
    private static TextForm TimesForm;
    private static TextForm ScoreForm;
    /// <summary>
    /// Every dialog is created once in Main and afterwards only shown or hidden through showDialog.
    /// </summary>
    private static MessageDialog SystemSizeMessage;
    private static MessageDialog NotYetActivationMessage1;
    private static MessageDialog NotYetActivationMessage2;
    private static MessageDialog CannotActivationMessage;
    private static MessageDialog PerfectGameMessage;
    private static MessageDialog GameClearedMessage;

    // セーブ・ロード用定数
    private static readonly String[] DATA_DIRECTORY = {"Data"};
    /// <summary>
    /// Base names of the five files in the Data directory, each with DATA_EXTENSION: level name,
    /// start board, paused board, move counts and per-level statistics. addLicenseFeatures requires
    /// all five to exist before offering load and delete.
    /// </summary>
    private static readonly String[] SAVE_DATA = {"Level", "Start", "Pause", "Times", "Score"};
    private static readonly String DATA_EXTENSION = ".dat";

    // レベル別統計加工用の定数
    private static readonly String[] RECORD_TEXT_OF_LEVEL = {"Description", "Lv01",
      "Lv02", "Lv03", "Lv04", "Lv05", "Lv06", "Lv07", "Lv08", "Lv09", "Lv10", "Lv11", "LvMAX"
      };

    // 残りの保存加工用の定数
    private static String LevelOfGame;

    // PlayingForm加工用配列の確保
    private static int[][] LabelNumberOfStart = new int[GRID_QTY][];
    /// <summary>
    /// Start board and paused board. setNewGame replaces both with getLabelNumber results, and
    /// setSaveGame fills them row by row from the save files.
    /// </summary>
    private static int[][] LabelNumberOfPause = new int[GRID_QTY][];

    //　クリア出来る最小回数
    private static int MinPlayTimes = 0;

    // プレイ回数
    private static int PlayingTimes = 0;

    // スコア加工用配列の確保
    private static int[] ScoreOfPrePlayGame = new int[CHOICE_TEXT_OF_LEVEL.Length];
    /// <summary>
    /// Per-level statistics indexed like CHOICE_TEXT_OF_LEVEL. ScoreOfPrePlayGame runs one ahead
    /// while a new game is unplayed: setNewGame bumps it when the two are equal, and the first
    /// arrow press catches ScoreOfPlayingGame up, so a game counts only once a move is made. E.g.
    /// 3/3 becomes 4/3 at a new game, then 4/4 after the first move, and later moves leave it at
    /// 4/4.
    /// </summary>
    private static int[] ScoreOfPlayingGame = new int[CHOICE_TEXT_OF_LEVEL.Length];
    private static int[] ScoreOfPerfectGame = new int[CHOICE_TEXT_OF_LEVEL.Length];
    private static int[] ScoreOfGameCleared = new int[CHOICE_TEXT_OF_LEVEL.Length];

    // 選択レベル
    private static int SelectLevel = 0;

    //　ルート判定を行うかの判定
    private static bool EnableCheck = false;

    // ライセンス用定数
    private static readonly String USER_FILE = "User.lcs";
    /// <summary>
    /// Used by the license check in Main. Each of the three four-digit fields read from the file is
    /// passed with RADIX to getChangedNumber and compared with the LICENSE_NUMBER entry of the same
    /// index.
    /// </summary>
    private static readonly int RADIX = 17;
    private static readonly int[] LICENSE_NUMBER = {26102, 35913, 42010};
    private static readonly String LICENSE_PREFIX = "NR";
    private static readonly String LICENSE_DELIMITER = "a";

    // ファイルから読込んだライセンス用変数の宣言
    private static int[] FileLicensePrime = new int[3];
    /// <summary>
    /// Overwritten by the parsed license line; a prefix or delimiter that differs from
    /// LICENSE_PREFIX or LICENSE_DELIMITER fails the check.
    /// </summary>
    private static String FileLicensePrefix = "**";
    private static String FileLicenseDelimiter = "*";

    //　フラグ
    private static bool Decoding = false;
    /// <summary>
    /// Decoding is true only after a successful license check and gates the extra levels and the
    /// save, load and delete commands. NeedMessage1 and NeedMessage2 turn false only when the user
    /// presses the matching hint's button, so closing a hint by its window button lets it reappear
    /// later.
    /// </summary>
    private static bool NeedMessage1 = true;
    private static bool NeedMessage2 = true;

    /// <summary>
    /// Builds all windows once and wires every event, then picks the start mode. Too small a work
    /// area shows only the size warning; otherwise the license file is checked, licensed features
    /// are added and the title is shown. Application.Run() is given no main form, so the process
    /// ends only through the Environment.Exit calls in the closing and reply handlers.
    /// </summary>
    [STAThread]
    private static void Main() {

 // オープニングフォーム

      //MainformのAdd処理　ライセンス認証前
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      // The title list starts with the instructions entry and levels 1 to 7; addLicenseFeatures
      // later appends levels 8 to MAX and the saved-game choice.
      OpeningForm = new TitleForm(true, TITLE, TITLE_MAGNIFICATION
        , CHOICES_MAGNIFICATION);
      OpeningForm.addItem(CHOICE_TEXT_OF_LEVEL[0]);
      OpeningForm.addItem(CHOICE_TEXT_OF_LEVEL[1]);
      OpeningForm.addItem(CHOICE_TEXT_OF_LEVEL[2]);
      OpeningForm.addItem(CHOICE_TEXT_OF_LEVEL[3]);
      OpeningForm.addItem(CHOICE_TEXT_OF_LEVEL[4]);
      OpeningForm.addItem(CHOICE_TEXT_OF_LEVEL[5]);
      OpeningForm.addItem(CHOICE_TEXT_OF_LEVEL[6]);
      OpeningForm.addItem(CHOICE_TEXT_OF_LEVEL[7]);
      OpeningForm.removeItem("");
      OpeningForm.selectItem(CHOICE_TEXT_OF_LEVEL[0]);
      OpeningForm.setExecutionText(OPENING_BOTTOM_TEXT);

 // メインフォーム

      //OperationForm：OperationFormAの初期化
      MainForm = new OperationForm(true, TITLE, OPERATION_TEXT_WIDTH, COMMAND_QTY);
      //OperationFormAのAdd処理　ライセンス認証前
      MainForm.showActionPart(0, OperationForm.CHOICE_INPUT_AND_EXECUTION);
      MainForm.addItem(0, CHOICE_TEXT_OF_LEVEL[0]);
      MainForm.addItem(0, CHOICE_TEXT_OF_LEVEL[1]);
      MainForm.addItem(0, CHOICE_TEXT_OF_LEVEL[2]);
      MainForm.addItem(0, CHOICE_TEXT_OF_LEVEL[3]);
      MainForm.addItem(0, CHOICE_TEXT_OF_LEVEL[4]);
      MainForm.addItem(0, CHOICE_TEXT_OF_LEVEL[5]);
      MainForm.addItem(0, CHOICE_TEXT_OF_LEVEL[6]);
      MainForm.addItem(0, CHOICE_TEXT_OF_LEVEL[7]);
      MainForm.removeItem(0, "");
      MainForm.selectItem(0, CHOICE_TEXT_OF_LEVEL[0]);
      MainForm.setEnabled(0, true, COMMAND0_DESCRIPTION, COMMAND0_BOTTOM_TEXT);
      //OperationFormBのAdd処理　自動化不要
      MainForm.showActionPart(1, OperationForm.CHOICE_INPUT_AND_EXECUTION);
      MainForm.addItem(1, RETRY_CHOICE_TEXT);
      MainForm.addItem(1, OTHER_CHOICE_TEXT);
      MainForm.removeItem(1, "");
      MainForm.selectItem(1, RETRY_CHOICE_TEXT);
      MainForm.setEnabled(1, true, COMMAND1_DESCRIPTION, COMMAND1_BOTTOM_TEXT);
      //OperationFormCのAdd処理　ライセンス認証前
      MainForm.showActionPart(2, OperationForm.EXECUTION_ONLY);
      MainForm.setEnabled(2, false, COMMAND2_DESCRIPTION, COMMAND2_BOTTOM_TEXT);
      //OperationFormDのAdd処理　ライセンス認証前
      MainForm.showActionPart(3, OperationForm.EXECUTION_ONLY);
      MainForm.setEnabled(3, false, COMMAND3_DESCRIPTION, COMMAND3_BOTTOM_TEXT);
      //OperationFormEのAdd処理　ライセンス認証前
      MainForm.showActionPart(4, OperationForm.EXECUTION_ONLY);
      MainForm.setEnabled(4, false, COMMAND4_DESCRIPTION, COMMAND4_BOTTOM_TEXT);
      //MainFormSizeの取得
      MainWidth = MainForm.Width + MethodsOfNumber.getOddResidue(MainForm.Width);
      MainHeight = MainForm.Height + MethodsOfNumber.getOddResidue(MainForm.Height);

 // プレイングフォーム

      //PlayingFormの初期化
      PlayingForm = new NRPuzzleForm(true, TITLE, GRID_QTY);
      //PlayingFormSizeの取得
      PlayingWidth = PlayingForm.Width + MethodsOfNumber.getOddResidue(PlayingForm.Width);
      PlayingHeight = PlayingForm.Height + MethodsOfNumber.getOddResidue(PlayingForm.Height);

 // デスクリプションフォーム

      //DescriptionFormの初期化
      DescriptionForm = new TextForm(true, TITLE, DESCRIPTION_TEXT_WIDTH, 4);
      //DescriptionFormのText処理
      DescriptionForm.setText(0, GAME_DESCRIPTION_LINE1);
      DescriptionForm.setText(1, GAME_DESCRIPTION_LINE2);
      DescriptionForm.setText(2, GAME_DESCRIPTION_LINE3);
      DescriptionForm.setText(3, GAME_DESCRIPTION_LINE4);
      //DescriptionFormSizeの取得
      DescriptionWidth = DescriptionForm.Width
               + MethodsOfNumber.getOddResidue(DescriptionForm.Width);
      DescriptionHeight = DescriptionForm.Height
               + MethodsOfNumber.getOddResidue(DescriptionForm.Height);

 // テイムズフォーム

      //TimesFormの初期化
      TimesForm = new TextForm(true, TIMES_TITLE, TIMES_TEXT_WIDTH, 1);
      //TimesFormのText処理　３行できた場合含む
      TimesForm.setTextFont(0, TIMES_MAGNIFICATION, true);
      TimesForm.setTextAlignment(0, ContentAlignment.MiddleRight);
      TimesForm.setTextAlignment(1, ContentAlignment.MiddleCenter);
      TimesForm.setTextAlignment(2, ContentAlignment.MiddleRight);

 // スコアフォーム

      //ScoreFormの初期化
      ScoreForm = new TextForm(true, SCORE_TITLE, SCORE_TEXT_WIDTH, 3);

 // システムサイズメッセージ

      //MessaageとMessageDialogの初期化
      SystemSizeMessage = new MessageDialog(MESSAGE_TEXT_WIDTH, false, 2, 1);
      //MessaageのText処理
      SystemSizeMessage.setMessage(0, SYSTEM_SIZE_MESSAGE_LINE1);
      SystemSizeMessage.setMessage(1, SYSTEM_SIZE_MESSAGE_LINE2);
      //MessageDialogのText処理
      SystemSizeMessage.setPressText(INFORMATION_MESSAGE_BOTTOM);

 // 未認証メッセージ１

      //未認証メッセージ１とNotYetActivationMessage1の初期化
      NotYetActivationMessage1 = new MessageDialog(MESSAGE_TEXT_WIDTH, false, 1, 1);
      //MessaageのText処理
      NotYetActivationMessage1.setMessage(0, NOT_YET_ACTIVATION_MESSAGE1);
      //MessageDialogのText処理
      NotYetActivationMessage1.setPressText(INFORMATION_MESSAGE_BOTTOM);

 // 未認証メッセージ２

      //未認証メッセージ２とNotYetActivationMessage2の初期化
      NotYetActivationMessage2 = new MessageDialog(MESSAGE_TEXT_WIDTH, false, 1, 1);
      //MessaageのText処理
      NotYetActivationMessage2.setMessage(0, NOT_YET_ACTIVATION_MESSAGE2);
      //MessageDialogのText処理
      NotYetActivationMessage2.setPressText(INFORMATION_MESSAGE_BOTTOM);

 // 認証失敗メッセージ

      //認証失敗メッセージとCannotActivationMessageの初期化
      CannotActivationMessage = new MessageDialog(MESSAGE_TEXT_WIDTH, false, 1, 1);
      //MessaageのText処理
      CannotActivationMessage.setMessage(0, CAN_NOT_ACTIVATION_MESSAGE);
      //MessageDialogのText処理
      CannotActivationMessage.setPressText(INFORMATION_MESSAGE_BOTTOM);

 // パーフェクトメッセージ

      //パーフェクトメッセージとPerfectGameMessageの初期化
      PerfectGameMessage = new MessageDialog(MESSAGE_TEXT_WIDTH, true, 1, 1);
      //MessaageのText処理
      PerfectGameMessage.setMessage(0, PERFECT_GAME_MESSAGE);
      //MessageDialogのText処理
      PerfectGameMessage.setPressText(NEXT_GAME_MESSAGE_BOTTOM);

 // ゲームクリアーメッセージとGameClearedMessageの初期化

      //クリアーメッセージとGameClearedMessageの初期化
      GameClearedMessage = new MessageDialog(MESSAGE_TEXT_WIDTH, true, 1, 1);
      //MessaageのText処理
      GameClearedMessage.setMessage(0, GAME_CLEARED_MESSAGE);
      //MessageDialogのText処理
      GameClearedMessage.setPressText(NEXT_GAME_MESSAGE_BOTTOM);

 // レベル別統計加工用配列の初期化

      //レベル別統計加工用配列の初期化
      for (int i = 0; i < GRID_QTY; i++) {
        // Allocates every board row so setSaveGame can write cells by index even before any new
        // game has replaced these arrays.
        LabelNumberOfStart[i] = new int[GRID_QTY];
        LabelNumberOfPause[i] = new int[GRID_QTY];
      }

 // スクリーンサイズの取得処理

      //スクリーンサイズの取得
      ScreenWidth = Screen.GetWorkingArea(MainForm).Width;
      // Replaces the primary-screen bounds with the work area of the screen holding MainForm,
      // which excludes taskbars; all centring and the size check use it.
      ScreenHeight = Screen.GetWorkingArea(MainForm).Height;

 // 以降イベント処理-----------------------------------------

      //// タイトル
      //OpeningForm実行イベント
      OpeningForm.ExecutionEvent += delegate () {
        // Copies the title choice into the main window's level row first, because setNewGame reads
        // the level only from MainForm.getItem(0).
        MainForm.selectItem(0, OpeningForm.getItem());
        if (OpeningForm.getItem() == SAVE_CHOICE_TEXT) {
          setSaveGame();
        } else {
          setNewGame();
        }
        // The display switches after the board is built. Both result dialogs are then hidden,
        // because a dialog left over from an earlier game would make the move handlers ignore
        // every press.
        setGameDisplay();
        PerfectGameMessage.showDialog(false);
        GameClearedMessage.showDialog(false);
      };
      //OpeningForm終了イベント　プログラム終了
      OpeningForm.FormClosing += delegate (Object o, FormClosingEventArgs e) {
        // Closing the title window ends the whole process, as closing the main, playing or
        // description window does.
        Environment.Exit(0);
      };

      //// 操作
      //MainForm実行イベント　
      MainForm.ExecutionEvent += new OperationEventDelegate(onMainFormExecution);
      //MainForm移動イベント　説明フォームとプレイングフォームも移動
      MainForm.Move += delegate (Object o, EventArgs e) {
        // Keeps the description window centred under the main and playing pair, overlapping it by
        // ADJUSTMENT. E.g. with MainWidth 250, PlayingWidth 500, DescriptionWidth 470 and MARGIN
        // 10, its left edge is MainX + (250 + 500 − 470 + 10) / 2 = MainX + 145. Minimised or
        // maximised windows are left alone.
        if (DescriptionForm.WindowState == FormWindowState.Normal
          && MainForm.WindowState == FormWindowState.Normal) {
          DescriptionLocationX = MainForm.Location.X + (MainWidth + PlayingWidth
                       - DescriptionWidth + MARGIN) / 2;
          DescriptionLocationY = MainForm.Location.Y + PlayingHeight - ADJUSTMENT;
          DescriptionForm.Location
            = new Point(DescriptionLocationX, DescriptionLocationY);
        }
        if (PlayingForm.WindowState == FormWindowState.Normal
          && MainForm.WindowState == FormWindowState.Normal) {
          // The playing window sits MARGIN pixels right of the main window, with the same top.
          PlayingLocationX = MainForm.Location.X + MainWidth + MARGIN;
          PlayingLocationY = MainForm.Location.Y;
          PlayingForm.Location = new Point(PlayingLocationX, PlayingLocationY);
        }
      };
      //MainForms最大化イベント
      MainForm.Resize += delegate (Object o, EventArgs e) {
        // Re-stacks the windows after a restore; skipped while either window is minimised or
        // maximised.
        if (MainForm.WindowState == FormWindowState.Normal
          && PlayingForm.WindowState == FormWindowState.Normal) {
          setDisplayOrder();
        }
      };
      //MainForm終了イベント　プログラム終了
      MainForm.FormClosing += delegate (Object o, FormClosingEventArgs e) {
        Environment.Exit(0);
      };

      //// プレイング上下左右ボタン
      //PlayingForms上ボタン押下イベント　
      PlayingForm.MoveTpEvent += delegate (Object o, EventArgs e) {
        // Counts this game as played on its first move only (see ScoreOfPrePlayGame). This step
        // runs before the dialog check, so it happens even while a result dialog is showing.
        if (ScoreOfPlayingGame[SelectLevel] < ScoreOfPrePlayGame[SelectLevel]) {
          ScoreOfPlayingGame[SelectLevel]++;
          ScoreForm.setText(0, 0, SCORE_TEXT10);
          ScoreForm.setText(0, 1, COLON_TEXT + (ScoreOfPlayingGame[SelectLevel]).ToString());
        }
        // Presses are ignored while a result dialog is up, so a finished board cannot change
        // before the next game starts.
        if (!PerfectGameMessage.Visible && !GameClearedMessage.Visible) {
          PlayingForm.moveNumberToTop(PlayingForm.SelectTpPosition);
          // Every accepted press counts as one move, whether or not it brings the board closer to
          // a route.
          PlayingTimes++;
          setTimesText();
          // EnableCheck is false while setNewGame or setSaveGame rebuild the board. A finished
          // route counts as cleared, and also as perfect when the moves made do not exceed
          // MinPlayTimes, the number of single shifts used to scramble. E.g. with a target of 6,
          // finishing in 6 moves is perfect and finishing in 7 is only cleared.
          if (EnableCheck&&PlayingForm.checkNumberRoute()) {
            ScoreOfGameCleared[SelectLevel]++;
            if (PlayingTimes <= MinPlayTimes) {
              ScoreOfPerfectGame[SelectLevel]++;
              PerfectGameMessage.showDialog(true);
            } else {
              GameClearedMessage.showDialog(true);
            }
            setScoreText();
          }
        }
        // Restores the stacking of the main and playing windows and keeps any result dialog above
        // them.
        setDisplayOrder();
      };
      //PlayingForm左ボタン押下イベント　
      PlayingForm.MoveLfEvent += delegate (Object o, EventArgs e) {
        // Same flow as the up handler, shifting the row chosen by SelectLfPosition to the left.
        if (ScoreOfPlayingGame[SelectLevel] < ScoreOfPrePlayGame[SelectLevel]) {
          ScoreOfPlayingGame[SelectLevel]++;
          ScoreForm.setText(0, 0, SCORE_TEXT10);
          ScoreForm.setText(0, 1, COLON_TEXT + (ScoreOfPlayingGame[SelectLevel]).ToString());
        }
        if (!PerfectGameMessage.Visible && !GameClearedMessage.Visible) {
          PlayingForm.moveNumberToLeft(PlayingForm.SelectLfPosition);
          PlayingTimes++;
          setTimesText();
          if (EnableCheck&&PlayingForm.checkNumberRoute()) {
            ScoreOfGameCleared[SelectLevel]++;
            if (PlayingTimes <= MinPlayTimes) {
              ScoreOfPerfectGame[SelectLevel]++;
              PerfectGameMessage.showDialog(true);
            } else {
              GameClearedMessage.showDialog(true);
            }
            setScoreText();
          }
        }
        setDisplayOrder();
      };
      //PlayingForm下ボタン押下イベント　
      PlayingForm.MoveBmEvent += delegate (Object o, EventArgs e) {
        // Same flow as the up handler, shifting the column chosen by SelectBmPosition downward.
        if (ScoreOfPlayingGame[SelectLevel] < ScoreOfPrePlayGame[SelectLevel]) {
          ScoreOfPlayingGame[SelectLevel]++;
          ScoreForm.setText(0, 0, SCORE_TEXT10);
          ScoreForm.setText(0, 1, COLON_TEXT + (ScoreOfPlayingGame[SelectLevel]).ToString());
        }
        if (!PerfectGameMessage.Visible && !GameClearedMessage.Visible) {
          PlayingForm.moveNumberToBottom(PlayingForm.SelectBmPosition);
          PlayingTimes++;
          setTimesText();
          if (EnableCheck&&PlayingForm.checkNumberRoute()) {
            ScoreOfGameCleared[SelectLevel]++;
            if (PlayingTimes <= MinPlayTimes) {
              ScoreOfPerfectGame[SelectLevel]++;
              PerfectGameMessage.showDialog(true);
            } else {
              GameClearedMessage.showDialog(true);
            }
            setScoreText();
          }
        }
        setDisplayOrder();
      };
      //PlayingForm右ボタン押下イベント　
      PlayingForm.MoveRtEvent += delegate (Object o, EventArgs e) {
        // Same flow as the up handler, shifting the row chosen by SelectRtPosition to the right.
        if (ScoreOfPlayingGame[SelectLevel] < ScoreOfPrePlayGame[SelectLevel]) {
          ScoreOfPlayingGame[SelectLevel]++;
          ScoreForm.setText(0, 0, SCORE_TEXT10);
          ScoreForm.setText(0, 1, COLON_TEXT + (ScoreOfPlayingGame[SelectLevel]).ToString());
        }
        if (!PerfectGameMessage.Visible && !GameClearedMessage.Visible) {
          PlayingForm.moveNumberToRight(PlayingForm.SelectRtPosition);
          PlayingTimes++;
          setTimesText();
          if (EnableCheck&&PlayingForm.checkNumberRoute()) {
            ScoreOfGameCleared[SelectLevel]++;
            if (PlayingTimes <= MinPlayTimes) {
              ScoreOfPerfectGame[SelectLevel]++;
              PerfectGameMessage.showDialog(true);
            } else {
              GameClearedMessage.showDialog(true);
            }
            setScoreText();
          }
        }
        setDisplayOrder();
      };
      //PlayingForms移動イベント　説明フォームとPlayingFormも移動
      PlayingForm.Move += delegate (Object o, EventArgs e) {
        // Mirror of the main window's Move handler, measured from the playing window's left edge.
        // Because PlayingX = MainX + MainWidth + MARGIN, the offset (PlayingWidth − MainWidth −
        // DescriptionWidth − MARGIN) / 2 lands on the same centred spot.
        if (DescriptionForm.WindowState == FormWindowState.Normal
          && PlayingForm.WindowState == FormWindowState.Normal) {
          DescriptionLocationX = PlayingForm.Location.X + (PlayingWidth
                       - MainWidth - DescriptionWidth - MARGIN) / 2;
          DescriptionLocationY = PlayingForm.Location.Y + PlayingHeight - ADJUSTMENT;
          DescriptionForm.Location = new Point(DescriptionLocationX, DescriptionLocationY);
        }
        if (MainForm.WindowState == FormWindowState.Normal
          && PlayingForm.WindowState == FormWindowState.Normal) {
          // The main window stays MARGIN pixels to the left, with the same top.
          MainLocationX = PlayingForm.Location.X - MainWidth - MARGIN;
          MainLocationY = PlayingForm.Location.Y;
          MainForm.Location = new Point(MainLocationX, MainLocationY);
        }
      };
      //PlayingForms最大化イベント
      PlayingForm.Resize += delegate (Object o, EventArgs e) {
        if (MainForm.WindowState == FormWindowState.Normal
          && PlayingForm.WindowState == FormWindowState.Normal) {
          setDisplayOrder();
        }
      };
      //PlayingForms終了イベント
      PlayingForm.FormClosing += delegate (Object o, FormClosingEventArgs e) {
        Environment.Exit(0);
      };

      //// 説明
      //DescriptionForm移動イベント　Mainformとプレイングformも移動
      DescriptionForm.Move += delegate (Object o, EventArgs e) {
        // Inverse of the placement done by the other two windows: the main and playing windows are
        // put back relative to the description window, with their tops PlayingHeight − ADJUSTMENT
        // above its top.
        if (MainForm.WindowState == FormWindowState.Normal
          && DescriptionForm.WindowState == FormWindowState.Normal) {
          MainLocationX = DescriptionForm.Location.X + (DescriptionWidth - PlayingWidth
                          - MainWidth - MARGIN) / 2;
          MainLocationY = DescriptionForm.Location.Y - PlayingHeight + ADJUSTMENT;
          MainForm.Location = new Point(MainLocationX, MainLocationY);
        }
        if (PlayingForm.WindowState == FormWindowState.Normal
          && DescriptionForm.WindowState == FormWindowState.Normal) {
          PlayingLocationX = DescriptionForm.Location.X + (DescriptionWidth - PlayingWidth
                          + MainWidth + MARGIN) / 2;
          PlayingLocationY = DescriptionForm.Location.Y - PlayingHeight + ADJUSTMENT;
          PlayingForm.Location = new Point(PlayingLocationX, PlayingLocationY);
        }
      };
      //DescriptionFormsアクティブイベント　DescriptionFormがアクティブになっても順番を維持
      DescriptionForm.Activated += delegate (Object o, EventArgs e) {
        // Activating the description window would raise it over the pair; re-stacking keeps the
        // main and playing windows and any result dialog in front.
        if (MainForm.WindowState == FormWindowState.Normal
          && PlayingForm.WindowState == FormWindowState.Normal) {
          setDisplayOrder();
        }
      };
      //DescriptionForms終了イベント
      DescriptionForm.FormClosing += delegate (Object o, FormClosingEventArgs e) {
        Environment.Exit(0);
      };

      //// システムサイズメッセージ用イベント
      //SystemSizeMessage実行ボタン押下イベント　プログラム終了
      SystemSizeMessage.ReplyEvent += delegate (Object o, EventArgs e) {
        // Reply index 0 is the dialog's only button. The windows cannot fit at this screen size,
        // so the program exits.
        if (SystemSizeMessage.SelectReply == 0) {
          Environment.Exit(0);
        }
      };
      //SystemSizeMessage終了イベント　プログラム終了
      SystemSizeMessage.FormClosing += delegate (Object o, FormClosingEventArgs e) {
        Environment.Exit(0);
      };

      //// NotYetActivationMessage1用イベント
      //NotYetActivationMessage1実行ボタン押下イベント　終了
      NotYetActivationMessage1.ReplyEvent += delegate (Object o, EventArgs e) {
        // Pressing the button stops this hint from reappearing on later title screens; closing it
        // by the window button only hides it.
        if (NotYetActivationMessage1.SelectReply == 0) {
          NeedMessage1=false;
          NotYetActivationMessage1.showDialog(false);
        }
      };
      //NotYetActivationMessage1終了イベント
      NotYetActivationMessage1.FormClosing += delegate (Object o, FormClosingEventArgs e) {
        NotYetActivationMessage1.showDialog(false);
      };

      //// NotYetActivationMessage2用イベント
      //NotYetActivationMessage2実行ボタン押下イベント　
      NotYetActivationMessage2.ReplyEvent += delegate (Object o, EventArgs e) {
        // Same as the first hint: the button suppresses the in-game hint for the rest of the run,
        // while closing only hides it.
        if (NotYetActivationMessage2.SelectReply == 0) {
          NeedMessage2=false;
          NotYetActivationMessage2.showDialog(false);
        }
      };
      //NotYetActivationMessage2終了イベント
      NotYetActivationMessage2.FormClosing += delegate (Object o, FormClosingEventArgs e) {
        NotYetActivationMessage2.showDialog(false);
      };

      //// CannotActivationMessage用イベント
      //CannotActivationMessage実行ボタン押下イベント
      CannotActivationMessage.ReplyEvent += delegate (Object o, EventArgs e) {
        if (CannotActivationMessage.SelectReply == 0) {
          CannotActivationMessage.showDialog(false);
        }
      };
      //CannotActivationMessage終了イベント　メッセージ削除
      CannotActivationMessage.FormClosing += delegate (Object o, FormClosingEventArgs e) {
        CannotActivationMessage.showDialog(false);
      };

      //// PerfectGameMessage用イベント
      //PerfectGameMessage実行ボタン押下イベント　
      PerfectGameMessage.ReplyEvent += delegate (Object o, EventArgs e) {
        // After a result on the instructions level, play returns to the title with the
        // instructions choice preselected; any other level starts a fresh game of the same level
        // straight away.
        if (PerfectGameMessage.SelectReply == 0) {
          if (MainForm.getItem(0) == CHOICE_TEXT_OF_LEVEL[0])  {
            OpeningForm.selectItem(MainForm.getItem(0));
            setStartDisplay();
          } else {
            setNewGame();
          }
          PerfectGameMessage.showDialog(false);
        }
      };
      //PerfectGameMessage終了イベント
      PerfectGameMessage.FormClosing += delegate (Object o, FormClosingEventArgs e) {
        // Closing the dialog by its window button acts exactly like pressing its button.
        if (MainForm.getItem(0) == CHOICE_TEXT_OF_LEVEL[0]) {
          OpeningForm.selectItem(MainForm.getItem(0));
          setStartDisplay();
        } else {
          setNewGame();
        }
        PerfectGameMessage.showDialog(false);
      };

      //// GameClearedMessage用イベント
      //GameClearedMessage実行ボタン押下イベント　
      GameClearedMessage.ReplyEvent += delegate (Object o, EventArgs e) {
        // Same behaviour as the perfect dialog, for a clear that took more moves than the target.
        if (GameClearedMessage.SelectReply == 0) {
          if (MainForm.getItem(0) == CHOICE_TEXT_OF_LEVEL[0])  {
            OpeningForm.selectItem(MainForm.getItem(0));
            setStartDisplay();
          } else {
            setNewGame();
          }
          GameClearedMessage.showDialog(false);
        }
      };
      //GameClearedMessage終了イベント
      GameClearedMessage.FormClosing += delegate (Object o, FormClosingEventArgs e) {
        // Closing acts like pressing the button, as with the perfect dialog.
        if (MainForm.getItem(0) == CHOICE_TEXT_OF_LEVEL[0]) {
          OpeningForm.selectItem(MainForm.getItem(0));
          setStartDisplay();
        } else {
          setNewGame();
        }
        GameClearedMessage.showDialog(false);
      };

      ////// システム始動処理 ------------------------------------------

      //システムサイズの取得

      SystemWidth = MainWidth + PlayingWidth + MARGIN * 3;
      SystemHeight = PlayingHeight + DescriptionHeight - ADJUSTMENT + MARGIN * 2;

      //表示レベルの決定
      if (ScreenWidth < SystemWidth || ScreenHeight < SystemHeight) {
        DisplayLevel = 0;
      } else {
        DisplayLevel = 1;
      }

      //グラフィックス動作
      if (DisplayLevel == 0) {
        // Only the size warning is shown; its reply or close exits, so no license check or title
        // display happens.
        SystemSizeMessage.showDialog(true);
      } else {
        //hasLicenceFile
        if (MethodsOfFile.existFile(USER_FILE)) {
          //データの取得とライセンス認証の実行
          string TemporaryLine;

          // One flag per four-digit field; all three must be true for the license to pass.
          bool[] TemporaryCheck = new bool[3];
          try {
            //ファイルから読込んだライセンス用変数の代入
            TemporaryLine = MethodsOfFile.getLine(USER_FILE, 1);
            FileLicensePrefix = TemporaryLine.Substring(0, 2);
            FileLicensePrime[0] = int.Parse(TemporaryLine.Substring(2, 4));
            FileLicenseDelimiter = TemporaryLine.Substring(6, 1);
            FileLicensePrime[1] = int.Parse(TemporaryLine.Substring(7, 4));
            FileLicensePrime[2] = int.Parse(TemporaryLine.Substring(11, 4));
            //判定　プレフィックスの判定
            if (FileLicensePrefix == LICENSE_PREFIX) {
              //判定　numberの判定
              if (MethodsOfNumber.getChangedNumber(RADIX, FileLicensePrime[0])==LICENSE_NUMBER[0]) {
                TemporaryCheck[0] = true;
              }
              //判定　デミリッタの判定
              if (FileLicenseDelimiter == LICENSE_DELIMITER) {
                //判定　number+modeの判定
                if (MethodsOfNumber.getChangedNumber(RADIX, FileLicensePrime[1]) == LICENSE_NUMBER[1]) {
                  TemporaryCheck[1] = true;
                }
                //判定　num m u m e rの判定
                if (MethodsOfNumber.getChangedNumber(RADIX, FileLicensePrime[2]) == LICENSE_NUMBER[2]) {
                  TemporaryCheck[2] = true;
                }
              }
            }
          } catch (Exception) {
            Decoding = false;
          }
          //条件　認証の判定
          if (TemporaryCheck[0] && TemporaryCheck[1] && TemporaryCheck[2]){
            Decoding = true;
          } else {
            Decoding = false;
            CannotActivationMessage.showDialog(true, MessageDialog.LOCATION_CB);
          }
        } else {
          // ライセンスファイルのない場合
          Decoding = false;
        }
        // addLicenseFeatures must run before setStartDisplay so the title list and hints already
        // reflect the license state.
        addLicenseFeatures();
        setStartDisplay();
      }
      Application.Run();
    }

    ////// メインメソッド定義 -----------------------------------------

    //新規ゲームの設定
    private static void setNewGame() {
      //判定値の指定
      EnableCheck = false;
      //クリア可能最小移動回数の設定
      MinPlayTimes = 0;
      // 移動回数の設定
      PlayingTimes = 0;
      //PlayingForm用ラベルの初期化
      PlayingForm.initLabel();
      //新規ゲームのルートと数字のランダム設定
      //ルートレベルの選定
      int[] RouteLevelOptions = {0, 9};
      // The route index is drawn with options 0 and 9, but forced to 0 on the instructions level
      // so that level always gets the same route and also skips setRandomNumber.
      int RouteLevel = MethodsOfNumber.createRandomNumber(RouteLevelOptions);
      if (MainForm.getItem(0) == CHOICE_TEXT_OF_LEVEL[0]) {
        RouteLevel = 0;
      }
      //ルート決め
      PlayingForm.setRouteNumber(NRPuzzleForm.ROUTE_LEVEL[RouteLevel]);
      //数字決め
      if (MainForm.getItem(0) != CHOICE_TEXT_OF_LEVEL[0]) {
        PlayingForm.setRandomNumber();
      }
      //新規ゲームのスコア
      for (int i = 0; i < CHOICE_TEXT_OF_LEVEL.Length; i++) {
        // Finds the level index by matching the displayed text; the score arrays, LevelOfGame and
        // the scramble size all derive from it.
        if (MainForm.getItem(0) == CHOICE_TEXT_OF_LEVEL[i]) {
          SelectLevel = i;
          if (ScoreOfPrePlayGame[i] == ScoreOfPlayingGame[i]) {//ゲーム回数が同数の場合
            ScoreOfPrePlayGame[i]++;//次回の回数を増やす
          }

          // Row 0 of the score window is refreshed here because the move handlers update it only
          // on a game's first move.
          ScoreForm.setText(0, 0, SCORE_TEXT10);
          ScoreForm.setText(0, 1, COLON_TEXT + (ScoreOfPlayingGame[i]).ToString());
          setScoreText();

          // Stores the record name that setSaveGame expects to find in the Level file.
          LevelOfGame = RECORD_TEXT_OF_LEVEL[i];

          // Scrambles 2·i+1 lines: the instructions level shifts 1 line, level 1 shifts 3, and MAX
          // (index 12) shifts 25.
          moveLineNumber(i * 2 + 1);
        }
      }
      //保存ゲームの変数加工
      LabelNumberOfStart = PlayingForm.getLabelNumber();
      LabelNumberOfPause = PlayingForm.getLabelNumber();
      setTimesText();
      //判定値の指定
      EnableCheck = true;
    }

    //ランダムの数字移動
    private static void moveLineNumber(int MoveLineQty) {
      // Mode, shift count and position for each line, kept as arrays so each line can be compared
      // with the one before it.
      int[] NowMode = new int[MoveLineQty];
      int[] NowNumber = new int[MoveLineQty];
      int[] NowPosition = new int[MoveLineQty];
      for (int i = 0; i < MoveLineQty; i++) {
        bool retryCheckingNumber = true;
        while (retryCheckingNumber) {
          retryCheckingNumber = false;

          int[] ModeOption = {1, 4};
          // Modes 1 to 4 choose up, left, down or right in the branches below.
          NowMode[i] = MethodsOfNumber.createRandomNumber(SeedValue++,ModeOption);

          if (MainForm.getItem(0)==CHOICE_TEXT_OF_LEVEL[0]) {
            // The instructions level always shifts by exactly one step; since it scrambles one
            // line, its perfect target is 1.
            NowNumber[i] = 1;
          } else {
            int[] NumberOption = {1, GRID_QTY / 2};
            NowNumber[i] = MethodsOfNumber.createRandomNumber(SeedValue++,NumberOption);
          }

          int[] PositionOption = {0, GRID_QTY - 1};
          NowPosition[i] = MethodsOfNumber.createRandomNumber(SeedValue++,PositionOption);

          // Modes differing by 2 are opposite directions on the same kind of line (1/3 columns,
          // 2/4 rows). On the same position as the previous line they could undo its shift, so the
          // whole draw is repeated.
          if (0 < i && Math.Abs(NowMode[i] - NowMode[i - 1])==2 && NowPosition[i]==NowPosition[i-1]) {
            retryCheckingNumber = true;
          }
        }

        if (NowMode[i]==1) {
          for (int j = 0; j < NowNumber[i]; j++) {
            PlayingForm.moveNumberToTop(NowPosition[i]);
          }
        }
        if (NowMode[i]==2) {
          for (int j = 0; j < NowNumber[i]; j++) {
            PlayingForm.moveNumberToLeft(NowPosition[i]);
          }
        }
        if (NowMode[i]==3) {
          for (int j = 0; j < NowNumber[i]; j++) {
            PlayingForm.moveNumberToBottom(NowPosition[i]);
          }
        }
        if (NowMode[i]==4) {
          for (int j = 0; j < NowNumber[i]; j++) {
            PlayingForm.moveNumberToRight(NowPosition[i]);
          }
        }
        // Each step is one single shift, so the sum of counts is the perfect target. E.g. counts
        // of 2, 1 and 3 give MinPlayTimes 6.
        MinPlayTimes += NowNumber[i];
      }
    }

    //セーブゲームの設定
    private static void setSaveGame() {
      //判定値の指定
      EnableCheck = false;
      //PlayingForm用ラベルの初期化
      PlayingForm.initLabel();
      //レベルの取得
      LevelOfGame = MethodsOfFile.getLine(DATA_DIRECTORY, SAVE_DATA[0], DATA_EXTENSION, 1);
      // The Level file holds a RECORD_TEXT_OF_LEVEL name. The instructions name also shows the
      // description window, and any other name selects the matching level and hides it. A name
      // matching nothing keeps the previous SelectLevel.
      if (LevelOfGame == RECORD_TEXT_OF_LEVEL[0]) {
        SelectLevel = 0;
        MainForm.selectItem(0, CHOICE_TEXT_OF_LEVEL[0]);
        DescriptionForm.Visible = true;
      } else {
        for (int i = 0; i < RECORD_TEXT_OF_LEVEL.Length; i++) {
          if (LevelOfGame == RECORD_TEXT_OF_LEVEL[i]) {
            SelectLevel = i;
            MainForm.selectItem(0, CHOICE_TEXT_OF_LEVEL[i]);
          }
        }
        DescriptionForm.Visible = false;
      }
      //ゲームの取得(開始地点から)
      string[] ArrangementData = MethodsOfFile.getLines(DATA_DIRECTORY, SAVE_DATA[1], DATA_EXTENSION);
      // Each Start file line is a comma-separated board row. Math.Min drops extra rows or columns
      // and leaves cells the file does not cover unchanged, while a non-numeric cell makes
      // int.Parse throw.
      string[][] ArrangementDataSet = new string[ArrangementData.Length][];
      for (int i = 0; i < ArrangementData.Length; i++) { ArrangementDataSet[i] = ArrangementData[i].Split(','); }

      for (int i = 0; i < Math.Min(ArrangementDataSet.Length, LabelNumberOfStart.Length); i++) {
        for (int j = 0; j < Math.Min(ArrangementDataSet[i].Length, LabelNumberOfStart[i].Length); j++) {
          LabelNumberOfStart[i][j] = int.Parse(ArrangementDataSet[i][j]);
        }
      }
      //ゲームの取得(保存時から)
      string[] NowGameData = MethodsOfFile.getLines(DATA_DIRECTORY, SAVE_DATA[2], DATA_EXTENSION);
      // The Pause file is read the same way and is the board actually shown; the start board is
      // only stored in LabelNumberOfStart here.
      string[][] NowGameSet = new string[NowGameData.Length][];
      for (int i = 0; i < NowGameData.Length; i++) { NowGameSet[i] = NowGameData[i].Split(','); }

      for (int i = 0; i < Math.Min(NowGameSet.Length, LabelNumberOfPause.Length); i++) {
        for (int j = 0; j < Math.Min(NowGameSet[i].Length, LabelNumberOfPause[i].Length); j++) {
          LabelNumberOfPause[i][j] = int.Parse(NowGameSet[i][j]);
        }
      }
      PlayingForm.setLabelNumber(LabelNumberOfPause);
      //ゲームの統計の取得
      //移動回数
      string TimesAndMinTimes = MethodsOfFile.getLine(DATA_DIRECTORY, SAVE_DATA[3], DATA_EXTENSION, 1);
      string[] TimesAndMinTimesSet = TimesAndMinTimes.Split(',');
      PlayingTimes = int.Parse(TimesAndMinTimesSet[0]);
      MinPlayTimes = int.Parse(TimesAndMinTimesSet[1]);
      setTimesText();
      //ゲーム成績
      string[] ScoreDatasAll = MethodsOfFile.getLines(DATA_DIRECTORY, SAVE_DATA[4], DATA_EXTENSION);
      // Line i of the Score file holds level i's four counters in the order pre-play, played,
      // perfect, cleared.
      string[][] ScoreDatasEach = new string[ScoreDatasAll.Length][];
      for (int i = 0; i < ScoreDatasAll.Length; i++) {

        ScoreDatasEach[i] = ScoreDatasAll[i].Split(',');

        ScoreOfPrePlayGame[i] = int.Parse(ScoreDatasEach[i][0]);
        ScoreOfPlayingGame[i] = int.Parse(ScoreDatasEach[i][1]);
        ScoreOfPerfectGame[i] = int.Parse(ScoreDatasEach[i][2]);
        ScoreOfGameCleared[i] = int.Parse(ScoreDatasEach[i][3]);
      }
      //ゲームの統計の表示

      ScoreForm.setText(0, 0, SCORE_TEXT10);
      ScoreForm.setText(0, 1, COLON_TEXT + (ScoreOfPlayingGame[SelectLevel]).ToString());
      setScoreText();
      //判定値の指定
      EnableCheck = true;
    }

    //ライセンス追加
    private static void addLicenseFeatures() {
      //判定
      if (Decoding) {//認証できた場合
        //条件作成
        bool LicenseSaveExist = true;
        //判定　Dataフォルダの判定
        for (int i = 0; i < SAVE_DATA.Length; i++) {
          // All five save files must exist before load, delete and the saved-game title choice are
          // offered; save is enabled whenever the license passes.
          if (!MethodsOfFile.existFile(DATA_DIRECTORY, SAVE_DATA[i], DATA_EXTENSION)) {
            LicenseSaveExist = false;
          }
        }
        //TitleFormのAdd処理
        OpeningForm.addItem(CHOICE_TEXT_OF_LEVEL[8]);
        OpeningForm.addItem(CHOICE_TEXT_OF_LEVEL[9]);
        OpeningForm.addItem(CHOICE_TEXT_OF_LEVEL[10]);
        OpeningForm.addItem(CHOICE_TEXT_OF_LEVEL[11]);
        OpeningForm.addItem(CHOICE_TEXT_OF_LEVEL[12]);
        OpeningForm.selectItem(CHOICE_TEXT_OF_LEVEL[0]);
        if (LicenseSaveExist) {
          OpeningForm.addItem(SAVE_CHOICE_TEXT);
          OpeningForm.selectItem(SAVE_CHOICE_TEXT);
        }
        //OperationFormのAdd処理
        //OperationFormAのAdd処理
        MainForm.addItem(0, CHOICE_TEXT_OF_LEVEL[8]);
        MainForm.addItem(0, CHOICE_TEXT_OF_LEVEL[9]);
        MainForm.addItem(0, CHOICE_TEXT_OF_LEVEL[10]);
        MainForm.addItem(0, CHOICE_TEXT_OF_LEVEL[11]);
        MainForm.addItem(0, CHOICE_TEXT_OF_LEVEL[12]);
        MainForm.selectItem(0, CHOICE_TEXT_OF_LEVEL[0]);
        //OperationFormCのAdd処理
        MainForm.setEnabled(2, true);
        //OperationFormDのAdd処理
        if (LicenseSaveExist) {
          MainForm.setEnabled(3, true);
        }
        //OperationFormEのAdd処理
        if (LicenseSaveExist) {
          MainForm.setEnabled(4, true);
        }
      }
    }

    //タイトル表示の設定
    private static void setStartDisplay() {
      //OpeningForm表示
      OpeningLocationX = (ScreenWidth - OpeningForm.Width) / 2;
      // The title window is centred on the work area.
      OpeningLocationY = (ScreenHeight - OpeningForm.Height) / 2;
      OpeningForm.Location = new Point(OpeningLocationX, OpeningLocationY);
      OpeningForm.Visible = true;
      //MainForm表示
      MainLocationX = (ScreenWidth - PlayingWidth - MainWidth - MARGIN) / 2;
      MainLocationY = (ScreenHeight - PlayingHeight - DescriptionHeight + ADJUSTMENT) / 2;
      MainForm.Location = new Point(MainLocationX, MainLocationY);
      MainForm.Visible = false;
      //PlayingForm∧DescriptionForm非表示
      PlayingForm.Visible = false;
      DescriptionForm.Visible = false;
      //TimesFormScoreForm非表示
      TimesForm.Visible = false;
      ScoreForm.Visible = false;
      //指示の表示
      if (!Decoding && NeedMessage1) {
        NotYetActivationMessage1.showDialog(true, MessageDialog.LOCATION_CB);
      }
      NotYetActivationMessage2.showDialog(false);
      // Setting then clearing TopMost lifts a showing failure dialog above the title window
      // without pinning it there.
      if (CannotActivationMessage.Visible) {
        CannotActivationMessage.TopMost = true;
        CannotActivationMessage.TopMost = false;
      }
    }

    //ゲーム中表示の設定
    private static void setGameDisplay() {
      //OpeningForm非表示
      OpeningForm.Visible = false;
      //TimesFormScoreForm表示
      TimesForm.Location = new Point(ScreenWidth - (TimesForm.Width + MARGIN), MARGIN);
      TimesForm.Visible = true;

      ScoreForm.Location = new Point(ScreenWidth - (ScoreForm.Width + MARGIN), ScreenHeight - (ScoreForm.Height + MARGIN));
      ScoreForm.Visible = true;
      //DescriptionForm表示
      if (MainForm.getItem(0) == CHOICE_TEXT_OF_LEVEL[0]) {
        if (!DescriptionForm.Visible) {
          DescriptionLocationX = MainForm.Location.X + (MainWidth + PlayingWidth
                        - DescriptionWidth + MARGIN) / 2;
          DescriptionLocationY = MainForm.Location.Y + PlayingHeight - ADJUSTMENT;
          DescriptionForm.Location
            = new Point(DescriptionLocationX, DescriptionLocationY);
        }
        DescriptionForm.Visible = true;
      } else {
        DescriptionForm.Visible = false;
      }
      //MainForm表示
      if (!MainForm.Visible) {
        MainLocationX = (ScreenWidth - PlayingWidth - MainWidth - MARGIN) / 2;
        MainLocationY = (ScreenHeight - PlayingHeight - DescriptionHeight + ADJUSTMENT) / 2;
        MainForm.Location = new Point(MainLocationX, MainLocationY);
      }
      MainForm.Visible = true;
      //PlayingForm表示
      if (!PlayingForm.Visible) {
        PlayingLocationX = (ScreenWidth - PlayingWidth + MainWidth + MARGIN) / 2;
        PlayingLocationY = (ScreenHeight - PlayingHeight - DescriptionHeight + ADJUSTMENT) / 2;
        PlayingForm.Location = new Point(PlayingLocationX, PlayingLocationY);
      }
      PlayingForm.Visible = true;
      //指示の非表示
      if (!Decoding && NeedMessage2) {
        NotYetActivationMessage2.showDialog(true, MessageDialog.LOCATION_CB);
      }
      CannotActivationMessage.showDialog(false);
    }

    //フォームの表示順を再表示
    private static void setDisplayOrder() {
      // Setting then clearing TopMost brings a window to the front without keeping it above other
      // applications. The order main, playing, then visible result dialogs leaves the dialogs on
      // top.
      MainForm.TopMost = true;
      MainForm.TopMost = false;
      PlayingForm.TopMost = true;
      PlayingForm.TopMost = false;
      if (PerfectGameMessage.Visible) {
        PerfectGameMessage.TopMost = true;
        PerfectGameMessage.TopMost = false;
      }
      if (GameClearedMessage.Visible) {
        GameClearedMessage.TopMost = true;
        GameClearedMessage.TopMost = false;
      }
    }

    //移動回数の表示処理
    static void setTimesText() {
      // Shows "moves ／ target"; e.g. "7 ／ 6" means one move past a perfect finish.
      TimesForm.setText(0, 0, PlayingTimes.ToString());
      TimesForm.setText(0, 1, SLASH_TEXT);
      TimesForm.setText(0, 2, MinPlayTimes.ToString());
    }

    //スコアの表示処理
    static void setScoreText() {
      // Rows 1 and 2 show the perfect and cleared counts for SelectLevel.
      ScoreForm.setText(1, 0, SCORE_TEXT21);
      ScoreForm.setText(1, 1, COLON_TEXT + ScoreOfPerfectGame[SelectLevel].ToString());
      ScoreForm.setText(1, 2, SCORE_TEXT22);

      ScoreForm.setText(2, 0, SCORE_TEXT31);
      ScoreForm.setText(2, 1, COLON_TEXT + ScoreOfGameCleared[SelectLevel].ToString());
      ScoreForm.setText(2, 2, SCORE_TEXT32);
      // With no games played the rates are left blank, which also avoids dividing by zero.
      if (ScoreOfPlayingGame[SelectLevel] == 0) {
        ScoreForm.setText(1, 3, COLON_TEXT);
        ScoreForm.setText(2, 3, COLON_TEXT);
      } else {
        // Rates are integer percentages truncated toward zero: 2 perfect games of 3 played gives
        // 200 / 3 = 66 ％.
        ScoreForm.setText(1, 3, COLON_TEXT + (100 * ScoreOfPerfectGame[SelectLevel]
            / ScoreOfPlayingGame[SelectLevel]).ToString() + PERCENT_TEXT);

        ScoreForm.setText(2, 3, COLON_TEXT + (100 * ScoreOfGameCleared[SelectLevel]
            / ScoreOfPlayingGame[SelectLevel]).ToString() + PERCENT_TEXT);
      }
    }
  }
}
