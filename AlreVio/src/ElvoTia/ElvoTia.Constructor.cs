/*
 * Sets up and drives the main form. The constructor applies the title and theme, and fills the
 * unit, jack-size and coefficient controls. It binds name lists to combo boxes, copies settings
 * from the program interface, selects the default machine and calls the selection handlers
 * directly. Only after that does it subscribe to the interface's events. UpdateNameLists keeps the
 * bound name lists in step with the interface by editing them in place, and UpdateDisplays
 * refreshes the live readouts. The remaining handlers validate, format and filter DataGridView
 * cell entry.
 */
using ControlSystem;
using DataExporter;
using GeneralEventArg;
using MaterialSkin;
using MaterialSkin.Controls;
using Meters;
using Parameters;
using ProgramInt;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Speech.Synthesis;
using System.Windows.Forms;
using static Helpers.UnitsHelpers;
using static Parameters.MachineParameters;

namespace ElvoTia
{
    public partial class ElvoTia : MaterialForm
    {
        // number style and culture info for the program
        private readonly CultureInfo NumberStyle = CultureInfo.GetCultureInfo("en");

        // name lists and their binding sources
        private readonly BindingList<string> machineNames = new BindingList<string>();
        /// <summary>
        /// each combo box gets its own BindingSource over a shared name list, so each keeps its own
        /// current position and selecting in one does not move the others
        /// </summary>
        private readonly BindingSource machineSelectionNameSource = new BindingSource();
        private readonly BindingSource machineEditorSelectionNameSource = new BindingSource();
        private readonly BindingSource advMachineEditorEntryNameSource = new BindingSource();
        private readonly BindingList<string> sequenceNames = new BindingList<string>();
        private readonly BindingList<string> sequenceSelectionNames = new BindingList<string>();
        private readonly BindingSource sequenceSelectionNameSource = new BindingSource();
        private readonly BindingSource sequenceNameSource = new BindingSource();
        private readonly BindingList<string> referenceCellNames = new BindingList<string>();
        private readonly BindingSource referenceCellSelectionNameSource = new BindingSource();
        private readonly BindingSource referenceCellEditorSelectionNameSource = new BindingSource();

        /// <summary>
        /// filled once in the constructor from the third and second items of GetMeterNames
        /// </summary>
        private List<string> UIReadingMeters = new List<string>();
        private List<string> StandardCapableMeters = new List<string>();
        private bool AdvancedUnlocked = false;
        private bool AutoEditing = false;
        private bool Compression = true;
        private bool machineSelectionHandle = true;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// order matters here: data sources are assigned before SelectedItem values, and name lists
        /// are filled before the default machine is selected and the selection handlers are invoked
        /// </summary>
        public ElvoTia(ProgramInterface pInterface)
        {
            InitializeComponent();
            this.WindowState = FormWindowState.Maximized;
            // window title carries the file version of the running assembly
            this.Text = "SYREVIA HCS v" + FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            if (pInterface != null && pInterface.Demo)
            {
                this.Text = this.Text + "- DEMO";
                this.BackColor = System.Drawing.Color.Black;
            }

            // theme
            var materialSkinManager = MaterialSkinManager.Instance;
            materialSkinManager.AddFormToManage(this);
            materialSkinManager.Theme = MaterialSkinManager.Themes.LIGHT;
            materialSkinManager.ColorScheme = new ColorScheme(Primary.LightGreen800, Primary.LightGreen900, Primary.LightGreen500, Accent.LightGreenA700, TextShade.WHITE);
            // in demo mode only the dark primary color changes, to red, on top of the black form
            // background set above
            if (pInterface != null && pInterface.Demo) materialSkinManager.ColorScheme = new ColorScheme(Primary.LightGreen800, Primary.Red900, Primary.LightGreen500, Accent.LightGreenA700, TextShade.WHITE);

            programInterface = pInterface;
            // hands dialog callbacks to the interface so code below the UI can ask the user for
            // meter id, data tag, divisor and settings
            programInterface.GetT24MeterIdAndDataTag = GetMeterIdAndDataTagFromDialog;
            programInterface.GetFlukeSettingsAndDivisor = GetDivisorAndSettingsFromDialog;
            Logger.Info("Starting HCS Application");
            // speech output is created only on Windows; elsewhere Synth is left unassigned
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                Synth = new SpeechSynthesizer();
                Synth.SetOutputToDefaultAudioDevice();
            }

