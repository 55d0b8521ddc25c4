using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;

namespace CustomNumericUpDown
{
	/// <summary>
	/// An extension of NumericUpDown which supports Blank, Infinity, Hexadecimal functionality
	/// </summary>
    public class CustomNumericUpDown : NumericUpDown
    {
		private const string UNDO = "&Undo";
		private const string CUT = "Cu&t";
		private const string COPY = "&Copy";
		private const string PASTE = "&Paste";
		private const string DELETE = "&Delete";
		private const string SELECTALL = "Select &All";
		private const string INFINITY_SYMBOL = "\u221E";
		private const string NULLSPACE = "";
		private const string BLANK_SPACE = " ";
		private const string FRONTPARENTHESIS = "(";
		private const string LASTPARENTHESIS = ")";
		private const char FRONTPARENTHESIS_CHAR = '(';
		private const char LASTPARENTHESIS_CHAR = ')';
		private const char BLANK_SPACE_CHAR = ' ';
		private const string PARENTHESIS = FRONTPARENTHESIS + LASTPARENTHESIS;
		private const string NUMBER_FORMAT = "N";
		private const string HEX_FORMAT = "X";
		private const string ZERO_HEX = "0";
		private const string VALIDSTRING_HEX = "0123456789ABCDEFabcdef";
		private const int ENTERKEY = 13;
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_SYSKEYDOWN = 0x0104;

		//The following are the mousekeys used to detected undesirable double clicks
		protected const int NO_PRESS = 0;
		protected const int UP_PRESS = 1;
		protected const int DOWN_PRESS = 2;

		//The following are the commands to determine if the new input value is forced saved
		private const int NO_SAVE = 0;
		private const int FORCE_SAVE = 1;

		//This member stores the maximum input length of the up down
		private int maxInputLength;

		private NumberFormatInfo invariantNumberFormat;
		private bool blankAllowed;
		private bool valueChanged;
		private bool textModified;
		private bool loadingValue;
		private bool loadingRange;
		protected bool isForTxRx;
		private bool canUndoText;
		private bool isUndoDisabled;

		//Context menu items
		public MenuItem menuUndo;
		public MenuItem menuSep1;
		public MenuItem menuCut;
		public MenuItem menuCopy;
		public MenuItem menuPaste;
		public MenuItem menuDelete;
		public MenuItem menuSep2;
		public MenuItem menuSelectAll;

		//Special display values and localization settings
		private CustomDisplayValue infinityDisplayValue;
		private CustomDisplayValue specialDisplayValue;
		private LocalizationSettings localization;

		/// <summary>
		/// constructor
		/// </summary>
		public CustomNumericUpDown()
		{
			InitializeComponent();
			this.TextModified = false;
			this.valueChanged = false;
			this.IsForTxRx = false;
			this.loadingValue = false;
			this.blankAllowed = false;

			//Register TextChanged Event
			this.EditControl.TextChanged += new System.EventHandler(TextChangedHandler);

			//Initialize Menus
			SetMenuProperties();

			//Initialize the decimal separator
			LoadNumberFormatInfo();

			//Treat positive infinity symbol as valid input
			this.numberFormatInfo.PositiveInfinitySymbol = INFINITY_SYMBOL;
			// The infinity symbol is registered as the infinity text and added to both valid
			// character lists so it can be typed or pasted.
			this.InfinityText = this.numberFormatInfo.PositiveInfinitySymbol;
			decimalNumbers += this.numberFormatInfo.PositiveInfinitySymbol;
			this.validString += this.numberFormatInfo.PositiveInfinitySymbol;

			//Initialize Localization settings
			this.validString += this.localization.DecimalSeparator;
			this.validString += this.localization.NegativeSign;

			//By default, text can not be undone
			canUndoText = false;
			isUndoDisabled = false;
		}
		public event ValueChangedDelegate SaveValue;

		#region Public Properties
		/// <summary>
		/// Specifies the max length of the input text in the edit control.
		/// </summary>
		[
			Bindable(true),
			Category("Customization"),
			Description("Specifies the max  length for input chars."),
			DefaultValue(1),
		]
		public int MaxInputLength
		{
			get{return this.maxInputLength;}
			set{this.maxInputLength = value;}
		}

