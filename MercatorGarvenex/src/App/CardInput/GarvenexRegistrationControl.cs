/*
 * Collects a member's card number, contact details, name, address, language and birth date on a
 * form, checks the entries, and submits them through the shared MercatorGarvenex.ClassGarvenex
 * object. The constructor builds the designer controls, fills the title, country and language
 * drop-downs, translates captions for German, and hides the terminal button when
 * classGarvenex.TunnelEnabled is false. On each click, the OK handler marks the first failing
 * field red with the highlighter and focuses it. The Leave handler on each input clears that mark.
 * When every check passes, the result of FindMemberFull decides between an error dialog and
 * closing memberForm. Cancel switches memberForm to the GetMember1 step.
 */
namespace App.CardInput
{
    /// <summary>
    /// Hosted inside the wizard that classGarvenex.memberForm exposes. The text boxes, combo boxes
    /// and the date input are internal, so other code in the same assembly can preset or read them.
    /// Labels, buttons and the highlighter stay private.
    /// </summary>
    internal class GarvenexRegistrationControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Designer container released in Dispose. Nothing in InitializeComponent assigns it, so it
        /// stays null unless other code sets it. The null test in Dispose covers that case.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Caption labels are created in InitializeComponent. Each is placed at an x of about -3
        /// with width 93 and right-aligned text, so its caption ends just left of the input column
        /// at x 117.
        /// </summary>
        private MercatorUi._BaseClasses.MercatorLabelX labelLastName;
        private MercatorUi._BaseClasses.MercatorLabelX labelFirstName;
        private MercatorUi._BaseClasses.MercatorLabelX labelBirthDate;
        private MercatorUi._BaseClasses.MercatorLabelX labelPostalCode;
        /// <summary>
        /// Required by the OK handler. It is rejected when its trimmed text is empty, but the
        /// untrimmed text is what FindMemberFull receives.
        /// </summary>
        internal System.Windows.Forms.TextBox textBoxLastName;
        internal System.Windows.Forms.TextBox textBoxFirstName;
        /// <summary>
        /// OK rejects a value of today or later, as well as one fixed date. The constructor may
        /// replace the display format set by the designer when MercatorUi.Globals.DateMDY is true.
        /// </summary>
        internal MercatorUi._BaseClasses.MercatorDateTimeInput dateTimeBirthDate;
        internal System.Windows.Forms.TextBox textBoxPostalCode;
        /// <summary>
        /// The OK handler trims this text in place before checking it. It can be filled by typing,
        /// by buttonTerminal_Click, or by handing the box to ReadCardWithGarvenexReader.
        /// </summary>
        internal System.Windows.Forms.TextBox textBoxCardNumber;
        private MercatorUi._BaseClasses.MercatorLabelX labelCardNumber;
        private MercatorUi._BaseClasses.MercatorLabelX labelTitle;
        internal System.Windows.Forms.TextBox textBoxCity;
        private MercatorUi._BaseClasses.MercatorLabelX labelCountry;
        /// <summary>
        /// The only address field that the OK handler does not require. Its text is still passed to
        /// FindMemberFull, even when it is empty.
        /// </summary>
        internal System.Windows.Forms.TextBox textBoxAddressSuffix;
        internal System.Windows.Forms.TextBox textBoxAddressNumber;
        private MercatorUi._BaseClasses.MercatorLabelX labelAddressNumber;
        internal System.Windows.Forms.TextBox textBoxAddress;
        private MercatorUi._BaseClasses.MercatorLabelX labelAddress;
        private MercatorUi._BaseClasses.MercatorLabelX labelLanguage;
        /// <summary>
        /// Optional for the OK handler. A non-empty value must match the email pattern, and an
        /// empty value needs two confirmations before submission.
        /// </summary>
        internal System.Windows.Forms.TextBox textBoxEmail;
        private MercatorUi._BaseClasses.MercatorLabelX labelEmail;
        /// <summary>
        /// Bound in the constructor to a list of three MercatorComboItem entries. OK treats a null
        /// SelectedValue as "nothing chosen".
        /// </summary>
        internal System.Windows.Forms.ComboBox comboBoxTitle;
        /// <summary>
        /// Bound to four MercatorComboItem entries. Its SelectedValue string, not its display text,
        /// is passed to FindMemberFull.
        /// </summary>
        internal System.Windows.Forms.ComboBox comboBoxCountry;
        /// <summary>
        /// Bound to three MercatorComboItem entries. Its SelectedValue string is passed as the last
        /// argument of FindMemberFull.
        /// </summary>
        internal System.Windows.Forms.ComboBox comboBoxLanguage;
        /// <summary>
        /// Pulls a card number through MercatorUi.Globals.TunnelObject. The constructor hides it
        /// and widens the card and email boxes when tunnelling is disabled.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX buttonTerminal;
        /// <summary>
        /// Docked to the bottom of the control and holding OK and Cancel. Its height of 58 at y 357
        /// fills the control's height of 415 exactly.
        /// </summary>
        private MercatorUi.BoutonsPro.BleuPro panelButtons;
        private MercatorUi.BoutonsPro.ButtonXPro buttonCancel;
        private MercatorUi.BoutonsPro.ButtonXPro buttonOk;
        /// <summary>
        /// Stays visible in every configuration. Clicking it passes the card text box to
        /// classGarvenex.ReadCardWithGarvenexReader.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX buttonCardReader;
        /// <summary>
        /// Holds the red marks that the OK handler sets on a failing input. control_Leave resets
        /// the mark to None once focus leaves that input.
        /// </summary>
        private DevComponents.DotNetBar.Validator.Highlighter highlighter;
        /// <summary>
        /// Shared state injected by the constructor. It supplies the TunnelEnabled flag, card
        /// acceptance, the member lookup, the card reader and memberForm, which the handlers update
        /// and close.
        /// </summary>
        private MercatorGarvenex.ClassGarvenex classGarvenex;
        
