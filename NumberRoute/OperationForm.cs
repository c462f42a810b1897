using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NumberRoute
{
    /// <summary>
    /// Window that stacks CommandQty CommandPanel rows top to bottom. Every public accessor takes a
    /// zero-based Order; an Order outside 0..CommandQty-1 is ignored by setters and gives "" or 0
    /// from getters, and never throws.
    /// </summary>
    public class OperationForm : Form
    {
        /// <summary>
        /// Added to the panel extent to get the outer form size: width gains 6 and height gains 27
        /// on top of the stacked rows.
        /// </summary>
        private static readonly int SIDE_SIZE_X = 6;
        private static readonly int SIDE_SIZE_Y = 27;

        /// <summary>
        /// Lower bound for the form width, so a narrow panel still gets a form of 119 + 6 = 125.
        /// </summary>
        private static readonly int MIN_COMMAND_WIDTH = 119;
        /// <summary>
        /// Smaller requested counts are raised to this, so Command[0] always exists and the sizing
        /// code can read it.
        /// </summary>
        private static readonly int MIN_COMMAND_QTY = 1;
        // "-1" is an unselected state.
        private static readonly int INITIAL_COMMAND = (-1);

        /// <summary>
        /// Copies of the CommandPanel modes, so callers of showActionPart only need this class.
        /// </summary>
        public static readonly int EXECUTION_ONLY = CommandPanel.EXECUTION_ONLY;
        public static readonly int NORMAL_INPUT_AND_EXECUTION = CommandPanel.NORMAL_INPUT_AND_EXECUTION;
        public static readonly int NORMAL_INPUT_ONLY = CommandPanel.NORMAL_INPUT_ONLY;
        public static readonly int SHIELD_INPUT_AND_EXECUTION = CommandPanel.SHIELD_INPUT_AND_EXECUTION;
        public static readonly int SHIELD_INPUT_ONLY = CommandPanel.SHIELD_INPUT_ONLY;
        public static readonly int CHOICE_INPUT_AND_EXECUTION = CommandPanel.CHOICE_INPUT_AND_EXECUTION;
        public static readonly int CHOICE_INPUT_ONLY = CommandPanel.CHOICE_INPUT_ONLY;

        private int FormWidth;
        private int FormHeight;

        private int CommandQty;
        private CommandPanel[] Command;

        /// <summary>
        /// Constructors that take no TextWidth use CommandPanel.MIN_TEXT_WIDTH and a single row.
        /// Constructors that take no UseIcon keep the default form icon.
        /// </summary>
        public OperationForm( bool UseIcon, string FormTitle, int TextWidth, int PreCommandQty )
        {
            if (UseIcon)
            {
                // This is an icon of the application.
                this.Icon = Properties.Resources.FormIcon;
            }
            this.Text = FormTitle;
            shapeOperationForm( TextWidth, PreCommandQty );
        }

        public OperationForm( bool UseIcon, string FormTitle )
        {
            if (UseIcon)
            {
                // This is an icon of the application.
                this.Icon = Properties.Resources.FormIcon;
            }
            this.Text = FormTitle;
            shapeOperationForm( CommandPanel.MIN_TEXT_WIDTH, MIN_COMMAND_QTY );
        }

        public OperationForm( string FormTitle, int TextWidth, int PreCommandQty )
        {
            this.Text = FormTitle;
            shapeOperationForm( TextWidth, PreCommandQty );
        }

        public OperationForm( string FormTitle )
        {
            this.Text = FormTitle;
            shapeOperationForm( CommandPanel.MIN_TEXT_WIDTH, MIN_COMMAND_QTY );
        }

        public OperationForm( int TextWidth, int PreCommandQty )
        {
            shapeOperationForm( TextWidth, PreCommandQty );
        }

        public OperationForm()
        {
            shapeOperationForm( CommandPanel.MIN_TEXT_WIDTH, MIN_COMMAND_QTY );
        }

        /// <summary>
        /// Builds the rows and fixes the form size. Each constructor calls it once; a second call
        /// would add another full set of panels to Controls.
        /// </summary>
        private void shapeOperationForm( int TextWidth, int PreCommandQty )
        {
            // Zero or negative counts become MIN_COMMAND_QTY (1).
            if (PreCommandQty < MIN_COMMAND_QTY)
            {
                CommandQty = MIN_COMMAND_QTY;
            }
            else
            {
                CommandQty = PreCommandQty;
            }

            Command = new CommandPanel[CommandQty];
            for (int Index = 0; Index < CommandQty; Index++)
            {
                Command[Index] = new CommandPanel( TextWidth );
                // Rows are spaced by the first row's height, which assumes every panel built with
                // the same TextWidth has the same height. With a height of 30, rows sit at y = 0,
                // 30, 60, ...
                Command[Index].Location = new Point( 0, Command[0].Height * Index );
                // All rows share the two handlers below, which find the source row through the
                // sender's Parent.
                Command[Index].SelectionEvent += new CommandEventDelegate( Commands_SelectionEvent );
                Command[Index].ExecutionEvent += new CommandEventDelegate( Commands_ExecutionEvent );
                this.Controls.Add( Command[Index] );
            }

            // With a panel width of 100 the form is 125 wide; with 200 it is 206.
            if (Command[0].Width < MIN_COMMAND_WIDTH)
            {
                FormWidth = MIN_COMMAND_WIDTH + SIDE_SIZE_X;
            }
            else
            {
                FormWidth = Command[0].Width + SIDE_SIZE_X;
            }
            // Five rows of height 30 give 5 * 30 + 27 = 177.
            FormHeight = Command[0].Height * CommandQty + SIDE_SIZE_Y;

            this.Size = new Size( FormWidth, FormHeight );
            // Fixed border and no maximize box, so the computed size cannot be changed by the
            // user.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            // Manual placement lets the caller's Location take effect. The form stays hidden until
            // the caller sets Visible.
            this.StartPosition = FormStartPosition.Manual;
            this.Visible = false;
        }

        /// <summary>
        /// Decides whether the function should be allowed to carry out when you execute a function. 
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function will be ignored. </param>
        /// <param> Enable : Whether the function should be allowed to carry out or not.
        ///                  If the value is false and there is no item on the menu, The whole of a choice will be forced to disable. </param>
        /// <param> LabelText : Description of the function compactly. </param>
        /// <param> ButtonText : Keyword of the third of the function. </param>
        public void setEnabled( int Order, bool Enable, string LabelText, string ButtonText )
        {
            shapeSetEnabled( Order, Enable, LabelText, ButtonText );
        }

        /// <summary>
        /// Decides whether the function should be allowed to carry out when you execute a function. 
        /// <para> LabelText is not changed, but ButtonText is changed. </para>
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function will be ignored. </param>
        /// <param> Enable : Whether the function should be allowed to carry out or not.
        ///                  If the value is false and there is no item on the menu, The whole of a choice will be forced to disable. </param>
        /// <param> LabelText : Description of the function compactly. </param>
        public void setEnabled( int Order, bool Enable, string LabelText )
        {
            // The current button text is read back, so only the label and the enabled state
            // change.
            shapeSetEnabled( Order, Enable, LabelText, getExecutionText( Order ) );
        }

        /// <summary>
        /// Decides whether the function should be allowed to carry out when you execute a function.
        /// <para> LabelText and ButtonText are not changed. </para>
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function will be ignored. </param>
        /// <param> Enable : Whether the function should be allowed to carry out or not.
        ///                  If the value is false and there is no item on the menu, The whole of a choice will be forced to disable. </param>
        public void setEnabled( int Order, bool Enable )
        {
            // Both current texts are read back, so only the enabled state changes.
            shapeSetEnabled( Order, Enable, getDescriptionText( Order ), getExecutionText( Order ) );
        }

        /// <summary>
        /// Shared range guard for all setEnabled overloads.
        /// </summary>
        private void shapeSetEnabled( int Order, bool Enable, string LabelText, string ButtonText )
        {
            if (0 <= Order && Order < CommandQty)
            {
                Command[Order].setEnabled( Enable, LabelText, ButtonText );
            }
        }

        /// <summary>
        /// Gets the description and execution of a function at that time in the array.
        /// <para> If the description is empty, The 0th element of the array becomes an empty character. </para>
        /// <para> If the execution is empty, The 1st element of the array becomes an empty character. </para>
        /// <para> If the original text is empty, The array becomes 2 sets of empty characters.</para>
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function returns an empty character. </param>
        /// <returns>
        /// It is a array of character string. The 0th element of the array is 'description'. The 1st element of the array is 'execution'.
        /// </returns>
        public string[] getCommandText( int Order )
        {
            // Returned unchanged when Order is out of range.
            string[] CommandText = { "", "" };
            if (0 <= Order && Order < CommandQty)
            {
                CommandText = Command[Order].getCommandText();
            }
            return CommandText;
        }

        /// <summary>
        /// Sets the description and execution of a function at that time. 
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function will be ignored. </param>
        /// <param> LabelText : Description of the function compactly. </param>
        /// <param> ButtonText : Keyword of the third of the function. </param>
        public void setCommandText( int Order, string LabelText, string ButtonText )
        {
            if (0 <= Order && Order < CommandQty)
            {
                Command[Order].setCommandText( LabelText, ButtonText );
            }
        }

        /// <summary>
        /// Gets the description of a function at that time.
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function returns an empty character. </param>
        /// <returns>
        /// It is a description of a function. If the original text is empty, The method returns an empty character.
        /// </returns>
        public string getDescriptionText( int Order )
        {
            string LabelText = ""; 
            if (0 <= Order && Order < CommandQty)
            {
                LabelText = Command[Order].getDescriptionText();
            }
            return LabelText;
        }

        /// <summary>
        /// Sets the description of a function at that time.
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function will be ignored. </param>
        /// <param> LabelText : Description of the function compactly. </param>
        public void setDescriptionText( int Order, string LabelText )
        {
            if (0 <= Order && Order < CommandQty)
            {
                Command[Order].setDescriptionText( LabelText );
            }
        }

        /// <summary>
        /// Sets the font of the description.
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function will be ignored. </param>
        /// <param> FontName : Font name of system. </param>
        public void setDescriptionFont( int Order, string FontName )
        {
            if (0 <= Order && Order < CommandQty)
            {
                Command[Order].setDescriptionFont( FontName );
            }
        }

        /// <summary>
        /// Decides whether the operation menu (ComboBox) and input text (TextBox) should be displayed at that time.
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function will be ignored. </param>
        /// <param> ShowPart : The following constant is defined in the form.
        ///                    EXECUTION_ONLY, NORMAL_INPUT_AND_EXECUTION, NORMAL_INPUT_ONLY, SHIELD_INPUT_AND_EXECUTION, SHIELD_INPUT_ONLY, CHOICE_INPUT_AND_EXECUTION, CHOICE_INPUT_ONLY
        ///                    If the value is EXECUTION_ONLY, all parts except the execution button will be hidden.
        /// </param>
        public void showActionPart( int Order, int ShowPart )
        {
            shapeShowActionPart( Order, ShowPart );
        }

        /// <summary>
        /// The show unit of all items is cancelled.
        /// Only execute button is displayed at this time.
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function will be ignored. </param>
        public void showActionPart( int Order )
        {
            shapeShowActionPart( Order, EXECUTION_ONLY );
        }

        private void shapeShowActionPart( int Order, int ShowPart )
        {
            if (0 <= Order && Order < CommandQty)
            {
                Command[Order].showActionPart( ShowPart );
            }
        }

        /// <summary>
        /// Acquires the text which the user input. Although it is an effective value only when an input field is displayed, even another time It can acquire.
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function returns an empty character. </param>
        /// <returns>
        /// It is the input of due to a user. In case of shielding input, The method returns a shielding character.
        /// </returns>
        public string getInputText( int Order )
        {
            string CommandInputText = "";
            if (0 <= Order && Order < CommandQty)
            {
                CommandInputText = Command[Order].getInputText();
            }
            return CommandInputText;
        }

        /// <summary>
        /// Adds the new item to the operation menu. Although it is an effective value only when an operation menu is displayed, even another time It can add.
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function will be ignored. </param>
        /// <param> SelectValue : Character string added to a choice. 
        ///                       If the original text is empty or the same factor as an existing element, The function will be ignored. </param>
        public void addItem( int Order, string SelectValue )
        {
            if (0 <= Order && Order < CommandQty)
            {
                Command[Order].addItem( SelectValue );
            }
        }

        /// <summary>
        /// Selects the item in the operation menu. Although it is an effective value only when an operation menu is displayed, even another time It can select.
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function will be ignored. </param>
        /// <param> SelectValue : Character string of a choice.
        ///                       If it is not an existing element, The function will be ignored. </param>
        public void selectItem( int Order, string SelectValue )
        {
            if (0 <= Order && Order < CommandQty)
            {
                Command[Order].selectItem( SelectValue );
            }
        }

        /// <summary>
        /// Gets the item of the operation menu at that time. Although it is an effective value only when an operation menu is displayed, even another time It can acquire.
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function returns an empty character. </param>
        /// <returns>
        /// It is an item of the operation menu. If the original text is empty, The method returns an empty character.
        /// </returns>
        public string getItem( int Order )
        {
            string SelectItem = "";
            if (0 <= Order && Order < CommandQty)
            {
                SelectItem = Command[Order].getItem();
            }
            return SelectItem;
        }

        /// <summary>
        /// An item of all of the operation menu is deleted. Although it is an effective value only when an operation menu is displayed, even another time It can delete.
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function will be ignored. </param>
        public void removeAllItems( int Order )
        {
            if (0 <= Order && Order < CommandQty)
            {
                Command[Order].removeAllItems();
            }
        }

        /// <summary>
        /// The selective item of an existing operation menu is deleted. Although it is an effective value only when an operation menu is displayed, even another time It can delete.
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function will be ignored. </param>
        /// <param> SelectValue : Character string of a choice.
        ///                       If it is not an existing element, Nothing is deleted. </param>
        public void removeItem( int Order, string SelectValue )
        {
            shapeRemoveItem( Order, SelectValue );
        }

        /// <summary>
        /// The item chosen in the operation menu at that time is deleted.
        /// Although it is an effective value only when an operation menu is displayed, even another time It can delete.
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function will be ignored. </param>
        public void removeItem( int Order )
        {
            // Passes on the text that is currently selected. An out-of-range Order gives "", and
            // shapeRemoveItem then ignores the call anyway.
            shapeRemoveItem( Order, getItem( Order ) );
        }

        private void shapeRemoveItem( int Order, string SelectValue )
        {
            if (0 <= Order && Order < CommandQty)
            {
                Command[Order].removeItem( SelectValue );
            }
        }

        /// <summary>
        /// Acquires the count of the operation menu at that time. Although it is an effective value only when an operation menu is displayed, even another time It can acquire.
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function returns 0. </param>
        /// <returns>
        /// It is the number of an operation menu.
        /// </returns>
        public int getItemCount( int Order )
        {
            int ItemCount = 0;
            if (0 <= Order && Order < CommandQty)
            {
                ItemCount = Command[Order].getItemCount();
            }
            return ItemCount;
        }

        /// <summary>
        /// Limits the displayed number of rows of the operation menu simultaneously.
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function will be ignored. </param>
        /// <param> RowCount : Displayed number of rows.
        ///                    If an operation menu is except the range of 1-100, All rows may be displayed or the function may be ignored. </param>
        public void setMaximumRowCount( int Order, int RowCount )
        {
            if (0 <= Order && Order < CommandQty)
            {
                Command[Order].setMaximumRowCount( RowCount );
            }
        }

        /// <summary>
        /// Sets the font of the input field and the operation menu.
        /// <para> Although it is an effective value only when an input field and an operation menu are displayed, even another time It can be set. </para>
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function will be ignored. </param>
        /// <param> FontName : Font name of system. </param>
        public void setInputFont( int Order, string FontName )
        {
            if (0 <= Order && Order < CommandQty)
            {
                Command[Order].setInputFont( FontName );
            }
        }

        /// <summary>
        /// Gets the keyword of execution at that time.
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function returns an empty character. </param>
        /// <returns>
        /// It is a keyword of execution. If the original text is empty, The method returns an empty character.
        /// </returns>
        public string getExecutionText( int Order )
        {
            string ButtonText = "";
            if (0 <= Order && Order < CommandQty)
            {
                ButtonText = Command[Order].getExecutionText();
            }
            return ButtonText;
        }

        /// <summary>
        /// Sets the keyword of the execution at that time.
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function will be ignored. </param>
        /// <param> ButtonText : Keyword of the third of the function. </param>
        public void setExecutionText( int Order, string ButtonText )
        {
            if (0 <= Order && Order < CommandQty)
            {
                Command[Order].setExecutionText( ButtonText );
            }
        }

        /// <summary>
        /// Sets the font of the execution.
        /// </summary>
        /// <param> Order : Ordinal number of a choice.
        ///                 If the value overruns the range of the list of choices, The function will be ignored. </param>
        /// <param> FontName : Font name of system. </param>
        public void setExecutionFont( int Order, string FontName )
        {
            if (0 <= Order && Order < CommandQty)
            {
                Command[Order].setExecutionFont( FontName );
            }
        }

        /// <summary>
        /// Explicit accessors store subscribers in this field, so the handler below can invoke them
        /// after it sets SelectCommand.
        /// </summary>
        private OperationEventDelegate NoticeSelectionEvent;
        /// <summary>
        /// The event that exceeds it with the cancellation of a complete menu only when the operation menu displayed in the condition that you chose is registered.
        /// </summary>
        public event OperationEventDelegate SelectionEvent
        {
            add
            {
                NoticeSelectionEvent = (OperationEventDelegate)Delegate.Combine( NoticeSelectionEvent, value );
            }
            remove
            {
                NoticeSelectionEvent = (OperationEventDelegate)Delegate.Remove( NoticeSelectionEvent, value );
            }
        }

        /// <summary>
        /// Row index of the panel that raised the current event. It is valid only while
        /// SelectionEvent or ExecutionEvent subscribers are running, and it is reset to -1 when
        /// they return. Subscribers must read it synchronously.
        /// </summary>
        public int SelectCommand = INITIAL_COMMAND;
        /// <summary>
        /// Relays a panel's selection event. SelectCommand is set first, so subscribers can tell
        /// which row fired.
        /// </summary>
        private void Commands_SelectionEvent( object o, EventArgs ea )
        {
            // The sender must be a ComboBox. If its Parent matches no row, SelectCommand stays -1
            // during the notification.
            ComboBox Selection = ( ComboBox )o;
            for (int Index = 0; Index < CommandQty; Index++)
            {
                if (Selection.Parent == Command[Index])
                {
                    SelectCommand = Index;
                    break;
                }
            }
            // The field is null when there are no subscribers.
            if (NoticeSelectionEvent != null)
            {
                NoticeSelectionEvent( o, ea );
            }
            // If a subscriber throws, this reset is not reached and SelectCommand keeps the row
            // index.
            SelectCommand = INITIAL_COMMAND;
        }

        private OperationEventDelegate NoticeExecutionEvent;
        /// <summary>
        /// The event which exceeds it with click of an execution button only when an execution button is displayed is registered.
        /// </summary>
        public event OperationEventDelegate ExecutionEvent
        {
            add
            {
                NoticeExecutionEvent = (OperationEventDelegate)Delegate.Combine( NoticeExecutionEvent, value );
            }
            remove
            {
                NoticeExecutionEvent = (OperationEventDelegate)Delegate.Remove( NoticeExecutionEvent, value );
            }
        }

        /// <summary>
        /// Same relay as Commands_SelectionEvent, for the execution buttons.
        /// </summary>
        private void Commands_ExecutionEvent( object o, EventArgs ea )
        {
            // The sender must be a Button whose Parent is one of the rows; otherwise SelectCommand
            // stays -1.
            Button Execution = ( Button )o;
            for (int Index = 0; Index < CommandQty; Index++)
            {
                if (Execution.Parent == Command[Index])
                {
                    SelectCommand = Index;
                    break;
                }
            }
            if (NoticeExecutionEvent != null)
            {
                NoticeExecutionEvent( o, ea );
            }
            SelectCommand = INITIAL_COMMAND;
        }
    }
}
