/*
 * Builds a fixed-border form that shows a column of text labels above either one OK button or a
 * Yes/No pair, all placed on one Panel whose size follows the requested text width, line count and
 * button count. Callers fill the rows with setMessage, set captions with setPressText, then place
 * and reveal the form through a showDialog overload, either at raw coordinates or at a nine-way
 * position code. Every button routes to one click handler that writes a reply code into
 * SelectReply, raises ReplyEvent and then resets the code to -1, so subscribers must read it
 * inside the event. Closing with reason UserClosing is cancelled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalnoVan.Properties;

namespace ZalnoVan {
  /// <summary>
  /// デフォルトメッセージボックスを改造したダイアログフォームクラス
  /// </summary>
  public class MessageDialog : Form
  {
    #region 定数

    /// <summary>
    /// ユーザコントロール１つのサイズ（横）
    /// </summary>
    private static readonly int PARTS_SIZE_X = 80;
    /// <summary>
    /// ユーザコントロール１つのサイズ（縦）
    /// </summary>
    private static readonly int PARTS_SIZE_Y = 21;
    /// <summary>
    /// ダイアログ縁取りのサイズ（横）
    /// </summary>
    private static readonly int SIDE_SIZE_X  = 6;
    /// <summary>
    /// ダイアログ縁取りのサイズ（縦）
    /// </summary>
    private static readonly int SIDE_SIZE_Y  = 27;
    /// <summary>
    /// 余白サイズ
    /// </summary>
    private static readonly int MARGIN = 10;
    //最短のダイアログのサイズ
    //横
    private static readonly int MIN_TEXT_WIDTH_1 = PARTS_SIZE_X;
    //横（※ボタンの数が２以上の場合）
    private static readonly int MIN_TEXT_WIDTH_2 = (PARTS_SIZE_X + MARGIN) * 2;

    /// <summary>
    /// ダイアログの表示場所
    /// </summary>
    public static readonly int LOCATION_LT = 11;  //Left Top
    /// <summary>
    /// The position codes pair a tens digit for the column (1 left, 2 centre, 3 right) with a ones
    /// digit for the row (1 top, 2 middle, 3 bottom); shapeShowDialog compares against each
    /// constant rather than splitting the digits, and 0 means the screen origin.
    /// </summary>
    public static readonly int LOCATION_LM = 12;  //Left Middle
    public static readonly int LOCATION_LB = 13;  //Left Bottom
    public static readonly int LOCATION_CT = 21;  //Center Top
    public static readonly int LOCATION_CM = 22;  //Center Middle
    // => デフォルトの場所はこれ
    public static readonly int LOCATION_CB = 23;  //Center Bottom
    public static readonly int LOCATION_RT = 31;  //Right Top
    public static readonly int LOCATION_RM = 32;  //Right Middle
    public static readonly int LOCATION_RB = 33;  //Right Bottom
    /// <summary>
    /// ボタンの数
    /// </summary>
    private static readonly int DEFAULT_BUTTON_QTY = 1;
    /// <summary>
    /// 行数の初期値
    /// </summary>
    private static readonly int MIN_LINE_QTY = 1;
    /// <summary>
    /// フォント名
    /// </summary>
    private static readonly string DEFAULT_FONT_NAME = "Default";
    /// <summary>
    /// フォントサイズ
    /// </summary>
    private static readonly int DEFAULT_FONT_SIZE = 8;
    /// <summary>
    /// ダイアログの返事の初期値
    /// </summary>
    private static readonly int INITIAL_REPLY    = -1;

    #endregion

    #region 変数

    /// <summary>
    /// ダイアログのサイズ（横）
    /// </summary>
    private int PanelWidth;
    /// <summary>
    /// ダイアログのサイズ（横）
    /// </summary>
    private int DialogWidth;
    /// <summary>
    /// ダイアログのサイズ（縦）
    /// </summary>
    private int PanelHeight;
    /// <summary>
    /// ダイアログのサイズ（縦）
    /// </summary>
    private int DialogHeight;
    /// <summary>
    /// 表示行数
    /// </summary>
    private int LineQty;

    //オブジェクトのサイズを変えたくないのでArray領域有限確保
    /// <summary>
    /// 表示を制御するコントロール(Label)
    /// </summary>
    private Label[] MessageLabel;

    //////////////////////////////////////////////////////////////////////
    //以下OKボタンに割り当てたイベント変数
    //制御変数
    private Panel      Grounding = new Panel();
    /// <summary>
    /// All three buttons are created, sized and wired for every dialog, but shapeMessageDialog adds
    /// to the panel either OkReply alone or YesReply and NoReply, depending on ButtonQty.
    /// </summary>
    private Button     OkReply   = new Button();
    private Button     YesReply  = new Button();
    private Button     NoReply   = new Button();
    /// <summary>
    /// ユーザの返事。
    /// 
    /// 出力値：
    /// 　0 -> 「OK」が選択された
    /// 　1 -> 「はい」が選択された
    /// 　2 -> 「いいえ」が選択された
    /// </summary>
    public  int        SelectReply = INITIAL_REPLY;

    #endregion


    #region 構築関数群

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="TextWidth">文章の横幅</param>
    /// <param name="AlignCenter">文章の左右中央表記の有無</param>
    /// <param name="PreLineQty">文章を表示する行の数</param>
    /// <param name="ButtonQty">表示するボタンの数</param>
    //////////////////////////////////////////////////////////////////////
    public MessageDialog(int TextWidth, bool AlignCenter, int PreLineQty, int ButtonQty)
    {
      // Each constructor overload forwards to shapeMessageDialog, filling omitted arguments with
      // left alignment, one line, one button and, for the parameterless one, an 80-pixel text
      // width.
      shapeMessageDialog(TextWidth, AlignCenter, PreLineQty, ButtonQty);
    }

    public MessageDialog(int TextWidth, bool AlignCenter, int PreLineQty)
    {
      shapeMessageDialog(TextWidth, AlignCenter, PreLineQty, DEFAULT_BUTTON_QTY);
    }
    
    public MessageDialog(int TextWidth, bool AlignCenter)
    {
      shapeMessageDialog(TextWidth, AlignCenter, MIN_LINE_QTY, DEFAULT_BUTTON_QTY);
    }

    public MessageDialog(int TextWidth, int PreLineQty, int ButtonQty)
    {
      shapeMessageDialog(TextWidth, false, PreLineQty, ButtonQty);
    }

    public MessageDialog(int TextWidth, int PreLineQty)
    {
      shapeMessageDialog(TextWidth, false, PreLineQty, DEFAULT_BUTTON_QTY);
    }

    public MessageDialog(int TextWidth)
    {
      shapeMessageDialog(TextWidth, false, MIN_LINE_QTY, DEFAULT_BUTTON_QTY);
    }

    public MessageDialog()
    {
      // With the minimum width of 80 the panel is 100 wide and the single 80-wide label starts at
      // x = (100 - 80) / 2 = 10.
      shapeMessageDialog(MIN_TEXT_WIDTH_1, false, MIN_LINE_QTY, DEFAULT_BUTTON_QTY);
    }
    //////////////////////////////////////////////////////////////////////

    /// <summary>
    /// ダイアログ構築実装
    /// </summary>
    /// <param name="TextWidth">文章の横幅</param>
    /// <param name="AlignCenter">文章の左右中央表記の有無</param>
    /// <param name="PreLineQty">文章を表示する行の数</param>
    /// <param name="ButtonQty">表示するボタンの数</param>
    private void shapeMessageDialog(int TextWidth, bool AlignCenter
                                  , int PreLineQty, int ButtonQty)
    {
      #region 変数初期化
      //ダイアログ横幅の設定
      if (TextWidth < MIN_TEXT_WIDTH_1) {
        //テキストの横幅が最短横幅より低い場合は、
        PanelWidth  = MIN_TEXT_WIDTH_1 + MARGIN * 2;
      } else {
        //テキストの横幅をそのまま代入する。
        PanelWidth  = TextWidth        + MARGIN * 2;
      }
      //ボタンの数が2つ以上の場合は、再度チェックを行う。
      if (TextWidth < MIN_TEXT_WIDTH_2 && 2 <= ButtonQty) {
        //テキストの横幅が２つ以上のボタンがある場合の最小横幅より小さい場合、
        PanelWidth  = MIN_TEXT_WIDTH_2 + MARGIN * 2;
      }

      //表示行数の設定
      if (PreLineQty < MIN_LINE_QTY) {
        //テキストの行数が最小行数より小さい場合、
        LineQty     = MIN_LINE_QTY;
      } else {
        //行数をそのまま代入する。
        LineQty     = PreLineQty;
      }
      //ダイアログの縦幅
      PanelHeight = PARTS_SIZE_Y * (LineQty + 1) + MARGIN * 2;

      //Panelのサイズを指定
      Grounding.Size = new Size(PanelWidth, PanelHeight);
      #endregion


      #region ダイアログの構築

      //表示垂直方向のテキスト行数分確保
      MessageLabel = new Label[LineQty];
      // Rows are stacked 21 pixels apart from y = 10, each label TextWidth wide and centred in the
      // panel; with TextWidth 200 the panel is 220 wide, so x = (220 - 200) / 2 = 10. Below the
      // minimum width the label keeps its own width, e.g. 50 in a 100-wide panel gives x = 25. The
      // row after the last label, reserved by the extra line in PanelHeight, holds the buttons.
      for (int Order = 0; Order < LineQty; Order ++) {
        
        //格納配列の初期化
        MessageLabel[Order] = new Label();
        //サイズ
        MessageLabel[Order].Location = new Point(
                                                   (PanelWidth - TextWidth) / 2
                                                    //中央寄せの場合に使う
                                                 , PARTS_SIZE_Y * Order + MARGIN
                                               );
        MessageLabel[Order].Size =  new Size(
                                               TextWidth
                                             , PARTS_SIZE_Y
                                           );
        //フォント
        MessageLabel[Order].Font = new System.Drawing.Font(
                                                 DEFAULT_FONT_NAME
                                               , DEFAULT_FONT_SIZE
                                               , FontStyle.Regular
                                             );
        //中央寄せの場合は指定する
        if (AlignCenter) {
          //表示文章を中央寄せにする。
          MessageLabel[Order].TextAlign = ContentAlignment.TopCenter;
        }

        //ダイアログへ登録
        Grounding.Controls.Add(MessageLabel[Order]);
      }

      //OKボタンの生成 --------------------------
      //OKボタンの生成（パラメータ設定）
        //OKボタンはButtonの数が１つの場合に使うので、
        //「２」以上の場合は下のYesReply/NoReplyの方を表示する。
      OkReply.Location = new Point(
                                     (PanelWidth - PARTS_SIZE_X) / 2
                                   , PARTS_SIZE_Y * LineQty + MARGIN
                                 );
      // OkReply is centred on the button row: in a 220-wide panel x = (220 - 80) / 2 = 70, and y =
      // 21 * LineQty + 10 puts it right under the last label.
      OkReply.Size =    new Size(PARTS_SIZE_X, PARTS_SIZE_Y);
      OkReply.Font =    new Font(
                                   DEFAULT_FONT_NAME
                                 , DEFAULT_FONT_SIZE
                                 , FontStyle.Bold
                               );
      // Every button's Click goes to the same Replys_Click, which tells them apart by reference.
      OkReply.Click += new System.EventHandler(this.Replys_Click);
      //OKボタンの生成（ダイアログへの登録：ボタン数は一つの場合）
      if (ButtonQty <= 1) {
        // Any ButtonQty of 1 or less, including 0 or a negative count, shows the OK button.
        Grounding.Controls.Add(OkReply);
      }

      //はいボタンの生成 --------------------------
      //はいボタンの生成（パラメータ設定）
      YesReply.Location = new Point(
                                       PanelWidth / 2 - (PARTS_SIZE_X + MARGIN)
                                       //真ん中より左
                                     , PARTS_SIZE_Y * LineQty + MARGIN
                                   );
      // Yes ends MARGIN pixels left of the panel centre and No starts MARGIN pixels right of it,
      // leaving a 20-pixel gap: at the 200-pixel minimum panel width for two buttons, Yes covers
      // 10 to 90 and No 110 to 190, which is why MIN_TEXT_WIDTH_2 is (80 + 10) * 2.
      YesReply.Size =    new Size(PARTS_SIZE_X, PARTS_SIZE_Y);
      YesReply.Font =    new Font(
                                    DEFAULT_FONT_NAME
                                  , DEFAULT_FONT_SIZE
                                  , FontStyle.Bold
                                );
      YesReply.Click +=  new System.EventHandler(this.Replys_Click);
      //はいボタンの生成（ダイアログへの登録：ボタン数は２つ以上の場合）
      if (2 <= ButtonQty) {
        // Any count of 2 or more shows exactly the Yes/No pair; no further buttons exist.
        Grounding.Controls.Add(YesReply);
      }

      //いいえボタンの生成 --------------------------
      //いいえボタンの生成（パラメータ設定）
      NoReply.Location = new Point(
                                       PanelWidth / 2 + MARGIN
                                       //真ん中より右
                                     , PARTS_SIZE_Y * LineQty + MARGIN
                                   );
      NoReply.Size =    new Size(PARTS_SIZE_X, PARTS_SIZE_Y);
      NoReply.Font =    new Font(
                                    DEFAULT_FONT_NAME
                                  , DEFAULT_FONT_SIZE
                                  , FontStyle.Bold
                                );
      NoReply.Click +=  new System.EventHandler(this.Replys_Click);
      //いいえボタンの生成（ダイアログへの登録：ボタン数は２つ以上の場合）
      if (2 <= ButtonQty) {
        Grounding.Controls.Add(NoReply);
      }

      //Paneへの登録
      Controls.Add(Grounding);
      #endregion


      #region サイズの指定
      //ダイアログのサイズを設定する
      DialogWidth  = PanelWidth  + SIDE_SIZE_X;
      // The window size adds the frame allowance to the panel: for 2 lines and TextWidth 200 the
      // panel is 220 by 21 * 3 + 20 = 83, so the form becomes 226 by 110. These stored totals are
      // what shapeShowDialog uses to align the form with the screen edges.
      DialogHeight = PanelHeight + SIDE_SIZE_Y;
      Size = new Size(
                        DialogWidth
                      , DialogHeight
                    );
      #endregion


      #region ダイアログの挙動を指定
      //クローズイベントの指定
      FormClosing += new FormClosingEventHandler(this.MessageDialog_FormClosing);
      //ボーダをあらかじめ作成しておいたものを使用する
      FormBorderStyle = FormBorderStyle.FixedDialog;
      //最小化ボタンの除去
      MinimizeBox = false;
      //最大化ボタンの除去
      MaximizeBox = false;
      //表示位置をあらかじめ作成しておいたものを使用する
      StartPosition = FormStartPosition.Manual;
      //タスクバーに出さないで裏で作成する
      ShowInTaskbar = false;
      //表示をOFFにする
      Visible      = false;
      #endregion
    }

    #endregion


    #region 表示関数群

    /// <summary>
    /// 表示値を変更する
    /// </summary>
    /// <param name="Order">行数</param>
    /// <param name="Message">修正文章</param>
    public void setMessage(int Order, string Message) {
      //配列の範囲内の場合は
      if (0 <= Order && Order < LineQty) {
        //表示内容変更
        MessageLabel[Order].Text = Message;
      }
    }

    /// <summary>
    /// ダイアログの表記を変える
    /// </summary>
    /// <param name="OkReplyText">OKボタンの文字列</param>
    public void setPressText(
                    string OkReplyText
                  ) {
      // Only the OK caption changes here; the Yes/No captions need the two-argument overload.
      OkReply.Text   = OkReplyText;
    }

    /// <summary>
    /// ダイアログの表記を変える
    /// </summary>
    /// <param name="YesReplyText">Yesボタンの文字列</param>
    /// <param name="NoReplyText">Noボタンの文字列</param>
    public void setPressText(
                    string YesReplyText
                  , string NoReplyText
                  ) {
      // Captions are set even when these buttons were not added to the panel, in which case they
      // are never seen.
      YesReply.Text  = YesReplyText;
      NoReply.Text   = NoReplyText;
    }

    /// <summary>
    /// ダイアログの表示場所を指定する（座標指定）
    /// </summary>
    /// <param name="Enable">表示フラグ</param>
    /// <param name="LocationX">ダイアログの左端</param>
    /// <param name="LocationY">ダイアログの上端</param>
    public void showDialog(bool Enable
                         , int  LocationX, int LocationY) {

      // Because StartPosition is Manual, the form appears exactly at these screen coordinates;
      // Enable false moves it but leaves it hidden.
      Location = new Point(
                             LocationX
                           , LocationY
                          );

      //デフォルトは「表示状態」にするが、フラグで制御可能にしておく
      Visible  = Enable;
    }

    /// <summary>
    /// ダイアログの表示場所を指定する（座標指定）
    /// </summary>
    /// <param name="LocationX">ダイアログの左端</param>
    /// <param name="LocationY">ダイアログの上端</param>
    public void showDialog(int  LocationX, int LocationY) {
      // Behaves like the three-argument overload with Enable true.
      Location = new Point(
                             LocationX
                           , LocationY
                          );
      //デフォルトは「表示状態」
      Visible = true;
    }

    /// <summary>
    /// ダイアログの表示場所を指定する
    /// </summary>
    /// <param name="Enable">表示フラグ</param>
    /// <param name="LocationNumber">表示場所</param>
    public void showDialog(bool Enable, int  LocationNumber) {
      shapeShowDialog(Enable, LocationNumber);
    }

    /// <summary>
    /// ダイアログの表示場所を指定する
    /// </summary>
    /// <param name="LocationNumber">表示場所</param>
    public void showDialog(int  LocationNumber) {
      shapeShowDialog(true, LocationNumber);
    }

    /// <summary>
    /// ダイアログの表示場所を指定する
    /// </summary>
    /// <param name="Enable">表示フラグ</param>
    public void showDialog(bool Enable) {
      // Without a position code the form is centred on the working area.
      shapeShowDialog(Enable, MessageDialog.LOCATION_CM);
    }

    /// <summary>
    /// ダイアログの表示場所を指定する（実装部分）
    /// </summary>
    /// <param name="Enable">表示フラグ</param>
    /// <param name="LocationNumber">表示場所</param>
    private void shapeShowDialog(bool Enable, int LocationNumber) {
      //使用する変数の定義
      int  ScrWidth,  ScrHeight
         , LocationX, LocationY;   //ダイアログの表示位置

      #region ディスプレイの横幅を計測する
      // The working area is that of the screen showing this form, which excludes the taskbar; only
      // its Width and Height feed the calculations below.
      Rectangle ScreenRect
        = Screen.GetWorkingArea(
            this
          );
      //計算に使用できる横幅を取得する。
      ScrWidth  = ScreenRect.Width;
      //計算に使用できる縦幅を取得する。
      ScrHeight = Screen.GetWorkingArea(this).Height;
      #endregion

      #region ダイアログの横の表示位置を指定する
      LocationX = ScrWidth;  //横の表示場所に不正があった場合の値を予め設定
      // Code 0 puts the form at x = 0. On a 1920 by 1040 working area with a 226 by 110 form, a
      // right code gives x = 1920 - 236 = 1684 and a centre code x = (1920 - 226) / 2 = 847. Any
      // value that is neither 0 nor one of the nine codes, e.g. 100, is used directly as the
      // coordinate.
      if (LocationNumber == 0) {
        LocationX = 0;
      } else if (LocationNumber == LOCATION_LT
              || LocationNumber == LOCATION_LM
              || LocationNumber == LOCATION_LB) {
        //ディスプレイの左端にあわせる
        LocationX = MARGIN;
      } else if (LocationNumber == LOCATION_CT
              || LocationNumber == LOCATION_CM
              || LocationNumber == LOCATION_CB) {
        //ディスプレイの真ん中にあわせる
        LocationX = (ScrWidth - DialogWidth) / 2;
      } else if (LocationNumber == LOCATION_RT
              || LocationNumber == LOCATION_RM
              || LocationNumber == LOCATION_RB) {
        //ディスプレイの右端にあわせる
        LocationX = ScrWidth - (DialogWidth + MARGIN);
      } else {
        //それ以外はずらしありで指定値への変更
        LocationX = LocationNumber;
      }
      #endregion

      #region ダイアログの縦の表示位置を指定する
      LocationY = ScrHeight;  //縦の表示場所に不正があった場合の値を予め設定
      // The row digit works the same way vertically: with the same sizes a bottom code gives y =
      // 1040 - 120 = 920, a middle code (1040 - 110) / 2 = 465 and a top code 10; a raw value such
      // as 100 becomes y as well, so the form lands at (100, 100).
      if (LocationNumber == 0) {
        LocationY = 0;
      } else if (LocationNumber == LOCATION_LT
              || LocationNumber == LOCATION_CT
              || LocationNumber == LOCATION_RT) {
        //ディスプレイの真上にあわせる
        LocationY = MARGIN;
      } else if (LocationNumber == LOCATION_LM
              || LocationNumber == LOCATION_CM
              || LocationNumber == LOCATION_RM) {
        //ディスプレイの真ん中にあわせる
        LocationY = (ScrHeight - DialogHeight) / 2;
      } else if (LocationNumber == LOCATION_LB
              || LocationNumber == LOCATION_CB
              || LocationNumber == LOCATION_RB) {
        //ディスプレイの真下にあわせる
        LocationY = ScrHeight - (DialogHeight + MARGIN);
      } else {
        //それ以外はずらしありで指定値への変更
        LocationY = LocationNumber;
      }
      #endregion

      //ダイアログの表示場所を指定する
      Location = new Point(
                             LocationX
                           , LocationY
                          );

      //デフォルトは「表示状態」にするが、フラグで制御可能にしておく
      Visible  = Enable;
    }

    #endregion


    #region イベント定義

    /// <summary>
    /// この変数を使うことで、シナリオが次に進める
    /// </summary>
    public event MessageEventDelegate ReplyEvent;

    /// <summary>
    /// ボタンが押されたら
    /// </summary>
    //返事の変数が返す値は
    // ボタンはひとつ　：返事 0 = ok
    // ボタンは２つ以上：返事 1 = yes, 2 = no
    private void Replys_Click(object o, EventArgs ea)
    {
      #region ボタンの返事だけSelect_Replyに代入
      //ローカル変数を作成
      Button ReplyButton = (Button)o;
      // The sender is matched by reference to the three button fields, giving 0 for OK, 1 for Yes
      // and 2 for No; only these buttons are wired to this handler.
      if (ReplyButton == OkReply) {
        //「ボタンの数が１つ」の識別数
        SelectReply = 0;
      } else if (ReplyButton == YesReply) {
        //「はい」ボタンの識別数
        SelectReply = 1;
      } else if (ReplyButton == NoReply) {
        //「いいえ」ボタンの識別数
        SelectReply = 2;
      }
      #endregion

      #region すでに初期化が行われていた場合は「呼」
      // Subscribers run synchronously here and are the only code that sees the reply code; once
      // they return, SelectReply goes back to -1. With no subscriber the click only sets and
      // resets the code.
      if (ReplyEvent != null) {
        ReplyEvent(o, ea);
      }
      #endregion

      //返事の変数を初期化
      SelectReply = INITIAL_REPLY;
    }

    /// <summary>
    /// ユーザが閉じた時はダイアログボックスを終了しないようにする
    /// </summary>
    /// <param name="o">アクセッサを制御するプロパティ</param>
    /// <param name="cea">キャンセルイベント等を制御する値</param>
    private void MessageDialog_FormClosing(object o, FormClosingEventArgs cea)
    {
      // Only a close whose reason is UserClosing, such as the title-bar close button or Alt+F4, is
      // cancelled; closes with another reason, such as application exit or system shutdown,
      // proceed. With the minimize and maximize boxes removed, the dialog stays on screen until
      // the program hides it.
      cea.Cancel = (cea.CloseReason == CloseReason.UserClosing);
    }
    #endregion
  }
}