        /// <summary>
        /// The parameter must be non-null: the constructor itself reads TunnelEnabled from it, and
        /// every button handler except the terminal one dereferences it later.
        /// </summary>
        public GarvenexRegistrationControl
        (
            MercatorGarvenex.ClassGarvenex _classGarvenex
        )
        {
            // Stored before InitializeComponent so that the field is set before any later step
            // reads it. Neither InitializeComponent nor the designer code uses it.
            this.classGarvenex = _classGarvenex;
            // Must run before every statement below, because it creates the controls that those
            // statements configure. Before this call, all control fields are null.
            this.InitializeComponent();
            // Runs after InitializeComponent on purpose. That method has already set a
            // CustomFormat, and this assignment replaces it when the global day-month order flag
            // is set. Moving this above InitializeComponent would let the designer value win.
            if ( MercatorUi.Globals.DateMDY)
            {
                this.dateTimeBirthDate.CustomFormat = ResourceStringTable.ReadPackedString( 2980);
            }
            // Each MercatorComboItem takes a display text and a value. The display text is
            // whatever Iif_langue returns for the current MercatorUi.Globals.Langue from four
            // captions, and the second argument is the value.
            System.Collections.Generic.List<MercatorUi._BaseClasses.MercatorComboItem> languageItems = 
                new System.Collections.Generic.List<MercatorUi._BaseClasses.MercatorComboItem>();
            // The values of the three language entries are reused as the values of the first three
            // title and country entries. A value string therefore identifies a position, and that
            // value can appear in more than one list.
            languageItems.Add(new MercatorUi._BaseClasses.MercatorComboItem
                (
                    MercatorApi.Api.Iif_langue
                    (
                        MercatorUi.Globals.Langue
                        , 
                        ResourceStringTable.ReadPackedString( 3001)
                        , 
                        ResourceStringTable.ReadPackedString( 3022)
                        , 
                        ResourceStringTable.ReadPackedString( 3035)
                        , 
                        ResourceStringTable.ReadPackedString( 3046)
                    )
                    , 
                    ResourceStringTable.ReadPackedString( 3063)
                )
            );
            languageItems.Add(new MercatorUi._BaseClasses.MercatorComboItem
                (
                    MercatorApi.Api.Iif_langue
                    (
                        MercatorUi.Globals.Langue
                        , 
                        ResourceStringTable.ReadPackedString( 3066)
                        , 
                        ResourceStringTable.ReadPackedString( 3095)
                        , 
                        ResourceStringTable.ReadPackedString( 3106)
                        , 
                        ResourceStringTable.ReadPackedString( 3127)
                    )
                    , 
                    ResourceStringTable.ReadPackedString( 3150)
                )
            );
            languageItems.Add(new MercatorUi._BaseClasses.MercatorComboItem
                (
                    MercatorApi.Api.Iif_langue
                    (
                        MercatorUi.Globals.Langue
                        , 
                        ResourceStringTable.ReadPackedString( 3153)
                        , 
                        ResourceStringTable.ReadPackedString( 3170)
                        , 
                        ResourceStringTable.ReadPackedString( 3185)
                        , 
                        ResourceStringTable.ReadPackedString( 3200)
                    )
                    , 
                    ResourceStringTable.ReadPackedString( 3215)
                )
            );
            // DataSource is assigned before DisplayMember and ValueMember, and the same two member
            // names are used for every list here. SelectedValue later returns the property named
            // by ValueMember on the chosen item.
            this.comboBoxLanguage.DataSource = languageItems;
            this.comboBoxLanguage.DisplayMember = ResourceStringTable.ReadPackedString( 3218);
            this.comboBoxLanguage.ValueMember = ResourceStringTable.ReadPackedString( 3241);
            // Title list built the same way as the language list: four captions per entry chosen
            // through Iif_langue, and value strings identical to the language entries in the same
            // positions.
            System.Collections.Generic.List<MercatorUi._BaseClasses.MercatorComboItem> titleItems = 
                new System.Collections.Generic.List<MercatorUi._BaseClasses.MercatorComboItem>();
            titleItems.Add(new MercatorUi._BaseClasses.MercatorComboItem
                (
                    MercatorApi.Api.Iif_langue
                    (
                        MercatorUi.Globals.Langue
                        , 
                        ResourceStringTable.ReadPackedString( 3246)
                        , 
                        ResourceStringTable.ReadPackedString( 3255)
                        , 
                        ResourceStringTable.ReadPackedString( 3260)
                        , 
                        ResourceStringTable.ReadPackedString( 3275)
                    )
                    , 
                    ResourceStringTable.ReadPackedString( 3063)
                )
            );
            titleItems.Add(new MercatorUi._BaseClasses.MercatorComboItem
                (
                    MercatorApi.Api.Iif_langue
                    (
                        MercatorUi.Globals.Langue
                        , 
                        ResourceStringTable.ReadPackedString( 3292)
                        , 
                        ResourceStringTable.ReadPackedString( 3301)
                        , 
                        ResourceStringTable.ReadPackedString( 3308)
                        , 
                        ResourceStringTable.ReadPackedString( 3323)
                    )
                    , 
                    ResourceStringTable.ReadPackedString( 3150)
                )
            );
            titleItems.Add(new MercatorUi._BaseClasses.MercatorComboItem
                (
                    MercatorApi.Api.Iif_langue
                    (
                        MercatorUi.Globals.Langue
                        , 
                        ResourceStringTable.ReadPackedString( 3336)
                        , 
                        ResourceStringTable.ReadPackedString( 3353)
                        , 
                        ResourceStringTable.ReadPackedString( 3362)
                        , 
                        ResourceStringTable.ReadPackedString( 3383)
                    )
                    , 
                    ResourceStringTable.ReadPackedString( 3215)
                )
            );
            // After binding, a null SelectedValue means no entry is selected. The OK handler tests
            // for exactly that and opens the drop-down.
            this.comboBoxTitle.DataSource = titleItems;
            this.comboBoxTitle.DisplayMember = ResourceStringTable.ReadPackedString( 3218);
            this.comboBoxTitle.ValueMember = ResourceStringTable.ReadPackedString( 3241);
            // Country list has four entries. Its fourth entry has the only value not shared with
            // the other two lists.
            System.Collections.Generic.List<MercatorUi._BaseClasses.MercatorComboItem> countryItems = 
                new System.Collections.Generic.List<MercatorUi._BaseClasses.MercatorComboItem>();
            countryItems.Add(new MercatorUi._BaseClasses.MercatorComboItem
                (
                    MercatorApi.Api.Iif_langue
                    (
                        MercatorUi.Globals.Langue
                        , 
                        ResourceStringTable.ReadPackedString( 3408)
                        , 
                        ResourceStringTable.ReadPackedString( 3423)
                        , 
                        ResourceStringTable.ReadPackedString( 3438)
                        , 
                        ResourceStringTable.ReadPackedString( 3451)
                    )
                    , 
                    ResourceStringTable.ReadPackedString( 3063)
                )
            );
            // For this entry, the second and fourth captions are the same packed string, so two
            // languages show the same country text.
            countryItems.Add(new MercatorUi._BaseClasses.MercatorComboItem
                (
                    MercatorApi.Api.Iif_langue
                    (
                        MercatorUi.Globals.Langue
                        , 
                        ResourceStringTable.ReadPackedString( 3468)
                        , 
                        ResourceStringTable.ReadPackedString( 3489)
                        , 
                        ResourceStringTable.ReadPackedString( 3502)
                        , 
                        ResourceStringTable.ReadPackedString( 3489)
                    )
                    , 
                    ResourceStringTable.ReadPackedString( 3150)
                )
            );
            countryItems.Add(new MercatorUi._BaseClasses.MercatorComboItem
                (
                    MercatorApi.Api.Iif_langue
                    (
                        MercatorUi.Globals.Langue
                        , 
                        ResourceStringTable.ReadPackedString( 3521)
                        , 
                        ResourceStringTable.ReadPackedString( 3542)
                        , 
                        ResourceStringTable.ReadPackedString( 3573)
                        , 
                        ResourceStringTable.ReadPackedString( 3594)
                    )
                    , 
                    ResourceStringTable.ReadPackedString( 3215)
                )
            );
            // Three of the four captions here are one packed string, and only the fourth differs.
            // The value for this entry is unique to the country list.
            countryItems.Add(new MercatorUi._BaseClasses.MercatorComboItem
                (
                    MercatorApi.Api.Iif_langue
                    (
                        MercatorUi.Globals.Langue
                        , 
                        ResourceStringTable.ReadPackedString( 3611)
                        , 
                        ResourceStringTable.ReadPackedString( 3611)
                        , 
                        ResourceStringTable.ReadPackedString( 3611)
                        , 
                        ResourceStringTable.ReadPackedString( 3630)
                    )
                    , 
                    ResourceStringTable.ReadPackedString( 3651)
                )
            );
            // Bound last among the combos. It uses the same DisplayMember and ValueMember names as
            // the other two lists, so the OK handler reads all three combos the same way.
            this.comboBoxCountry.DataSource = countryItems;
            this.comboBoxCountry.DisplayMember = ResourceStringTable.ReadPackedString( 3218);
            this.comboBoxCountry.ValueMember = ResourceStringTable.ReadPackedString( 3241);
            // Labels are translated only for German. For other languages, the captions from
            // InitializeComponent are kept. Each call passes the label's current Text as the
            // source for LanguageLabels.Translate.
            if ( MercatorUi.Globals.Langue == MercatorApi.ApiLangues.Allemand)
            {
                // labelEmail is not in this block, so its caption is never passed through
                // LanguageLabels.Translate.
                this.labelLastName.Text = LanguageLabels.Translate( MercatorUi.Globals.Langue, this.labelLastName.Text);
                this.labelFirstName.Text = LanguageLabels.Translate( MercatorUi.Globals.Langue, this.labelFirstName.Text);
                this.labelBirthDate.Text = LanguageLabels.Translate( MercatorUi.Globals.Langue, this.labelBirthDate.Text);
                this.labelCardNumber.Text = LanguageLabels.Translate( MercatorUi.Globals.Langue, this.labelCardNumber.Text);
                this.labelTitle.Text = LanguageLabels.Translate( MercatorUi.Globals.Langue, this.labelTitle.Text);
                this.labelPostalCode.Text = LanguageLabels.Translate( MercatorUi.Globals.Langue, this.labelPostalCode.Text);
                this.labelLanguage.Text = LanguageLabels.Translate( MercatorUi.Globals.Langue, this.labelLanguage.Text);
                this.labelAddressNumber.Text = LanguageLabels.Translate( MercatorUi.Globals.Langue, this.labelAddressNumber.Text);
                this.labelCountry.Text = LanguageLabels.Translate( MercatorUi.Globals.Langue, this.labelCountry.Text);
                this.labelAddress.Text = LanguageLabels.Translate( MercatorUi.Globals.Langue, this.labelAddress.Text);
            }
            // With tunnelling off, the terminal button would have nothing to evaluate, so it is
            // hidden. The freed space is handed to the two inputs beside it.
            if
            ( 
                !this.classGarvenex.TunnelEnabled
            )
            {
                this.buttonTerminal.Visible = false;
                // Copies the last-name width of 280. The card box at x 118 then ends at 398
                // instead of 335, filling the terminal button's slot from 349 to 397. It stays
                // left of the card reader button at 403.
                this.textBoxCardNumber.Width = this.textBoxLastName.Width;
                // Email box at x 119 grows from 217 to 280 and ends at 399, lining up with the
                // other full-width inputs.
                this.textBoxEmail.Width = this.textBoxLastName.Width;
            }
            // The tooltip is set even when the button has just been hidden. Translate receives the
            // current language plus three packed captions to choose from.
            this.buttonTerminal.Tooltip = LanguageLabels.Translate
            (
                MercatorUi.Globals.Langue, 
                ResourceStringTable.ReadPackedString( 3654), 
                ResourceStringTable.ReadPackedString( 3689), 
                ResourceStringTable.ReadPackedString( 3728)
            );
        }