            runEndingLabel.BringToFront();
            currentTabDisplay.BackColor = this.SkinManager.ColorScheme.PrimaryColor;
            currentTabDisplay.ForeColor = this.SkinManager.ColorScheme.TextColor;
            currentTabDisplay.Font = materialSkinManager.getFontByType(MaterialSkinManager.fontType.H5);
            // header label mirrors the selected tab's text in upper case
            currentTabDisplay.Text = tabControl1.SelectedTab.Text.ToUpper();
            divider.BackColor = this.SkinManager.ColorScheme.PrimaryColor;

            // the apply button's text reflects whether the controller is still a null controller
            if (programInterface.NullController) standardMeterApplyButton.Text = "Apply And Initialize Controller";
            else standardMeterApplyButton.Text = "Apply";

            activeTestDisplay.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            activeTestDisplay.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            resultsDisplay.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            simpleResultsDisplay.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;

            #region Units
            // each combo box gets a separate list instance from ToList, so each has its own
            // selection within the form's binding context
            refCellCapacityUnitsEntry.DataSource = Units.Select(x => x.Item1).ToList();
            advMachineCapacityUnitsEntry.DataSource = Units.Select(x => x.Item1).ToList();
            machineCapUnitEntry.DataSource = Units.Select(x => x.Item1).ToList();
            defaultUnitSelection.DataSource = Units.Select(x => x.Item1).ToList();
            displayUnitSelection.DataSource = Units.Select(x => x.Item1).ToList();
            sequenceUnitSelection.DataSource = Units.Select(x => x.Item1).ToList();
            testSequenceUnitSelection.DataSource = Units.Select(x => x.Item1).ToList();
            manualControlUnitSelection.DataSource = Units.Select(x => x.Item1).ToList();

            // the default unit comes from the interface, and every other unit box copies its text
            defaultUnitSelection.SelectedItem = programInterface.DefaulUnit;
            refCellCapacityUnitsEntry.SelectedItem = defaultUnitSelection.SelectedItem.ToString();
            advMachineCapacityUnitsEntry.SelectedItem = defaultUnitSelection.SelectedItem.ToString();
            machineCapUnitEntry.SelectedItem = defaultUnitSelection.SelectedItem.ToString();
            defaultUnitSelection.SelectedItem = defaultUnitSelection.SelectedItem.ToString();
            displayUnitSelection.SelectedItem = defaultUnitSelection.SelectedItem.ToString();
            sequenceUnitSelection.SelectedItem = defaultUnitSelection.SelectedItem.ToString();
            testSequenceUnitSelection.SelectedItem = defaultUnitSelection.SelectedItem.ToString();
            manualControlUnitSelection.SelectedItem = defaultUnitSelection.SelectedItem.ToString();
            #endregion

            #region Jack Sizes
            advJackSizeEntry.DataSource = JackList.Select(x => x.Size).ToList();
            // both jack-size boxes share one list object, so within the same binding context their
            // selections move together
            machineJackSizeEntry.DataSource = advJackSizeEntry.DataSource;
            #endregion

            #region Reference Coefficients
            // twelve coefficient rows: rows 0 to 5 are named A0 to A5, and from row 6 on the name
            // restarts at B0, e.g. row 6 is B0 and row 11 is B5
            referenceCoefficientEntry.Rows.Add(12);
            for (int row = 0; row < referenceCoefficientEntry.RowCount; row++)
            {
                string coefficientName = "";
                if (row > 5)
                {
                    coefficientName = "B" + (row - 6).ToString();
                }
                else
                {
                    coefficientName = "A" + row.ToString();
                }
                referenceCoefficientEntry.Rows[row].Cells[0].Value = coefficientName;
            }
            foreach (DataGridViewRow row in referenceCoefficientEntry.Rows)
            {
                // rows split the grid's client height evenly with integer division, e.g. 240 px
                // over 12 rows gives 20 px each
                row.Height = referenceCoefficientEntry.ClientRectangle.Height / referenceCoefficientEntry.RowCount;
            }
            #endregion

