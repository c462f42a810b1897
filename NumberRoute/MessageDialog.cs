using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace NumberRoute
{
    /// <summary>
    /// A fixed-size dialog built from one panel that holds LineQty text labels above a row of
    /// buttons. A ButtonQty of 1 or less, including zero or negative, shows only the OK button, and
    /// 2 or more shows only Yes and No. A line count below 1 becomes 1. setMessage ignores any line
    /// index outside 0..LineQty-1. The form starts hidden and is placed only by showDialog. Closing
    /// it from the caption or Alt+F4 is cancelled, so it can only be hidden, or closed for a reason
    /// other than UserClosing.
    /// </summary>
    public class MessageDialog : Form
    {
        // ・フレームワーク開発者向けプロパティの定義
        // |データ型||スコープ修飾子||プロパティ名||
        private static int PARTS_SIZE_X = 80;
        /// <summary>
        /// Form.Size includes the window frame, so this is added to the panel width to get the
        /// outer form width. Example: a 200-wide panel gives a 206-wide form. The same DialogWidth
        /// is used to centre or right-align the form on screen.
        /// </summary>
        private static int SIDE_SIZE_X = 6;
        /// <summary>
        /// Height of every label row and of the button row. The panel is
        /// PARTS_SIZE_Y*(LineQty+1)+2*MARGIN tall, where the +1 is the button row. Example: 2 lines
        /// give 21*3+20=83, and with SIDE_SIZE_Y the form is 110 tall. Labels sit at y=10 and y=31,
        /// and the buttons at y=52.
        /// </summary>
        private static int PARTS_SIZE_Y = 21;
        /// <summary>
        /// Added to the panel height to get the outer form height, leaving room for the FixedDialog
        /// caption and border. DialogHeight also drives the middle and bottom placements in
        /// showDialog.
        /// </summary>
        private static int SIDE_SIZE_Y = 27;
        /// <summary>
        /// Used as the padding on each side of the panel content, half the gap between the Yes and
        /// No buttons, and the distance kept from the screen edges for the left, right, top and
        /// bottom location codes.
        /// </summary>
        private static int MARGIN = 10;
        /// <summary>
        /// Below this width the panel still widens to 80+2*10=100 so the single OK button fits, but
        /// each label keeps the requested TextWidth and is centred. Example: TextWidth 50 gives a
        /// 100-wide panel with labels at x=25, 50 wide.
        /// </summary>
        private static int MIN_TEXT_WIDTH_1 = PARTS_SIZE_X;
        /// <summary>
        /// Minimum text width when two buttons are shown: (80+10)*2=180, so the panel is at least
        /// 200 wide. Yes then starts at 100-90=10 and No at 100+10=110, ending at 190. That leaves
        /// MARGIN on both outer sides and 2*MARGIN between the buttons. Making PARTS_SIZE_X or
        /// MARGIN larger without this rule would push the buttons past the panel.
        /// </summary>
        private static int MIN_TEXT_WIDTH_2 = (PARTS_SIZE_X + MARGIN) * 2;
        /// <summary>
        /// Location codes for showDialog: the tens digit picks the column (1 left, 2 centre, 3
        /// right) and the ones digit picks the row (1 top, 2 middle, 3 bottom). Code 0 puts the
        /// form at 0,0. Any other number that is not one of these nine is used as both X and Y.
        /// Example: LOCATION_CM with a 1920x1040 working area and a 126x121 dialog gives
        /// X=(1920-126)/2=897 and Y=(1040-121)/2=459. Edge positions keep MARGIN pixels from the
        /// working area's edges.
        /// </summary>
        public static readonly int LOCATION_LT = 11;
        /// <summary>
        /// Left column, middle row: X is MARGIN and Y centres the dialog vertically in the working
        /// area.
        /// </summary>
        public static readonly int LOCATION_LM = 12;
        /// <summary>
        /// Left column, bottom row: the form's bottom edge sits MARGIN above the working area's
        /// bottom.
        /// </summary>
        public static readonly int LOCATION_LB = 13;
        /// <summary>
        /// Centre column, top row: Y is MARGIN and X centres the dialog horizontally.
        /// </summary>
        public static readonly int LOCATION_CT = 21;
        /// <summary>
        /// Centre of the working area on both axes. showDialog(bool) uses this when no location is
        /// given.
        /// </summary>
        public static readonly int LOCATION_CM = 22;
        /// <summary>
        /// Centre column, bottom row: centred horizontally, with the bottom edge MARGIN above the
        /// working area's bottom.
        /// </summary>
        public static readonly int LOCATION_CB = 23;
        /// <summary>
        /// Right column, top row: the form's right edge sits MARGIN inside the working area's right
        /// side.
        /// </summary>
        public static readonly int LOCATION_RT = 31;
        /// <summary>
        /// Right column, middle row: right-aligned with MARGIN and centred vertically.
        /// </summary>
        public static readonly int LOCATION_RM = 32;
        /// <summary>
        /// Right column, bottom row: both the right and bottom edges sit MARGIN inside the working
        /// area.
        /// </summary>
        public static readonly int LOCATION_RB = 33;
        // |データ型||スコープ修飾子||フィールド名||
        // |int||private||PanelWidth||
        private int PanelWidth;
        // |int||private||DialogWidth||
        private int DialogWidth;
        // |int||private||PanelHeight||
        private int PanelHeight;
        // |int||private||DialogHeight||
        private int DialogHeight;
        // |int||private||LineQty||
        private int LineQty;
        // |Panel||private||Grounding||
        private Panel Grounding = new Panel();
        // |Label||private||MessageLabel[]||
        private Label[] MessageLabel;
        // |int||public||SelectReply||
        public int SelectReply = INITIAL_REPLY;
        // |Button||private||OkReply||
        private Button OkReply = new Button();
        // |Button||private||YesReply||
        private Button YesReply = new Button();
        // |Button||private||NoReply||
        private Button NoReply = new Button();
        // |static int||private||DEFAULT_BUTTON_QTY||
        private static int DEFAULT_BUTTON_QTY = 1;
        // |static int||private||MIN_LINE_QTY||
        private static int MIN_LINE_QTY = 1;
        // |static String||private||DEFAULT_FONT_NAME||
        private static String DEFAULT_FONT_NAME = "Default";
        // |static int||private||DEFAULT_FONT_SIZE||
        private static int DEFAULT_FONT_SIZE = 8;
        // |static int||private||INITIAL_REPLY||
        private static int INITIAL_REPLY = -1;
        // ・コンストラクタの定義
        // |スコープ修飾子||コンストラクタ名|| 初期化子
        // |public||MessageDialog|| (TextWidth, AlignCenter, PreLineQty, ButtonQty)
        public MessageDialog(int TextWidth, bool AlignCenter, int PreLineQty, int ButtonQty)
        {
            // [初期化する()]<子>
            shapeMessageDialog(TextWidth,
                               AlignCenter,
                               PreLineQty,
                               ButtonQty);
            // </子>[]
        }
        // |public||MessageDialog|| (TextWidth, AlignCenter, PreLineQty)
        public MessageDialog(int TextWidth, bool AlignCenter, int PreLineQty)
        {
            // [初期化する()]<子>
            shapeMessageDialog(TextWidth,
                               AlignCenter,
                               PreLineQty,
                               DEFAULT_BUTTON_QTY);
            // </子>[]
        }
        // |public||MessageDialog|| (TextWidth, AlignCenter)
        public MessageDialog(int TextWidth, bool AlignCenter)
        {
            // [初期化する()]<子>
            shapeMessageDialog(TextWidth,
                               AlignCenter,
                               MIN_LINE_QTY,
                               DEFAULT_BUTTON_QTY);
            // </子>[]
        }
        // |public||MessageDialog|| (TextWidth, PreLineQty, ButtonQty)
        public MessageDialog(int TextWidth, int PreLineQty, int ButtonQty)
        {
            // [初期化する()]<子>
            shapeMessageDialog(TextWidth,
                               false,
                               PreLineQty,
                               ButtonQty);
            // </子>[]
        }
        // |public||MessageDialog|| (TextWidth, PreLineQty)
        public MessageDialog(int TextWidth, int PreLineQty)
        {
            // [初期化する()]<子>
            shapeMessageDialog(TextWidth,
                               false,
                               PreLineQty,
                               DEFAULT_BUTTON_QTY);
            // </子>[]
        }
        // |public||MessageDialog|| (TextWidth)
        public MessageDialog(int TextWidth)
        {
            // [初期化する()]<子>
            shapeMessageDialog(TextWidth,
                               false,
                               MIN_LINE_QTY,
                               DEFAULT_BUTTON_QTY);
            // </子>[]
        }
        // |public||MessageDialog|| ()
        public MessageDialog()
        {
            // [初期化する()]<子>
            shapeMessageDialog(MIN_TEXT_WIDTH_1,
                               false,
                               MIN_LINE_QTY,
                               DEFAULT_BUTTON_QTY);
            // </子>[]
        }
        // ・メソッドの定義
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // private void||shapeMessageDialog||int TextWidth, bool AlignCenter, int PreLineQty, int ButtonQty
        private void shapeMessageDialog(int TextWidth,
                                        bool AlignCenter,
                                        int PreLineQty,
                                        int ButtonQty)
        {
            // [if(){}else{}]<親>
            // if({TextWidth < MIN_TEXT_WIDTH_1})
            if (TextWidth < MIN_TEXT_WIDTH_1)
            {
                // {PanelWidth = (MIN_TEXT_WIDTH_1 + {MARGIN * 2})}
                PanelWidth = (MIN_TEXT_WIDTH_1 + MARGIN * 2);
            }
            // else
            else
            {
                // {PanelWidth = (TextWidth + {MARGIN * 2})}
                PanelWidth = (TextWidth + MARGIN * 2);
            }
            // [if(){}]<->
            // if({TextWidth < MIN_TEXT_WIDTH_2 && 2 <= ButtonQty})
            if (TextWidth < MIN_TEXT_WIDTH_2 && 2 <= ButtonQty)
            {
                // {PanelWidth = (MIN_TEXT_WIDTH_2 + {MARGIN * 2})}
                PanelWidth = (MIN_TEXT_WIDTH_2 + MARGIN * 2);
            }
            // [if(){}else{}]<->
            // if({PreLineQty < MIN_LINE_QTY})
            if (PreLineQty < MIN_LINE_QTY)
            {
                // {LineQty = MIN_LINE_QTY}
                LineQty = MIN_LINE_QTY;
            }
            // else
            else
            {
                // {LineQty = PreLineQty}
                LineQty = PreLineQty;
            }
            // {PanelHeight = (PARTS_SIZE_Y * (LineQty + 1) + MARGIN * 2)}
            PanelHeight = (PARTS_SIZE_Y * (LineQty + 1) + MARGIN * 2);
            // {Grounding.Size = Size(PanelWidth , PanelHeight)}
            Grounding.Size = new Size(PanelWidth, PanelHeight);
            // {MessageLabel = {Label() , LineQty}}
            MessageLabel = new Label[LineQty];
            // {Count = 0}
            int Count = 0;
            // [for(){}]<->
            // for({Count < LineQty} ; {Count++})
            for (; Count < LineQty; Count++)
            {
                // {MessageLabel[Count] = Label()}
                MessageLabel[Count] = new Label();
                // Label.Location(){(PanelWidth - TextWidth) / 2 , PARTS_SIZE_Y * Count + MARGIN}
                MessageLabel[Count].Location = new Point((PanelWidth - TextWidth) / 2, PARTS_SIZE_Y * Count + MARGIN);
                // Label.Size(){TextWidth , PARTS_SIZE_Y}
                MessageLabel[Count].Size = new Size(TextWidth, PARTS_SIZE_Y);
                // Label.Font(){DEFAULT_FONT_NAME , DEFAULT_FONT_SIZE}
                MessageLabel[Count].Font = new Font(DEFAULT_FONT_NAME, DEFAULT_FONT_SIZE);
                // [if(){}]<->
                // if({AlignCenter == true})
                if (AlignCenter == true)
                {
                    // Label.TextAlign(){TopCenter}
                    MessageLabel[Count].TextAlign = ContentAlignment.TopCenter;
                }
                // [処理する()]<->
                Grounding.Controls.Add(MessageLabel[Count]);
            }
            // Button.Location(){(PanelWidth - PARTS_SIZE_X) / 2 , PARTS_SIZE_Y * LineQty + MARGIN}
            OkReply.Location = new Point((PanelWidth - PARTS_SIZE_X) / 2, PARTS_SIZE_Y * LineQty + MARGIN);
            // Button.Size(){PARTS_SIZE_X , PARTS_SIZE_Y}
            OkReply.Size = new Size(PARTS_SIZE_X, PARTS_SIZE_Y);
            // Button.Font(){DEFAULT_FONT_NAME , DEFAULT_FONT_SIZE}
            OkReply.Font = new Font(DEFAULT_FONT_NAME, DEFAULT_FONT_SIZE, FontStyle.Bold);
            // [イベントの追加()]<->
            OkReply.Click += new EventHandler(Replys_Click);
            // [if(){}]<->
            // if({ButtonQty <= 1})
            if (ButtonQty <= 1)
            {
                // [処理する()]<->
                Grounding.Controls.Add(OkReply);
            }
            // Button.Location(){PanelWidth / 2 - (PARTS_SIZE_X + MARGIN) , PARTS_SIZE_Y * LineQty + MARGIN}
            YesReply.Location = new Point(PanelWidth / 2 - (PARTS_SIZE_X + MARGIN), PARTS_SIZE_Y * LineQty + MARGIN);
            // Button.Size(){PARTS_SIZE_X , PARTS_SIZE_Y}
            YesReply.Size = new Size(PARTS_SIZE_X, PARTS_SIZE_Y);
            // Button.Font(){DEFAULT_FONT_NAME , DEFAULT_FONT_SIZE}
            YesReply.Font = new Font(DEFAULT_FONT_NAME, DEFAULT_FONT_SIZE, FontStyle.Bold);
            // [イベントの追加()]<->
            YesReply.Click += new EventHandler(Replys_Click);
            // [if(){}]<->
            // if({2 <= ButtonQty})
            if (2 <= ButtonQty)
            {
                // [処理する()]<->
                Grounding.Controls.Add(YesReply);
            }
            // Button.Location(){PanelWidth / 2 + MARGIN , PARTS_SIZE_Y * LineQty + MARGIN}
            NoReply.Location = new Point(PanelWidth / 2 + MARGIN, PARTS_SIZE_Y * LineQty + MARGIN);
            // Button.Size(){PARTS_SIZE_X , PARTS_SIZE_Y}
            NoReply.Size = new Size(PARTS_SIZE_X, PARTS_SIZE_Y);
            // Button.Font(){DEFAULT_FONT_NAME , DEFAULT_FONT_SIZE}
            NoReply.Font = new Font(DEFAULT_FONT_NAME, DEFAULT_FONT_SIZE, FontStyle.Bold);
            // [イベントの追加()]<->
            NoReply.Click += new EventHandler(Replys_Click);
            // [if(){}]<->
            // if({2 <= ButtonQty})
            if (2 <= ButtonQty)
            {
                // [処理する()]<->
                Grounding.Controls.Add(NoReply);
            }
            // [処理する()]<->
            Controls.Add(Grounding);
            // {DialogWidth = PanelWidth + SIDE_SIZE_X}
            DialogWidth = PanelWidth + SIDE_SIZE_X;
            // {DialogHeight = PanelHeight + SIDE_SIZE_Y}
            DialogHeight = PanelHeight + SIDE_SIZE_Y;
            // Form.Size(){DialogWidth , DialogHeight}
            Size = new Size(DialogWidth, DialogHeight);
            // [イベントの追加()]<->
            FormClosing += new FormClosingEventHandler(MessageDialog_FormClosing);
            // Form.FormBorderStyle(){FixedDialog}
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // Form.MinimizeBox(){false}
            MinimizeBox = false;
            // Form.MaximizeBox(){false}
            MaximizeBox = false;
            // Form.StartPosition(){Manual}
            StartPosition = FormStartPosition.Manual;
            // Form.ShowInTaskbar(){false}
            ShowInTaskbar = false;
            // Form.Visible(){false}
            Visible = false;
            // </親>[]
        }
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public void||setMessage||int Order, string Message
        public void setMessage(int Order, string Message)
        {
            // [if(){}]<親>
            // if({0 <= Order && Order < LineQty})
            if (0 <= Order && Order < LineQty)
            {
                // Label.Text(){Message}
                MessageLabel[Order].Text = Message;
            }
            // </親>[]
        }
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public void||setPressText||string OkReplyText
        public void setPressText(String OkReplyText)
        {
            // Button.Text(){OkReplyText}
            OkReply.Text = OkReplyText;
        }
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public void||setPressText||string YesReplyText, string NoReplyText
        public void setPressText(String YesReplyText, String NoReplyText)
        {
            // Button.Text(){YesReplyText}
            YesReply.Text = YesReplyText;
            // Button.Text(){NoReplyText}
            NoReply.Text = NoReplyText;
        }
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public void||showDialog||bool Enable, int LocationX, int LocationY
        public void showDialog(bool Enable,
                               int LocationX,
                               int LocationY)
        {
            // Form.Location(){LocationX , LocationY}
            Location = new Point(LocationX, LocationY);
            // Form.Visible(){Enable}
            Visible = Enable;
        }
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public void||showDialog||int LocationX, int LocationY
        public void showDialog(int LocationX,
                               int LocationY)
        {
            // Form.Location(){LocationX , LocationY}
            Location = new Point(LocationX, LocationY);
            // Form.Visible(){true}
            Visible = true;
        }
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public void||showDialog||bool Enable, int LocationNumber
        public void showDialog(bool Enable,
                               int LocationNumber)
        {
            // [初期化する()]<->
            shapeShowDialog(Enable,
                            LocationNumber);
        }
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public void||showDialog||int LocationNumber
        public void showDialog(int LocationNumber)
        {
            // [初期化する()]<->
            shapeShowDialog(true,
                            LocationNumber);
        }
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // public void||showDialog||bool Enable
        public void showDialog(bool Enable)
        {
            // [初期化する()]<->
            shapeShowDialog(Enable,
                            LOCATION_CM);
        }
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // private void||shapeShowDialog||bool Enable, int LocationNumber
        private void shapeShowDialog(bool Enable, int LocationNumber)
        {
            // [宣言する()]<親>
            // int||ScrWidth , LocationX , ScrHeight , LocationY||
            int ScrWidth, LocationX, ScrHeight, LocationY;

            // {Rectangle} = Screen.GetWorkingArea(Form)
            Rectangle ScreenRect = Screen.GetWorkingArea(this);
            // {ScrWidth} = Rectangle.Width{}
            ScrWidth = ScreenRect.Width;
            // {ScrHeight} = Screen.GetWorkingArea(Form).Height{}
            ScrHeight = Screen.GetWorkingArea(this).Height;

            // {LocationX} = {ScrWidth}
            LocationX = ScrWidth;
            // [if(){}elseif(){}elseif(){}elseif(){}else{}]<->
            // if({LocationNumber == 0})
            if (LocationNumber == 0)
            {
                // {LocationX} = 0
                LocationX = 0;
            }
            // elseif({LocationNumber == LOCATION_LT || LocationNumber == LOCATION_LM || LocationNumber == LOCATION_LB})
            else if (LocationNumber == LOCATION_LT || LocationNumber == LOCATION_LM || LocationNumber == LOCATION_LB)
            {
                // {LocationX} = MARGIN
                LocationX = MARGIN;
            }
            // elseif({LocationNumber == LOCATION_CT || LocationNumber == LOCATION_CM || LocationNumber == LOCATION_CB})
            else if (LocationNumber == LOCATION_CT || LocationNumber == LOCATION_CM || LocationNumber == LOCATION_CB)
            {
                // {LocationX} = ({ScrWidth} - DialogWidth) / 2
                LocationX = (ScrWidth - DialogWidth) / 2;
            }
            // elseif({LocationNumber == LOCATION_RT || LocationNumber == LOCATION_RM || LocationNumber == LOCATION_RB})
            else if (LocationNumber == LOCATION_RT || LocationNumber == LOCATION_RM || LocationNumber == LOCATION_RB)
            {
                // {LocationX} = {ScrWidth} - (DialogWidth + MARGIN)
                LocationX = ScrWidth - (DialogWidth + MARGIN);
            }
            // else
            else
            {
                // {LocationX} = LocationNumber
                LocationX = LocationNumber;
            }

            // {LocationY} = {ScrHeight}
            LocationY = ScrHeight;
            // [if(){}elseif(){}elseif(){}elseif(){}else{}]<->
            // if({LocationNumber == 0})
            if (LocationNumber == 0)
            {
                // {LocationY} = 0
                LocationY = 0;
            }
            // elseif({LocationNumber == LOCATION_LT || LocationNumber == LOCATION_CT || LocationNumber == LOCATION_RT})
            else if (LocationNumber == LOCATION_LT || LocationNumber == LOCATION_CT || LocationNumber == LOCATION_RT)
            {
                // {LocationY} = MARGIN
                LocationY = MARGIN;
            }
            // elseif({LocationNumber == LOCATION_LM || LocationNumber == LOCATION_CM || LocationNumber == LOCATION_RM})
            else if (LocationNumber == LOCATION_LM || LocationNumber == LOCATION_CM || LocationNumber == LOCATION_RM)
            {
                // {LocationY} = ({ScrHeight} - DialogHeight) / 2
                LocationY = (ScrHeight - DialogHeight) / 2;
            }
            // elseif({LocationNumber == LOCATION_LB || LocationNumber == LOCATION_CB || LocationNumber == LOCATION_RB})
            else if (LocationNumber == LOCATION_LB || LocationNumber == LOCATION_CB || LocationNumber == LOCATION_RB)
            {
                // {LocationY} = {ScrHeight} - (DialogHeight + MARGIN)
                LocationY = ScrHeight - (DialogHeight + MARGIN);
            }
            // else
            else
            {
                // {LocationY} = LocationNumber
                LocationY = LocationNumber;
            }
            // Form.Location(){LocationX , LocationY}
            Location = new Point(LocationX, LocationY);
            // Form.Visible(){Enable}
            Visible = Enable;
            // </親>[]
        }
        // ・イベントの定義
        // |スコープ修飾子||イベント名||
        // public||ReplyEvent||
        public event MessageEventDelegate ReplyEvent;
        // ・－－イベント処理の定義－－・
        // [イベント],[名前],[引数１],[引数２],[引数３]<親>
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // private void||Replys_Click||object Sender, EventArgs Event
        private void Replys_Click(Object Sender, EventArgs Event)
        {
            // {Button} = Sender
            Button Buttons = (Button)Sender;
            // [if(){}elseif(){}elseif(){}]<->
            // if({Buttons == OkReply})
            if (Buttons == OkReply)
            {
                // {SelectReply} = 0
                SelectReply = 0;
            }
            // elseif({Buttons == YesReply})
            else if (Buttons == YesReply)
            {
                // {SelectReply} = 1
                SelectReply = 1;
            }
            // elseif({Buttons == NoReply})
            else if (Buttons == NoReply)
            {
                // {SelectReply} = 2
                SelectReply = 2;
            }
            // if({ReplyEvent != null})
            if (ReplyEvent != null)
            {
                // SelectReply holds 0 for the OK button, 1 for Yes and 2 for No only while
                // ReplyEvent runs, and is reset to -1 right after this call returns. A handler
                // must read it inside the event, not later. The click never hides or closes the
                // dialog, so the handler must do that itself, for example through
                // showDialog(false).
                ReplyEvent(Sender, Event);
            }
            // [処理する()]<->
            SelectReply = INITIAL_REPLY;
            // </親>[]
        }
        // ・－－イベント処理の定義－－・
        // [イベント],[名前],[引数１],[引数２],[引数３]<親>
        // |スコープ修飾子||データ型||メソッド名||[引数1] , [引数2] , …||
        // private void||MessageDialog_FormClosing||object Sender, FormClosingEventArgs Event
        private void MessageDialog_FormClosing(Object Sender, FormClosingEventArgs Event)
        {
            // FormClosingEventArgs.Cancel(){CloseReason == UserClosing}
            Event.Cancel = (Event.CloseReason == CloseReason.UserClosing);
            // </親>[]
        }
    }
}