        /// <summary>
        /// Runs the standard Dispose pattern. Managed components are released only when disposing
        /// is true, and base.Dispose then disposes the child controls added in InitializeComponent.
        /// </summary>
        protected override void Dispose
        (
            bool disposing
        )
        {
            // Both conditions are needed. A finalizer call has disposing false and must not touch
            // managed objects, and components may be null.
            if 
            (
                disposing
                && 
                (
                    this.components != null
                )
            )
            {
                this.components.Dispose();
            }
            // Called whether or not components existed, so the UserControl's own cleanup and its
            // Controls collection are always handled.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, positions and wires every child control. It ends with the EndInit and
        /// ResumeLayout calls matching the BeginInit and SuspendLayout calls at the start, so
        /// property changes in between do not trigger repeated layout passes.
        /// </summary>
        private void InitializeComponent
        ()
        {
            // All controls are constructed before any property is set, so the panel and the final
            // Controls.Add calls can reference controls that are configured later in the method.
            this.labelLastName = new MercatorUi._BaseClasses.MercatorLabelX();
            this.labelFirstName = new MercatorUi._BaseClasses.MercatorLabelX();
            this.labelBirthDate = new MercatorUi._BaseClasses.MercatorLabelX();
            this.labelPostalCode = new MercatorUi._BaseClasses.MercatorLabelX();
            this.textBoxLastName = new System.Windows.Forms.TextBox();
            this.textBoxFirstName = new System.Windows.Forms.TextBox();
            this.dateTimeBirthDate = new MercatorUi._BaseClasses.MercatorDateTimeInput();
            this.textBoxPostalCode = new System.Windows.Forms.TextBox();
            this.textBoxCardNumber = new System.Windows.Forms.TextBox();
            this.labelCardNumber = new MercatorUi._BaseClasses.MercatorLabelX();
            this.labelTitle = new MercatorUi._BaseClasses.MercatorLabelX();
            this.comboBoxTitle = new System.Windows.Forms.ComboBox();
            this.textBoxCity = new System.Windows.Forms.TextBox();
            this.labelCountry = new MercatorUi._BaseClasses.MercatorLabelX();
            this.textBoxAddressSuffix = new System.Windows.Forms.TextBox();
            this.textBoxAddressNumber = new System.Windows.Forms.TextBox();
            this.labelAddressNumber = new MercatorUi._BaseClasses.MercatorLabelX();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.labelAddress = new MercatorUi._BaseClasses.MercatorLabelX();
            this.comboBoxCountry = new System.Windows.Forms.ComboBox();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.labelLanguage = new MercatorUi._BaseClasses.MercatorLabelX();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.labelEmail = new MercatorUi._BaseClasses.MercatorLabelX();
            this.buttonTerminal = new DevComponents.DotNetBar.ButtonX();
            this.panelButtons = new MercatorUi.BoutonsPro.BleuPro();
            this.buttonOk = new MercatorUi.BoutonsPro.ButtonXPro();
            this.buttonCancel = new MercatorUi.BoutonsPro.ButtonXPro();
            this.buttonCardReader = new DevComponents.DotNetBar.ButtonX();
            this.highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeBirthDate)).BeginInit();
            // Layout of the panel and of the control itself stays suspended until the calls at the
            // end of the method. An exception in between would leave both suspended.
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();