            #region Name Sources
            machineSelectionNameSource.DataSource = machineNames;
            machineSelection.DataSource = machineSelectionNameSource;
            advMachineEditorEntryNameSource.DataSource = machineNames;
            advMachineEditorEntry.DataSource = advMachineEditorEntryNameSource;
            machineEditorSelectionNameSource.DataSource = machineNames;
            // this box is bound straight to the name list rather than to its BindingSource
            machineEditorSelection.DataSource = machineNames;

            sequenceSelectionNameSource.DataSource = sequenceSelectionNames;
            sequenceSelection.DataSource = sequenceSelectionNameSource;
            sequenceNameSource.DataSource = sequenceNames;
            sequenceBuilderNameEntry.DataSource = sequenceNameSource;

            referenceCellSelectionNameSource.DataSource = referenceCellNames;
            referenceCellEditorSelectionNameSource.DataSource = referenceCellNames;
            referenceCellEditorSelection.DataSource = referenceCellEditorSelectionNameSource;
            #endregion

            #region Settings
            // stored fractions are shown as percentages, e.g. 0.05 becomes "5%"
            allowableOvershootEntry.Text = (programInterface.AllowableOvershootFraction * 100).ToString() + "%";
            // if reading the settle fractions throws NullReferenceException, both entries keep
            // their designer text
            try
            {
                settleRangeEntry.Text = (programInterface.SettleRangeFraction * 100).ToString() + "%";
                settleReadingRangeEntry.Text = (programInterface.SettleRangeReadingFraction * 100).ToString() + "%";
            }
            catch (NullReferenceException) { }
            pressureBuildTimeoutEntry.Text = programInterface.PressureBuildTimeoutSeconds.ToString();
            // overload fraction is shown as a percentage through FormatNumber
            allowableOverloadEntry.Text = FormatNumber(programInterface.UutSafeOverload * 100, 1) + "%";
            numberAverageReadingsEntry.Text = programInterface.NumberOfAverageReadings.ToString();
            reachSetPointForReadingCheckBox.Checked = programInterface.ReachSetPointForReading;
            defaultReferenceResolutionSeelction.Checked = programInterface.UseDefaultRefResolution;
            referenceFilterSelection.DataSource = programInterface.ReferenceDisplayFilterTimeList;
            // the selected filter is matched by its string form against the interface's list
            referenceFilterSelection.SelectedItem = programInterface.ReferenceDisplayFilterTime.ToString();
            referenceDisplayResolutionEntry.Text = programInterface.ReferenceDisplayResolutionLbs.ToString();
            referenceZeroCorrectionSelection.DataSource = programInterface.ReferenceZeroCorrectionList;
            referenceZeroCorrectionSelection.SelectedItem = programInterface.ReferenceZeroCorrection.ToString();
            UUTLoadCorrectionSelection.Checked = programInterface.UUTLoadCorrection;
            autoTareUUTsCheckBox.Checked = programInterface.AutoTareUUTs;
            #endregion

            // placeholder readouts held while the selection handlers below run, then cleared once
            // they have run
            setPointForceDisplay.Text = "0.0";
            loadDisplay.Text = "0.0";

            // bound lists must hold the names before the default machine can be selected from them
            UpdateNameLists();

            // the first item lists every meter for the search list; the second and third are kept
            // as the standard-capable and UI-reading sets
            var meterNames = programInterface.GetMeterNames();
            foreach (string meterName in meterNames.Item1) meterSearchSelectionList.Items.Add(meterName);
            UIReadingMeters = meterNames.Item3;
            StandardCapableMeters = meterNames.Item2;

            string defaultMachine = programInterface.GetDefaultMachine();
            // the selection is reassigned only when nothing is selected or it differs from the
            // default, and the two editor boxes then follow it
            if (machineSelection.SelectedItem == null || machineSelection.SelectedItem.ToString() != defaultMachine)
            {
                machineSelection.SelectedItem = defaultMachine;
                advMachineEditorEntry.SelectedItem = machineSelection.SelectedItem;
                machineEditorSelection.SelectedItem = machineSelection.SelectedItem;
            }

            // handlers are called directly so dependent controls are populated even when no
            // SelectedIndexChanged event fired above
            machineSelection_SelectedIndexChanged(this, new EventArgs());
            advMachineEditorEntry_SelectedIndexChanged(this, new EventArgs());
            machineEditorSelection_SelectedIndexChanged(this, new EventArgs());
            sequenceNameEntry_UpdateGrid(this, new EventArgs());
            referenceCellEditorSelection_SelectedIndexChanged(this, new EventArgs());

