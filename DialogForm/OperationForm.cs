/*
 * Builds a fixed-size window, hidden at first, that holds a vertical stack of CommandPanel
 * controls, one per command, and offers wrappers that pass text, font, item and visibility calls
 * to the panel at a given Order. Every constructor ends in shapeOperationForm, which creates the
 * panels, connects their SelectionEvent and ExecutionEvent to this form, and sizes the window from
 * the first panel. When a panel raises an event, the form stores that panel's index in
 * SelectCommand and raises its own event with the same sender and arguments. It then sets
 * SelectCommand back to -1, so subscribers must read it during the callback. The caller sets the
 * form's position and Visible itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using NumberRoute;

namespace ZalnoVan
{
    public class OperationForm : Form
    {
        // フォーム関連
        private       int FormWidth;                                        // フォームの幅
        /// <summary>
        /// FormWidth and FormHeight are computed once in shapeOperationForm and used only to build
        /// the initial Size.
        /// </summary>
        private       int FormHeight;                                       // フォームの高さ
        /// <summary>
        /// SIDE_SIZE_X and SIDE_SIZE_Y are added to the width and height of the panel area when the
        /// outer window Size is computed.
        /// </summary>
        private static readonly int SIDE_SIZE_X       = 6;                  // フォームの幅に対する余白の値
        private static readonly int SIDE_SIZE_Y       = 27;                 // 上記と同じ
        /// <summary>
        /// Minimum width used for sizing: a panel narrower than this still gets a window 119 + 6 =
        /// 125 wide.
        /// </summary>
        private static readonly int MIN_COMMAND_WIDTH = 119;                // コマンドパネルの横幅の設計値
        //---------------------------

        // コマンドパネル関連
        private       int  CommandQty;                                      // 選択肢/コマンドパネルの数
        /// <summary>
        /// Holds one panel per command, indexed by Order; every public wrapper checks Order against
        /// CommandQty before it touches this array.
        /// </summary>
        private       CommandPanel[] Command;                               // コマンドパネルの配列
        private static readonly int MIN_COMMAND_QTY   =  1;                 // 選択肢/コマンドパネルの数の最小値
        /// <summary>
        /// Holds a panel index only while a forwarded event is being raised; at all other times it
        /// equals INITIAL_COMMAND.
        /// </summary>
        public        int  SelectCommand = INITIAL_COMMAND;                 // 操作されたコマンドパネルの番号(未選択時は-1)
        //---------------------------

        // コマンドパネル関連
        private static readonly int INITIAL_COMMAND             = -1;
        /// <summary>
        /// Public copies of the CommandPanel display modes, so callers of showActionPart can pass
        /// them without referring to CommandPanel.
        /// </summary>
        public        static readonly int EXECUTION_ONLY        = CommandPanel.EXECUTION_ONLY;
        public        static readonly int NORMAL_INPUT_AND_EXECUTION=CommandPanel.NORMAL_INPUT_AND_EXECUTION;
        public        static readonly int NORMAL_INPUT_ONLY     = CommandPanel.NORMAL_INPUT_ONLY;
        public        static readonly int SHIELD_INPUT_AND_EXECUTION=CommandPanel.SHIELD_INPUT_AND_EXECUTION;
        public        static readonly int SHIELD_INPUT_ONLY     = CommandPanel.SHIELD_INPUT_ONLY;
        public        static readonly int CHOICE_INPUT_AND_EXECUTION=CommandPanel.CHOICE_INPUT_AND_EXECUTION;
        public        static readonly int CHOICE_INPUT_ONLY     = CommandPanel.CHOICE_INPUT_ONLY;
        //---------------------------

        /// <summary>
        /// 各コマンドパネルの説明文の長さ>OperationFormのコンストラクタを使用する時に設定
        /// </summary>
        public OperationForm(bool UseIcon, string FormTitle, int TextWidth, int PreCommandQty)
        {
            // The icon is set only when requested; otherwise the form keeps its default icon.
            if (UseIcon) { this.Icon = Properties.Resources.FormIcon; }
            this.Text = FormTitle;                                      // ウィンドウのタイトル

            shapeOperationForm(TextWidth, PreCommandQty);               // 各種寸法、描画色等の設定
        }

        public OperationForm(bool UseIcon, string FormTitle)
        {
            if (UseIcon) { this.Icon = Properties.Resources.FormIcon; }
            this.Text = FormTitle;                                      // ウィンドウのタイトル

            // Overloads without sizes use the panel's minimum text width and a single panel.
            shapeOperationForm(CommandPanel.MIN_TEXT_WIDTH, MIN_COMMAND_QTY);// 各種寸法、描画色等の設定
        }

        public OperationForm(string FormTitle, int TextWidth, int PreCommandQty)
        {
            this.Text = FormTitle;                                      // ウィンドウのタイトル

            shapeOperationForm(TextWidth, PreCommandQty);               // 各種寸法、描画色等の設定
        }

        public OperationForm(string FormTitle)
        {
            this.Text = FormTitle;                                      // ウィンドウのタイトル

            shapeOperationForm(CommandPanel.MIN_TEXT_WIDTH, MIN_COMMAND_QTY);// 各種寸法、描画色等の設定
        }

        public OperationForm(int TextWidth, int PreCommandQty)
        {
            shapeOperationForm(TextWidth, PreCommandQty);               // 各種寸法、描画色等の設定
        }

        public OperationForm()
        {
            shapeOperationForm(CommandPanel.MIN_TEXT_WIDTH, MIN_COMMAND_QTY);// 各種寸法、描画色等の設定
        }
        //---------------------------

        /// <summary>
        /// ウィンドウの(内部的な)初期設定>各コンストラクタの最終処理で呼ぶ
        /// </summary>
        private void shapeOperationForm(int TextWidth, int PreCommandQty)
        {
            // 保持するコマンドパネルの数を設定
            if (PreCommandQty < MIN_COMMAND_QTY)
                { CommandQty = MIN_COMMAND_QTY; }
            else
                { CommandQty = PreCommandQty; }

            // A requested count below 1, whether zero or negative, has just been raised to 1, so
            // the array always holds at least one panel and the Command[0] used below for sizing
            // exists.
            Command = new CommandPanel[CommandQty];                     // コマンドパネルを格納する配列を先に作っておく

            // 書き込まれたコマンドパネルの要素数を使ってメイン処理関連を初期化
            for (int n = 0; n < CommandQty; n++)
            {
                // Every panel is built with the same TextWidth.
                Command[n] = new CommandPanel(TextWidth);
                // Rows are placed top to bottom, using the first panel's height as the step: with
                // 40-pixel panels, panel 2 sits at y = 80.
                Command[n].Location = new Point(0, Command[0].Height * n);
                // Both handlers are attached to every panel, so the form receives selections and
                // executions from any row and finds the row index from the sender.
                Command[n].SelectionEvent += new NumberRoute.CommandEventDelegate(Commands_SelectionEvent); // このフォームでSelectionEventへ登録
                Command[n].ExecutionEvent += new NumberRoute.CommandEventDelegate(Commands_ExecutionEvent); // このフォームでExecutionEventへ登録
                this.Controls.Add(Command[n]);
            }
            //---------------------------

            // Size形式のフォームサイズの記録
            if (Command[0].Width < MIN_COMMAND_WIDTH)
                { FormWidth = MIN_COMMAND_WIDTH + SIDE_SIZE_X; }
            else
                { FormWidth = Command[0].Width + SIDE_SIZE_X; }
            // Height covers all rows plus the vertical allowance: three 40-pixel panels give 40 *
            // 3 + 27 = 147.
            FormHeight = Command[0].Height * CommandQty + SIDE_SIZE_Y;
            Size = new Size(FormWidth, FormHeight);

            // ウィンドウの幅/高さの変更可否設定、最大化ボタンの有効/無効の設定、フォーム表示位置の指定>無を設定、フォーム表示/非表示の設定
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            // The manual start position and Visible = false leave placement and display to the
            // caller; Program centres the form and then shows it.
            StartPosition = FormStartPosition.Manual;
            this.Visible = false;
        }
        //---------------------------

        /// <summary>
        /// 可否判定フラグの設定
        /// </summary>
        public void setEnabled(int Order, bool Enable, string LabelText, string ButtonText)
        {
            shapeSetEnabled(Order, Enable, LabelText, ButtonText);
        }
        /// <summary>
        /// An omitted text is read back from the panel before the call, so the current label or
        /// button text passes through unchanged; for an out-of-range Order the getters return ""
        /// and the guard then skips the call.
        /// </summary>
        public void setEnabled(int Order, bool Enable, string LabelText)
        {
            shapeSetEnabled(Order, Enable, LabelText, getExecutionText(Order));
        }
        public void setEnabled(int Order, bool Enable)
        {
            shapeSetEnabled(Order, Enable, getDescriptionText(Order), getExecutionText(Order));
        }

        private void shapeSetEnabled(int Order, bool Enable, string LabelText, string ButtonText)
        {
            // An out-of-range Order, including a negative one, is ignored silently; every wrapper
            // below repeats the same guard.
            if (0 <= Order && Order < CommandQty)
                { Command[Order].setEnabled(Enable, LabelText, ButtonText); }
        }
        //---------------------------

        /// <summary>
        /// 説明文と実行ボタンの文字
        /// </summary>
        public string[] getCommandText(int Order)
        {
            // Default pair returned when Order is out of range, so callers always receive a
            // two-element array.
            string[] returnLabelText = new string[] {"", ""};                // 返却する説明文(エラー時には""を返す)

            if (0 <= Order && Order < CommandQty)
                { returnLabelText = Command[Order].getCommandText(); }

            return returnLabelText;
        }

        public void setCommandText(int Order, string LabelText, string ButtonText)
        {
            if (0 <= Order && Order < CommandQty)
                { Command[Order].setCommandText(LabelText, ButtonText); }
        }

        public string getDescriptionText(int Order)
        {
            string returnLabelText = "";                                   // 返却する説明文(エラー時には""を返す)

            if (0 <= Order && Order < CommandQty)
                { returnLabelText = Command[Order].getDescriptionText(); }

            return returnLabelText;
        }

        public void setDescriptionText(int Order, string LabelText)
        {
            if (0 <= Order && Order < CommandQty)
                { Command[Order].setDescriptionText(LabelText); }
        }

        public void setDescriptionFont(int Order, string FontName)
        {
            if (0 <= Order && Order < CommandQty)
                { Command[Order].setDescriptionFont(FontName); }
        }
        //---------------------------

        /// <summary>
        /// コマンドパネル内部の上部(入力欄)と下部(実行ボタンの領域)の表示属性
        /// </summary>
        public void showActionPart(int Order, int ShowPart)
        {
            shapeShowActionPart(Order, ShowPart);
        }
        public void showActionPart(int Order)
        {
            // Without a mode, the panel shows only its execution part.
            shapeShowActionPart(Order, EXECUTION_ONLY);
        }

        private void shapeShowActionPart(int Order, int ShowPart)
        {
            if (0 <= Order && Order < CommandQty)
                { Command[Order].showActionPart(ShowPart); }
        }
        //---------------------------

        /// <summary>
        /// テキストボックス/コンボボックスの入力取得
        /// </summary>
        public string getInputText(int Order)
        {
            string returnValue = "";                                        // 返却する入力値(エラー時には""を返す)

            if (0 <= Order && Order < CommandQty)
                { returnValue = Command[Order].getInputText(); }

            return returnValue;
        }
        //---------------------------

        /// <summary>
        /// テキストボックス/コンボボックスの入力取得(項目増減操作含む)
        /// </summary>
        public void addItem(int Order, string SelectValue)
        {
            if (0 <= Order && Order < CommandQty)
                { Command[Order].addItem(SelectValue); }
        }

        public void selectItem(int Order, string SelectValue)
        {
            if (0 <= Order && Order < CommandQty)
                { Command[Order].selectItem(SelectValue); }
        }

        public string getItem(int Order)
        {
            string returnValue = "";                                        // 返却する項目(エラー時には""を返す)

            if (0 <= Order && Order < CommandQty)
                { returnValue = Command[Order].getItem(); }

            return returnValue;
        }

        public void removeAllItems(int Order)
        {
            if (0 <= Order && Order < CommandQty)
                { Command[Order].removeAllItems(); }
        }

        public void removeItem(int Order, string SelectValue)
        {
            shapeRemoveItem(Order, SelectValue);
        }
        public void removeItem(int Order)
        {
            // Removes whatever getItem currently reports for that panel; for an invalid Order
            // getItem returns "" and the guard skips the removal.
            shapeRemoveItem(Order, getItem(Order));
        }

        private void shapeRemoveItem(int Order, string SelectValue)
        {
            if (0 <= Order && Order < CommandQty)
                { Command[Order].removeItem(SelectValue); }
        }

        public int getItemCount(int Order)
        {
            // Zero is also the result for an invalid Order, so this value cannot tell an empty
            // list from a bad index.
            int returnValue = 0;                                            // ゼロ以上で項目の件数を表す

            if (0 <= Order && Order < CommandQty)
                { returnValue = Command[Order].getItemCount(); }

            return returnValue;
        }

        public void setMaximumRowCount(int Order, int RowCount)
        {
            if (0 <= Order && Order < CommandQty)
                { Command[Order].setMaximumRowCount(RowCount); }
        }

        public void setInputFont(int Order, string FontName)
        {
            if (0 <= Order && Order < CommandQty)
                { Command[Order].setInputFont(FontName); }
        }
        //---------------------------

        /// <summary>
        /// 実行ボタンのテキスト情報の表示/変更
        /// </summary>
        public string getExecutionText(int Order)
        {
            string returnValue = "";                                        // 返却する実行ボタンのテキスト(エラー時には""を返す)

            if (0 <= Order && Order < CommandQty)
                { returnValue = Command[Order].getExecutionText(); }

            return returnValue;
        }

        public void setExecutionText(int Order, string ButtonText)
        {
            if (0 <= Order && Order < CommandQty)
                { Command[Order].setExecutionText(ButtonText); }
        }

        public void setExecutionFont(int Order, string FontName)
        {
            if (0 <= Order && Order < CommandQty)
                { Command[Order].setExecutionFont(FontName); }
        }
        //---------------------------

        /// <summary>
        /// CommandPanelの各コントロールのアクションイベント
        /// </summary>
        public event OperationEventDelegate SelectionEvent;                   // 選択肢/コマンドパネルの選ばれた時のイベント
        private void Commands_SelectionEvent(object o, EventArgs ea)
        {
            // The sender must be the ComboBox that a panel raised; a sender of any other type
            // makes this cast throw InvalidCastException.
            ComboBox cb = (ComboBox)o;

            for (int n = 0; n < CommandQty; n++)
            {
                // The index comes from matching the control's parent to a panel; if no panel
                // matches, SelectCommand keeps its -1 and subscribers see no selection.
                if (cb.Parent == Command[n])
                    { SelectCommand = n; break; }
            }

            // The null check covers the case where nobody has subscribed; the original sender and
            // arguments are passed on unchanged.
            if (SelectionEvent != null)                                     // 登録されていればイベントを起こす
                { SelectionEvent(o, ea); }

            // Reset after the subscribers return, so SelectCommand has meaning only inside a
            // SelectionEvent or ExecutionEvent handler.
            SelectCommand = INITIAL_COMMAND;                                // 以上の処理が終わったら初期値へ戻す
        }
        //---
        public event OperationEventDelegate ExecutionEvent;                   // コマンドパネルの実行ボタンが押された時のイベント
        private void Commands_ExecutionEvent(object o, EventArgs ea)
        {
            // Same flow as the selection handler, except that the sender must be a Button.
            Button bn = (Button)o;

            for (int n = 0; n < CommandQty; n++)
            {
                if (bn.Parent == Command[n])
                    { SelectCommand = n; break; }
            }

            if (ExecutionEvent != null)                                     // 登録されていればイベントを起こす
                { ExecutionEvent(o, ea); }

            SelectCommand = INITIAL_COMMAND;                                // 以上の処理が終わったら初期値へ戻す
        }
        //---------------------------
    }
}
