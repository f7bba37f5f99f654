/*
 * Turns recorded run results and settings into dialogs and form fields, and switches groups of
 * controls on and off around runs. Before a run, the smallest UUT capacity is confirmed from the
 * meter list. Tuning and pressure-sensor calibration results are shown for the user to accept, and
 * accepted tuning values are written into the advanced machine fields and saved. Advanced mode is
 * unlocked by checking a PBKDF2 password hash when its tab is selected. Leaving the load-cell tab
 * compares the selection grids with the applied reference and UUT lists in programInterface and
 * offers to discard any differences.
 */
using ControlSystem;
using DataExporter;
using Helpers;
using MaterialSkin;
using MaterialSkin.Controls;
using Meters;
using Parameters;
using Spreadsheet;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Speech.Synthesis;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using static ControlSystem.SoftwareSolenoidController;
using static Spreadsheet.Spreadsheet;

using Logger = NLog.Logger;
using ProgramInt;
using static ProgramInt.ProgramInterface;

namespace ElvoTia
{
	public partial class ElvoTia : MaterialForm
	{
		#region SetupFunctions

		#region Cap and DisplayData
		/// <summary>
		/// Returns the capacity in lbf that the run is checked against, and throws
		/// OperationCanceledException to abort when the user declines. Manual and Tuning runs skip
		/// the prompts and use the machine capacity. An empty UUT list stops an Exercise run
		/// outright; for other run types it adds a dummy meter at machine capacity if the user
		/// agrees. Example: UUTs of 10000 lbf and 5000 lbf with "lbf" display units give the prompt
		/// "Confirm minimum UUT Capacity: 5,000lbf" and a return of 5000.
		/// </summary>
		private double ConfirmUUTCap(RunType type, bool displayConfirmation)
		{
			if (type == RunType.Manual || type == RunType.Tuning)
				return programInterface.Machine.Capacity;

			if (programInterface.UUTs.Count == 0)
			{
				if (type == RunType.Exercise)
				{
					MessageBox.Show("Must enter UUT capacity to exercise", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					throw new OperationCanceledException();
				}
				DialogResult result = MessageBox.Show("No UUT Selected.  Continue?", "Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
				if (result == DialogResult.Cancel)
					throw new OperationCanceledException();

				// After this call the UUT list is no longer empty, so the minimum lookup below has
				// a meter to pick.
				programInterface.AddOrChangeDummyMeter(programInterface.Machine.Capacity, "lbf");		//default to testing with capacity of system
			}
			(_, _, var minUUTCapacityLbf, var minUUTCapacityDisplayUnits, _) = programInterface.UUTs.First(x =>
				x.Item3 == programInterface.UUTs.Select(y => y.Item3).Min());

			(double capacityInLbf, string units) minUUT = (minUUTCapacityLbf, minUUTCapacityDisplayUnits);

			if (uutCellSelectionTableLayout.Enabled)		//only prompt if there are any UUTs in list.  otherwise this will prompt twice
			{
				DialogResult result;
				// With displayConfirmation false the prompt is skipped and treated as Yes, so the
				// enabled check still decides whether cancellation is possible.
				if (displayConfirmation)
					result = MessageBox.Show("Confirm " + (programInterface.UUTs.Count > 1 ? "minimum " : "") + "UUT Capacity: "
					+ UnitsHelpers.ConvertUnits(minUUT.capacityInLbf, "lbf", minUUT.units).ToString("#,##0.###") +
					minUUT.units, "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				else
					result = DialogResult.Yes;
				if (result != DialogResult.Yes)
					throw new OperationCanceledException();
			}
			return GetUUTCapLbs();
		}

		/// <summary>
		/// Item3 holds each UUT's capacity in lbf. The list must not be empty, which ConfirmUUTCap
		/// makes sure of before calling this.
		/// </summary>
		private double GetUUTCapLbs()
		{
			return programInterface.UUTs.Select(x => x.Item3).Min();
		}

		/// <summary>
		/// Fills the grid with one row per string array, with each array's entries going into
		/// columns by position.
		/// </summary>
		private void ConvertListToDataGrid(List<string[]> sequence, DataGridView grid)
		{
			grid.Rows.Clear();
			// After Clear, a grid that keeps a blank new-entry row still has one row. Added rows
			// are inserted above that blank row, so an offset of 1 targets the row just added
			// rather than the placeholder.
			int offset = grid.RowCount == 0 ? 0 : 1;
			foreach (string[] step in sequence)
			{
				grid.Rows.Add();
				for (int i = 0; i < step.Length; i++)
				{
					grid.Rows[grid.RowCount - 1 - offset].Cells[i].Value = step[i];
				}
			}
		}

		/// <summary>
		/// Reads every row except the trailing new-entry row into string arrays, one entry per
		/// column, placed by column index.
		/// </summary>
		private List<string[]> ConvertDataGridToList(DataGridView grid)
		{
			List<string[]> details = new();
			foreach (DataGridViewRow row in grid.Rows)
			{
				if (row.Index + 1 == grid.RowCount)
				{	//'last' or empty row
					break;
				}
				string[] values = new string[row.Cells.Count];
				foreach (DataGridViewCell cell in row.Cells)
				{
					// Any empty cell aborts the whole read with an error message. The caller then
					// gets an empty list, the same result as an empty grid.
					if (cell.Value == null)
					{
						MessageBox.Show("Missing Data", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return new List<string[]>();
					}
					values[cell.ColumnIndex] = cell.Value.ToString();
				}
				details.Add(values);
			}
			return details;
		}
		#endregion


		/// <summary>
		/// Runs a meter search over the checked entries, keeping the search button disabled until
		/// programInterface.MeterSearch returns.
		/// </summary>
		private async Task MeterSearch()
		{
			// Yields first, so the caller's await returns control to the UI before the search
			// starts.
			await Task.Delay(1);
			meterSearchButton.Enabled = false;
			List<string> selectedMeters = meterSearchSelectionList.Items.Where(x => x.CheckState == CheckState.Checked).Select(x => x.Text).ToList();
			
			// Meters read through the UI are split from the rest and passed separately with
			// ManualMeterEntry as their reading callback. The other meters go in a list of their
			// own, and both lists pair each name with empty strings.
			List<string> UIReadingSelectedMeters = selectedMeters.Where(x => UIReadingMeters.Contains(x)).ToList();
			selectedMeters.RemoveAll(x => UIReadingSelectedMeters.Contains(x));
			
			programInterface.MeterSearch(selectedMeters.Select(x => (x, ("","")))
				.ToList(),
				UIReadingSelectedMeters.Select(x => (x, ("", ""), 
				new Func<string, string, Task<double>>(ManualMeterEntry)))
				.ToList());
			meterSearchButton.Enabled = true;
		}

		/// <summary>
		/// Loads the named machine into the advanced editor fields, including the four softness
		/// defaults. It does nothing if the load returns null.
		/// </summary>
		private void DisplayAdvMachineParas(string name)
		{
			MachineParameters mp = programInterface.LoadMachineParas(name);
			if (mp != null)
			{
				advMachineSerialNum.Text = mp.SerialNum;
				advMachineSerialNum.Refresh();
				// Capacity is stored in lbf and is converted only when the machine has display
				// units. Otherwise the lbf value is shown and the units box falls back to the
				// first entry in UnitsHelpers.Units.
				double capVal = mp.Capacity;

				if (!string.IsNullOrEmpty(mp.DisplayUnits))
					capVal = UnitsHelpers.ConvertUnits(capVal, "lbf", mp.DisplayUnits);
				try
				{
					if (double.TryParse(capVal.ToString(), out _))
						advMachineCapacityEntry.Text = FormatNumber(capVal);
				}
				catch
				{
					advMachineCapacityEntry.Text = capVal.ToString();
				}

				advMachineCapacityEntry.Refresh();
				if (!string.IsNullOrEmpty(mp.DisplayUnits))
					advMachineCapacityUnitsEntry.SelectedItem = mp.DisplayUnits;
				else
					advMachineCapacityUnitsEntry.SelectedItem = UnitsHelpers.Units[0].Item1;
				advMachineCapacityUnitsEntry.Refresh();
				
				advJackSizeEntry.Text = mp.JackSize;
				advJackSizeEntry.Refresh();
				
				machineDefaultPumpSoftnessEntry.Text = mp.PumpSoftness.ToString();
				machineDefaultPlungerSoftenssEntry.Text = mp.PlungerSoftness.ToString();
				machineDefaultValveSoftnessEntry.Text = mp.ValveSoftness.ToString();
				machineDefaultValveBurstSoftnessEntry.Text = mp.ValveBurstSoftness.ToString();
			}
		}

		/// <summary>
		/// Same loading as DisplayAdvMachineParas, but for the main settings fields and without the
		/// softness values.
		/// </summary>
		private void DisplayMachineParas(string name)
		{
			MachineParameters mp = programInterface.LoadMachineParas(name);
			if (mp != null)
			{
				machineSerialNumEntry.Text = mp.SerialNum;
				machineSerialNumEntry.Refresh();
				double capVal = mp.Capacity;

				if (!string.IsNullOrEmpty(mp.DisplayUnits))
					capVal = UnitsHelpers.ConvertUnits(capVal, "lbf", mp.DisplayUnits);

				try
				{
					if (double.TryParse(capVal.ToString(), out _))
						machineCapEntry.Text = FormatNumber(capVal.ToString());
				}
				catch
				{
					machineCapEntry.Text = capVal.ToString();
				}

				machineCapEntry.Refresh();
				machineJackSizeEntry.Text = mp.JackSize;
				machineJackSizeEntry.Refresh();
					
                if (!string.IsNullOrEmpty(mp.DisplayUnits))
					machineCapUnitEntry.SelectedItem = mp.DisplayUnits;
				else
					machineCapUnitEntry.SelectedItem = UnitsHelpers.Units[0].Item1;
				machineCapUnitEntry.Refresh();
			}
		}

		/// <summary>
		/// A measured plunger softness of 0 is treated as a tuning run that collected too little
		/// data, and nothing is shown or saved.
		/// </summary>
		private void TuningRunDialog()
		{
			if (programInterface.MeasuredPlungerSoftness == 0)
			{
				MessageBox.Show("Insufficient data was gathered for proper tuning.  Please try again.",
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			string message = "Tuning Results:\n";
			message += "\nMeasuredPlungerSoftness: " +
				SoftnessMessage(programInterface.MeasuredPlungerSoftness, programInterface.Machine.PlungerSoftness);
			message += "\nMeasuredPumpSoftness: " +
				SoftnessMessage(programInterface.MeasuredPumpSoftness, programInterface.Machine.PumpSoftness);
			message += "\nMeasuredValveSoftness: " +
				SoftnessMessage(programInterface.MeasuredValveSoftness, programInterface.Machine.ValveSoftness);
			message += "\nMeasuredValveBurstSoftness: " +
				SoftnessMessage(programInterface.MeasuredValveBurstSoftness, programInterface.Machine.ValveBurstSoftness);

			message += "\n\nAccept Results?";
			DialogResult result = MessageBox.Show(message, "Results", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

			// On Yes, the measured values are placed in the advanced editor fields for the current
			// machine before SaveMachineAdvanced is called. The machine parameters are reloaded
			// and a new instrument is made whichever answer is given.
			if (result == DialogResult.Yes)
			{
				advMachineEditorEntry.SelectedItem = machineDisplay.Text;
				machineDefaultPlungerSoftenssEntry.Text = programInterface.MeasuredPlungerSoftness.ToString();
				machineDefaultPumpSoftnessEntry.Text = programInterface.MeasuredPumpSoftness.ToString();
				machineDefaultValveSoftnessEntry.Text = programInterface.MeasuredValveSoftness.ToString();
				machineDefaultValveBurstSoftnessEntry.Text = programInterface.MeasuredValveBurstSoftness.ToString();
				SaveMachineAdvanced();
			}
			programInterface.UpdateMachineParas(machineDisplay.Text);
			programInterface.NewInstrument();

		}

		/// <summary>
		/// Reports only whether the tuning run gathered data, using the same zero check as
		/// TuningRunDialog; it saves nothing.
		/// </summary>
		private void TempTuningRunDialog()
		{
			if (programInterface.MeasuredPlungerSoftness == 0)
			{
				MessageBox.Show("Insufficient data was gathered for proper tuning.  Please try again.",
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			MessageBox.Show("Tuning Run Complete", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Equal values mean the run did not change that softness. For example, new 0.5 and old 0.5
		/// give "0.5, Unchanged, not enough data", while new 0.7 and old 0.5 give "0.7".
		/// </summary>
		private string SoftnessMessage(double newValue, double oldValue)
		{
			if (newValue == oldValue)
				return oldValue + ", Unchanged, not enough data";
			return newValue.ToString();
		}

		/// <summary>
		/// A NaN zero reading marks a calibration that gathered too little data. The calibration is
		/// applied only if the user accepts the shown readings.
		/// </summary>
		private void PressureSensorCalRunDialog()
		{
			if (double.IsNaN(programInterface.PressureSensorCalZeroReading))
			{
				MessageBox.Show("Insufficient data was gathered for proper calibration.  Please try again.",
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			string message = "Pressure Sensor Calibration Results:\n";
			message += "\nZero Pressure Reading: " + programInterface.PressureSensorCalZeroReading;
			message += "\nSecond Measurement Pressure: " +
				programInterface.PressureSensorCalSecondPressure;
			message += "\nSecond Pressure Reading: " +
				programInterface.PressureSensorCalSecondReading;

			message += "\n\nAccept Results?";
			DialogResult result = MessageBox.Show(message, "Results", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

			if (result == DialogResult.Yes)
			{
				programInterface.UpdatePressureSensorCalibration();
			}
			
		}

		/// <summary>
		/// Shows the hex entry dialog modally. Its static Logger is set only while the dialog is
		/// open. OkButtonClicked lets the caller tell a cancel apart from entered values, which may
		/// be null.
		/// </summary>
		private (int? MeterId, int? DataTag, bool OkButtonClicked) GetMeterIdAndDataTagFromDialog()
		{
			using T24HexInputDialog dialog = new T24HexInputDialog();
			T24HexInputDialog.Logger = Logger;
			dialog.ShowDialog();
			T24HexInputDialog.Logger = null;
			return (dialog.UserProvidedHexMeterId, dialog.UserProvidedHexDataTag, dialog.OkButtonClicked);
		}

		/// <summary>
		/// Same pattern as the hex dialog, but this dialog's Logger is an instance property and is
		/// cleared once the dialog closes.
		/// </summary>
		private (bool SetMeterToDividedMV, double Divisor, bool OkButtonClicked) GetDivisorAndSettingsFromDialog()
		{
			using FlukeDivisorEntry dialog = new FlukeDivisorEntry();
			dialog.Logger = Logger;
			dialog.ShowDialog();
			dialog.Logger = null;
			return (dialog.SetMeterToReadMV, dialog.Divisor, dialog.OkButtonClicked);
		}

		#endregion
		#region UIControls
		/// <summary>
		/// Start and stop are always toggled opposite each other, and test details can be edited
		/// only while no run is active.
		/// </summary>
		private void EnableRunControls()
		{
			startButton.Enabled = true;
			stopButton.Enabled = false;
			testDetailsPage.Enabled = true;
		}

		private void DisableRunControls()
		{
			startButton.Enabled = false;
			stopButton.Enabled = true;
			testDetailsPage.Enabled = false;
		}

		/// <summary>
		/// Exercise and pressure-sensor calibration runs leave the sequence grid and its selectors
		/// editable. Every other run type greys them out to match the disabled look.
		/// </summary>
		private void DisableInputControls(RunType type)
		{
			settingsPageLayout.Enabled = false;
			loadCellSearchTableLayout.Enabled = false;
			loadCellSearchTableLayout.Enabled = false;
			if (type != RunType.Exercise && type != RunType.PressureSensorCal)
			{
				sequenceDisplay.Enabled = false;
				sequenceDisplay.ForeColor = SystemColors.GrayText;
				sequenceDisplay.DefaultCellStyle.BackColor = SystemColors.Control;
				sequenceDisplay.ColumnHeadersDefaultCellStyle.BackColor = SystemColors.Control;
				sequenceDisplay.RowHeadersDefaultCellStyle.BackColor = SystemColors.Control;
				sequenceSelection.Enabled = false;
				testSequenceUnitSelection.Enabled = false;
			}
		}

		/// <summary>
		/// The default run type re-enables everything. For Exercise nothing is changed here,
		/// because DisableInputControls left the sequence controls on for that run type.
		/// </summary>
		private void EnableInputControls(RunType type = default)
		{
			if (type != RunType.Exercise)
			{
				loadCellSearchTableLayout.Enabled = false;
				settingsPageLayout.Enabled = true;
				meterSearchButton.Enabled = true;
				loadCellSearchTableLayout.Enabled = true;
				sequenceDisplay.Enabled = true;
				sequenceDisplay.ForeColor = SystemColors.WindowText;
				sequenceDisplay.DefaultCellStyle.BackColor = SystemColors.Window;
				sequenceDisplay.ColumnHeadersDefaultCellStyle.BackColor = SystemColors.Window;
				sequenceDisplay.RowHeadersDefaultCellStyle.BackColor = SystemColors.Window;
				sequenceSelection.Enabled = true;
				testSequenceUnitSelection.Enabled = true;
			}
		}


		private void SequenceDisplay_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			// Column 1 of the sequence grid holds the hold time, which new rows take from the
			// typical hold time entry.
			DataGridViewCell cell = sequenceDisplay.Rows[e.RowIndex].Cells[1];

			// When the grid's blank new-row is the one just added, the hold time goes to the real
			// row above it; if there is no row above it, nothing is set.
			if (e.RowIndex == sequenceDisplay.RowCount - 1)
			{   //'last' row just added may actually be an extra empty row that should be deleted
				if (e.RowIndex == 0)
					return;
				cell = sequenceDisplay.Rows[e.RowIndex - 1].Cells[1];
			}

			cell.Value = typHoldTimeEntry.Text;
		}


		/// <summary>
		/// async void, because this is an event handler and the run is started from the UI.
		/// </summary>
		private async void exerciseButton_Click(object sender, EventArgs e)
		{
			Logger.Trace("Exercise Button Pressed");
			await BeginCalAsync(RunType.Exercise, true);
		}
		#endregion

		#region PasswordHash
		/// <summary>
		/// Derives a key with PBKDF2 over SHA-512 using a new random 16-byte salt. It returns
		/// "iterations.salt.key" with base64 salt and key, for example
		/// "10000.&lt;salt&gt;.&lt;key&gt;" for 10000 iterations. An empty password gives an empty
		/// string, which VerifyPassword accepts against an empty password.
		/// </summary>
		public static string HashPassword(string password, int iterations)
		{
			if (password == "")
			{
				return "";
			}
			var deriveBytes = new Rfc2898DeriveBytes(password, 16, iterations, HashAlgorithmName.SHA512);
			string key = Convert.ToBase64String(deriveBytes.GetBytes(KeySize));
			string salt = Convert.ToBase64String(deriveBytes.Salt);
			return $"{iterations}.{salt}.{key}";
		}
		/// <summary>
		/// Rebuilds the key from the password using the salt and iteration count stored in the
		/// hash, then compares the bytes. An empty hash with a non-empty password fails at
		/// Convert.ToInt32(""), which throws FormatException, so false is returned.
		/// </summary>
		public bool VerifyPassword(string hash, string password)
		{
			if (hash == "" && password == "")
			{
				return true;
			}

			string[] parts;
			int iterations;
			byte[] salt;
			byte[] hashBytes;

			try
			{
				parts = hash.Split('.');
				iterations = Convert.ToInt32(parts[0]);
				salt = Convert.FromBase64String(parts[1]);
				hashBytes = Convert.FromBase64String(parts[2]);
			}
			catch (FormatException)
			{
				return false;
			}

			var deriveBytes = new Rfc2898DeriveBytes(password, salt, iterations, HashAlgorithmName.SHA512);

			return deriveBytes.GetBytes(KeySize).SequenceEqual(hashBytes);
		}
		#endregion
		#region Misc.
		/// <summary>
		/// Only the form's top-level controls are switched. Their children follow their parents'
		/// enabled state.
		/// </summary>
		private void DisableAllControls()
		{
			foreach (Control c in Controls)
			{
				c.Enabled = false;
			}
		}
		private void EnableAllControls()
		{
			foreach (Control c in Controls)
			{
				c.Enabled = true;
			}
		}
		#endregion Misc.
		#region Events
		/// <summary>
		/// Handles tab Selecting and Deselecting through one cancelable event, so setting e.Cancel
		/// keeps the current tab. The header text is updated before any check, even when the change
		/// is later cancelled.
		/// </summary>
		private void mainTabChanged(object sender, TabControlCancelEventArgs e)
		{
			currentTabDisplay.Text = e.TabPage.Text.ToUpper();
			if (e.TabPage == advancedPage)
			{
				// Once AdvancedUnlocked has been set, later selections of the advanced tab skip
				// the password prompt.
				if (AdvancedUnlocked) return;
				PasswordDialog passwordDialog = new PasswordDialog("Enter Password for Advanced Mode");

				passwordDialog.ShowDialog(this);
				if (passwordDialog.DialogResult == DialogResult.OK) {
					// The form is disabled while the password is verified and enabled again
					// afterwards on every path, including a cancelled dialog.
					DisableAllControls();
					if (!VerifyPassword(AdvancedModeHash, passwordDialog.input))
					{
						MessageBox.Show("Wrong Password");
						e.Cancel = true;
					}
					else
					{
						AdvancedUnlocked = true;
					}
				} else {
					e.Cancel = true;
				}
				EnableAllControls();
				passwordDialog.Dispose();
			}
			else if ((sender as TabControl).SelectedTab == loadCellSelectionPage && e.Action == TabControlAction.Deselecting)
			{	//check for unapplied changes
				if (!CheckIfMetersUpToDate())
				{
					DialogResult result = MessageBox.Show("Discard Unapplied Changes?",
						"", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);

					if (result == DialogResult.OK)
					{	//turn checked boxes back on and undo any unapplied changes
						// Reset notifications make the handlers rebuild the selection grids from
						// the lists already applied in programInterface.
						UUTMetersChangedHandler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
						StandardMetersChangedHandler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
						OpenMetersChangedHandler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
						SelectedStandardsChanged(this, new EventArgs());
						SelectedUUTsChanged(this, new EventArgs());
					}
					else
					{
						e.Cancel = true;
					}
				}				
			}
			else if ((sender as TabControl).SelectedTab == refCellEditorPage)
			{	//set refpd's display units drop down to whatever is selected in the display units drop down
				// Applies only when no reference cells exist yet, and only if the display units
				// text is found in the capacity units list.
				if (referenceCellNames.Count == 0 && displayUnitSelection.SelectedIndex >= 0)
				{
					int newIndex = refCellCapacityUnitsEntry.FindString(displayUnitSelection.Text);
					if (newIndex >= 0 && newIndex < refCellCapacityUnitsEntry.Items.Count)
						refCellCapacityUnitsEntry.SelectedIndex = newIndex;
				}
			}
		}

		/// <summary>
		/// Each applied meter is removed from its checklist when a matching grid row is found, so
		/// duplicate rows must each match a separate entry.
		/// </summary>
		private bool CheckIfMetersUpToDate()
		{	//returns true if all changes have been applied.  returns false if there are unapplied changes
			List<(string SN, string Name)> checkedMeters = programInterface.References.Select(x =>
				(x.Item1.SerialNumber, x.Item2.Name)).ToList();

			for (int i = 0; i < standardCellSelectionTableLayout.RowCount; i++)
			{	//check refpd selection list for changes
				try
				{
					(string SN, string Name) meter = (standardCellSelectionTableLayout.GetControlFromPosition(0, i).Text,
						standardCellSelectionTableLayout.GetControlFromPosition(1, i).Text);

					if (checkedMeters.Contains(meter))
						checkedMeters.Remove(meter);		//if refpd is already in checklist, remove from list.  idm if it has different units
					else
						return false;
				}
				catch (NullReferenceException)
				{
					// GetControlFromPosition returns null past the filled rows, and reading Text
					// then throws. This is treated as the end of the list, which is fine only if
					// every applied meter has already been matched.
					if (checkedMeters.Count != 0)	//we removed all the from checklist, but there was a different # rows.  (nulls b/c out of bounds)
						return false;
				}
			}
			if (checkedMeters.Count != 0)
				return false;

			// Tuples compare by position, so the first element of each applied UUT is compared
			// with the column 1 text that CreateUUT reads.
			List<(string SN, string Name, double Capacity, string DisplayUnit, string InputFilename)> checkedUUTMetersAndCapacities = programInterface.UUTs.Select(x =>
				(x.Item1, x.Item2.SerialNumber, x.Item3, x.Item4, x.Item5)).ToList();

			for (int i = 0; i < uutCellSelectionTableLayout.RowCount; i++)
			{	//check uut selection list for changes
				try
				{
					(string Name, string SN, double Capacity, string DisplayUnits, string InputFilename) uutMeter = CreateUUT(i);

					if (checkedUUTMetersAndCapacities.Contains(uutMeter))		//check name and serial number
						checkedUUTMetersAndCapacities.Remove(uutMeter);
					else
						return false;
				}
				catch (NullReferenceException)
				{
					if (checkedUUTMetersAndCapacities.Count != 0)	//we removed all the from checklist, but there was a different # rows.  (nulls b/c out of bounds)
						return false;
				}
				catch (FormatException)
				{
					return false;
				}
			}
			if (checkedUUTMetersAndCapacities.Count != 0)
				return false;
			return true;

		}
        #endregion Events

        /// <summary>
        /// Builds one UUT tuple from grid row i. Column 1 gives the first element and column 0 the
        /// second, and the capacity in column 2 is converted from the column 3 units to lbf. Meters
        /// read through the UI always get an empty input filename. Other meters take the column 4
        /// text only when that cell is a combo box.
        /// </summary>
        private (string SerialNumber, string Name, double Capacity, string DisplayUnits, string InputFilename) CreateUUT(int i)
        {
            (string SerialNumber, string Name, double Capacity, string DisplayUnits, string InputFilename) meter = (
                ((uutCellSelectionTableLayout.GetControlFromPosition(1, i) as MaterialTextBox2)).Text,
                ((uutCellSelectionTableLayout.GetControlFromPosition(0, i) as MaterialLabel)).Text,
                UnitsHelpers.ConvertUnits(double.Parse((uutCellSelectionTableLayout.GetControlFromPosition(2, i) as MaterialTextBox2)
                .Text), (uutCellSelectionTableLayout.GetControlFromPosition(3, i) as MaterialComboBox).Text, "lbf"),
                ((uutCellSelectionTableLayout.GetControlFromPosition(3, i) as MaterialComboBox).Text), "");
            if (!UIReadingMeters.Contains((uutCellSelectionTableLayout.GetControlFromPosition(0, i) as MaterialLabel).Text))
            {
                meter = (meter.SerialNumber, meter.Name, meter.Capacity, meter.DisplayUnits,
                (!(uutCellSelectionTableLayout.GetControlFromPosition(4, i) is MaterialComboBox) ? ""
                : (uutCellSelectionTableLayout.GetControlFromPosition(4, i) as MaterialComboBox).Text));
            }
            return meter;
        }

        /// <summary>
        /// Starts a Tuning run. ConfirmUUTCap returns the machine capacity for Tuning without
        /// prompting.
        /// </summary>
        private async void tuningRoutineButton_Click(object sender, EventArgs e)
		{
			await BeginCalAsync(RunType.Tuning, true);
		}
	}
}