            setPointForceDisplay.Text = "";
            loadDisplay.Text = "";

            // Reset actions make the handlers rebuild their views from the current contents of the
            // meter collections
            StandardMetersChangedHandler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            OpenMetersChangedHandler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

            // for each row, a reference whose serial number matches the label in column 0 selects
            // its cell name in the column 1 combo; FindStringExact returns -1 when no name
            // matches, which clears the selection
            if (standardCellSelectionTableLayout.Controls.Count > 0)
            {
                for (int row = 0; row < standardCellSelectionTableLayout.RowCount; row++)
                {
                    foreach (var reference in programInterface.References)
                    {
                        if (reference.Item1.SerialNumber == (standardCellSelectionTableLayout.GetControlFromPosition(0, row) as MaterialLabel).Text)
                        {
                            var cellSelection = standardCellSelectionTableLayout.GetControlFromPosition(1, row) as MaterialComboBox;
                            cellSelection.SelectedIndex = cellSelection.FindStringExact(reference.Item2.Name);
                        }
                    }
                }
            }

            // the first value read from system config is parsed as a bool; bool.Parse accepts only
            // "true" or "false", ignoring case
            manualControlPanel.Visible = bool.Parse(ConfigReaderWriter.ReadSysConfig(ConfigReaderWriter.ConfigurationDataTypes.EnableManualControls)[0]);
            enableManualControlsCheckBox.Checked = manualControlPanel.Visible;

            #region Events
            // subscriptions come after the initial population, so collection changes made during
            // setup above are not delivered to these handlers
            programInterface.FatalError += FatalErrorHandle;
            programInterface.ShutdownRequest += ShutdownRequestHandle;
            programInterface.NewDataAvailable += NewDataRecieved;
            programInterface.NewCalPointAvailable += NewCalData;
            programInterface.RunStateChanged += RunStateChangedHandler;
            programInterface.ExerciseRunComplete += ExerciseRunComplete;
            programInterface.ExerciseSafetyPoint += ExerciseSafetyPoint;
            programInterface.OpenMeters.CollectionChanged += OpenMetersChangedHandler;
            programInterface.UUTs.CollectionChanged += UUTMetersChangedHandler;
            // References may be null, in which case standard-meter change notifications are
            // skipped
            try
            {
                programInterface.References.CollectionChanged += StandardMetersChangedHandler;
            }
            catch (NullReferenceException) { }
            #endregion

            CheckControllerMachineAndReference(false);

            // when SupPassword is non-empty, every control on the reference-cell and machine
            // editor pages is disabled
            if (programInterface.SupPassword != "")
            {
                foreach (Control control in refCellEditorPage.Controls) control.Enabled = false;
                foreach (Control control in machineEditorPage.Controls) control.Enabled = false;
            }

            TextBoxStyles = new List<Tuple<MaterialTextBox2, NumberStyles>>()
            {
                Tuple.Create(exerciseHoldTime, NumberStyles.Number),
                Tuple.Create(exerciseNumEntry, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite),
                Tuple.Create(manualLoadEntry, NumberStyles.Number),
                Tuple.Create(refCellCapacityEntry, NumberStyles.Number),
                Tuple.Create(machineCapEntry, NumberStyles.Number)
            };
        }

        //names list
        private void UpdateNameLists()
        {
            #region Machines
            // each list is synced in place rather than replaced, so bound controls keep their
            // bindings
            UpdateBindingList(this.machineNames, this.programInterface.GetMachineNames());
            #endregion

            #region Sequences
            UpdateBindingList(this.sequenceNames, this.programInterface.GetSequenceNames());
            #endregion

            #region Reference Cells
            UpdateBindingList(this.referenceCellNames, this.programInterface.GetCellNames());
            #endregion
        }

