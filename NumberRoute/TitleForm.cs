/*
 * Builds a fixed-size title window: an image panel holds a bold title label, an optional drop-down
 * list and a button, placed by fractions of the panel's height. Each constructor optionally sets
 * the icon and caption, then calls shapeTitleForm once to lay out the controls. The item methods
 * keep a blank first entry in the list whenever it has items. A button click runs every callback
 * registered through ExecutionEvent. The form starts hidden with manual positioning, so the caller
 * must place it and show it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NumberRoute.Properties;

namespace NumberRoute {
	//処理実行部分に設ける関数の型です\\
	public delegate void TitleEventDelegate();
	
	public class TitleForm:Form {
		/// <summary>
		/// Multicast delegate built up by the ExecutionEvent accessors; it is null until something
		/// subscribes.
		/// </summary>
		private TitleEventDelegate executionHandler;
		
		private static readonly int PARTS_SIZE_X = 60;             //選択肢とボタンの横幅データです\\
		private static readonly int SIDE_SIZE_X  = 6;              //枠線部分を含んだ、横幅データです\\
		private static readonly int PARTS_SIZE_Y = 21;             //選択肢とボタンの縦幅データです\\
		private static readonly int SIDE_SIZE_Y  = 27;             //枠線部分を含んだ、縦幅データです\\
		/// <summary>
		/// The panel height is split into this many parts: the title starts at 2 parts down, and
		/// the list and button are placed around the 8-part line.
		/// </summary>
		private static readonly int DISPLAY_SCALE_SIZE = 11;
		private static readonly int MARGIN = 5;
		private static readonly string DEFAULT_FONT_NAME = "Default";     //デフォルトのフォント名です\\
		private static readonly int    BASE_FONT_SIZE    = 8;             //フォントサイズの基準となる大きさです\\
		private PicturePanel Grounding = new PicturePanel();            //下地データです\\
		private Label SoftwareTitle = new Label();                      //標題表示領域データです\\
		private ComboBox Selection  = new ComboBox();                   //選択肢領域データです\\
		private Button Execution    = new Button();                     //実行ボタン領域データです\\
		private int FormWidth;                                          //画面の横幅データです\\
		private int FormHeight;                                         //画面の縦幅データです\\
		
		
		//ウィンドウのフォーム画像の有無、タイトル文字列、タイトル文字列の拡大率、選択肢の有無、表示する各部分の拡大率を指定して起動します\\
		public TitleForm(bool UseIcon, string TitleText, int TitleMagnification, bool ChoicesExistence, int ChoicesMagnification) {
			if (UseIcon) {
				Icon = Resources.FormIcon;
			}
			Text = TitleText;
			shapeTitleForm(TitleText, TitleMagnification, ChoicesExistence, ChoicesMagnification);
		}
		
		//ウィンドウのフォーム画像の有無、タイトル文字列、タイトル文字列の拡大率、表示する各部分の拡大率を指定して起動します\\
		public TitleForm(bool UseIcon, string TitleText, int TitleMagnification, int ChoicesMagnification) {
			if (UseIcon) {
				Icon = Resources.FormIcon;
			}
			Text = TitleText;
			shapeTitleForm(TitleText, TitleMagnification, true, ChoicesMagnification);
		}
		
		//ウィンドウのフォーム画像の有無、タイトル文字列、表示する各部分の拡大率を指定して起動します\\
		public TitleForm(bool UseIcon, string TitleText, int Magnification) {
			if (UseIcon) {
				Icon = Resources.FormIcon;
			}
			Text = TitleText;
			shapeTitleForm(TitleText, Magnification, true, Magnification);
		}
		
		//タイトル文字列、タイトル文字列の拡大率、選択肢の有無、表示する各部分の拡大率を指定して起動します\\
		public TitleForm(string TitleText, int TitleMagnification, bool ChoicesExistence, int ChoicesMagnification) {
			// Overloads without UseIcon leave the window caption unset; the title text goes only
			// into the label.
			shapeTitleForm(TitleText, TitleMagnification, ChoicesExistence, ChoicesMagnification);
		}
		
		//タイトル文字列、タイトル文字列の拡大率、表示する各部分の拡大率を指定して起動します\\
		public TitleForm(string TitleText, int TitleMagnification, int DisplayMagnification, int ChoicesMagnification) {
			shapeTitleForm(TitleText, TitleMagnification, true, ChoicesMagnification);
		}
		
		//タイトル文字列、表示する各部分の拡大率を指定して起動します\\
		public TitleForm(string TitleText, int Magnification) {
			shapeTitleForm(TitleText, Magnification, true, Magnification);
		}
		
		private void shapeTitleForm(string TitleText, int TitleMagnification, bool ChoicesExistence, int ChoicesMagnification) {
			// The value taken from the panel width is added to the list and button widths but not
			// to their centering offsets.
			int odd = MethodsOfNumber.getOddResidue(Grounding.Width);
			Grounding.Location = new Point(0, 0);
			Controls.Add(Grounding);
			// Integer arithmetic places the title at 2/11 of the panel height, so a height of 330
			// gives y = 60.
			int titleY = 2 * Grounding.Height / DISPLAY_SCALE_SIZE;
			SoftwareTitle.TextAlign = ContentAlignment.MiddleCenter;
			SoftwareTitle.Location = new Point(0, titleY);
			// The label spans the full panel width, and its height scales with the magnification,
			// e.g. 21 × 2 = 42.
			SoftwareTitle.Size = new Size(Grounding.Width, PARTS_SIZE_Y * TitleMagnification);
			SoftwareTitle.Font = new Font(DEFAULT_FONT_NAME, (BASE_FONT_SIZE + 1) * TitleMagnification, FontStyle.Bold);
			SoftwareTitle.BackColor = Color.Transparent;
			SoftwareTitle.Text = TitleText;
			Grounding.Controls.Add(SoftwareTitle);
			// Centers the list's magnified width: a panel width of 400 with magnification 2 gives
			// (400 − 120) / 2 = 140.
			int selectionX = (Grounding.Width - PARTS_SIZE_X * ChoicesMagnification) / 2;
			// The list's bottom edge sits MARGIN above the 8/11 line: a height of 330 gives 240 −
			// 21 − 5 = 214.
			int selectionY = 8 * Grounding.Height / DISPLAY_SCALE_SIZE - PARTS_SIZE_Y - MARGIN;
			Selection.Location = new Point(selectionX, selectionY);
			Selection.Size = new Size(PARTS_SIZE_X * ChoicesMagnification + odd, PARTS_SIZE_Y);
			Selection.Font = new Font(DEFAULT_FONT_NAME, BASE_FONT_SIZE, FontStyle.Regular);
			// DropDownList limits input to existing items, so getItem can only return a value that
			// was added or the blank entry.
			Selection.DropDownStyle = ComboBoxStyle.DropDownList;
			// The list is configured even when hidden, so the item methods still work on it
			// without error.
			if (ChoicesExistence) {
				Grounding.Controls.Add(Selection);
			}
			int executionX = (Grounding.Width - PARTS_SIZE_X) / 2;
			// With a list, the button starts MARGIN below the 8/11 line (245 for height 330);
			// without one, it moves up to MARGIN above it (235).
			int executionY = 8 * Grounding.Height / DISPLAY_SCALE_SIZE + MARGIN;
			if (!ChoicesExistence) {
				executionY = 8 * Grounding.Height / DISPLAY_SCALE_SIZE - MARGIN;
			}
			Execution.Location = new Point(executionX, executionY);
			Execution.Size = new Size(PARTS_SIZE_X + odd, PARTS_SIZE_Y);
			Execution.Font = new Font(DEFAULT_FONT_NAME, BASE_FONT_SIZE, FontStyle.Bold);
			Execution.Click += Execution_Click;
			Grounding.Controls.Add(Execution);
			// The border allowances are added to the panel size, so a 400 × 330 panel gives a 406
			// × 357 form.
			FormWidth = Grounding.Width + SIDE_SIZE_X;
			FormHeight = Grounding.Height + SIDE_SIZE_Y;
			Size = new Size(FormWidth, FormHeight);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			StartPosition = FormStartPosition.Manual;
			Visible = false;
		}
		
		//選択肢入力が可能なタイトル画面に
		//アイテムを追加します
		public void addItem(string SelectValue) {
			// Null is ignored, duplicates are skipped, and the first real item is preceded by a
			// blank entry so the list can show no choice.
			if (SelectValue != null) {
				if (Selection.Items.Count == 0) {
					Selection.Items.Add("");
				}
				if (!Selection.Items.Contains(SelectValue)) {
					Selection.Items.Add(SelectValue);
				}
			}
		}
		
		//選択肢入力が可能なタイトル画面に
		//アイテムを選択させます
		public void selectItem(string SelectValue) {
			// Values not already in the list are ignored, leaving the current selection unchanged.
			if (Selection.Items.Contains(SelectValue)) {
				Selection.Text = SelectValue;
			}
		}
		
		//選択肢入力が可能なタイトル画面から
		//アイテムを取得します
		public string getItem() {
			// An empty list returns null; otherwise the result is the shown text, which is ""
			// while the blank entry is selected.
			if (Selection.Items.Count == 0) {
				return null;
			}
			return Selection.Text;
		}
		
		//選択肢入力が可能なタイトル画面で
		//入力された全アイテムを消去します
		public void removeAllItems() {
			// This also removes the blank entry, so the next addItem inserts it again.
			Selection.Items.Clear();
		}
		
		//選択肢入力が可能なタイトル画面で
		//入力されたアイテムを消去します
		public void removeItem(string SelectValue) {
			if (Selection.Items.Contains(SelectValue)) {
				Selection.Items.Remove(SelectValue);
			}
			// Once only the blank entry is left, it is removed too, so the list returns to the
			// empty state in which getItem returns null.
			if (Selection.Items.Count == 1 && Selection.Items.Contains("")) {
				Selection.Items.Remove("");
			}
		}
		
		//選択肢入力が可能なタイトル画面で
		//入力されたアイテム数を取得します
		public int getItemCount() {
			return Selection.Items.Count;
		}
		
		//選択肢入力が可能なタイトル画面で
		//入力されたアイテム最大表示数を決定します
		public void setMaximumRowCount(int RowCount) {
			Selection.IntegralHeight = false;
			Selection.MaxDropDownItems = RowCount;
		}
		
		//実行ボタンの表示テキストを決定します
		public void setExecutionText(string ButtonText) {
			Execution.Text = ButtonText;
		}
		
		//実行ボタンの処理実行部分に設ける関数を指定します
		public event TitleEventDelegate ExecutionEvent {add {executionHandler += value;} remove {executionHandler -= value;}}
		
		private void Execution_Click(Object o, EventArgs ea) {
			// Until a handler is registered, clicking the button does nothing.
			if (executionHandler != null) {executionHandler();}
		}
	}
}