            // labelLastName
            this.labelLastName.BackgroundStyle.Class = "";
            this.labelLastName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // The rows run top to bottom: card at y 12, email at 38, title at 77, last name at
            // 103, first name at 128, address at 169, number and suffix at 194, postal code and
            // city at 220, country at 247, language at 284, and birth date at 321.
            this.labelLastName.Location = new System.Drawing.Point(-3, 105);
            this.labelLastName.Name = ResourceStringTable.ReadPackedString( 1);
            this.labelLastName.Size = new System.Drawing.Size(93, 15);
            // Each label takes the TabIndex just before its input (8 then 9 here). Tab order runs
            // from 0 on the card label to 26 on the button panel, following the rows from top to
            // bottom.
            this.labelLastName.TabIndex = 8;
            this.labelLastName.Text = ResourceStringTable.ReadPackedString( 18);
            this.labelLastName.Text0 = "";
            // Far alignment right-justifies each caption inside its 93-pixel box, which keeps
            // captions of different lengths flush against the input column.
            this.labelLastName.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelLastName.TextE = ResourceStringTable.ReadPackedString( 29);
            this.labelLastName.TextN = ResourceStringTable.ReadPackedString( 42);
            // labelFirstName
            this.labelFirstName.BackgroundStyle.Class = "";
            this.labelFirstName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelFirstName.Location = new System.Drawing.Point(-3, 130);
            this.labelFirstName.Name = ResourceStringTable.ReadPackedString( 55);
            this.labelFirstName.Size = new System.Drawing.Size(93, 15);
            this.labelFirstName.TabIndex = 10;
            this.labelFirstName.Text = ResourceStringTable.ReadPackedString( 78);
            this.labelFirstName.Text0 = "";
            this.labelFirstName.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelFirstName.TextE = ResourceStringTable.ReadPackedString( 95);
            this.labelFirstName.TextN = ResourceStringTable.ReadPackedString( 114);
            // labelBirthDate
            this.labelBirthDate.BackgroundStyle.Class = "";
            this.labelBirthDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelBirthDate.Location = new System.Drawing.Point(-3, 321);
            this.labelBirthDate.Name = ResourceStringTable.ReadPackedString( 135);
            this.labelBirthDate.Size = new System.Drawing.Size(93, 15);
            this.labelBirthDate.TabIndex = 24;
            this.labelBirthDate.Text = ResourceStringTable.ReadPackedString( 164);
            this.labelBirthDate.Text0 = "";
            this.labelBirthDate.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelBirthDate.TextE = ResourceStringTable.ReadPackedString( 197);
            this.labelBirthDate.TextN = ResourceStringTable.ReadPackedString( 228);
            // labelPostalCode
            this.labelPostalCode.BackgroundStyle.Class = "";
            this.labelPostalCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelPostalCode.Location = new System.Drawing.Point(-3, 220);
            this.labelPostalCode.Name = ResourceStringTable.ReadPackedString( 259);
            this.labelPostalCode.Size = new System.Drawing.Size(93, 15);
            this.labelPostalCode.TabIndex = 17;
            this.labelPostalCode.Text = ResourceStringTable.ReadPackedString( 300);
            this.labelPostalCode.Text0 = "";
            this.labelPostalCode.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelPostalCode.TextE = ResourceStringTable.ReadPackedString( 339);
            this.labelPostalCode.TextN = ResourceStringTable.ReadPackedString( 376);
            // textBoxLastName
            this.textBoxLastName.Location = new System.Drawing.Point(117, 103);
            this.textBoxLastName.Name = ResourceStringTable.ReadPackedString( 411);
            this.textBoxLastName.Size = new System.Drawing.Size(280, 20);
            this.textBoxLastName.TabIndex = 9;
            // Every text box, combo box and the date input are wired to control_Leave. Leaving any
            // input clears a red mark the OK handler may have put on it.
            this.textBoxLastName.Leave += new System.EventHandler(this.control_Leave);
            // textBoxFirstName
            this.textBoxFirstName.Location = new System.Drawing.Point(117, 128);
            this.textBoxFirstName.Name = ResourceStringTable.ReadPackedString( 434);
            this.textBoxFirstName.Size = new System.Drawing.Size(280, 20);
            this.textBoxFirstName.TabIndex = 11;
            this.textBoxFirstName.Leave += new System.EventHandler(this.control_Leave);
            // dateTimeBirthDate
            this.dateTimeBirthDate.BackgroundStyle.Class = ResourceStringTable.ReadPackedString( 463);
            this.dateTimeBirthDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeBirthDate.ButtonDropDown.Visible = true;
            // Initial format from the designer. The constructor may overwrite it after this method
            // returns.
            this.dateTimeBirthDate.CustomFormat = ResourceStringTable.ReadPackedString( 510);
            this.dateTimeBirthDate.Format = DevComponents.Editors.eDateTimePickerFormat.Short;
            this.dateTimeBirthDate.Location = new System.Drawing.Point(117, 321);
            this.dateTimeBirthDate.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            this.dateTimeBirthDate.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dateTimeBirthDate.MonthCalendar.BackgroundStyle.Class = "";
            this.dateTimeBirthDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeBirthDate.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dateTimeBirthDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeBirthDate.MonthCalendar.DisplayMonth = new System.DateTime(2010, 10, 1, 0, 0, 0, 0);
            // Weeks in the drop-down calendar start on Monday, whatever the system culture says.
            this.dateTimeBirthDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateTimeBirthDate.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.dateTimeBirthDate.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            this.dateTimeBirthDate.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dateTimeBirthDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeBirthDate.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.dateTimeBirthDate.Name = ResourceStringTable.ReadPackedString( 531);
            this.dateTimeBirthDate.Size = new System.Drawing.Size(101, 20);
            this.dateTimeBirthDate.TabIndex = 25;
            this.dateTimeBirthDate.Leave += new System.EventHandler(this.control_Leave);
            // textBoxPostalCode
            this.textBoxPostalCode.Location = new System.Drawing.Point(117, 220);
            this.textBoxPostalCode.Name = ResourceStringTable.ReadPackedString( 562);
            this.textBoxPostalCode.Size = new System.Drawing.Size(101, 20);
            this.textBoxPostalCode.TabIndex = 18;
            this.textBoxPostalCode.Leave += new System.EventHandler(this.control_Leave);
            // textBoxCardNumber
            this.textBoxCardNumber.Location = new System.Drawing.Point(118, 12);
            this.textBoxCardNumber.Name = ResourceStringTable.ReadPackedString( 597);
            this.textBoxCardNumber.Size = new System.Drawing.Size(217, 20);
            // TabIndex 1 follows the card label's 0, so the card number is the first input reached
            // by Tab. The terminal button (2) and the reader button (3) come next.
            this.textBoxCardNumber.TabIndex = 1;
            this.textBoxCardNumber.Leave += new System.EventHandler(this.control_Leave);
            // labelCardNumber
            this.labelCardNumber.BackgroundStyle.Class = "";
            this.labelCardNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelCardNumber.Location = new System.Drawing.Point(-2, 14);
            this.labelCardNumber.Name = ResourceStringTable.ReadPackedString( 632);
            this.labelCardNumber.Size = new System.Drawing.Size(93, 15);
            this.labelCardNumber.TabIndex = 0;
            this.labelCardNumber.Text = ResourceStringTable.ReadPackedString( 659);
            this.labelCardNumber.Text0 = "";
            this.labelCardNumber.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelCardNumber.TextE = ResourceStringTable.ReadPackedString( 692);
            this.labelCardNumber.TextN = ResourceStringTable.ReadPackedString( 723);
            // labelTitle
            this.labelTitle.BackgroundStyle.Class = "";
            this.labelTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelTitle.Location = new System.Drawing.Point(-3, 79);
            this.labelTitle.Name = ResourceStringTable.ReadPackedString( 758);
            this.labelTitle.Size = new System.Drawing.Size(93, 15);
            this.labelTitle.TabIndex = 6;
            this.labelTitle.Text = ResourceStringTable.ReadPackedString( 785);
            this.labelTitle.Text0 = "";
            this.labelTitle.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelTitle.TextE = ResourceStringTable.ReadPackedString( 806);
            this.labelTitle.TextN = ResourceStringTable.ReadPackedString( 821);
            // comboBoxTitle
            this.comboBoxTitle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // DropDownList style, set on the line above, means the user can only pick bound
            // entries and cannot type free text. SelectedValue is therefore either a bound value
            // or null.
            this.comboBoxTitle.FormattingEnabled = true;
            this.comboBoxTitle.Location = new System.Drawing.Point(118, 77);
            this.comboBoxTitle.Name = ResourceStringTable.ReadPackedString( 836);
            this.comboBoxTitle.Size = new System.Drawing.Size(121, 21);
            this.comboBoxTitle.TabIndex = 7;
            this.comboBoxTitle.Leave += new System.EventHandler(this.control_Leave);
            // textBoxCity
            this.textBoxCity.Location = new System.Drawing.Point(225, 220);
            this.textBoxCity.Name = ResourceStringTable.ReadPackedString( 863);
            this.textBoxCity.Size = new System.Drawing.Size(172, 20);
            this.textBoxCity.TabIndex = 19;
            this.textBoxCity.Leave += new System.EventHandler(this.control_Leave);
            // labelCountry
            this.labelCountry.BackgroundStyle.Class = "";
            this.labelCountry.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelCountry.Location = new System.Drawing.Point(-2, 251);
            this.labelCountry.Name = ResourceStringTable.ReadPackedString( 886);
            this.labelCountry.Size = new System.Drawing.Size(93, 15);
            this.labelCountry.TabIndex = 20;
            this.labelCountry.Text = ResourceStringTable.ReadPackedString( 905);
            this.labelCountry.Text0 = "";
            this.labelCountry.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelCountry.TextE = ResourceStringTable.ReadPackedString( 918);
            this.labelCountry.TextN = ResourceStringTable.ReadPackedString( 937);
            // textBoxAddressSuffix
            this.textBoxAddressSuffix.Location = new System.Drawing.Point(226, 194);
            this.textBoxAddressSuffix.Name = ResourceStringTable.ReadPackedString( 950);
            this.textBoxAddressSuffix.Size = new System.Drawing.Size(60, 20);
            this.textBoxAddressSuffix.TabIndex = 16;
            // Address suffix sits to the right of the house number on the same row. Its tab index
            // of 16 follows the number at 15.
            this.textBoxAddressSuffix.Leave += new System.EventHandler(this.control_Leave);
            // textBoxAddressNumber
            this.textBoxAddressNumber.Location = new System.Drawing.Point(118, 194);
            this.textBoxAddressNumber.Name = ResourceStringTable.ReadPackedString( 971);
            this.textBoxAddressNumber.Size = new System.Drawing.Size(101, 20);
            this.textBoxAddressNumber.TabIndex = 15;
            this.textBoxAddressNumber.Leave += new System.EventHandler(this.control_Leave);
            // labelAddressNumber
            this.labelAddressNumber.BackgroundStyle.Class = "";
            this.labelAddressNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelAddressNumber.Location = new System.Drawing.Point(-2, 196);
            this.labelAddressNumber.Name = ResourceStringTable.ReadPackedString( 998);
            this.labelAddressNumber.Size = new System.Drawing.Size(93, 15);
            this.labelAddressNumber.TabIndex = 14;
            this.labelAddressNumber.Text = ResourceStringTable.ReadPackedString( 1025);
            this.labelAddressNumber.Text0 = "";
            this.labelAddressNumber.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelAddressNumber.TextE = ResourceStringTable.ReadPackedString( 1058);
            this.labelAddressNumber.TextN = ResourceStringTable.ReadPackedString( 1087);
            // textBoxAddress
            this.textBoxAddress.Location = new System.Drawing.Point(118, 169);
            this.textBoxAddress.Name = ResourceStringTable.ReadPackedString( 1116);
            this.textBoxAddress.Size = new System.Drawing.Size(280, 20);
            this.textBoxAddress.TabIndex = 13;
            this.textBoxAddress.Leave += new System.EventHandler(this.control_Leave);
            // labelAddress
            this.labelAddress.BackgroundStyle.Class = "";
            this.labelAddress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelAddress.Location = new System.Drawing.Point(-2, 171);
            this.labelAddress.Name = ResourceStringTable.ReadPackedString( 1143);
            this.labelAddress.Size = new System.Drawing.Size(93, 15);
            this.labelAddress.TabIndex = 12;
            this.labelAddress.Text = ResourceStringTable.ReadPackedString( 1160);
            this.labelAddress.Text0 = "";
            this.labelAddress.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelAddress.TextE = ResourceStringTable.ReadPackedString( 1171);
            this.labelAddress.TextN = ResourceStringTable.ReadPackedString( 1188);
            // comboBoxCountry
            this.comboBoxCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // Same DropDownList setup as the title combo, so an unselected state is the only way
            // for SelectedValue to be null.
            this.comboBoxCountry.FormattingEnabled = true;
            this.comboBoxCountry.Location = new System.Drawing.Point(117, 247);
            this.comboBoxCountry.Name = ResourceStringTable.ReadPackedString( 1205);
            this.comboBoxCountry.Size = new System.Drawing.Size(280, 21);
            this.comboBoxCountry.TabIndex = 21;
            this.comboBoxCountry.Leave += new System.EventHandler(this.control_Leave);
            // comboBoxLanguage
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Location = new System.Drawing.Point(117, 284);
            this.comboBoxLanguage.Name = ResourceStringTable.ReadPackedString( 1236);
            this.comboBoxLanguage.Size = new System.Drawing.Size(121, 21);
            this.comboBoxLanguage.TabIndex = 23;
            this.comboBoxLanguage.Leave += new System.EventHandler(this.control_Leave);
            // labelLanguage
            this.labelLanguage.BackgroundStyle.Class = "";
            this.labelLanguage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelLanguage.Location = new System.Drawing.Point(-4, 286);
            this.labelLanguage.Name = ResourceStringTable.ReadPackedString( 1265);
            this.labelLanguage.Size = new System.Drawing.Size(93, 15);
            this.labelLanguage.TabIndex = 22;
            this.labelLanguage.Text = ResourceStringTable.ReadPackedString( 1288);
            this.labelLanguage.Text0 = "";
            this.labelLanguage.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelLanguage.TextE = ResourceStringTable.ReadPackedString( 1305);
            this.labelLanguage.TextN = ResourceStringTable.ReadPackedString( 1326);
            // textBoxEmail
            this.textBoxEmail.Location = new System.Drawing.Point(119, 38);
            this.textBoxEmail.Name = ResourceStringTable.ReadPackedString( 1339);
            this.textBoxEmail.Size = new System.Drawing.Size(217, 20);
            this.textBoxEmail.TabIndex = 5;
            this.textBoxEmail.Leave += new System.EventHandler(this.control_Leave);
            // labelEmail
            this.labelEmail.BackgroundStyle.Class = "";
            this.labelEmail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelEmail.Location = new System.Drawing.Point(-1, 40);
            this.labelEmail.Name = ResourceStringTable.ReadPackedString( 1364);
            this.labelEmail.Size = new System.Drawing.Size(93, 15);
            this.labelEmail.TabIndex = 4;
            this.labelEmail.Text = ResourceStringTable.ReadPackedString( 1381);
            this.labelEmail.Text0 = "";
            this.labelEmail.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelEmail.TextE = ResourceStringTable.ReadPackedString( 1381);
            this.labelEmail.TextN = ResourceStringTable.ReadPackedString( 1381);
            // buttonTerminal
            this.buttonTerminal.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonTerminal.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            // Image comes from the assembly's ImageResources class. The button shows the image
            // with no caption text.
            this.buttonTerminal.Image = ImageResources.xenta32;
            this.buttonTerminal.Location = new System.Drawing.Point(349, 10);
            this.buttonTerminal.Name = ResourceStringTable.ReadPackedString( 1396);
            this.buttonTerminal.Size = new System.Drawing.Size(48, 48);
            this.buttonTerminal.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonTerminal.TabIndex = 2;
            // Uses the plain Click event, unlike OK and Cancel, which subscribe to
            // ButtonXPro.ClickInButton.
            this.buttonTerminal.Click += new System.EventHandler(this.buttonTerminal_Click);
            // panelButtons
            this.panelButtons.Controls.Add(this.buttonOk);
            // OK and Cancel are children of the panel, not of the control. Their TabIndex values
            // (Cancel 0, OK 1) order them only within the panel.
            this.panelButtons.Controls.Add(this.buttonCancel);
            // Docking at the bottom makes the panel follow the control's height, so the Location
            // set on the next line is overridden by the dock at layout time.
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 357);
            this.panelButtons.Name = ResourceStringTable.ReadPackedString( 1419);
            this.panelButtons.PrefUserName = null;
            this.panelButtons.Size = new System.Drawing.Size(472, 58);
            this.panelButtons.TabIndex = 26;
            // buttonOk
            this.buttonOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            // OK and Cancel use the same font family and an 8.25-point size. Both are created with
            // GraphicsUnit.Point and the default character set.
            this.buttonOk.Font = new System.Drawing.Font(ResourceStringTable.ReadPackedString( 1436), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOk.Image = ImageResources.accept;
            this.buttonOk.Location = new System.Drawing.Point(259, 5);
            this.buttonOk.Name = ResourceStringTable.ReadPackedString( 1477);
            this.buttonOk.Size = new System.Drawing.Size(120, 48);
            this.buttonOk.SubItemsExpandWidth = 16;
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = ResourceStringTable.ReadPackedString( 1512);
            this.buttonOk.TextE = ResourceStringTable.ReadPackedString( 1535);
            this.buttonOk.TextN = ResourceStringTable.ReadPackedString( 1544);
            // ClickInButton leads to the validation chain in buttonOk_ClickInButton, which either
            // marks a field or submits.
            this.buttonOk.ClickInButton += new MercatorUi.BoutonsPro.ButtonXPro.ClickInButtonHandler(this.buttonOk_ClickInButton);
            // buttonCancel
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.Font = new System.Drawing.Font(ResourceStringTable.ReadPackedString( 1436), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Image = ImageResources.cancel;
            this.buttonCancel.Location = new System.Drawing.Point(99, 5);
            this.buttonCancel.Name = ResourceStringTable.ReadPackedString( 1559);
            this.buttonCancel.Size = new System.Drawing.Size(120, 48);
            this.buttonCancel.SubItemsExpandWidth = 16;
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = ResourceStringTable.ReadPackedString( 1586);
            this.buttonCancel.TextE = ResourceStringTable.ReadPackedString( 1601);
            this.buttonCancel.TextN = ResourceStringTable.ReadPackedString( 1614);
            // Cancel's handler switches the wizard step instead of closing anything.
            this.buttonCancel.ClickInButton += new MercatorUi.BoutonsPro.ButtonXPro.ClickInButtonHandler(this.buttonCancel_ClickInButton);
            // buttonCardReader
            this.buttonCardReader.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCardReader.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonCardReader.Image = ImageResources.smartcard32;
            this.buttonCardReader.Location = new System.Drawing.Point(403, 10);
            this.buttonCardReader.Name = ResourceStringTable.ReadPackedString( 1633);
            this.buttonCardReader.Size = new System.Drawing.Size(48, 48);
            this.buttonCardReader.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonCardReader.TabIndex = 3;
            this.buttonCardReader.Click += new System.EventHandler(this.buttonCardReader_Click);
            // highlighter
            this.highlighter.ContainerControl = this;
            this.highlighter.LicenseKey = ResourceStringTable.ReadPackedString( 1666);
            // GarvenexRegistrationControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            // Font-based scaling with a design baseline of 6x13. If the runtime font differs,
            // every location and size above is rescaled in proportion, so the pixel numbers hold
            // only at that baseline.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            // Controls added first sit on top of the z-order. Tab order is unaffected because
            // every control has an explicit TabIndex.
            this.Controls.Add(this.buttonCardReader);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.buttonTerminal);
            this.Controls.Add(this.textBoxEmail);
            this.Controls.Add(this.labelEmail);
            this.Controls.Add(this.comboBoxLanguage);
            this.Controls.Add(this.labelLanguage);
            this.Controls.Add(this.comboBoxCountry);
            this.Controls.Add(this.textBoxAddress);
            this.Controls.Add(this.labelAddress);
            this.Controls.Add(this.textBoxAddressSuffix);
            this.Controls.Add(this.textBoxAddressNumber);
            this.Controls.Add(this.labelAddressNumber);
            this.Controls.Add(this.labelCountry);
            this.Controls.Add(this.textBoxCity);
            this.Controls.Add(this.comboBoxTitle);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.textBoxCardNumber);
            this.Controls.Add(this.labelCardNumber);
            this.Controls.Add(this.textBoxPostalCode);
            this.Controls.Add(this.dateTimeBirthDate);
            this.Controls.Add(this.textBoxFirstName);
            this.Controls.Add(this.textBoxLastName);
            this.Controls.Add(this.labelPostalCode);
            this.Controls.Add(this.labelBirthDate);
            this.Controls.Add(this.labelFirstName);
            this.Controls.Add(this.labelLastName);
            // Double buffering paints the control off-screen before showing it. This reduces
            // flicker when the highlighter redraws borders.
            this.DoubleBuffered = true;
            this.Name = ResourceStringTable.ReadPackedString( 1739);
            // Height 415 is 357 for the input rows plus 58 for the bottom-docked panel. Width 472
            // leaves room for the card reader button, which ends at x 451.
            this.Size = new System.Drawing.Size(472, 415);
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeBirthDate)).EndInit();
            // Resumed without an immediate layout pass. The PerformLayout call two lines down then
            // lays out the whole control once.
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Internal, unlike the other handlers, so other code in the assembly can trigger the same
        /// step change. It neither clears the entered data nor closes memberForm.
        /// </summary>
        internal void 
        buttonCancel_ClickInButton
        (
            object 
            sender
            , 
            System.EventArgs 
            e
        )
        {
            // Moves the wizard back to the step named GetMember1 by assigning ActiveStep. Any text
            // typed here stays in the boxes if this control is shown again.
            this.classGarvenex.memberForm.ActiveStep = 
                WizardForm.ActiveUserControl.GetMember1;
        }

        /// <summary>
        /// Checks the fields in a fixed order and stops at the first failure, marking only that
        /// field. The order is: card number, email format, title, last name, first name, address,
        /// number, postal code, city, country, language, birth date, then the empty-email
        /// confirmation. Only when everything passes does it call FindMemberFull.
        /// </summary>
        private void 
        buttonOk_ClickInButton
        (
            object 
            sender
            , 
            System.EventArgs 
            e
        )
        {
            // Trimmed in place, so the box shows the cleaned number and later steps read it
            // without stray spaces. For example, " 123 " becomes "123" here and is passed to
            // FindMemberFull as "123".
            this.textBoxCardNumber.Text = this.textBoxCardNumber.Text.Trim();
            // An empty number fails without calling IsGarvenexAcceptedCard, because the ||
            // short-circuits. A non-empty number must be accepted by classGarvenex to go on.
            if
            (
                this.textBoxCardNumber.Text == ""
                || 
                this.classGarvenex.IsGarvenexAcceptedCard
                (
                    this.textBoxCardNumber.Text
                ) == false
            )
            {
                // The red mark stays until focus leaves the box, when control_Leave resets it to
                // None.
                this.highlighter.SetHighlightColor
                (
                    this.textBoxCardNumber, 
                    DevComponents.DotNetBar.Validator.eHighlightColor.Red
                );
                this.textBoxCardNumber.Focus();
                // Selecting the whole text lets the user overwrite a rejected number at once. For
                // an empty box there is nothing to select, so the call is skipped.
                if(this.textBoxCardNumber.Text != "")
                {
                    this.textBoxCardNumber.Select(0, this.textBoxCardNumber.Text.Length);
                }
            }
            else
            {
                // The pattern comes from the packed string table. A new Regex is built on each
                // click that reaches this branch.
                string 
                emailPattern = 
                    ResourceStringTable.ReadPackedString( 1782);
                System.Text.RegularExpressions.Regex 
                emailRegex = 
                    new System.Text.RegularExpressions.Regex
                    (
                        emailPattern
                    );
                // An empty or whitespace-only email passes this check and is dealt with only at
                // the end. IsMatch succeeds if the pattern matches anywhere in the trimmed text,
                // so any anchoring has to come from the pattern itself.
                if
                (
                    this.textBoxEmail.Text.Trim() != ""
                    &&
                    emailRegex.IsMatch
                    (
                        this.textBoxEmail.Text.Trim()
                    ) == false
                )
                {
                    this.highlighter.SetHighlightColor
                    (
                        this.textBoxEmail, 
                        DevComponents.DotNetBar.Validator.eHighlightColor.Red
                    );
                    this.textBoxEmail.Focus();
                    // Selects the whole untrimmed text. Text.Length counts any leading or trailing
                    // spaces too.
                    if(this.textBoxEmail.Text != "")
                    {
                        this.textBoxEmail.Select(0, this.textBoxEmail.Text.Length);
                    }
                }
                else
                {
                    // With DropDownList binding, a null SelectedValue means no item is selected.
                    // This check runs before any text field is examined.
                    if
                    (
                        this.comboBoxTitle.SelectedValue == null
                    )
                    {
                        this.highlighter.SetHighlightColor
                        (
                            this.comboBoxTitle, 
                            DevComponents.DotNetBar.Validator.eHighlightColor.Red
                        );
                        this.comboBoxTitle.Focus();
                        // Opens the list straight away so the user can pick a title without
                        // another click.
                        this.comboBoxTitle.DroppedDown = true;
                    }
                    else 
                    {
                        // Name, address and location fields are tested on their trimmed text, so
                        // whitespace-only input counts as empty. The untrimmed text is what gets
                        // submitted.
                        if
                        (
                            this.textBoxLastName.Text.Trim() == ""
                        )
                        {
                            this.highlighter.SetHighlightColor
                            (
                                this.textBoxLastName, 
                                DevComponents.DotNetBar.Validator.eHighlightColor.Red
                            );
                            this.textBoxLastName.Focus();
                        }
                        else
                        {
                            if
                            (
                                this.textBoxFirstName.Text.Trim() == ""
                            )
                            {
                                this.highlighter.SetHighlightColor
                                (
                                    this.textBoxFirstName, 
                                    DevComponents.DotNetBar.Validator.eHighlightColor.Red
                                );
                                this.textBoxFirstName.Focus();
                            }
                            else
                            {
                                if
                                (
                                    this.textBoxAddress.Text.Trim() == ""
                                )
                                {
                                    this.highlighter.SetHighlightColor
                                    (
                                        this.textBoxAddress, 
                                        DevComponents.DotNetBar.Validator.eHighlightColor.Red
                                    );
                                    this.textBoxAddress.Focus();
                                }
                                else
                                {
                                    // The house number is required, while the suffix box beside it
                                    // is never checked.
                                    if
                                    (
                                        this.textBoxAddressNumber.Text.Trim() == ""
                                    )
                                    {
                                        this.highlighter.SetHighlightColor
                                        (
                                            this.textBoxAddressNumber, 
                                            DevComponents.DotNetBar.Validator.eHighlightColor.Red
                                        );
                                        this.textBoxAddressNumber.Focus();
                                    }
                                    else
                                    {
                                        if
                                        (
                                            this.textBoxPostalCode.Text.Trim() == ""
                                        )
                                        {
                                            this.highlighter.SetHighlightColor
                                            (
                                                this.textBoxPostalCode, 
                                                DevComponents.DotNetBar.Validator.eHighlightColor.Red
                                            );
                                            this.textBoxPostalCode.Focus();
                                        }
                                        else
                                        {
                                            if
                                            (
                                                this.textBoxCity.Text.Trim() == ""
                                            )
                                            {
                                                this.highlighter.SetHighlightColor
                                                (
                                                    this.textBoxCity, 
                                                    DevComponents.DotNetBar.Validator.eHighlightColor.Red
                                                );
                                                this.textBoxCity.Focus();
                                            }
                                            else
                                            {
                                                // Country and language use the same null test as the
                                                // title, each opening its drop-down on failure.
                                                if
                                                (
                                                    this.comboBoxCountry.SelectedValue == null
                                                )
                                                {
                                                    this.highlighter.SetHighlightColor
                                                    (
                                                        this.comboBoxCountry, 
                                                        DevComponents.DotNetBar.Validator.eHighlightColor.Red
                                                    );
                                                    this.comboBoxCountry.Focus();
                                                    this.comboBoxCountry.DroppedDown = true;
                                                }
                                                else
                                                { 
                                                    if
                                                    (
                                                        this.comboBoxLanguage.SelectedValue == null
                                                    )
                                                    {
                                                        this.highlighter.SetHighlightColor
                                                        (
                                                            this.comboBoxLanguage, 
                                                            DevComponents.DotNetBar.Validator.eHighlightColor.Red
                                                        );
                                                        this.comboBoxLanguage.Focus();
                                                        this.comboBoxLanguage.DroppedDown = true;
                                                    }
                                                    else 
                                                    {
                                                        // The date is rejected when it is today or later,
                                                        // because Today is midnight of the current day. It
                                                        // is also rejected when it equals the fixed date in
                                                        // the second condition. A date of yesterday passes.
                                                        if
                                                        (
                                                            this.dateTimeBirthDate.Value >= System.DateTime.Today 
                                                            ||
                                                            this.dateTimeBirthDate.Value == new System.DateTime(1900, 1, 1)
                                                        )
                                                        {
                                                            this.highlighter.SetHighlightColor
                                                            (
                                                                this.dateTimeBirthDate, 
                                                                DevComponents.DotNetBar.Validator.eHighlightColor.Red
                                                            );
                                                            this.dateTimeBirthDate.Focus();
                                                        }
                                                        else
                                                        {
                                                            // Reached only when every field above has passed. An
                                                            // empty email is allowed only if the user answers
                                                            // both questions positively.
                                                            if
                                                            (
                                                                this.textBoxEmail.Text.Trim() == ""
                                                            )
                                                            {
                                                                // The second question is asked only when Answer
                                                                // returns true, because || stops at the first true
                                                                // operand. A negative reply to either question
                                                                // blocks submission.
                                                                if
                                                                (
                                                                    MercatorApi.Api.Answer
                                                                    (
                                                                        LanguageLabels.Translate
                                                                        (
                                                                            MercatorUi.Globals.Langue, 
                                                                            ResourceStringTable.ReadPackedString( 2018), 
                                                                            ResourceStringTable.ReadPackedString( 2135), 
                                                                            ResourceStringTable.ReadPackedString( 2230)
                                                                        )
                                                                    )
                                                                    == false
                                                                    || 
                                                                    MercatorApi.Api.AnswerOkCancel
                                                                    (
                                                                        LanguageLabels.Translate
                                                                        (
                                                                            MercatorUi.Globals.Langue, 
                                                                            ResourceStringTable.ReadPackedString( 2345), 
                                                                            ResourceStringTable.ReadPackedString( 2452), 
                                                                            ResourceStringTable.ReadPackedString( 2549)
                                                                        )
                                                                    )
                                                                    == false
                                                                )
                                                                {
                                                                    // Declining leaves the email box marked and focused.
                                                                    // The return exits before FindMemberFull, so nothing
                                                                    // is submitted.
                                                                    this.highlighter.SetHighlightColor
                                                                    (
                                                                        this.textBoxEmail, 
                                                                        DevComponents.DotNetBar.Validator.eHighlightColor.Red
                                                                    );
                                                                    this.textBoxEmail.Focus();
                                                                    return;
                                                                }
                                                            }
                                                            // All the SelectedValue.ToString calls are safe
                                                            // here, because the null checks above have already
                                                            // stopped any unselected combo. The birth date is
                                                            // formatted with a packed format string, and the
                                                            // returned code is stored on memberForm.
                                                            this.classGarvenex.memberForm.ResultCode = 
                                                                this.classGarvenex.FindMemberFull
                                                                (
                                                                    this.textBoxCardNumber.Text, 
                                                                    this.textBoxEmail.Text, 
                                                                    this.comboBoxTitle.SelectedValue.ToString(), 
                                                                    this.textBoxLastName.Text, 
                                                                    this.textBoxFirstName.Text, 
                                                                    this.dateTimeBirthDate.Value.ToString
                                                                    (
                                                                        ResourceStringTable.ReadPackedString( 2642)
                                                                    ), 
                                                                    this.textBoxAddress.Text, 
                                                                    this.textBoxAddressNumber.Text, 
                                                                    this.textBoxAddressSuffix.Text, 
                                                                    this.textBoxPostalCode.Text, 
                                                                    this.textBoxCity.Text, 
                                                                    this.comboBoxCountry.SelectedValue.ToString(), 
                                                                    this.comboBoxLanguage.SelectedValue.ToString()
                                                                );
                                                            // A result that starts with the packed prefix, or an
                                                            // empty result, counts as failure. Anything else
                                                            // counts as success.
                                                            if
                                                            (
                                                                this.classGarvenex.memberForm.ResultCode.StartsWith
                                                                (
                                                                    ResourceStringTable.ReadPackedString( 2659)
                                                                )
                                                                || 
                                                                this.classGarvenex.memberForm.ResultCode 
                                                                == 
                                                                ""
                                                            )
                                                            {
                                                                // The message is the translated error text. When the
                                                                // code is non-empty, it is followed by a separator,
                                                                // the label that GetLanguageLabel returns for the
                                                                // code, another separator, and the raw code. For an
                                                                // empty code, Iif appends an empty string.
                                                                MercatorUi.Dialogs.Stop
                                                                (
                                                                    LanguageLabels.Translate
                                                                    (
                                                                        MercatorUi.Globals.Langue, 
                                                                        ResourceStringTable.ReadPackedString( 2662), 
                                                                        ResourceStringTable.ReadPackedString( 2733), 
                                                                        ResourceStringTable.ReadPackedString( 2810)
                                                                    )
                                                                    + MercatorApi.Api.Iif
                                                                    (
                                                                        this.classGarvenex.memberForm.ResultCode
                                                                        != 
                                                                        ""
                                                                        ,
                                                                        ResourceStringTable.ReadPackedString( 2889)
                                                                        + this.classGarvenex.GetLanguageLabel
                                                                        (
                                                                            this.classGarvenex.memberForm.ResultCode
                                                                        )
                                                                        + ResourceStringTable.ReadPackedString( 2889)
                                                                        + this.classGarvenex.memberForm.ResultCode
                                                                        , 
                                                                        ""
                                                                    )
                                                                );
                                                                // Cleared after the dialog, so a failed code is not
                                                                // left in memberForm.ResultCode. The form stays open
                                                                // with all entries in place for correction.
                                                                this.classGarvenex.memberForm.ResultCode = "";
                                                            }
                                                            else 
                                                            { 
                                                                // The card number and email are copied into
                                                                // FirstStep before Close, so that step holds the
                                                                // registered values when memberForm closes.
                                                                this.classGarvenex.memberForm.FirstStep.cardTextBox.Text = 
                                                                this.textBoxCardNumber.Text;
                                                                this.classGarvenex.memberForm.FirstStep.emailTextBox.Text = 
                                                                this.textBoxEmail.Text;
                                                                // Closes the whole memberForm, not just this
                                                                // control, ending the wizard after a successful
                                                                // registration.
                                                                this.classGarvenex.memberForm.Close();
                                                            }

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only reachable through the button, which the constructor hides when tunnelling is
        /// disabled. It does not validate the number it fetches or clear a red mark.
        /// </summary>
        private void 
        buttonTerminal_Click
        (
            object 
            sender
            , 
            System.EventArgs 
            e
        )
        {
            // Two tunnel evaluations are used: a boolean expression first, and the string lookup
            // only when that expression returns true. A false or failed evaluation leaves the card
            // box unchanged.
            if
            (
                MercatorUi.Globals.TunnelObject.EvalBool
                (
                    ResourceStringTable.ReadPackedString( 2894)
                ) == true
            )
            {
                // Overwrites any text already in the box. The OK handler later trims and checks
                // this value like typed input.
                this.textBoxCardNumber.Text = MercatorUi.Globals.TunnelObject.EvalString
                (
                    ResourceStringTable.ReadPackedString( 2931)
                );
            }
        }

        /// <summary>
        /// Delegates entirely to classGarvenex. The text box itself is passed, not its text.
        /// </summary>
        private void 
        buttonCardReader_Click
        (
            object 
            sender
            , 
            System.EventArgs 
            e
        )
        {
            // Receives the card number control rather than a string, so this handler has no return
            // value to handle.
            this.classGarvenex.ReadCardWithGarvenexReader
            (
                this.textBoxCardNumber
            );
        }

        /// <summary>
        /// Shared Leave handler for all thirteen inputs wired in InitializeComponent. It clears the
        /// mark as soon as focus moves on, whether or not the value was corrected.
        /// </summary>
        private void 
        control_Leave
        (
            object 
            sender
            , 
            System.EventArgs 
            e
        )
        {
            // The direct cast throws InvalidCastException if sender is not a Control. Every
            // subscription in InitializeComponent passes an input control.
            System.Windows.Forms.Control 
            control = 
            ( System.Windows.Forms.Control)
            (
                sender
            );
            // Resetting to None removes the red border set by the OK handler. A field that is
            // still wrong is marked again on the next OK click.
            this.highlighter.SetHighlightColor
            (
                control, 
                DevComponents.DotNetBar.Validator.eHighlightColor.None
            );
        }
    }
}