        /// <summary>
        /// syncs in place: it first removes items missing from newList, then appends newList items
        /// not yet present, keeping surviving items in their old order. For example, current [A, B,
        /// C] with new [B, D] removes A and C, leaving [B], then adds D to give [B, D]. The
        /// Contains check stops duplicates in newList from being added twice
        /// </summary>
        private void UpdateBindingList(BindingList<String> currentList, List<String> newList)
        {
            // removals are collected into a separate list first, because removing from currentList
            // while enumerating it would throw
            List<String> deleteList = currentList.Where(x => !newList.Contains(x)).ToList();
            foreach (string item in deleteList)
            {
                currentList.Remove(item);
            }
            foreach (string item in newList)
            {
                if (!currentList.Contains(item)) { currentList.Add(item); }
            }
        }

        //Display and button handle Methods
        private void UpdateDisplays(object sender, EventArgs e)
        {
            // filtered standard load is converted from lbf to the display unit, and the label's
            // unit text is rewritten to match
            loadDisplay.Text = FormatNumber(ConvertUnits(this.programInterface.StandardLoadsFiltered, "lbf", DisplayUnit), GetDisplayReadibility(DisplayUnit), true, true);
            loadDisplayLabel.Text = ReplaceUnitsInString(loadDisplayLabel.Text, DisplayUnit);

            // reference readout is the sum of the second item of every standard reading
            this.refReadingDisplay.Text = FormatNumber(this.programInterface.StandardReadings.Select(x => x.Item2).Sum(), this.ReferenceReadibility);

            // the loop stops when there are more UUTs than panel columns, and a reading is written
            // only when one exists for that index
            for (int i = 0; i < programInterface.UUTs.Count; i++)
            {
                if (this.uutReadingPanel.ColumnCount - 1 < i) { break; }
                // each UUT reading goes into column i, row 0, formatted to that UUT's readability
                if (this.programInterface.CurrentUUTsReadings.Count > i && programInterface.UUTs.Count>i) this.uutReadingPanel.GetControlFromPosition(i, 0).Text = FormatNumber(this.programInterface.CurrentUUTsReadings[i].Item2, this.programInterface.UUTs[i].Item2.Readability);
            }

            // only the first set point is shown
            setPointDisplay.Text = FormatNumber(programInterface.SetPointsMvv[0].Item2, this.ReferenceReadibility);
            setPointForceDisplay.Text = FormatNumber(ConvertUnits(programInterface.TotalSetPointLbs, "lbf", DisplayUnit), null, true);
            setPointForceDisplayLabel.Text = ReplaceUnitsInString(setPointForceDisplayLabel.Text, DisplayUnit);

            overshootDisplay.Text = FormatNumber(programInterface.Overshoot, 0.0001) + "%";
            stepTimeDisplay.Text = FormatNumber(programInterface.StepTime.TotalSeconds, 0.1);

            // offset is (set point minus the summed unfiltered standard loads) divided by the set
            // point, as a percentage, with 0 when the set point is 0. For example, 1000 lbf
            // against 995 lbf gives 0.5%
            offsetDisplay.Text = FormatNumber((programInterface.TotalSetPointLbs == 0 ? 0 : ((programInterface.TotalSetPointLbs - programInterface.StandardLoads.Select(x => x.Item2).Sum()) / programInterface.TotalSetPointLbs) * 100), 0.001) + "%";

            // while the manual card is enabled, the take-reading button is usable only once the
            // system reports settled, and is green or tomato to match
            if (ManualControlCard.Enabled)
            {
                if (programInterface.SystemSettled)
                {
                    takeReadingButton.Enabled = true;
                    takeReadingButton.BackColor = System.Drawing.Color.LightGreen;
                }
                else
                {
                    takeReadingButton.Enabled = false;
                    takeReadingButton.BackColor = System.Drawing.Color.Tomato;
                }
            }

        }

        //datagrid validation and formating
        /// <summary>
        /// handles editing events for datagrids. entry needs to be positive numbers.
        /// </summary>
        /// <param name="sender">DataGridView</param>
        /// <param name="e">DataGridViewCellValidatingEventArgs</param>
        private void dataGridViewEditingValidation(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var dataGridView = (DataGridView)sender;
            var cell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];

