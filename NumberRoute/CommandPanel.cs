using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NumberRoute
{
    /// <summary>
    /// Bordered panel. Row one holds the description label. Row two holds either a text box or a
    /// drop-down list, with the execute button on the right. It starts in EXECUTION_ONLY mode.
    /// </summary>
    public class CommandPanel : Panel
    {
        private static readonly int PARTS_SIZE_X = 60;
        private static readonly int PARTS_SIZE_Y = 21;
        private static readonly int MARGIN = 10;
        private static readonly int ADJUSTMENT = 1;

        /// <summary>
        /// Minimum value to make the form easily
        /// </summary>
        public static readonly int MIN_TEXT_WIDTH = (PARTS_SIZE_X * 2) + MARGIN;

        private static readonly string DEFAULT_FONT_NAME = "Default";
        private static readonly int DEFAULT_FONT_SIZE = 8;

        /// <summary>
        /// The tens digit picks the input: 0 none, 1 plain, 2 masked, 3 choice list. A ones digit
        /// of 1 hides the execute button. Unlisted values behave like EXECUTION_ONLY.
        /// </summary>
        public static readonly int EXECUTION_ONLY = 0;
        public static readonly int NORMAL_INPUT_AND_EXECUTION = 10;
        public static readonly int NORMAL_INPUT_ONLY = 11;
        public static readonly int SHIELD_INPUT_AND_EXECUTION = 20;
        public static readonly int SHIELD_INPUT_ONLY = 21;
        public static readonly int CHOICE_INPUT_AND_EXECUTION = 30;
        public static readonly int CHOICE_INPUT_ONLY = 31;

        private int CommandWidth;
        private int CommandHeight;
        private Label Description = new Label();
        private TextBox CommandInput = new TextBox();
        private ComboBox CommandSelection = new ComboBox();
        private Button CommandExecution = new Button();

        public CommandPanel( int TextWidth )
        {
            shapeCommandPanel( TextWidth );
        }

        public CommandPanel()
        {
            shapeCommandPanel( MIN_TEXT_WIDTH );
        }

        private void shapeCommandPanel( int TextWidth )
        {
            this.BorderStyle = BorderStyle.FixedSingle;
            // Only the panel width is raised to the minimum. The label at 313 still uses the
            // TextWidth passed in.
            if (TextWidth < MIN_TEXT_WIDTH)
            {
                CommandWidth = MIN_TEXT_WIDTH + ( MARGIN * 2 );
            }
            else
            {
                CommandWidth = TextWidth + ( MARGIN * 2 );
            }
            // 21 * 2 + 10 * 2 - 1 * 2 = 60 pixels, for two rows of parts. Example: TextWidth 200
            // gives a 220x60 panel.
            CommandHeight = ( PARTS_SIZE_Y * 2 ) + ( MARGIN * 2 ) - ( ADJUSTMENT * 2 );
            this.Size = new Size( CommandWidth, CommandHeight );
            
            Description.Location = new Point( MARGIN, MARGIN - ADJUSTMENT );
            Description.Size = new Size( TextWidth, PARTS_SIZE_Y );
            Description.Font = new Font( DEFAULT_FONT_NAME, DEFAULT_FONT_SIZE, FontStyle.Regular );
            this.Controls.Add( Description );

            CommandInput.Location = new Point( MARGIN, PARTS_SIZE_Y + MARGIN - ADJUSTMENT );
            // Leaves room for the 60-pixel button plus left, middle and right margins. Example:
            // 220 - 90 = 130 pixels.
            CommandInput.Size = new Size( CommandWidth - ( PARTS_SIZE_X + ( MARGIN * 3 ) ), PARTS_SIZE_Y );
            CommandInput.Font = new Font( DEFAULT_FONT_NAME, DEFAULT_FONT_SIZE, FontStyle.Regular );
            this.Controls.Add( CommandInput );

            // Shares the text box's position. shapeShowActionPart makes at most one of the two
            // visible.
            CommandSelection.Location = new Point( MARGIN, PARTS_SIZE_Y + MARGIN - ADJUSTMENT );
            CommandSelection.Size = new Size( CommandWidth - ( PARTS_SIZE_X + ( MARGIN * 3 ) ), PARTS_SIZE_Y );
            CommandSelection.Font = new Font( DEFAULT_FONT_NAME, DEFAULT_FONT_SIZE, FontStyle.Regular );
            CommandSelection.DropDownStyle = ComboBoxStyle.DropDownList;
            CommandSelection.SelectedIndexChanged += new EventHandler( CommandSelection_SelectedIndexChanged );
            this.Controls.Add( CommandSelection );

            // Right-aligned with one MARGIN to spare. Example: 220 - 70 = 150.
            CommandExecution.Location = new Point( CommandWidth - ( PARTS_SIZE_X + MARGIN ), PARTS_SIZE_Y + MARGIN - ADJUSTMENT );
            CommandExecution.Size = new Size( PARTS_SIZE_X, PARTS_SIZE_Y );
            CommandExecution.Font = new Font( DEFAULT_FONT_NAME, DEFAULT_FONT_SIZE, FontStyle.Bold );
            CommandExecution.Click += new EventHandler( CommandExecution_Click );
            this.Controls.Add( CommandExecution );

            showActionPart();
        }

        /// <summary>
        /// Decides whether the function should be allowed to carry out when you execute a function. 
        /// </summary>
        /// <param> Enable : Whether the function should be allowed to carry out or not. </param>
        /// <param> LabelText : Description of the function compactly. </param>
        /// <param> ButtonText : Keyword of the third of the function. </param>
        public void setEnabled( bool Enable, string LabelText, string ButtonText )
        {
            shapeSetEnabled( Enable, LabelText, ButtonText );
        }

        /// <summary>
        /// Decides whether the function should be allowed to carry out when you execute a function. 
        /// LabelText is not changed, but ButtonText is changed.
        /// </summary>
        /// <param> Enable : Whether the function should be allowed to carry out or not. </param>
        /// <param> LabelText : Description of the function compactly. </param>
        public void setEnabled( bool Enable, string LabelText )
        {
            shapeSetEnabled( Enable, LabelText, getExecutionText() );
        }

        /// <summary>
        /// Decides whether the function should be allowed to carry out when you execute a function
        /// LabelText and ButtonText are not changed.
        /// </summary>
        /// <param> Enable : Whether the function should be allowed to carry out or not. </param>
        public void setEnabled( bool Enable )
        {
            shapeSetEnabled( Enable, getDescriptionText(), getExecutionText() );
        }

        private void shapeSetEnabled( bool Enable, string LabelText, string ButtonText )
        {
            // Visible reads false while the panel or its form is hidden, so before display a
            // choice menu counts as hidden here. A shown menu with no items forces everything off
            // whatever Enable says.
            if (CommandSelection.Visible && ( CommandSelection.Items.Count == 0 ))
            {
                this.Enabled = false;
                Description.Enabled = false;
                CommandSelection.Enabled = false;
                CommandExecution.Enabled = false;
            }
            else
            {
                this.Enabled = Enable;
                Description.Enabled = Enable;
                CommandSelection.Enabled = Enable;
                // "" is the blank first entry that addItem inserts, meaning nothing is chosen.
                if (CommandSelection.Visible && ( CommandSelection.Text == "" ))
                {
                    // A visible selection menu with nothing chosen keeps the execution button disabled.
                    CommandExecution.Enabled = false;
                }
                else
                {
                    CommandExecution.Enabled = Enable;
                }
            }
            // The texts are applied in every branch, including the forced-disabled one.
            setCommandText( LabelText, ButtonText );
        }

        /// <summary>
        /// Gets the description and execution of a function at that time.
        /// If the original text is empty character, The 0th element of an array to become empty character becomes empty character.
        /// </summary>
        /// <returns> It is a array of character string. The 0th element of the array is 'description'. The 1st element of the array is 'execution'. </returns>
        public string[] getCommandText()
        {
            // Returns a new array on each call, so changing it does not touch the controls.
            string[] CommandText = { Description.Text, CommandExecution.Text };
            return CommandText;
        }

        /// <summary>
        /// Sets the description and execution of a function at that time.
        /// </summary>
        /// <param> LabelText : Description of the function compactly. </param>
        /// <param> ButtonText : Keyword of the third of the function. </param>
        public void setCommandText( string LabelText, string ButtonText )
        {
            Description.Text = LabelText;
            CommandExecution.Text = ButtonText;
        }

        /// <summary>
        /// Gets the description of a function at that time. 
        /// <para> If the original text is an empty character, It returns to an empty character. </para>
        /// </summary>
        /// <returns> It is a description of a function. </returns>
        public string getDescriptionText()
        {
            return Description.Text;
        }

        /// <summary>
        /// Sets the description of a function at that time. 
        /// </summary>
        /// <param> LabelText : Description of the function compactly. </param>
        public void setDescriptionText( string LabelText )
        {
            Description.Text = LabelText;
        }

        /// <summary>
        /// Sets the font of the description.
        /// </summary>
        /// <param> FontName : Font name of system. </param>
        public void setDescriptionFont( string FontName )
        {
            Description.Font = new Font( FontName, DEFAULT_FONT_SIZE, FontStyle.Regular );
        }

        /// <summary>
        /// Decides whether the operation menu (ComboBox) and input text (TextBox) should be displayed at that time.
        /// </summary>
        /// <param> ShowPart : The follows constants defined in it.
        /// EXECUTION_ONLY, NORMAL_INPUT_AND_EXECUTION, NORMAL_INPUT_ONLY, SHIELD_INPUT_AND_EXECUTION, SHIELD_INPUT_ONLY, CHOICE_INPUT_AND_EXECUTION, CHOICE_INPUT_ONLY
        /// If the factor is EXECUTION_ONLY, all items except an execution button may be hiding.
        /// </param>
        public void showActionPart( int ShowPart )
        {
            shapeShowActionPart( ShowPart );
        }

        /// <summary>
        /// The show unit of all items is cancelled.
        /// Only execute button is displayed at this time.
        /// </summary>
        public void showActionPart()
        {
            shapeShowActionPart( EXECUTION_ONLY );
        }

        private void shapeShowActionPart( int ShowPart )
        {
            // Everything is reset first so that a previous mode, including masking, does not carry
            // over.
            CommandInput.Visible = false;
            CommandInput.UseSystemPasswordChar = false;
            CommandSelection.Visible = false;

            if (( ShowPart == NORMAL_INPUT_ONLY ) ||
                ( ShowPart == NORMAL_INPUT_AND_EXECUTION ))
            {
                CommandInput.Visible = true;
            }

            if (( ShowPart == SHIELD_INPUT_ONLY ) ||
                ( ShowPart == SHIELD_INPUT_AND_EXECUTION ))
            {
                CommandInput.Visible = true;
                CommandInput.UseSystemPasswordChar = true;
            }

            if (( ShowPart == CHOICE_INPUT_ONLY ) ||
                ( ShowPart == CHOICE_INPUT_AND_EXECUTION ))
            {
                CommandSelection.Visible = true;
            }

            if (( ShowPart == NORMAL_INPUT_ONLY ) ||
                ( ShowPart == SHIELD_INPUT_ONLY ) ||
                ( ShowPart == CHOICE_INPUT_ONLY ))
            {
                // In the *_ONLY modes the button is hidden, so ExecutionEvent cannot be raised by
                // a click.
                CommandExecution.Visible = false;
            }
            else
            {
                CommandExecution.Visible = true;
            }
        }

        /// <summary>
        /// Acquires the text which the user input.
        /// <para> Although it is an effective value only when an input field is displayed, even another time It can acquire. </para>
        /// <para> In case of shielding input, It returns the shielding character. </para>
        /// </summary>
        /// <returns> It is the input of due to a user. </returns>
        public string getInputText()
        {
            // Text holds the typed characters even while UseSystemPasswordChar masks what is
            // displayed.
            return CommandInput.Text;
        }

        /// <summary>
        /// Adds the new item to the operation menu.
        /// <para> Although it is an effective value only when an operation menu is displayed, even another time It can add. </para>
        /// </summary>
        /// <param> SelectValue : Character string added to a choice. 
        ///                       It moves, if the original text is empty character or the same factor as an existing element. </param>
        public void addItem( string SelectValue )
        {
            // null is ignored. The first add inserts a blank "" entry ahead of the real items so
            // that no selection can be shown. Duplicates are skipped.
            if (SelectValue != null)
            {
                if (CommandSelection.Items.Count == 0)
                {
                    CommandSelection.Items.Add( "" );
                }
                if (!CommandSelection.Items.Contains( SelectValue )) 
                {
                    CommandSelection.Items.Add( SelectValue );
                }
            }
        }

        /// <summary>
        /// Selects the item in the operation menu.
        /// <para> Although it is an effective value only when an operation menu is displayed, even another time It can select. </para>
        /// </summary>
        /// <param> SelectValue : Character string of a choice.
        ///                       If it is not an existing element, Nothing is selected. </param>
        public void selectItem( string SelectValue )
        {
            // An unknown value leaves the current selection unchanged. Setting Text on a
            // DropDownList selects the matching item.
            if (CommandSelection.Items.Contains( SelectValue )) 
            {
                CommandSelection.Text = SelectValue;
            }
        }

        /// <summary>
        /// Gets the item of the operation menu at that time.
        /// <para> Although it is an effective value only when an operation menu is displayed, even another time It can acquire. </para>
        /// </summary>
        /// <returns> It is an item of the operation menu. 
        ///           If the operation menu has no item, It returns null. </returns>
        public string getItem()
        {
            // null means there are no items. With items but nothing chosen, the result is "".
            if (CommandSelection.Items.Count == 0)
            {
                return null;
            }
            else
            {
                return CommandSelection.Text;
            }
        }

        /// <summary>
        /// An item of all of the operation menu is deleted.
        /// <para> Although it is an effective value only when an operation menu is displayed, even another time It can delete. </para>
        /// </summary>
        public void removeAllItems()
        {
            // This also removes the blank entry, and the next addItem puts it back.
            CommandSelection.Items.Clear();
        }

        /// <summary>
        /// The selective item of an existing operation menu is deleted.
        /// <para> Although it is an effective value only when an operation menu is displayed, even another time It can delete. </para>
        /// </summary>
        /// <param> SelectValue : Character string of a choice.
        ///                       If it is not an existing element, Nothing is deleted. </param>
        public void removeItem( string SelectValue )
        {
            if (CommandSelection.Items.Contains( SelectValue )) 
            {
                CommandSelection.Items.Remove( SelectValue );
            }
            // When only the blank entry remains it is dropped too, so the count becomes 0 and the
            // empty-menu rule in shapeSetEnabled applies.
            if ((CommandSelection.Items.Count == 1) &&
                 CommandSelection.Items.Contains( "" ))
            {
                CommandSelection.Items.Remove( "" );
            }
        }

        /// <summary>
        /// Acquires the count of the operation menu at that time.
        /// <para> Although it is an effective value only when an operation menu is displayed, even another time It can acquire. </para>
        /// </summary>
        /// <returns> It is the number of an operation menu. </returns>
        public int getItemCount()
        {
            // The count includes the blank entry, so one real item gives 2.
            return CommandSelection.Items.Count;
        }

        /// <summary>
        /// Limits the displayed number of rows of the operation menu simultaneously.
        /// </summary>
        /// <param> RowCount : Displayed number of rows.
        ///                    If an operation menu is except the range of 1-100, All rows may be displayed or it may be made to move. </param>
        public void setMaximumRowCount( int RowCount )
        {
            CommandSelection.IntegralHeight = false;
            // MaxDropDownItems throws ArgumentOutOfRangeException outside 1 to 100.
            CommandSelection.MaxDropDownItems = RowCount;
        }

        /// <summary>
        /// Sets the font of the input field and the operation menu.
        /// <para> Although it is an effective value only when an input field and an operation menu are displayed, even another time It can be set. </para>
        /// </summary>
        /// <param> FontName : Font name of system. </param>
        public void setInputFont( string FontName )
        {
            CommandInput.Font = new Font( FontName, DEFAULT_FONT_SIZE, FontStyle.Regular );
            CommandSelection.Font = new Font( FontName, DEFAULT_FONT_SIZE, FontStyle.Regular );
        }

        /// <summary>
        /// Gets the keyword of execution at that time.
        /// </summary>
        /// <returns> It is a keyword of execution. If the original text is empty character, It returns to an empty character. </returns>
        public string getExecutionText()
        {
            return CommandExecution.Text;
        }

        /// <summary>
        /// Sets the keyword of the execution at that time.
        /// </summary>
        /// <param> ButtonText : Keyword of the third of the function. </param>
        public void setExecutionText( string ButtonText )
        {
            CommandExecution.Text = ButtonText;
        }

        /// <summary>
        /// Sets the font of the execution.
        /// </summary>
        /// <param> FontName : Font name of system. </param>
        public void setExecutionFont( string FontName )
        {
            CommandExecution.Font = new Font( FontName, DEFAULT_FONT_SIZE, FontStyle.Bold );
        }

        private CommandEventDelegate NoticeSelectionEvent;
        /// <summary>
        /// The event that exceeds it with the cancellation of a complete menu only when the operation menu displayed in the condition that you chose is registered.
        /// </summary>
        public event CommandEventDelegate SelectionEvent
        {
            add
            {
                // Combining with null yields the handler, and removing the last handler leaves
                // null, which the raisers check for.
                NoticeSelectionEvent = (CommandEventDelegate)Delegate.Combine( NoticeSelectionEvent, value );
            }
            remove
            {
                NoticeSelectionEvent = (CommandEventDelegate)Delegate.Remove( NoticeSelectionEvent, value );
            }
        }

        /// <summary>
        /// The sender passed on is the ComboBox, not this panel. selectItem and item removal can
        /// also change the index and raise this.
        /// </summary>
        private void CommandSelection_SelectedIndexChanged( object o, EventArgs ea )
        {
            if (NoticeSelectionEvent != null)
            {
                NoticeSelectionEvent( o, ea );
            }
        }

        private CommandEventDelegate NoticeExecutionEvent;
        /// <summary>
        /// The event which exceeds it with click of an execution button only when an execution button is displayed is registered.
        /// </summary>
        public event CommandEventDelegate ExecutionEvent
        {
            add
            {
                NoticeExecutionEvent = (CommandEventDelegate)Delegate.Combine( NoticeExecutionEvent, value );
            }
            remove
            {
                NoticeExecutionEvent = (CommandEventDelegate)Delegate.Remove( NoticeExecutionEvent, value );
            }
        }

        /// <summary>
        /// The sender passed on is the Button, not this panel.
        /// </summary>
        private void CommandExecution_Click( object o, EventArgs ea )
        {
            if (NoticeExecutionEvent != null)
            {
                NoticeExecutionEvent( o, ea );
            }
        }
    }
}