		/// <summary>
		/// use TextModified to show if the text content is modified or not.
		/// </summary>
		[
			Bindable(true),
			Category("Customization"),
			Description("used to indicate the  text is modified or not."),
			DefaultValue(false)
		]
		public bool TextModified
		{
			get{return this.textModified;}
			set
			{
				if (this.textModified != value)
				{
					this.textModified = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Sets or Gets the Value displayed in its standard form (Non-Hexadecimal/Non-Localized)
		/// </summary>
		public string StandardValue
		{
			get
			{
				string resultText=string.Empty;
				this.GetStandardValue(ref resultText);
				return resultText;
			}
			set { SetStandardValue(value); }
		}

		/// <summary>
		/// Sets or Gets the Value displayed in its localized form
		/// </summary>
		public string FormattedValue
		{
			get
			{
				string resultText=string.Empty;
				this.GetFormatValue(ref resultText);
				return resultText;
			}
			set { SetFormatValue(value); }
		}
		/// <summary>
		/// Gets or sets the text of the underlying NumericUpDown edit control.
		/// </summary>
		public string ControlText
		{
			get{return this.EditControl.Text;}
			set{this.EditControl.Text = value;}
		}

		/// <summary>
		/// Property to get hidden edit control
		/// </summary>
		private TextBox EditControl
		{
			// This relies on UpDownBase placing its text box as the second child control, after
			// the up/down buttons. Changing the child order breaks every text access in this
			// class.
			get { return (TextBox)this.Controls[1]; }
		}

		/// <summary>
		/// use LoadingValue to check the value from cp is loaded or not.
		/// </summary>
		[
			Bindable(true),
			Category("Customization"),
			Description("used to indicate the value load from cp."),
			DefaultValue(false)
		]
		public bool LoadingValue
		{
			//change when loading value from cp to true.
			get{return this.loadingValue;}
			set{this.loadingValue = value;}
		}

		/// <summary>
		/// use IsForTxRX to check the instance currently execute for readback or write to cp
		/// </summary>
		public bool IsForTxRx
		{
			//change when loading value from cp to true.
			get{return this.isForTxRx;}
			set{this.isForTxRx = value;}
		}

		/// <summary>
		/// use LoadingRange to check the instance is loading the min/max or not.
		/// </summary>
		[
			Bindable(true),
			Category("Customization"),
			Description("used to indicate min/max is loaded or not."),
			DefaultValue(false)
		]
		public bool LoadingRange
		{
			//change when loading value from cp to true.
			get{return this.loadingRange;}
			set
			{
				if (this.loadingRange != value)
				{
					this.loadingRange = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// use BlankAllowed to check if the instance supports blank value or not
		/// </summary>
		[
			Bindable(true),
			Category("Customization"),
			Description("used to indicate if blank is allowed in the control."),
			DefaultValue(false)
		]
		public bool BlankAllowed
		{
			get{return this.blankAllowed;}
			set
			{
				if (this.blankAllowed != value)
				{
					this.blankAllowed = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets the number format information based on the thread culture setting
		/// </summary>
		public NumberFormatInfo NumberFormatInfo
		{
			get
			{
				LoadNumberFormatInfo();
				return this.numberFormatInfo;
			}
		}

		/// <summary>
		/// Gets the number format information based on Invariant Culture Setting
		/// </summary>
		public NumberFormatInfo InvariantNumberFormat
		{
			get
			{
				LoadNumberFormatInfo();
				return this.invariantNumberFormat;
			}
		}

		/// <summary>
		/// Gets or Sets the value that is used to display an Infinity value if allowed
		/// </summary>
		[
			Bindable(true),
			Category("Customization"),
			DefaultValue(""),
			Description("used to indicate an infinity value if allowed.")
		]
		public string Infinity
		{
			get{return this.infinityDisplayValue.ValueString;}
			set
			{
				if ( this.infinityDisplayValue.ValueString != value)
				{
					this.InitCustomDisplayValue(value,ref this.infinityDisplayValue);
					this.Invalidate();
				}

			}
		}

		/// <summary>
		/// Gets whether an infinity value is defined.
		/// </summary>
		[
			Bindable(true),
			Category("Customization"),
			DefaultValue(""),
			Description("used to indicate if an infinity value exists.")
		]
		protected bool HasInfinity
		{
			get{return this.infinityDisplayValue.IsEnabled;}
		}

		/// <summary>
		/// Gets or sets the text displayed for the infinity value.
		/// </summary>
		protected string InfinityText
		{
			get{return this.infinityDisplayValue.Text;}
			set{this.infinityDisplayValue.Text = value;}
		}


		/// <summary>
		/// Gets the decimal number that represents the infinity value.
		/// </summary>
		[
			Bindable(true),
			Category("Customization"),
			DefaultValue(""),
			Description("used to indicate a decimal infinity value if allowed.")
		]
		protected decimal InfinityValue
		{
			get{return this.infinityDisplayValue.ValueNumber;}
		}

		/// <summary>
		/// Gets or Sets the value that is used for the special display
		/// </summary>
		public string SpecialDisplay
		{
			get{return this.specialDisplayValue.ValueString;}
			set
			{
				if ( this.specialDisplayValue.ValueString != value)
				{
					this.InitCustomDisplayValue(value,ref this.specialDisplayValue);
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets the special display value
		/// </summary>
		public decimal SpecialDisplayValue
		{
			get{return this.specialDisplayValue.ValueNumber;}
		}

		/// <summary>
		/// Gets whether a special display value is defined.
		/// </summary>
		[
			Bindable(true),
			Category("Customization"),
			DefaultValue(""),
			Description("used to indicate if an infinity value exists.")
		]
		protected bool HasSpecialDisplay
		{
			get{return this.specialDisplayValue.IsEnabled;}
		}

		/// <summary>
		/// Gets or sets the text displayed for the special display value.
		/// </summary>
		public string SpecialDisplayText
		{
			get{return this.specialDisplayValue.Text;}
			set{this.specialDisplayValue.Text = value;}
		}
		/// <summary>
		/// Gets or sets whether the text in the editor can be undone.
		/// </summary>
		[
			Bindable(true),
			Category("Customization"),
			DefaultValue(false),
			Description("used to indicate the value load from cp.")
		]
		public bool CanUndoText
		{
			get{return this.canUndoText;}
			set{this.canUndoText = value;}
		}

		/// <summary>
		/// Gets the value which determines if the undo is disabled
		/// </summary>
		public bool IsUndoDisabled
		{
			get{return this.isUndoDisabled;}
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.Container components = null;
		private NumberFormatInfo numberFormatInfo = new NumberFormatInfo();

		//This data structure stores a valid char list in non-hexadecimal, non-localized format
		private string decimalNumbers = "0123456789";

		//This string basically acts as a stack to restore back input if invalid input entered
		private string validString = "0123456789() ";

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Overriden method UpButton to increment/decrement numeric up down value
		/// </summary>
		public override void UpButton()
		{
			try
			{
				decimal incrementValue = 0;
				this.LoadNumberFormatInfo();
				this.valueChanged = false;
				this.CanUndoText = false;
				//First we will work on blank detection and infinity value
				string blankVerifiedText = RemoveExtraCharacters(this.ControlText);

				// Text containing only signs, separators or spaces counts as blank. Example:
				// "(-.)" is treated as blank for stepping.
				if (blankVerifiedText.Trim() == string.Empty)
				{
					decimal driverValue =0;
					// A blank field has no base to step from. HandleBlank supplies the starting
					// value for the pressed direction, and it is saved even if it equals the
					// current Value.
					this.HandleBlank(UP_PRESS,ref driverValue);
					this.SetValue(driverValue,FORCE_SAVE);
				}
				else if (HasInvalidChars(this.ControlText))
				{
					this.SetToMinimum();
				}
				else
				{
					incrementValue = this.ConvertToFormatDecimal(this.ControlText);

					// When infinity sits at Maximum, stepping up from the infinity text is treated
					// as stepping from one increment below Maximum. This keeps the step out of the
					// inputValue == Maximum wrap branch. Example: Maximum 100, Increment 5 means
					// the step starts from 95.
					if (this.HasInfinity && this.ControlText.Equals(this.Infinity) && incrementValue == this.InfinityValue && this.InfinityValue == this.Maximum)
					{
						incrementValue = this.Maximum - this.Increment;
					}

					this.valueChanged = true;
					this.UpdateValue(incrementValue,UP_PRESS);
				}
				this.TextModified = false;
				this.CanUndoText = false;
			}
			catch (Exception err)
			{
				// Any failure while stepping resets the control to its lowest usable value through
				// ErrorHandler.
				this.ErrorHandler(err);
			}
		}

		/// <summary>
		/// Overriden method DownButton to decrement numericupdown value
		/// </summary>
		public override void DownButton()
		{
			try
			{
				LoadNumberFormatInfo();
				decimal decrementValue = 0;

				this.valueChanged = false;
				this.CanUndoText = false;

				//First we will work on blank detection and infinity value
				string blankVerifiedText = RemoveExtraCharacters(this.ControlText);

				if (blankVerifiedText.Trim() == string.Empty)
				{
					decimal driverValue =0;
					this.HandleBlank(DOWN_PRESS,ref driverValue);
					this.SetValue(driverValue,FORCE_SAVE);
				}

				else if (this.HasInvalidChars(this.ControlText))
				{
					this.SetToMinimum();
				}
				else
				{
					decrementValue = this.ConvertToFormatDecimal(this.ControlText);

					// When infinity sits at Minimum, stepping down from the infinity text is
					// treated as stepping from one increment above Minimum, so it takes the
					// ordinary step rather than the Minimum-to-Maximum wrap.
					if (this.HasInfinity && (this.ControlText.Equals(this.Infinity)) && (decrementValue == this.InfinityValue) && (this.InfinityValue == this.Minimum))
					{
						decrementValue = Minimum + this.Increment;
					}

					this.valueChanged = true;
					this.UpdateValue(decrementValue,DOWN_PRESS);

				}
				this.TextModified = false;
				this.CanUndoText = false;
			}
			catch (Exception err)
			{
				this.ErrorHandler(err);
			}
		}

		/// <summary>
		/// Overriden method OnLeave to capture the value entered in text box on lost focus
		/// </summary>
		/// <param name="e">specifies event argument</param>
		protected override void OnLeave(EventArgs e)
		{
			try
			{
				// Undo state is cleared before and after the base Leave, because committing may
				// rewrite the text.
				this.CanUndoText = false;
				this.isUndoDisabled = false;
				this.CommitUserChanges();
				base.OnLeave(e);
				this.CanUndoText = false;
			}
			catch (Exception err)
			{
				this.ErrorHandler(err);
			}
		}

		/// <summary>
		/// Overriden method of OnKeyPress to capture the input keyed in
		/// </summary>
		/// <param name="e">specifies event argument</param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			try
			{
				this.LoadNumberFormatInfo();

				// Enter commits the typed text immediately and skips the base key handling.
				if (e.KeyChar == (char)ENTERKEY)
				{
					this.CommitUserChanges();
					return;
				}

				if (char.IsControl(e.KeyChar) == false)
				{
					string validKeys=null;
					int cursorIndex=0;
					string processedText = null;

					//First get valid char lists based on hex/non-hex condition
					if (base.Hexadecimal)
					{
						validKeys = VALIDSTRING_HEX;
					}
					else
					{
						validKeys =	this.validString;
					}

					// A space is always accepted, including in hexadecimal mode, where validString
					// is not used.
					validKeys = validKeys.Insert(0, BLANK_SPACE);

					//Identify the cursor location
					cursorIndex = this.EditControl.SelectionStart;

					//Remove the selected text
					processedText = this.ControlText.Remove(cursorIndex, this.EditControl.SelectedText.Length);

					//if maximum allowable input had already reached exceeded, ignore key input.
					//A limit of zero or less sets no limit, as in the text changed handler.
					if (this.MaxInputLength > 0 && processedText.Length >= this.MaxInputLength)
					{
						e.Handled = true;
					}
					else
					{
						//first check if the input char is within range
						if (validKeys.IndexOf(e.KeyChar) == -1)
						{
							e.Handled = true;
						}
						else
						{
							switch(e.KeyChar)
							{
									//For parenthesis
								case FRONTPARENTHESIS_CHAR:
									if (this.HasInvalidFormat(cursorIndex, processedText, e.KeyChar) == true)
									{
										e.Handled = true;
										break;
									}
									// "(" is always inserted at the start whatever the caret
									// position. HasInvalidFormat has already required position 0.
									this.ControlText = processedText.Insert(0, Convert.ToString(e.KeyChar));
									// Appending an empty string moves the caret to the end after
									// the text is rewritten.
									this.EditControl.AppendText("");
									break;
								case BLANK_SPACE_CHAR:
								case LASTPARENTHESIS_CHAR:
									if(this.HasInvalidFormat(cursorIndex, processedText, e.KeyChar))
									{
										e.Handled = true;
										break;
									}
									// The character is inserted manually here, so base.OnKeyPress
									// below must not insert it again.
									this.ControlText = processedText.Insert(cursorIndex, Convert.ToString(e.KeyChar));
									this.EditControl.AppendText("");
									break;
								default:
									if(this.HasInvalidFormat(cursorIndex, processedText, e.KeyChar))
									{
										e.Handled = true;
									}
									break;
							}  // end of the default switch
						}  // end of the valid key
					} // end of the processedText < maxLength
				}
				base.OnKeyPress(e);

			}
			catch (Exception err)
			{
				this.ErrorHandler(err);
			}
		}

		/// <summary>
		/// This event get triggered whenever the text in the editor is modified directly in the editor
		/// </summary>
		/// <param name="sender">specifies the object which triggers the event</param>
		/// <param name="e">specifies the event argument</param>
		private void TextChangedHandler(object sender, System.EventArgs e)
		{
			try
			{
				string txt = this.Text;
				bool verifyChar = false;
				string validKeys = null;

				//When the text is being loaded/programmtically set the value, ignore the validation of the input
				if (this.loadingValue||this.valueChanged)
				{
					this.TextModified = false;
					this.CanUndoText = false;
					return;
				}

				//Ignore if blank is allowed.
				if (!this.BlankAllowed)
				{
					//First identify the type of validation (hex/non-hex)
					if (!base.Hexadecimal)
					{
						validKeys = validString;
					}
					else
					{
						validKeys = VALIDSTRING_HEX;
					}

					//Loop all the chars into the validString list. If invalid character is found, remove the char in the text box.
					//The special display text, when it is the whole text, is left as it is.
					if (txt!=null && !(this.HasSpecialDisplay && txt == this.SpecialDisplayText))
					{
						// Every occurrence of an invalid character is removed, not just the first.
						// The text is then written back only if something was removed, which
						// avoids a needless extra TextChanged.
						foreach (char c in txt.ToCharArray())
						{
							if (validKeys.IndexOf(Char.ToString(c))==-1)
							{
								txt = txt.Replace(c.ToString(),"");
								verifyChar = true;
							}
						}
					}

					if (verifyChar == true)
					{
						this.Text = txt;
					}


					int maxLength=maxInputLength;

					// The allowed length grows by one for negative patterns 0, 2 and 4, which add
					// an extra character (parentheses or sign plus space) around the number.
					// Example: MaxInputLength 5 under pattern 0 allows 6 characters.
					switch (this.numberFormatInfo.NumberNegativePattern)
					{
						case 0:
						case 2:
						case 4:
							++maxLength;
							break;
						case 1:
						case 3:
							break;
						default:
							break;

					} //end of switch

					// Truncation happens only when MaxInputLength is positive. A limit of zero or
					// less disables the length cut.
					if (this.Text.Length > maxLength && maxInputLength > 0)
					{
						// After cutting, the caret is moved to the end and TextChanged is raised
						// again so listeners see the shortened text.
						this.Text = this.Text.Substring(0,maxLength);
						this.EditControl.SelectionStart = this.Text.Length;
						this.OnTextChanged(e);
					} //end of if (this.Text.Length > maxLength && maxInputLength > 0)

				} //end of BlankAllowed

				//Set the global text modified bool variable after the text is changed and validated
				this.TextModified = true;
				this.CanUndoText = true;
			}


			catch (Exception err)
			{
				this.ErrorHandler(err);
			}
		}

		/// <summary>
		/// This method commit user changes when the text is modified directly in the editor,
		/// then focus leaves the editor
		/// </summary>
		public void CommitUserChanges()
		{
			this.CanUndoText = false;
			this.isUndoDisabled = false;
			decimal userValue = 0;

			//ignore this call if the user value is changed with accept then focus is lost
			if (base.UserEdit)
			{
				// Text changed only by our own writes leaves TextModified false, so nothing is
				// committed here.
				if (this.TextModified)
				{
					//Remove extra chars to determine if the text is empty
					string blankVerifiedText = RemoveExtraCharacters(this.ControlText);

					//Detect blank
					if (blankVerifiedText.Equals(""))
					{
						decimal driverValue =0;

						//Handle it as blank
						if (this.HandleBlank(NO_PRESS,ref driverValue))
						{
							if (this.SaveValue!= null)
							{
								this.SaveValue(this,new EventArgs());
							}
						}
						else
						{
							this.SetValue(driverValue,FORCE_SAVE);
						}
					} ////Detect Allow Blank
					else if (this.HasInvalidChars(this.ControlText))
					{
						this.SetToMinimum();
					}
					else
					{
						userValue = this.ConvertToFormatDecimal(this.ControlText);

						//Handle Infinity  if HasInfinity is false,than this will not work
						if (this.HasInfinity && this.ControlText.Equals(this.Infinity) && userValue == this.InfinityValue && this.InfinityValue == this.Minimum)
						{
							userValue = this.Minimum + this.Increment;
						}

						this.valueChanged = true;
						this.UpdateValue(userValue,NO_PRESS);
					}
					// UserEdit is cleared so a later Leave or Enter does not commit the same text
					// a second time.
					base.UserEdit = false;
				}
			}
		}

		/// <summary>
		/// This function will handle the condition when the input text is blank
		/// </summary>
		private bool HandleBlank(int direction, ref decimal outputValue)
		{
			bool blankHandled = false;

			switch (direction)
			{
				case NO_PRESS :

					if (this.BlankAllowed)
					{
						this.ControlText = string.Empty;
						blankHandled =true;
					}
					//if infinity is allowed min=infinity
					else if (this.HasInfinity && this.InfinityValue == this.Minimum)
					{
						// When infinity is Minimum, the lowest finite value is one increment above
						// it, so a blank is never committed as the infinity value.
						outputValue = base.Minimum + base.Increment;
					}
					else
					{
						outputValue = base.Minimum;
					}
					break;
				case UP_PRESS:
					if (this.HasInfinity && this.InfinityValue == this.Minimum)
					{
						outputValue = base.Minimum + base.Increment;
					}
					else
					{
						outputValue = base.Minimum;
					}
					break;
				case DOWN_PRESS :

					if (this.HasInfinity)
					{
						// Stepping down from blank lands on infinity when one is defined,
						// otherwise on Maximum. This mirrors UP_PRESS landing on the lowest value.
						outputValue =  this.InfinityValue;
					}
					else
					{
						outputValue = base.Maximum;
					}
					break;
			}
			return blankHandled;

		}

		/// <summary>
		/// This function will re-evalute the inputValue and determine the quanitified value to set
		/// </summary>
		/// <param name="inputValue">specifies the original value</param>
		/// <param name="direction">specifies the direction of change (none/+/-)</param>
		private void UpdateValue(decimal inputValue, int direction)
		{
			decimal outputValue =0;

			//Set bool to ignore value validation check in textchanged() method
			this.valueChanged = true;

			//Scenario 1: If Infinity Value is allowed, specifically handle Infinity Condition
			if (this.HasInfinity)
			{
				bool adjustMin = false;
				decimal adjustedMin = Minimum;

				//If infinity is the minimum, then the minimum +increment is the adjusted minimum value
				//Example: Increment = 3, Infinity = 50 , min = 0, max = 100, sequence gonna be 50, 0, 3, 6, 9....98, 100.
				if (this.InfinityValue == Minimum)
				{
					adjustMin = true;
					adjustedMin += this.Increment;
				}
				switch (direction)
				{
					case NO_PRESS :
						//Perform check on maximum, minimum
						//if inputvalue is infinity
						if (inputValue > this.Maximum || inputValue == this.InfinityValue)
						{
							outputValue = this.InfinityValue;
						}
						else if (inputValue < Minimum || (adjustMin && inputValue < adjustedMin))
						{
							outputValue = adjustedMin;
						}
						else
						{
							//Check if the result is divisible by the increment value
							if ((inputValue-Minimum)%this.Increment !=0)
							{
								this.IncrementValue(inputValue, direction, ref outputValue);
							}
							//else just output the inputValue
							else
							{
								outputValue = inputValue;
							}
						}
						break;

					case UP_PRESS :
						//Perform check on maximum, minimum
						if (inputValue == this.Maximum )
						{
							outputValue =  Minimum;
						}
						else if (inputValue > this.Maximum)
						{
							outputValue = this.InfinityValue;
						}
							//if minimum is infinity, it will go to normal minimum+increment and wrap back and add to infinity again like a circle
						else if (inputValue < Minimum)
						{
							outputValue = adjustedMin;
						}
						else
						{
							//Check if the result is divisible by the increment value
							if ((inputValue-Minimum)%this.Increment !=0)
							{
								this.IncrementValue(inputValue, direction, ref outputValue);
							}
							//else just output the inputValue + Increment value (since this is increments)
							else
							{
								// The inner range check means a value equal to Maximum gives 0
								// here, but that case is already caught by the first branch.
								if (inputValue >= Minimum && inputValue < this.Maximum)
								{
									outputValue = inputValue + this.Increment;
								}
							} //end of if ((value-min)%incr !=0)
						}
						break;

					case DOWN_PRESS :
						if (inputValue > this.Maximum)
						{
							outputValue = this.InfinityValue;
						}
							//if the value reaches minimum, it will go to maximum and wrap back and add to infinity again to restart the cycle
						else if (inputValue == Minimum)
						{
							outputValue = this.Maximum;
						}
							//if minimum is infinity, it will go to normal minimum+increment and wrap back and add to infinity again like a circle
						else if (inputValue < Minimum || (adjustMin && inputValue < adjustedMin))
						{
							outputValue = this.InfinityValue;
						}
						else
						{
							//Check if the result is divisible by the increment value
							if ((inputValue-Minimum)%this.Increment !=0)
							{
								this.IncrementValue(inputValue, direction, ref outputValue);
							}
							//else just output the inputValue - increment value (since this is decrements)
							else
							{
								//preventing the value reach minus areas
								if (inputValue > Minimum && inputValue <= this.Maximum)
								{
									outputValue = inputValue - this.Increment;
								}
							} //end of if ((value-min)%incr !=0)
						}
						break;
				}
			}
			//Scenario 2: When Infinity Value is not allowed, the reciprocation logic is somewhat simpler
			else
			{
				switch (direction)
				{
					case NO_PRESS :
						//Perform check on maximum
						if (inputValue >= this.Maximum)
						{
							outputValue = this.Maximum;
						}
							//Perform check on minimum
						else if (inputValue <= Minimum)
						{
							outputValue = Minimum;
						}
						else
						{
							//Check if the result is divisible by the increment value
							if ((inputValue-Minimum)%this.Increment !=0)
							{
								this.IncrementValue(inputValue, direction, ref outputValue);
							}
							//else just set the result as outputValue
							else
							{
								outputValue = inputValue;
							}
						} //end of if (value >= max)
						break;
					case UP_PRESS :
						//Perform check on maximum.
						if (inputValue >= this.Maximum ||  inputValue < Minimum)
						{
							outputValue = Minimum;
						}
						else
						{
							//Check if the result is divisible by the increment value
							if ((inputValue-Minimum)%this.Increment !=0)
							{
								this.IncrementValue(inputValue, direction, ref outputValue);
							}
							//else just output the inputValue + Increment value (since this is increments)
							else
							{
								if (inputValue >= Minimum && inputValue <= this.Maximum)
								{
									outputValue = inputValue + this.Increment;
								}
							} //end of if ((value-min)%incr !=0)
						}
						break;
					case DOWN_PRESS :
						//Perform check on maximum
						if (inputValue > this.Maximum || inputValue <= Minimum)
						{
							outputValue = this.Maximum;
						}
						else
						{
							//Check if the result is divisible by the increment value
							if ((inputValue-Minimum)%this.Increment !=0)
							{
								this.IncrementValue(inputValue, direction, ref outputValue);

								//if newly incremented value is lower than minimum, set it to maximum
								if (outputValue < Minimum)
								{
									outputValue = this.Maximum;
								}
							}
							//else just output the inputValue - increment value (since this is decrements)
							else
							{
								//preventing the value reach minus areas
								if (inputValue >= Minimum && inputValue <= this.Maximum)
								{
									outputValue = inputValue - this.Increment;
								}
							} //end of if ((value-min)%incr !=0)
						}
						break;
				}
			}
			//set the ouput results to the edit control
			this.SetValue(outputValue,FORCE_SAVE);
			// This is cleared only after SetValue has written the text. Clearing it earlier would
			// let TextChangedHandler re-validate our own output.
			this.valueChanged = false;
		}


		/// <summary>
		/// Based on the current value determined from the validate method, we need to set the new value
		/// to both the edit control and the the AC_Control here we are assuming all type conversion from
		/// string to decimal is done and the validation is given.
		/// </summary>
		private void SetValue(decimal targetValue, int forceSave)
		{
			//First display the value in edit control by invoking the updateText method
			this.UpdateText(targetValue);

			//If the targetValue and current value is different, set the new value so this value will be
			//committed to the AC_Control
			if (base.Value!=targetValue)
			{
				// Assigning a different Value raises the base ValueChanged. When the value is
				// equal, FORCE_SAVE raises SaveValue instead, so a save is still signalled even
				// though Value did not change.
				base.Value = targetValue;
			}
			else if (forceSave== FORCE_SAVE)
			{
				if (this.SaveValue != null)
				{
					this.SaveValue(this,new EventArgs());
				}
			}
		}

		/// <summary>
		/// Sets to minimum when there are invalid characters detected
		/// </summary>
		private void SetToMinimum()
		{
			decimal setValue=0;
			//Set the texts to minimum, with double check on the lowest value in case infinity presents
			if (this.HasInfinity && InfinityValue == Minimum)
			{
				setValue = Minimum+ base.Increment;
			}
			else
			{
				setValue = Minimum;
			}
			// SetValue with FORCE_SAVE is used so the reset is reported even if Value already
			// equals the minimum.
			this.SetValue(setValue,FORCE_SAVE); /*set the new value, please be note
										*that we invoke setValue instead of commit */
		}

		/// <summary>
		/// Displays the text in the Edit Control with the provided value.
		/// The property EditControl provides access to the edit control.
		/// The value should also be make available for validation.
		/// </summary>
		/// <param name="updateValue">specifies the value to display </param>
		public void UpdateText(decimal updateValue)
		{
			//Set the final process text into the editor
			this.ControlText = ConvertToFormatText(updateValue);
		}

		/// <summary>
		/// This method computes and adds a value predictively at a direction, to avoid overflow/underflow
		/// </summary>
		/// <param name="inputValue">specifies the value to be incremented</param>
		/// <param name="direction">specifies the value to be incremented UP, DOWN or CLOSEST.</param>
		/// <param name="outputValue">specifies the incremented result</param>
		protected virtual void IncrementValue(decimal inputValue, int direction, ref decimal outputValue)
		{
			// The long factor keeps the multiplication in whole steps so the result lands exactly
			// on Minimum + n*Increment.
			long factor =0;
			switch (direction)
			{
					//compute the result by dividing the value to ensure current value will be no change if in directionFlags ==CLOSEST
				case NO_PRESS :
					// Snaps down to the nearest increment step counted from Minimum. Example:
					// Minimum 0, Increment 3, input 7 gives factor 2 and output 6.
					factor = (long)Math.Floor((double)((inputValue-Minimum)/Increment));
					outputValue = Minimum + Increment*factor;
					break;

					//compute the result by dividing the value to ensure the result gets to maximum
				case UP_PRESS :
					// Moves to the next step strictly above the input. Example: Minimum 0,
					// Increment 3, input 7 gives floor 2, then (2+1)*3 = 9.
					factor = (long)Math.Floor((double)((inputValue-Minimum)/Increment));
					outputValue = Minimum + Increment*(factor+1);
					break;

					//compute the result by dividing the value to ensure the result gets to maximum
				case DOWN_PRESS :
					// Moves to the next step strictly below the input. Example: Minimum 0,
					// Increment 3, input 7 gives ceiling 3, then (3-1)*3 = 6. The double
					// conversion limits precision for very large decimals.
					factor = (long)Math.Ceiling((double)((inputValue-Minimum)/Increment));
					outputValue = Minimum + Increment*(factor-1);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// method to verify if there is any negative, decimal separator error
		/// </summary>
		/// <param name="selectionStart">specifies the cursor starting point</param>
		/// <param name="currentText">specifies the text box value</param>
		/// <param name="keyChar">specifies the char keyed in</param>
		/// <returns>true if an invalid format is detected, false otherwise</returns>
		protected bool HasInvalidFormat(int selectionStart, string currentText, char keyChar)
		{
			//the number has two negative patterns this is the comprehensive check for both the signs
			//if condition is provided to suppress case insensitive controls
			if (keyChar==this.localization.NegativeSign[0]) //check for - symbol when negative is eneterd.
			{
				return HasNegativeSignError(selectionStart, currentText, keyChar);
			}
			else
			{
				switch(keyChar)
				{
					case FRONTPARENTHESIS_CHAR:
					case LASTPARENTHESIS_CHAR:
						return HasNegativeSignError(selectionStart, currentText, keyChar);
					case BLANK_SPACE_CHAR:
						return HasNegativeSpaceError(selectionStart, currentText);
					default:
						// This branch only runs for signs that equal a space or parenthesis,
						// because the same test above already caught all other sign characters.
						if (keyChar==this.localization.NegativeSign[0]) //check for - symbol when negative is eneterd.
						{
							return HasNegativeSignError(selectionStart, currentText, keyChar);
						}
						else if (keyChar==Char.Parse(this.localization.DecimalSeparator)) //check for decimal separator error
						{
							return HasDecimalSeparatorError(selectionStart, currentText);
						}
						else //check for the validations of the input number
						{
							return HasInputNumberError(selectionStart, currentText);
						}
				} //switch
			} //if (keyChar
		}

		/// <summary>
		/// method to check if there are any Negative symbol errors
		/// </summary>
		/// <param name="selectionStart">specifies the cursor starting point</param>
		/// <param name="currentText">specifies the text box value</param>
		/// <param name="negativeSign">specifies the char keyed in</param>
		/// <returns>true if an invalid format is detected, false otherwise</returns>
		public bool HasNegativeSignError(int selectionStart, string currentText, char negativeSign)
		{
			//if keyed in a '-'
			if (negativeSign == this.numberFormatInfo.NegativeSign[0])
			{
				// A minus sign is refused if any sign form (minus or parentheses) already exists,
				// or if it is typed anywhere except the very start or end of the text.
				if (currentText.IndexOf(this.numberFormatInfo.NegativeSign)!=-1 || currentText.IndexOf(FRONTPARENTHESIS)!=-1 || currentText.IndexOf(LASTPARENTHESIS)!=-1)
				{
					return true;
				}
				if (selectionStart != 0 && selectionStart != currentText.Length)
				{
					return true;
				}
			}
			//if keyed in a '(' or ')'
			else
			{
				switch(negativeSign)
				{
					case FRONTPARENTHESIS_CHAR:
						// "(" is allowed only at position 0 and only when no minus or "(" exists
						// yet.
						if (selectionStart != 0 || currentText.IndexOf(this.numberFormatInfo.NegativeSign)!= -1 || currentText.IndexOf(FRONTPARENTHESIS) != -1)
						{
							return true;
						}
						else
						{
							return false;
						}
					case LASTPARENTHESIS_CHAR:
						// ")" is allowed only at the end of non-empty text and only when no ")" or
						// minus exists yet.
						if (selectionStart == 0 || currentText.IndexOf(LASTPARENTHESIS) != -1 || currentText.IndexOf(this.numberFormatInfo.NegativeSign) != -1)
						{
							return true;
						}
						if (selectionStart != currentText.Length)
						{
							return true;
						}
						break;
				}
			}
			return false;
		}

		/// <summary>
		/// method to check if there are any blank symbol errors
		/// </summary>
		/// <param name="selectionStart">specifies the cursor starting point</param>
		/// <param name="currentText">specifies the text box value</param>
		/// <returns>true if an invalid format is detected, false otherwise</returns>
		public bool HasNegativeSpaceError (int selectionStart, string currentText)
		{
			// Only one space is ever allowed in the text.
			if (currentText.IndexOf(BLANK_SPACE)!=-1)
			{
				return true;
			}

			// A space may not go at the start, nor at or after the closing parenthesis.
			if(selectionStart == 0 || currentText.IndexOf(LASTPARENTHESIS) != -1)
			{
				if (selectionStart == 0 || selectionStart >= currentText.IndexOf(LASTPARENTHESIS) + 1)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// method to check if there are any decimal separator errors
		/// </summary>
		/// <param name="selectionStart">specifies the cursor starting point</param>
		/// <param name="currentText">specifies the text box value</param>
		/// <returns>true if an invalid format is detected, false otherwise</returns>
		public bool HasDecimalSeparatorError (int selectionStart, string currentText)
		{
			// A second decimal separator is refused, and so is any separator when DecimalPlaces is
			// 0.
			if (currentText.IndexOf(this.localization.DecimalSeparator)!= -1 || this.DecimalPlaces == 0)
			{
				return true;
			}

			// The separator may not go before an opening parenthesis, nor after a closing one.
			if (currentText.IndexOf(FRONTPARENTHESIS) != -1 && selectionStart == 0)
			{
				return true;
			}

			if (currentText.IndexOf(LASTPARENTHESIS) != -1 && selectionStart > currentText.IndexOf(LASTPARENTHESIS))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// check for he validations of the input number based on the precision value the number is, usefull in the case
		/// of User define a number of decimal place and  input with more precision result in an error
		/// </summary>
		/// <param name="selectionStart">specifies the cursor starting point</param>
		/// <param name="currentText">specifies the text box value</param>
		/// <returns>true if an invalid format is detected, false otherwise</returns>
		public bool HasInputNumberError (int selectionStart, string currentText)
		{
			// Digits may not follow a closing parenthesis or precede an opening one.
			if (currentText.IndexOf(LASTPARENTHESIS) != -1 && currentText.IndexOf(LASTPARENTHESIS)+1 == selectionStart)
			{
				return true;
			}
			else if (currentText.IndexOf(FRONTPARENTHESIS) != -1 && selectionStart == 0)
			{
				return true;
			}

			if (currentText.IndexOf(this.localization.DecimalSeparator) != -1 && selectionStart > currentText.IndexOf(this.localization.DecimalSeparator))
			{
				string buffer = currentText;
				buffer = this.RemoveNegativeCharacters(buffer);
				buffer = RemoveBlankCharacters(buffer);
				// Digits after the separator are limited to DecimalPlaces. Example: DecimalPlaces
				// 2 and text "12.34" give 5-2-1 = 2, so a third fractional digit is refused.
				if (buffer.Length - buffer.IndexOf(this.localization.DecimalSeparator)-1 >= numberFormatInfo.NumberDecimalDigits)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Method to verify the input text string
		/// </summary>
		/// <param name="textString">specifies the input text</param>
		/// <returns>true if the text has any invalid characters, false otherwise</returns>
		protected bool HasInvalidChars(string textString)
		{
			string validKeys=null;
			bool hasError = false;

			// The special display text is valid when it is the whole text.
			if (this.HasSpecialDisplay && textString == this.SpecialDisplayText)
			{
				return hasError;
			}

			//First get valid char lists based on hex/non-hex condition
			if (!base.Hexadecimal)
			{
				validKeys = decimalNumbers;
			}
				//Since hex numbers will have numbers from 0-9 + characters from A-F
			else
			{
				validKeys = VALIDSTRING_HEX;
			}

			// The accepted characters also include parentheses, the culture sign, both separators
			// and a space, because displayed numbers may contain them.
			validKeys = validKeys.Insert(0, PARENTHESIS);
			validKeys = validKeys.Insert(0, localization.NegativeSign);
			validKeys = validKeys.Insert(0, localization.DecimalSeparator);
			validKeys = validKeys.Insert(0, localization.GroupingSeparator);
			validKeys = validKeys.Insert(0, BLANK_SPACE);

			// Empty text is valid only when BlankAllowed. Otherwise it counts as an error.
			if (textString == "")
			{
				//Check if the loaded number is empty, in this, for blank, first check if blankallowed is true,
				//if it is false, then we treat blank as error
				if (!BlankAllowed)
				{
					hasError = true;
					return hasError;
				}
			}
			else
			{
				//Next, loop the each char of the text to detect if there is any invalid character.
				if (textString!=null)
				{
					foreach (char c in textString.ToCharArray())
					{
						if (validKeys.IndexOf(Char.ToString(c))==-1)
						{
							hasError = true;
							break;
						}
					} //end of foreach(char c in charArray)

					if (!hasError)
					{
						// The infinity text must be the whole entry. Example: the infinity symbol
						// followed by "5" is rejected because the length is over 1.
						if (this.HasInfinity && textString.IndexOf(this.InfinityText) >= 0 )
						{
							if (textString.Length > 1)
							{
								hasError = true;
							}
						}
						else if (!this.HasInfinity && textString.IndexOf(this.InfinityText) != -1)
						{
							hasError = true;
						}
					} //end of allowspecial check
				} //end of textString != null
			}//end of textString ==""
			
			
			if (!hasError)
			{
				string buffer;

				//Removing all the extra characters to detect if the text has any error
				buffer = textString;
				buffer = this.RemoveNegativeCharacters(buffer);
				buffer = this.RemoveDecimalSeparator(buffer);
				// Text with no digit left after removing signs and separators is an error.
				// Example: "(-)".
				if (buffer == "")
				{
					hasError = true;
				}

				//Check if the loaded number has more than 2 parethesis
				if (textString.IndexOf(FRONTPARENTHESIS) != -1)
				{
					// An opening parenthesis must be the first character, must appear once, and
					// needs a matching closing one.
					if ((textString.IndexOf(FRONTPARENTHESIS) != textString.LastIndexOf(FRONTPARENTHESIS)) || textString.IndexOf(FRONTPARENTHESIS) >0)
					{
						hasError = true;
					}
					else if (textString.IndexOf(LASTPARENTHESIS) == -1)
					{
						hasError = true;
					}
				}

				if (textString.IndexOf(LASTPARENTHESIS) != -1)
				{
					// A closing parenthesis must be the last character, must appear once, and
					// needs an opening one.
					if (textString.IndexOf(LASTPARENTHESIS) != textString.LastIndexOf(LASTPARENTHESIS) || textString.IndexOf(LASTPARENTHESIS) != textString.Length-1)
					{
						hasError = true;
					}
					else if (textString.IndexOf(FRONTPARENTHESIS) == -1)
					{
						hasError = true;
					}
				}

				//Check if the loaded number has more than 2 negative signs
				if (textString.IndexOf(localization.NegativeSign) != -1 && textString.IndexOf(localization.NegativeSign) != textString.LastIndexOf(localization.NegativeSign))
				{
					hasError = true;
				}

				//Check if the loaded number has more than 2 decimal separators
				if (textString.IndexOf(localization.DecimalSeparator) != -1 && textString.IndexOf(localization.DecimalSeparator) != textString.LastIndexOf(localization.DecimalSeparator))
				{
					hasError = true;
				}
			}
			return hasError;
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// This is an override method for ValidateEditText method
		/// </summary>
		protected override void ValidateEditText()
		{
		}

		/// <summary>
		/// This is an override method for UpdateEditText method
		/// </summary>
		protected override void UpdateEditText()
		{
		}

		/// <summary>
		/// Override this method to add support for entering the infinity value by a shortcut key
		/// </summary>
		/// <param name="msg">specifies the key message</param>
		/// <param name="keyData">specifies the key</param>
		/// <returns>true if the processing succeeds, false otherwise</returns>
		protected override bool ProcessCmdKey (ref Message msg, Keys keyData)
		{
			// Alt+F12 arrives as a system key message, so both key-down messages are checked.
			if (msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN)
			{
				//If a key with an infinite value is entered and infinity is set, convert key to infinity
				
				switch(keyData)
				{			//alt+F12
					case Keys.Alt | Keys.F12:
						if (this.HasInfinity)
						{
							try
							{
								string previousClipboardText = string.Empty;

								//we can't just get the clip board content and paste the string because we need to adjust the grouping separator too.
								IDataObject clipboardData = Clipboard.GetDataObject();
								if (clipboardData != null && clipboardData.GetDataPresent(DataFormats.Text, false) && (((string)clipboardData.GetData(DataFormats.Text, true)) != null)
									&& (((string)clipboardData.GetData(DataFormats.Text, true)) != string.Empty))
								{
									previousClipboardText =(string)clipboardData.GetData(DataFormats.Text, false);
								}
							
								Clipboard.SetDataObject(this.InfinityText, false);
								this.EditControl.SelectAll();
								// Paste replaces the whole text because everything was selected
								// first.
								this.EditControl.Paste();

								//set back to previous clipboard content
								if (!previousClipboardText.Equals(string.Empty))
								{
									Clipboard.SetDataObject(previousClipboardText, true);
								}
							}
							catch
							{
								// If the clipboard cannot be used, the infinity value is written
								// directly instead.
								this.UpdateText(InfinityValue);
							}
							this.CanUndoText = true;
							return true;
						}
						// Alt+F12 is swallowed even without infinity, so it never reaches the base
						// handling.
						return true;
				}
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}

		/// <summary>
		/// This method is to return Standard representation of the value in a string format.
		/// </summary>
		/// <param name="standardText">receives the standard value in string format</param>
		public void GetStandardValue(ref string standardText)
		{
			try
			{
				string tempText = RemoveGroupingSeparator(this.ControlText);

				// When blank is allowed, a blank field is reported as an empty string rather than
				// as the formatted Value.
				if (blankAllowed && tempText.Equals(string.Empty))
				{
					standardText = string.Empty;
				}
				else
				{
					this.LoadNumberFormatInfo();
					standardText = this.ConvertToStandardText(this.Value);
				}
			}
			catch (Exception)
			{
				// On any failure, the minimum is reported in invariant "N" format.
				standardText = Minimum.ToString(NUMBER_FORMAT,this.invariantNumberFormat);
			}
		}

		/// <summary>
		/// This method is to return Formatted representation of the value in a string format.
		/// </summary>
		/// <param name="formatText">receives the formatted value in string format</param>
		protected void GetFormatValue(ref string formatText)
		{
			try
			{
				string tempText = RemoveGroupingSeparator(this.ControlText);

				if (blankAllowed && tempText.Equals(string.Empty))
				{
					formatText = string.Empty;
				}
				else
				{
					this.LoadNumberFormatInfo();
					formatText = this.ConvertToFormatText(this.Value);
				}
			}
			catch (Exception)
			{
				formatText = this.ConvertToFormatText(Minimum);
			}
		}

		/// <summary>
		/// This method converts text in format to a decimal number
		/// </summary>
		/// <param name="formatText">specifies the text to be converted</param>
		/// <returns>the converted decimal value</returns>
		private decimal ConvertToFormatDecimal(string formatText)
		{
			decimal standardNumber = 0;

			//The text is not valid if it is not in system culture(treat infinity value as special case)
			if (this.HasInfinity && formatText == InfinityText)
			{
				standardNumber = this.InfinityValue;
			}
			else if (this.HasSpecialDisplay && formatText == this.SpecialDisplayText)
			{
				standardNumber = this.SpecialDisplayValue;
			}
			else if (!base.Hexadecimal)
			{
				try
				{
					// Parsing uses the culture format without grouping and without whitespace
					// flags. Failed text is retried once with spaces stripped.
					standardNumber = decimal.Parse(formatText, GetNumberFlags(), numberFormatInfo);
				}
				catch
				{
					standardNumber = decimal.Parse(RemoveBlankCharacters(formatText), GetNumberFlags(), numberFormatInfo);
				}
			}
			else
			{
				//get the converted number
				standardNumber = Convert.ToInt32(formatText, 16);
			}
			return standardNumber;
		}

		/// <summary>
		/// This method sets Standard representation of the value in a string.
		/// </summary>
		/// <param name="valueText">specifies the standard value to be set</param>
		public void SetStandardValue(string valueText)
		{
			try
			{
				base.UserEdit = false;
				if (valueText.Equals(string.Empty) && blankAllowed)
				{
					this.ControlText = string.Empty;
				}
				else
				{
					LoadNumberFormatInfo();
					decimal convertValue = this.ConvertToStandardDecimal(valueText);
					// NO_SAVE means an unchanged value raises no SaveValue; only a real change
					// raises ValueChanged.
					this.SetValue(convertValue,NO_SAVE);
				}
			}
			catch (Exception err)
			{
				this.ErrorHandler(err);
			}
		}

		/// <summary>
		/// This method sets Formatted representation of the value in a string.
		/// </summary>
		/// <param name="formatText">specifies the formatted value to be set</param>
		private void SetFormatValue(string formatText)
		{
			try
			{
				base.UserEdit = false;
				this.LoadNumberFormatInfo();
				//Remove grouping separator for API set to accept the value
				string tempText = RemoveGroupingSeparator(formatText);
				if (tempText.Equals(string.Empty) && blankAllowed)
				{
					this.ControlText = string.Empty;
				}
				else
				{
					decimal convertValue = this.ConvertToFormatDecimal(tempText);
					this.SetValue(convertValue,NO_SAVE);
				}
			}
			catch (Exception err)
			{
				this.ErrorHandler(err);
			}
		}

		/// <summary>
		/// This method converts a text in Standard form to a decimal number
		/// </summary>
		/// <param name="standardText">specifies the text to be converted</param>
		/// <returns>the converted decimal value</returns>
		protected decimal ConvertToStandardDecimal(string standardText)
		{
			//Remove grouping separator for API set to accept the value
			decimal standardNumber = 0;
			string tempStandardText = RemoveBlankCharacters(standardText);

			//The text is not valid if it is not in system culture (treat infinity value as special case)
			if (this.HasInfinity && standardText == InfinityText)
			{
				standardNumber = this.InfinityValue;
			}
			else if (this.HasSpecialDisplay && standardText == this.SpecialDisplayText)
			{
				standardNumber = this.SpecialDisplayValue;
			}
			else if (!base.Hexadecimal)
			{
				try
				{
					// Standard text is parsed with invariant formatting, so "." is always the
					// decimal separator here.
					standardNumber = decimal.Parse(tempStandardText, GetNumberFlags(), invariantNumberFormat);
				}
				catch
				{
					standardNumber = decimal.Parse(RemoveBlankCharacters(tempStandardText), GetNumberFlags(), invariantNumberFormat);
				}
			}
			else
			{
				//get the converted number
				standardNumber = Convert.ToInt32(tempStandardText, 16);
			}
			return standardNumber;
		}

		/// <summary>
		///  This method converts a decimal number to a format string
		/// </summary>
		/// <param name="number">specifies the number which needs format conversion</param>
		protected string ConvertToFormatText(decimal number)
		{
			string outputText = string.Empty;

			if (!base.Hexadecimal)
			{
				if (this.HasInfinity && number==this.InfinityValue)
				{
					outputText = this.InfinityText;
				}
				else if (this.HasSpecialDisplay && number == this.SpecialDisplayValue)
				{
					outputText = this.SpecialDisplayText;
				}
					//Set the new value to the edit control uses common format based on the numberpatterns and grouppattern
				else
				{
					outputText = number.ToString(NUMBER_FORMAT,numberFormatInfo);
				}
			}
			else
			{
				//Convert the result back to hexadecimal codes
				outputText = ((int)number).ToString(HEX_FORMAT);
				outputText = FormatHexadecimal(outputText);
			}
			return outputText;
		}

		/// <summary>
		///  This method converts a decimal number to a standard format string
		/// </summary>
		/// <param name="number">specifies the number which needs format conversion</param>
		private string ConvertToStandardText(decimal number)
		{
			string outText = string.Empty;
			if (!base.Hexadecimal)
			{
				outText = number.ToString(NUMBER_FORMAT,this.InvariantNumberFormat);
			}
			else
			{
				//Convert the result back to hexadecimal codes
				outText = ((int)number).ToString(HEX_FORMAT);
				outText = FormatHexadecimal(outText);
			}
			return outText;

		}
		/// <summary>
		/// Specifies the Number flags used to convert a number
		/// </summary>
		/// <returns></returns>
		public NumberStyles GetNumberFlags()
		{
			return NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowParentheses | NumberStyles.AllowDecimalPoint;
		}
		#endregion

		#region Context Menu Control
		/// <summary>
		/// This method sets the menu properties, text, index, location...etc
		/// </summary>
		protected void SetMenuProperties ()
		{
			this.menuUndo = new MenuItem();
			this.menuUndo.Index = 1;
			this.menuUndo.OwnerDraw = true;
			this.menuUndo.Click += new System.EventHandler(this.MenuUndoClick);
			this.menuUndo.DrawItem += new DrawItemEventHandler(this.MenuDrawItem);
			this.menuUndo.MeasureItem += new MeasureItemEventHandler(this.MenuMeasureItem);
			this.menuUndo.Text = UNDO;
			this.menuSep1 = new MenuItem();
			this.menuSep1.Index = 2;
			this.menuSep1.Text = "-";
			this.menuCut = new MenuItem();
			this.menuCut.Index = 3;
			this.menuCut.OwnerDraw = true;
			this.menuCut.Shortcut = Shortcut.CtrlX;
			this.menuCut.ShowShortcut = false;
			this.menuCut.Click += new System.EventHandler(this.MenuCutClick);
			this.menuCut.DrawItem += new DrawItemEventHandler(this.MenuDrawItem);
			this.menuCut.MeasureItem += new MeasureItemEventHandler(this.MenuMeasureItem);
			this.menuCut.Text = CUT;
			this.menuCopy = new MenuItem();
			this.menuCopy.Index = 4;
			this.menuCopy.OwnerDraw = true;
			this.menuCopy.Shortcut = Shortcut.CtrlC;
			this.menuCopy.ShowShortcut = false;
			this.menuCopy.Click += new System.EventHandler(this.MenuCopyClick);
			this.menuCopy.DrawItem += new DrawItemEventHandler(this.MenuDrawItem);
			this.menuCopy.MeasureItem += new MeasureItemEventHandler(this.MenuMeasureItem);
			this.menuCopy.Text = COPY;
			this.menuPaste = new MenuItem();
			this.menuPaste.Index = 5;
			this.menuPaste.OwnerDraw = true;
			this.menuPaste.Shortcut = Shortcut.CtrlV;
			this.menuPaste.ShowShortcut = false;
			this.menuPaste.Click += new System.EventHandler(this.MenuPasteClick);
			this.menuPaste.DrawItem += new DrawItemEventHandler(this.MenuDrawItem);
			this.menuPaste.MeasureItem += new MeasureItemEventHandler(this.MenuMeasureItem);
			this.menuPaste.Text = PASTE;
			this.menuDelete = new MenuItem();
			this.menuDelete.Index = 6;
			this.menuDelete.OwnerDraw = true;
			this.menuDelete.Shortcut = Shortcut.Del;
			this.menuDelete.ShowShortcut = false;
			this.menuDelete.Click += new System.EventHandler(this.MenuDeleteClick);
			this.menuDelete.DrawItem += new DrawItemEventHandler(this.MenuDrawItem);
			this.menuDelete.MeasureItem += new MeasureItemEventHandler(this.MenuMeasureItem);
			this.menuDelete.Text = DELETE;
			this.menuSep2 = new MenuItem();
			this.menuSep2.Index = 7;
			this.menuSep2.OwnerDraw = true;
			this.menuSep2.DrawItem += new DrawItemEventHandler(this.MenuDrawItem);
			this.menuSep2.MeasureItem += new MeasureItemEventHandler(this.MenuMeasureItem);
			this.menuSep2.Text = "-";
			this.menuSelectAll = new MenuItem();
			this.menuSelectAll.Index = 8;
			this.menuSelectAll.OwnerDraw = true;
			this.menuSelectAll.Shortcut = Shortcut.CtrlA;
			this.menuSelectAll.ShowShortcut = false;
			this.menuSelectAll.Click += new System.EventHandler(this.MenuSelectAllClick);
			this.menuSelectAll.DrawItem += new DrawItemEventHandler(this.MenuDrawItem);
			this.menuSelectAll.MeasureItem += new MeasureItemEventHandler(this.MenuMeasureItem);
			this.menuSelectAll.Text = SELECTALL;
			//
			this.ContextMenu = new ContextMenu();

			this.ContextMenu.MenuItems.Add(menuUndo);
			this.ContextMenu.MenuItems.Add(menuSep1);
			this.ContextMenu.MenuItems.Add(menuCut);
			this.ContextMenu.MenuItems.Add(menuCopy);
			this.ContextMenu.MenuItems.Add(menuPaste);
			this.ContextMenu.MenuItems.Add(this.menuDelete);
			this.ContextMenu.MenuItems.Add(this.menuSep2);
			this.ContextMenu.MenuItems.Add(this.menuSelectAll);
			this.ContextMenu.Popup += new System.EventHandler(this.ContextMenuPopup);
		}

		/// <summary>
		/// Method menuUndoClick to undo text programatically
		/// </summary>
		/// <param name="sender">Specifies the object sender</param>
		/// <param name="e">event triggererd arguments</param>
		public void MenuUndoClick(object sender, System.EventArgs e)
		{
			this.UndoText();
			// After an undo, IsUndoDisabled stays true until the next commit or focus loss clears
			// it.
			this.isUndoDisabled = true;
		}

		/// <summary>
		/// Method menuCopyClick to copy text programatically
		/// </summary>
		/// <param name="sender">Specifies the object sender</param>
		/// <param name="e">event triggererd arguments</param>
		public void MenuCopyClick(object sender, System.EventArgs e)
		{
			this.EditControl.Copy();
		}

		/// <summary>
		/// Method menuPasteClick to paste clipboard content
		/// </summary>
		/// <param name="sender">Specifies the object sender</param>
		/// <param name="e">event triggererd arguments</param>
		public void MenuPasteClick(object sender, System.EventArgs e)
		{
			this.EditControl.Paste();
		}

		/// <summary>
		/// Method menuCutClick to cut selected text
		/// </summary>
		/// <param name="sender">Specifies the object sender</param>
		/// <param name="e">event triggererd arguments</param>
		public void MenuCutClick(object sender, System.EventArgs e)
		{
			this.EditControl.Cut();
		}

		/// <summary>
		/// Method menuDeleteClick to delete selected text
		/// </summary>
		/// <param name="sender">Specifies the object sender</param>
		/// <param name="e">event triggererd arguments</param>
		public void MenuDeleteClick(object sender, System.EventArgs e)
		{
			this.DeleteText();
			// A menu delete cannot be undone through this control's undo.
			this.CanUndoText = false;
		}

		/// <summary>
		/// method DeleteText to delete text either by removing the selected characters OR by removing
		/// one character at the cursor
		/// </summary>
		public void DeleteText()
		{
			//If there are selected texts, then delete the selected texts
			if (!this.EditControl.SelectedText.Equals(string.Empty))
			{
				this.EditControl.SelectedText = string.Empty;
			}
				//If there are no selected texts, delete one character at every click until the text becomes empty
			else
			{
				if (!this.ControlText.Equals(string.Empty))
				{
					// With no selection, one character after the caret is removed and the caret is
					// kept in place, like the Delete key.
					if (this.EditControl.SelectionStart < this.Text.Length)
					{
						int tempSelection = this.EditControl.SelectionStart;
						this.ControlText = this.ControlText.Remove(this.EditControl.SelectionStart, 1);
						this.EditControl.SelectionStart = tempSelection;
					}
				}
			}
		}

		/// <summary>
		/// Method menuSelectAllClick to select all text in editor
		/// </summary>
		/// <param name="sender">Specifies the object sender</param>
		/// <param name="e">event triggererd arguments</param>
		public void MenuSelectAllClick(object sender, System.EventArgs e)
		{
			this.EditControl.SelectAll();
		}

		/// <summary>
		/// public method UndoText to undo text programatically
		/// </summary>
		public void UndoText()
		{
			// Undo runs at most once per edit, because the flag is cleared right after.
			if (this.CanUndoText)
			{
				this.EditControl.Undo();
				this.CanUndoText = false;
			}
		}

		/// <summary>
		/// This method disables and enables the contextmenu option before the constextmenu is popped
		/// ex: If there are no selected texts in the editor, cut,copy,delete is disabled
		/// </summary>
		/// <param name="sender">Specifies the object sender</param>
		/// <param name="e">event triggererd arguments</param>
		public void ContextMenuPopup(object sender, System.EventArgs e)
		{
			// When the menu opens on an unfocused control, the control takes focus and selects
			// everything, so cut, copy and delete act on the whole value.
			if (!this.Focused)
			{
				this.Focus();
				this.EditControl.SelectAll();
			}

			//Disable Copy,Cut,Delete Buttons if there are no text in the editor
			if (this.EditControl.SelectedText == string.Empty)
			{
				menuCut.Enabled = false;
				menuCopy.Enabled = false;
				menuDelete.Enabled  = false;
			}
			else
			{
				menuCut.Enabled = true;
				menuCopy.Enabled = true;
				menuDelete.Enabled  = true;
			}

			//Disable the paste if clipboard is empty
			IDataObject clipboardData = Clipboard.GetDataObject();
			string buffer = (clipboardData == null) ? null : (string)clipboardData.GetData(DataFormats.UnicodeText, true);
			if (IsNullOrEmpty (buffer))
			{
				menuPaste.Enabled = false;
			}
			else
			{
				menuPaste.Enabled = true;
			}

			//By default select all menu is enabled
			menuSelectAll.Enabled = true;

			//Disable the through-out-session undo when there are no other operations saved for "undo"
			if (this.CanUndoText)
			{
				menuUndo.Enabled = true;
			}
			else
			{
				menuUndo.Enabled = false;
			}
		}

		/// <summary>
		/// This method draws all the menu items on the context menu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MenuDrawItem(object sender, DrawItemEventArgs e)
		{

			MenuItem menuItem = (MenuItem)sender;
			CDrawMenu drawMenu = new CDrawMenu(menuItem, e.Graphics);
			// The Selected state bit decides the highlight for both background and text.
			bool selected = ((e.State & DrawItemState.Selected) > 0);

			drawMenu.DrawBackground(e.Bounds, selected);
			if (drawMenu.IsSeperator())
			{
				drawMenu.DrawSeperator(e.Bounds);
			}
			else
			{
				drawMenu.DrawMenu(e.Bounds, selected, false, null);
			} //if menu isn't sepeator
		}  //end of DrawItem event for Menu

		/// <summary>
		/// This method initializes the measurements of the menu
		/// </summary>
		/// <param name="sender">specifies the object invoking the menu</param>
		/// <param name="e">specifies the event arguments</param>
		private void MenuMeasureItem(object sender, MeasureItemEventArgs e)
		{
			MenuItem menuItem = (MenuItem)sender;
			CDrawMenu drawMenu = new CDrawMenu(menuItem, e.Graphics);
			e.ItemHeight = drawMenu.CalcHeight();
			e.ItemWidth = drawMenu.CalcWidth();
		}

		/// <summary>
		/// This public method loads the non-null new text string from outside the class, this is used primarily
		/// when user uses different language systems for ex: the system is running multiple language systems,
		/// and the regional settings are using other language other than English.
		/// </summary>
		/// <param name="cut">specifies the new cut text string</param>
		/// <param name="copy">specifies the new copy text string</param>
		/// <param name="paste">specifies the new paste text string</param>
		/// <param name="delete">specifies the new delete text string</param>
		/// <param name="undo">specifies the new undo text string</param>
		public void LoadMenuText(string cut, string copy, string paste, string delete, string undo)
		{
			if (!IsNullOrEmpty(cut))
			{
				this.menuCut.Text = cut;
			}
			if (!IsNullOrEmpty(copy))
			{
				this.menuCopy.Text = copy;
			}
			if (!IsNullOrEmpty(paste))
			{
				this.menuPaste.Text = paste;
			}
			if (!IsNullOrEmpty(delete))
			{
				this.menuDelete.Text = delete;
			}
			if (!IsNullOrEmpty(undo))
			{
				this.menuUndo.Text = undo;
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Loads the format info based on the current culture setting
		/// </summary>
		protected void LoadNumberFormatInfo()
		{
			// The culture's NumberFormatInfo is cloned because the current culture's instance may
			// be read-only. The setters below can only change a writable copy.
			this.numberFormatInfo = (NumberFormatInfo)Thread.CurrentThread.CurrentCulture.NumberFormat.Clone();
			// Both format infos take their digit count from DecimalPlaces, so display and parsing
			// always use the control's precision. This reload runs before every conversion, so a
			// culture change takes effect on the next use.
			this.numberFormatInfo.NumberDecimalDigits = base.DecimalPlaces;
			this.invariantNumberFormat = (NumberFormatInfo)NumberFormatInfo.InvariantInfo.Clone();
			this.invariantNumberFormat.NumberDecimalDigits = base.DecimalPlaces;
			// Localization is captured here from the culture clone, before grouping is blanked on
			// the next line.
			this.InitLocalizationSettings(this.numberFormatInfo,ref this.localization);
			// The grouping separator is cleared only after InitLocalizationSettings has copied the
			// culture's separators. As a result, localization.GroupingSeparator still holds the
			// culture value for stripping input, while "N" formatting and parsing never emit or
			// accept grouping. Example: 1234.5 with two decimal places is shown as "1234.50", not
			// "1,234.50".
			this.numberFormatInfo.NumberGroupSeparator = "";	//temporarily disable for API set value
			this.invariantNumberFormat.NumberGroupSeparator="";
		}

		/// <summary>
		/// This method initializes the infinity value and its related custom format values
		/// </summary>
		private void InitCustomDisplayValue(string specialValue, ref CustomDisplayValue displayValue)
		{
			//If string is not null or empty, take it as a valid specification; else the value is cleared
			displayValue.IsEnabled = !this.IsNullOrEmpty(specialValue);

			displayValue.ValueString = specialValue;
			// The display value is parsed with the same rules as standard text, so it must be an
			// invariant number, or hexadecimal in hexadecimal mode.
			displayValue.ValueNumber = displayValue.IsEnabled ? this.ConvertToStandardDecimal(specialValue) : 0;
		}

		/// <summary>
		/// This method initializes the infinity value and its related custom format values
		/// </summary>
		private void InitCustomDisplayValue(decimal specialValue, ref CustomDisplayValue displayValue)
		{
			displayValue.IsEnabled = true;
			displayValue.ValueString = this.ConvertToStandardText(specialValue);
			displayValue.ValueNumber = specialValue;
		}

		/// <summary>
		/// This method initializes the localization setting based on the thread culture.
		/// </summary>
		private void InitLocalizationSettings(NumberFormatInfo numberInfo, ref LocalizationSettings localSettings)
		{
			localSettings.DecimalSeparator = numberInfo.NumberDecimalSeparator;
			localSettings.NegativeSign = numberInfo.NegativeSign;
			localSettings.GroupingSeparator = numberInfo.NumberGroupSeparator;
		}

		/// <summary>
		/// This method is required to format hexa decimal only
		/// </summary>
		private string FormatHexadecimal(string currentHex)
		{
			string newHex = currentHex;
			int currentLength = newHex.Length;
			// Hexadecimal text is left-padded with zeros to MaxInputLength. Example:
			// MaxInputLength 4 turns "1F" into "001F". Longer text is left as is.
			for (int i=0; i < (this.MaxInputLength-currentLength); ++i)
			{
				newHex = ZERO_HEX + newHex;
			}
			return newHex;
		}

		/// <summary>
		/// This method reomve input text of localized decimal separator, negative characters and blank characters
		/// </summary>
		private string RemoveExtraCharacters(string inputText)
		{
			string tempText = inputText;
			tempText = RemoveDecimalSeparator(tempText);
			tempText = RemoveNegativeCharacters(tempText);
			tempText = RemoveBlankCharacters(tempText);

			return tempText;
		}

		/// <summary>
		/// This method reomve input text of localized decimal separator
		/// </summary>
		private string RemoveDecimalSeparator(string inputText)
		{
			return inputText.Replace(localization.DecimalSeparator,NULLSPACE);
		}

		/// <summary>
		/// This method remove input text of localized negative characters
		/// </summary>
		private string RemoveNegativeCharacters(string inputText)
		{
			string tempText = inputText;
			tempText = tempText.Replace(FRONTPARENTHESIS,NULLSPACE);
			tempText = tempText.Replace(LASTPARENTHESIS,NULLSPACE);
			tempText = tempText.Replace(localization.NegativeSign,NULLSPACE);
			return tempText;
		}

		/// <summary>
		/// This method remove input text of localized blank characters
		/// </summary>
		private string RemoveBlankCharacters(string inputText)
		{
			return inputText.Replace(BLANK_SPACE,NULLSPACE);
		}

		/// <summary>
		/// remove input text of localized grouping separator.
		/// </summary>
		private string RemoveGroupingSeparator(string inputText)
		{
			string tempText = inputText;

			//Because these is a thousand separator and decimal separator in .net; we gotta take care of these, because
			//if null, spot remove grouping seprator
			tempText = RemoveBlankCharacters(tempText);

			if (tempText != "")
			{
				// When grouping and decimal separators are the same character, only the last
				// occurrence is kept as the decimal point. Example: "1.234.5" splits into three
				// parts, the last being "5". All dots are removed to give "12345", and one is
				// re-inserted before the last character to give "1234.5".
				if (localization.GroupingSeparator.Equals(localization.DecimalSeparator))
				{
					char[] charSeperator = localization.DecimalSeparator.ToCharArray();
					string[] splitText = tempText.Split(charSeperator);

					if (splitText.Length > 1)
					{
						tempText = tempText.Replace(localization.GroupingSeparator,"");
						tempText = tempText.Insert(tempText.Length-splitText[splitText.Length-1].Length, localization.DecimalSeparator);
					}
					else
					{
						tempText = tempText.Replace(localization.GroupingSeparator,"");
					}
				}
				else
				{
					tempText = tempText.Replace(localization.GroupingSeparator,"");
				}
			}
			return tempText;
		}

		/// <summary>
		/// This function is used to detect is there is any null or empty characters in the string
		/// </summary>
		/// <param name="checkString">the string to be checked</param>
		/// <returns>true if it is null or empty, false otherwise</returns>
        private bool IsNullOrEmpty(string checkString)
        {
            if ((checkString == null) || (string.Empty == checkString))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// This function handles errors by resetting the control to its minimum value
        /// </summary>
        /// <param name="ex">the exception to be handled</param>
        private void ErrorHandler(Exception ex)
        {
            //By default, we just set the control to the minimum predefined value

            this.SetToMinimum();
        }
        #endregion


        #region Private Structs

        /// <summary>
        /// This struct aggregates the display of special value like infinity
        /// </summary>
		private struct CustomDisplayValue
        {
            public bool IsEnabled;
		    public decimal ValueNumber;
		    public string ValueString;
		    public string Text;
        }

		  /// <summary>
        /// This struct aggregates the localization setting, these data gets loaded from .net core framework
        /// </summary>
        private struct LocalizationSettings
        {
            public string DecimalSeparator;
            public string GroupingSeparator;
            public string NegativeSign;
        }
        #endregion

		/// <summary>
		/// Event handler for EditValueChanged event
		/// </summary>
		public delegate void ValueChangedDelegate(object sender, EventArgs e);
    }
}