            double temp;
            // && binds tighter than ||, so an entry passes when it parses as a non-negative number
            // or is empty. For example "-3" and "abc" are rejected, while "" and "2.5" pass;
            // parsing uses the current culture
            if (double.TryParse(e.FormattedValue.ToString(), out temp) && temp >= 0 || e.FormattedValue.ToString() == "")
            {
                cell.ErrorText = "";
            }
            else
            {
                // rejection sets a tooltip rather than ErrorText and cancels the edit, keeping the
                // user in the cell until the entry is corrected
                cell.ToolTipText = "Invalid Entry";
                dataGridView.ShowCellToolTips = true;
                e.Cancel = true;
            }

            return;
        }

        /// <summary>
        /// handles editing events for datagrids. entry needs to be any number.
        /// </summary>
        /// <param name="sender">DataGridView</param>
        /// <param name="e">DataGridViewCellValidatingEventArgs</param>
        private void dataGridViewEditingValidationAllowNeg(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var dataGridView = (DataGridView)sender;
            var cell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // read-only cells are never checked
            if (cell.ReadOnly) return;
            double temp;
            // any parseable number or empty text passes
            if (double.TryParse(e.FormattedValue.ToString(), out temp) || e.FormattedValue.ToString() == "")
            {
                cell.ErrorText = "";
            }
            else
            {
                dataGridView.ShowCellToolTips = true;
                // invalid text only marks the cell with an error icon; the edit is not cancelled,
                // so the value still commits
                cell.ErrorText = "Invalid Entry";
            }

            return;
        }

        /// <summary>
        /// handles editing events for datagrids. formatts value to entry format
        /// </summary>
        /// <param name="sender">DataGridView</param>
        /// <param name="e">DataGridViewCellEventArgs</param>
        private void dataGridViewEditingValidated(object sender, DataGridViewCellEventArgs e)
        {
            var dataGridView = (DataGridView)sender;
            var cell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // empty cells are skipped; otherwise the committed text is reformatted through
            // FormatNumber and any error mark is cleared
            if (cell.Value != null)
            {
                cell.Value = FormatNumber(cell.Value.ToString());
                cell.ErrorText = "";
            }
            return;
        }

        /// <summary>
        /// handles editing events for datagrids. formatts value to entry format
        /// </summary>
        /// <param name="sender">DataGridView</param>
        /// <param name="e">DataGridViewCellEventArgs</param>
        private void refCoeffEditingValidated(object sender, DataGridViewCellEventArgs e)
        {
            // column 0 holds the A/B coefficient names and is never reformatted
            if (e.ColumnIndex == 0) return;

            var dataGridView = (DataGridView)sender;
            var cell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            try
            {
                // coefficients are stored in scientific notation with six decimals, e.g. "0.00012"
                // becomes "1.200000E-004"; parsing uses NumberStyles.Any with the current culture
                cell.Value = double.Parse(cell.Value.ToString(), NumberStyles.Any).ToString("E6");
                cell.ErrorText = "";
            }
            catch (FormatException)
            {
                // on a parse failure the user is told, and the cell keeps its unformatted text
                MessageBox.Show("Invalid Entry");
            }
            catch (NullReferenceException) { }
        }

        /// <summary>
        /// uniform handler for the kepress events. Sets event as handled unless the additon of the character would be invalid for a double
        /// </summary>
        /// <param name="sender">DataGridViewTextBoxEditingControl</param>
        /// <param name="e">KeyPressEventArgs</param>
        private void dataGridEntry_KeyAllowNeg(object sender, KeyPressEventArgs e)
        {
            // the proposed text is the current text with the selection replaced by the typed key.
            // For example, "12.5" with "2" selected and "3" typed is tested as "131.5" and
            // accepted, while typing "x" gives "1x1.5" and is rejected
            var view = (DataGridViewTextBoxEditingControl)sender;
            double value;
            // Appending '1' to the proposed text lets partial entries such as "-", "." or "1e"
            // parse while typing. A keystroke is accepted only if the resulting text parses to a
            // number, or if it is a control character such as backspace. With the
            // appended digit, a leading "-" becomes "-1", which parses, so a minus sign is
            // accepted.
            if (!((double.TryParse(view.EditingControlFormattedValue.ToString().Remove(view.SelectionStart, view.SelectionLength).Insert(view.SelectionStart, (e.KeyChar.ToString()+'1')), out value))
                || Char.IsControl(e.KeyChar)))
            {
                // marking the event handled discards the keystroke, leaving the cell text
                // unchanged
                e.Handled = true;
                return;
            }
        }

    }
}
