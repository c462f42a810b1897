/*
 * Builds a hidden, fixed-size window showing a grid of text labels on one panel, with rows of
 * equal height and columns whose widths the caller gives. Every constructor optionally sets the
 * icon and title, then passes widths and a row count to shapeTextForm, which sizes the panel and
 * form. Each row's magnification is stored only as its label height divided by BASE_TEXT_HIGHT;
 * shapeSetTextFont and shapeAddText both read it back that way. addText treats the first column as
 * a log that fills from the top and scrolls up when full.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace NumberRoute
{
    public class TextForm : Form
    {
        /// <summary>
        /// Lower bound for the panel width; the parameterless constructors request MIN_PANEL_WIDTH
        /// minus both margins, so their panel comes out exactly at this minimum.
        /// </summary>
        private static readonly int MIN_PANEL_WIDTH = 100;
        private static readonly int MARGIN_X = 10;
        private static readonly int SIDE_SIZE_X = 6;
        /// <summary>
        /// Height in pixels of one row at magnification 1. A label's magnification is read back as
        /// its height divided by this value, so label heights must stay whole multiples of it.
        /// </summary>
        private static readonly int BASE_TEXT_HIGHT = 20;
        private static readonly int MARGIN_Y = 5;
        private static readonly int SIDE_SIZE_Y = 27;
        private static readonly int MIN_LINE_QTY = 1;

        private static readonly int MIN_MAGNIFICATION = 1;

        private static readonly string DEFAULT_FONT_NAME = "Default";
        private static readonly int BASE_FONT_SIZE = 8;

        private int PanelWidth, FormWidth;
        /// <summary>
        /// PanelHeight changes after construction whenever a font is set with Changeable true, and
        /// FormHeight is recomputed from it.
        /// </summary>
        private int PanelHeight, FormHeight;
        /// <summary>
        /// Row count after clamping to at least MIN_LINE_QTY; every loop over rows uses it.
        /// </summary>
        private int LineQty;
        private Panel Grounding = new Panel();

        /// <summary>
        /// Indexed [row][column]. Every row holds one label per entry of the width array given to
        /// shapeTextForm, so all rows have the same length.
        /// </summary>
        private Label[][] TextLabel;

        /// <summary>
        /// Sets the icon and title first, then builds the grid. The overloads that take a single
        /// int wrap it in a one-element array, which gives a single column.
        /// </summary>
        public TextForm(bool UseIcon, string FormTitle, int[] TextWidth,int NeededLineQty){

            if (UseIcon){
                this.Icon=NumberRoute.Properties.Resources.FormIcon;
            }
            this.Text=FormTitle;

            shapeTextForm(TextWidth,NeededLineQty);

        }
        public TextForm(bool UseIcon, string FormTitle, int TextWidth, int NeededLineQty)
        {

            if (UseIcon)
            {
                this.Icon = NumberRoute.Properties.Resources.FormIcon;
            }
            this.Text = FormTitle;

            int[] tmpWidth = { TextWidth };
            shapeTextForm(tmpWidth, NeededLineQty);

        }

        public TextForm(bool UseIcon, string FormTitle, int[] TextWidth)
        {

            if (UseIcon)
            {
                this.Icon = NumberRoute.Properties.Resources.FormIcon;
            }
            this.Text = FormTitle;

            shapeTextForm(TextWidth, MIN_LINE_QTY);

        }

        public TextForm(bool UseIcon, string FormTitle, int TextWidth)
        {

            if (UseIcon)
            {
                this.Icon = NumberRoute.Properties.Resources.FormIcon;
            }
            this.Text = FormTitle;

            int[] tmpWidth = { TextWidth };
            shapeTextForm(tmpWidth, MIN_LINE_QTY);

        }

        public TextForm(bool UseIcon, string FormTitle)
        {

            if (UseIcon)
            {
                this.Icon = NumberRoute.Properties.Resources.FormIcon;
            }
            this.Text = FormTitle;

            int[] tmpWidth = { MIN_PANEL_WIDTH-MARGIN_X*2 };
            shapeTextForm(tmpWidth, MIN_LINE_QTY);

        }





        /// <summary>
        /// These constructors build the same grid but leave the Form's default icon and title in
        /// place.
        /// </summary>
        public TextForm(int[] TextWidth, int NeededLineQty)
        {
            //Create base of Text
            shapeTextForm(TextWidth, NeededLineQty);
        }
        public TextForm(int TextWidth, int NeededLineQty) {
            int[] tmpWidth = { TextWidth };
            shapeTextForm(tmpWidth, NeededLineQty);
        }

        public TextForm(int[] TextWidth)
        {
            shapeTextForm(TextWidth, MIN_LINE_QTY);
        }
        public TextForm(int TextWidth)
        {
            int[] tmpWidth = { TextWidth };
            shapeTextForm(tmpWidth, MIN_LINE_QTY);
        }
        
        public TextForm()
        {

            int[] tmpWidth = { MIN_PANEL_WIDTH - MARGIN_X * 2 };
            shapeTextForm(tmpWidth, MIN_LINE_QTY);
            
        }

        
        /// <summary>
        /// Panel width is the sum of the column widths plus two horizontal margins, raised to
        /// MIN_PANEL_WIDTH. Panel height is 20 pixels per row plus two vertical margins. For widths
        /// {30, 40} and 3 rows: 20+70 = 90 is raised to 100, the height is 20*3+10 = 70, and the
        /// form becomes 106 by 97.
        /// </summary>
        private void shapeTextForm(int[] TextWidth, int NeededLineQty) {
            //Create base of Size is Form and Text Panel
            int TextPanelWidth = MARGIN_X * 2;
            for (int i = 0; i < TextWidth.Length; i++) {
                //Sum all Widths
                TextPanelWidth += TextWidth[i];
            }
            //Set Text Panel Width if that smaller than minimum Width
            if (TextPanelWidth < MIN_PANEL_WIDTH)
            {
                PanelWidth = MIN_PANEL_WIDTH;
            }
            else {
                PanelWidth = TextPanelWidth;
            }

            //Set Text Panel Hight if that smaller than minimum Hight
            if (NeededLineQty < MIN_LINE_QTY)
            {
                // A zero or negative row request still gives one row.
                PanelHeight = BASE_TEXT_HIGHT * MIN_LINE_QTY + MARGIN_Y * 2;
            }
            else {
                PanelHeight = BASE_TEXT_HIGHT * NeededLineQty + MARGIN_Y * 2;
            }
            this.Grounding.Size = new System.Drawing.Size(PanelWidth,PanelHeight);
            // Grounding is the form's only child; every label is added to it, so label locations
            // are relative to the panel.
            this.Controls.Add(this.Grounding);

            //Create Text of Panel
            LineQty = Math.Max(NeededLineQty, MIN_LINE_QTY);
            // Rows are created from the same clamped count used for the height, so the number of
            // labels matches the panel.
            TextLabel = new Label[LineQty][];
            for (int i = 0; i < TextLabel.Length; i++)
            {
                TextLabel[i]=new Label[TextWidth.Length];
                // Each row restarts at the left margin and advances by the previous column's
                // width, so the columns sit flush. Widths {30, 40} put the labels at x 10 and x
                // 40.
                int translateX = MARGIN_X;//Rectangle's start pointX
                for (int j = 0; j < TextLabel[i].Length; j++)
                {
                    //Create a Text
                    this.TextLabel[i][j] = new Label();
                    if (0 < j)
                    {
                        //if not first Label
                        translateX += TextWidth[j - 1];//trance pointX   Next width
                    }

                    //Text's Location
                    this.TextLabel[i][j].Location = new System.Drawing.Point(translateX,
                    MARGIN_Y + BASE_TEXT_HIGHT * i);
                    this.TextLabel[i][j].Size = new System.Drawing.Size(TextWidth[j], BASE_TEXT_HIGHT);
                    this.TextLabel[i][j].Font = new System.Drawing.Font(DEFAULT_FONT_NAME,
                    BASE_FONT_SIZE, System.Drawing.FontStyle.Regular);
                    this.TextLabel[i][j].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    // An empty first-column text marks a row as unused for shapeAddText.
                    this.TextLabel[i][j].Text = "";

                    this.Grounding.Controls.Add(this.TextLabel[i][j]);

                }
             }

            //Form Setting
            this.FormWidth = PanelWidth + SIDE_SIZE_X;
            this.FormHeight = PanelHeight + SIDE_SIZE_Y;
            // The outer form size adds SIDE_SIZE_X and SIDE_SIZE_Y to the panel size.
            this.Size = new System.Drawing.Size(this.FormWidth, this.FormHeight);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            // With a manual start position and Visible false, the caller must set Location and
            // show the form.
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;

            this.Visible = false;
        }
        /// <summary>
        /// Out-of-range indexes are ignored without error.
        /// </summary>
        public void setText(int LOrder, int COrder, string DisplayText) {
            //Set A String in a Text
            if (0 <= LOrder && LOrder < LineQty
            &&0<=COrder&&COrder<this.TextLabel[LOrder].Length) {
                this.TextLabel[LOrder][COrder].Text=DisplayText;

            }
        }
        /// <summary>
        /// Writes only column 0 of the row; an out-of-range row is ignored.
        /// </summary>
        public void setText(int Order,string DisplayText) {
            //Set A String(First Text in a Line) in a Panel(Form)
            if (0 <= Order && Order < this.LineQty)
            {
                this.TextLabel[Order][0].Text = DisplayText;

            }
        }
    
        public void addText(string DisplayText, int Magnification) {
            //Add a String in Panel from Top
            shapeAddText(DisplayText,Magnification);
        }
        public void addText(string DisplayText)
        {
            //Add a String in Panel from Top
            shapeAddText(DisplayText, MIN_MAGNIFICATION);
        }

        /// <summary>
        /// Counts the non-empty rows in column 0 as filled, relying on earlier calls having filled
        /// them from the top, then sums their magnifications. If the total reaches LineQty, enough
        /// leading rows are dropped to free at least Magnification units, and the rest move up.
        /// Example: 3 rows all at magnification 1, new text at 1. Filled is 3, the total is 3, and
        /// one row is dropped. Rows 1 and 2 move to 0 and 1, and row 2 is cleared and then gets the
        /// new text.
        /// </summary>
        private void shapeAddText(string DisplayText,int Magnification) {
            //Seek Text Height Max Line
            int TextLineQty = 0;
            for (int i = 0; i < LineQty; i++) {

                if (this.TextLabel[i][0].Text != "")
                {
                    TextLineQty++;
                }
            }
            int TotalLineQty = 0;
            int tmpPoint = 0;
            int tmpLine = 0;//Lines to scroll out
            for (int i = 0; i < TextLineQty; i++)
            {

                // Height divided by BASE_TEXT_HIGHT is the row's magnification, so a double-height
                // row counts as two lines.
                TotalLineQty += this.TextLabel[i][0].Height / BASE_TEXT_HIGHT;
                //Set Text Height Max Line

                if (tmpPoint < Magnification)
                {
                    // tmpLine counts the leading rows whose magnifications add up to at least the
                    // new text's magnification; those rows are scrolled out.
                    tmpPoint += this.TextLabel[i][0].Height / BASE_TEXT_HIGHT;
                    tmpLine++;
                }
            }          
            

            if (this.LineQty <= TotalLineQty)
            {
                //Panel is Full
                int tmpSourceLine;//i+tmpLine
                int tmpMag;
                for (int i = 0; i < TextLineQty; i++)
                {
                    tmpSourceLine = i + tmpLine;

                    if (tmpSourceLine < this.LineQty)
                    {
                        // A moved row takes its source row's magnification before its text, so
                        // scaled lines keep their size. Changeable is false on this path, so the
                        // panel size does not change.
                        tmpMag = this.TextLabel[tmpSourceLine][0].Height / BASE_TEXT_HIGHT;
                        setTextFont(i, tmpMag);
                        TextLabel[i][0].Text = this.TextLabel[tmpSourceLine][0].Text;
                    }
                    else
                    {
                        //Clear a Line below the shifted Lines
                        setTextFont(i, MIN_MAGNIFICATION);
                        // Rows left over after the shift go back to magnification 1 and empty
                        // text, so they no longer count as filled.
                        TextLabel[i][0].Text = "";
                    }
                }
                // The new text goes right after the last shifted row.
                int BelowLineQty = TextLineQty - tmpLine;

                this.setTextFont(BelowLineQty, Magnification);
                this.TextLabel[BelowLineQty][0].Text = DisplayText;
            }
            else {

                // When the panel is not full, the new text goes into the first unused row.
                this.setTextFont(TextLineQty, Magnification);
                this.TextLabel[TextLineQty][0].Text = DisplayText;
            }


        }

        /// <summary>
        /// With Changeable true, the panel and form also grow or shrink by the height change; the
        /// overloads without that argument pass false.
        /// </summary>
        public void setTextFont(int LOrder, int COrder, int Magnification,bool Changeable)
        {
            //Set Font Size In a Text(+Set High Of a Text;In a Text Only)
            shapeSetTextFont(LOrder, COrder, Magnification, Changeable);

        }
        public void setTextFont(int LOrder, int COrder, int Magnification)
        {
            //Set Font Size In a Text
            shapeSetTextFont(LOrder,COrder,Magnification,false);
        }
        /// <summary>
        /// Applies the change to every column of the row. Only the first call changes the row
        /// height: later calls read the new height as PreMagnification and get a difference of
        /// zero. Rows below therefore shift only once, and the panel resizes only once.
        /// </summary>
        public void setTextFont(int Order, int Magnification, bool Changeable)
        {
            //Set Font Size In a Line Text(+Set High Of a Text;In Texts)
            for (int i = 0; i < this.TextLabel[Order].Length; i++)
            {
                shapeSetTextFont(Order, i, Magnification, Changeable);

            }
        }
        public void setTextFont(int Order, int Magnification)
        {
            //Set Font Size In a Line Text 
            for (int i = 0; i < this.TextLabel[Order].Length; i++)
            {
                shapeSetTextFont(Order, i, Magnification, false);

            }
        }
        public void setAllTextFont(int Magnification, bool Changeable)
        {
            //Set Font Size In All a Text(+Set High Of a Text;In All Texts)
            for (int i = 0; i < this.LineQty; i++)
            {                
                for (int j = 0; j < this.TextLabel[i].Length; j++)
                {
                    shapeSetTextFont(i,j,Magnification, Changeable);

                }
            }
        }
        public void setAllTextFont(int Magnification)
        {
            //Set Font Size In All a Text 
            for (int i = 0; i < this.LineQty; i++)
            {
                for (int j = 0; j < this.TextLabel[i].Length; j++)
                {
                    shapeSetTextFont(i, j,Magnification, false);

                }
            }
        }

        /// <summary>
        /// Reads the current magnification from the label height. Every label in the row is resized
        /// to the new height so the row stays uniform, but only the label at COrder gets the new
        /// font of BASE_FONT_SIZE times Magnification. Going from magnification 1 to 2 moves the
        /// rows below 20 pixels down and, with Changeable, adds 20 to both panel and form height.
        /// </summary>
        private void shapeSetTextFont(int LOrder,int COrder,int Magnification,bool Changeable)
        {
            //Set Text Hight Ges
            int PreMagnification =
            this.TextLabel[LOrder][COrder].Height/ BASE_TEXT_HIGHT;

            //Set Text Hight(+Set High Of a Text;In a Text Only)
            if (Changeable)
            {
                //size Changeable On
                this.PanelHeight+= BASE_TEXT_HIGHT * (Magnification - PreMagnification);
                this.Grounding.Size = new System.Drawing.Size(this.PanelWidth, this.PanelHeight);
                

            }
            for (int i = 0; i < this.TextLabel[LOrder].Length; i++)
            {
                this.TextLabel[LOrder][i].Size = new System.Drawing.Size
                (this.TextLabel[LOrder][i].Width, BASE_TEXT_HIGHT * Magnification);

            }
            //Set Font Size
            this.TextLabel[LOrder][COrder].Font = new System.Drawing.Font
            (DEFAULT_FONT_NAME, BASE_FONT_SIZE * Magnification,System.Drawing.FontStyle.Regular);

            //Fix Point. Below the row
            for (int i = LOrder + 1; i < this.LineQty; i++){
                for (int j = 0; j < this.TextLabel[i].Length; j++) {
                    // Only the Y coordinate moves; X keeps the column position set in
                    // shapeTextForm.
                    this.TextLabel[i][j].Location = new System.Drawing.Point
                        (this.TextLabel[i][j].Location.X, this.TextLabel[i][j].Location.Y+
                        (BASE_TEXT_HIGHT* (Magnification-PreMagnification)));
                }
            }
           
            // Without Changeable, the panel and form keep their size even though the rows below
            // have moved.
            if (Changeable)
            {
                //Fix Form's size
                this.FormHeight = this.PanelHeight + SIDE_SIZE_Y;
                this.Size = new System.Drawing.Size(this.FormWidth, this.FormHeight);
            }
        }

        public void setTextAlignment(int LOrder, int COrder, ContentAlignment TextAlignment) {
            //Set String's Display position In a Text
            if (0 <= LOrder && LOrder < LineQty
            && 0 <= COrder && COrder < this.TextLabel[LOrder].Length)
            {
                this.TextLabel[LOrder][COrder].TextAlign = TextAlignment;

            }
        }
        /// <summary>
        /// Sets the alignment of one column in every row. The bound is checked against row 0, which
        /// has the same length as all other rows.
        /// </summary>
        public void setTextAlignment(int Order, ContentAlignment TextAlignment) {
            //Set String's Display position This Column
            if (0 <= Order && Order < this.TextLabel[0].Length)
            {
                for (int i = 0; i < this.TextLabel.Length; i++)
                {

                    this.TextLabel[i][Order].TextAlign = TextAlignment;
                }

            }
        }
        public void setAllTextAlignment( ContentAlignment TextAlignment) {
            //Set String's Display position Whole Text
            for (int i = 0; i < this.TextLabel.Length; i++)
            {
                for (int j = 0; j < this.TextLabel[i].Length; j++)
                {
                    this.TextLabel[i][j].TextAlign = TextAlignment;
                }
            }
        }


        /// <summary>
        /// Clears one label's text with the same bounds check as setText; its font and height stay.
        /// </summary>
        private void shapeDeleteText(int LOrder,int COrder) {
            //Delete A String
            if (0 <= LOrder && LOrder < LineQty
            && 0 <= COrder && COrder < this.TextLabel[LOrder].Length)
            {
                this.TextLabel[LOrder][COrder].Text="";

            }
        }
        /// <summary>
        /// Clears text only; magnifications, row heights and alignments stay as they were set.
        /// </summary>
        public void deleteAllText() {
            //Delete All String
            for (int i = 0; i < LineQty; i++){
                for (int j = 0; j < this.TextLabel[i].Length; j++) {
                    this.TextLabel[i][j].Text = "";
                }
            }
        }
        
    }


}
