/*
 * Creates and arranges the form's tabbed controls and wires their event handlers.
 */
using MaterialSkin.Controls;

namespace ElvoTia
{
	public partial class ElvoTia : MaterialForm
	{
		/// <summary>
		/// Creates every control before configuring any, then continues in five part methods.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			tabControl1 = new MaterialSkin.Controls.MaterialTabControl();
			loadCellSelectionPage = new System.Windows.Forms.TabPage();
			loadCellSearchTableLayout = new System.Windows.Forms.TableLayoutPanel();
			uutCellSelectionTableLayout = new System.Windows.Forms.TableLayoutPanel();
			meterSearchLabel = new MaterialSkin.Controls.MaterialLabel();
			meterSearchSelectionList = new MaterialSkin.Controls.MaterialCheckedListBox();
			standardSelectionLabel = new MaterialSkin.Controls.MaterialLabel();
			meterSearchButton = new MaterialSkin.Controls.MaterialButton();
			standardSelectionList = new MaterialSkin.Controls.MaterialCheckedListBox();
			UUTSelectionLabel = new MaterialSkin.Controls.MaterialLabel();
			UUTSelectionList = new MaterialSkin.Controls.MaterialCheckedListBox();
			standardCellSelectionTableLayout = new System.Windows.Forms.TableLayoutPanel();
			standardMeterApplyButton = new MaterialSkin.Controls.MaterialButton();
			UUTMeterApplyButton = new MaterialSkin.Controls.MaterialButton();
			safetyMessage = new MaterialSkin.Controls.MaterialLabel();
			testDetailsPage = new System.Windows.Forms.TabPage();
			tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
			ExerciseSettingsCard = new MaterialSkin.Controls.MaterialCard();
			tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
			exerciseSafetyPointCheck = new MaterialSkin.Controls.MaterialCheckbox();
			ExerciseSettingsLabel = new MaterialSkin.Controls.MaterialLabel();
			exerciseHoldTime = new MaterialSkin.Controls.MaterialTextBox2();
			runAfterExerciseCheck = new MaterialSkin.Controls.MaterialCheckbox();
			exerciseNumEntry = new MaterialSkin.Controls.MaterialTextBox2();
			exerciseButton = new MaterialSkin.Controls.MaterialButton();
			SequenceDetailsCard = new MaterialSkin.Controls.MaterialCard();
			tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
			SequenceDetailsLabel = new MaterialSkin.Controls.MaterialLabel();
			typHoldTimeEntry = new MaterialSkin.Controls.MaterialTextBox2();
			testSequenceUnitSelection = new MaterialSkin.Controls.MaterialComboBox();
			sequenceDisplay = new System.Windows.Forms.DataGridView();
			loads = new System.Windows.Forms.DataGridViewTextBoxColumn();
			holdTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			sequenceSelection = new MaterialSkin.Controls.MaterialComboBox();
			tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			startButton = new MaterialSkin.Controls.MaterialButton();
			temporaryTuningButton = new MaterialSkin.Controls.MaterialButton();
			tareStandardButtong = new MaterialSkin.Controls.MaterialButton();
			allowableOverloadEntry = new MaterialSkin.Controls.MaterialTextBox2();
			activeTestPage = new System.Windows.Forms.TabPage();
			tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			materialCard1 = new MaterialSkin.Controls.MaterialCard();
			activeTestDisplay = new System.Windows.Forms.DataGridView();
			dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			materialCard11 = new MaterialSkin.Controls.MaterialCard();
			tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
			manualControlPanel = new System.Windows.Forms.TableLayoutPanel();
			bumpDownButton = new MaterialSkin.Controls.MaterialButton();
			bumpButton = new MaterialSkin.Controls.MaterialButton();
			bumpSlider = new MaterialSkin.Controls.MaterialSlider();
			arrowKeyEnableButton = new MaterialSkin.Controls.MaterialButton();
			ManualControlCard = new MaterialSkin.Controls.MaterialCard();
			tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
			manualLoadEntry = new MaterialSkin.Controls.MaterialTextBox2();
			manualControlUnitSelection = new MaterialSkin.Controls.MaterialComboBox();
			manualControlButton = new MaterialSkin.Controls.MaterialButton();
			takeReadingButton = new MaterialSkin.Controls.MaterialButton();
			ManualControlLabel = new MaterialSkin.Controls.MaterialLabel();
			stepTimeDisplay = new MaterialSkin.Controls.MaterialTextBox2();
			overshootDisplay = new MaterialSkin.Controls.MaterialTextBox2();
			uutReadingPanel = new System.Windows.Forms.TableLayoutPanel();
			resultsPage = new System.Windows.Forms.TabPage();
			tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
			simpleResultsDisplay = new System.Windows.Forms.DataGridView();
			dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			resultsDisplay = new System.Windows.Forms.DataGridView();
			dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			materialLabel1 = new MaterialSkin.Controls.MaterialLabel();
			materialLabel2 = new MaterialSkin.Controls.MaterialLabel();
			exportToCSVButton = new MaterialSkin.Controls.MaterialButton();
			exportToSyreviaTemplate = new MaterialSkin.Controls.MaterialButton();
			exportSimpleToCSVButton = new MaterialSkin.Controls.MaterialButton();
			exportToTemplateButton = new MaterialSkin.Controls.MaterialButton();
			settingsPage = new System.Windows.Forms.TabPage();
			settingsPageLayout = new System.Windows.Forms.TableLayoutPanel();
			machineSelection = new MaterialSkin.Controls.MaterialComboBox();
			defaultUnitSelection = new MaterialSkin.Controls.MaterialComboBox();
			settingsPageParameterSetButton = new MaterialSkin.Controls.MaterialButton();
			materialCard6 = new MaterialSkin.Controls.MaterialCard();
			supPassChangeButton = new MaterialSkin.Controls.MaterialButton();
			supLockButton = new MaterialSkin.Controls.MaterialButton();
			newSupPasswordInput = new MaterialSkin.Controls.MaterialTextBox2();
			SupervisorPasswordLabel = new MaterialSkin.Controls.MaterialLabel();
			supUnlockButton = new MaterialSkin.Controls.MaterialButton();
			currentSupPassInput = new MaterialSkin.Controls.MaterialTextBox2();
			allowableOvershootEntry = new MaterialSkin.Controls.MaterialTextBox2();
			settleRangeEntry = new MaterialSkin.Controls.MaterialTextBox2();
			settleReadingRangeEntry = new MaterialSkin.Controls.MaterialTextBox2();
			reachSetPointForReadingCheckBox = new MaterialSkin.Controls.MaterialCheckbox();
			numberAverageReadingsEntry = new MaterialSkin.Controls.MaterialTextBox2();
			pressureBuildTimeoutEntry = new MaterialSkin.Controls.MaterialTextBox2();
			referenceDisplayResolutionEntry = new MaterialSkin.Controls.MaterialTextBox();
			referenceZeroCorrectionSelection = new MaterialSkin.Controls.MaterialComboBox();
			referenceFilterSelection = new MaterialSkin.Controls.MaterialComboBox();
			defaultReferenceResolutionSeelction = new MaterialSkin.Controls.MaterialCheckbox();
			UUTLoadCorrectionSelection = new MaterialSkin.Controls.MaterialCheckbox();
			enableManualControlsCheckBox = new MaterialSkin.Controls.MaterialCheckbox();
			autoTareUUTsCheckBox = new MaterialSkin.Controls.MaterialCheckbox();
			sequenceBuilderPage = new System.Windows.Forms.TabPage();
			tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			sequenceBuilderEntry = new System.Windows.Forms.DataGridView();
			dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			deleteSequenceButton = new MaterialSkin.Controls.MaterialButton();
			sequenceBuilderNameEntry = new MaterialSkin.Controls.MaterialComboBox();
			newSequenceButton = new MaterialSkin.Controls.MaterialButton();
			saveSequenceButton = new MaterialSkin.Controls.MaterialButton();
			sequenceUnitSelection = new MaterialSkin.Controls.MaterialComboBox();
			refCellEditorPage = new System.Windows.Forms.TabPage();
			tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			newReferenceButton = new MaterialSkin.Controls.MaterialButton();
			materialCard8 = new MaterialSkin.Controls.MaterialCard();
			referenceCoefficientEntry = new System.Windows.Forms.DataGridView();
			dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			CoefficientsLabel = new MaterialSkin.Controls.MaterialLabel();
			saveReferenceButton = new MaterialSkin.Controls.MaterialButton();
			refCellCapacityEntry = new MaterialSkin.Controls.MaterialTextBox2();
			refCellSerialNumEntry = new MaterialSkin.Controls.MaterialTextBox2();
			deleteReferenceButton = new MaterialSkin.Controls.MaterialButton();
			referenceCellEditorSelection = new MaterialSkin.Controls.MaterialComboBox();
			refCellCapacityUnitsEntry = new MaterialSkin.Controls.MaterialComboBox();
			machineEditorPage = new System.Windows.Forms.TabPage();
			tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			newMachineButton = new MaterialSkin.Controls.MaterialButton();
			machineJackSizeEntry = new MaterialSkin.Controls.MaterialComboBox();
			machineCapUnitEntry = new MaterialSkin.Controls.MaterialComboBox();
			machineSerialNumEntry = new MaterialSkin.Controls.MaterialTextBox2();
			machineCapEntry = new MaterialSkin.Controls.MaterialTextBox2();
			saveMachineButton = new MaterialSkin.Controls.MaterialButton();
			machineEditorSelection = new MaterialSkin.Controls.MaterialComboBox();
			deleteMachineButton = new MaterialSkin.Controls.MaterialButton();
			advancedPage = new System.Windows.Forms.TabPage();
			materialCard10 = new MaterialSkin.Controls.MaterialCard();
			debugDisplay = new MaterialSkin.Controls.MaterialMultiLineTextBox2();
			materialCard9 = new MaterialSkin.Controls.MaterialCard();
			materialTabSelector2 = new MaterialSkin.Controls.MaterialTabSelector();
			tabControl4 = new MaterialSkin.Controls.MaterialTabControl();
			advInitializePage = new System.Windows.Forms.TabPage();
			advMachinePage = new System.Windows.Forms.TabPage();
			tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			pressureSensorCalButton = new MaterialSkin.Controls.MaterialButton();
			advMachineEditorEntry = new MaterialSkin.Controls.MaterialComboBox();
			advDeleteMachineButton = new MaterialSkin.Controls.MaterialButton();
			tuningRoutineButton = new MaterialSkin.Controls.MaterialButton();
			advMachineSerialNum = new MaterialSkin.Controls.MaterialTextBox2();
			advMachineSaveButton = new MaterialSkin.Controls.MaterialButton();
			machineDefaultPumpSoftnessEntry = new MaterialSkin.Controls.MaterialTextBox2();
			machineDefaultValveSoftnessEntry = new MaterialSkin.Controls.MaterialTextBox2();
			advJackSizeEntry = new MaterialSkin.Controls.MaterialComboBox();
			advMachineCapacityUnitsEntry = new MaterialSkin.Controls.MaterialComboBox();
			machineDefaultPlungerSoftenssEntry = new MaterialSkin.Controls.MaterialTextBox2();
			advMachineCapacityEntry = new MaterialSkin.Controls.MaterialTextBox2();
			machineDefaultValveBurstSoftnessEntry = new MaterialSkin.Controls.MaterialTextBox2();
			advStatusPage = new System.Windows.Forms.TabPage();
			testDataButton = new MaterialSkin.Controls.MaterialButton();
			stopButton = new MaterialSkin.Controls.MaterialButton();
			resetButton = new MaterialSkin.Controls.MaterialButton();
			clearDataButton = new MaterialSkin.Controls.MaterialButton();
			runEndingLabel = new MaterialSkin.Controls.MaterialLabel();
			exercisingLabel = new MaterialSkin.Controls.MaterialLabel();
			fileSystemWatcher1 = new System.IO.FileSystemWatcher();
			machineDisplay = new MaterialSkin.Controls.MaterialTextBox2();
			refCellDisplay = new MaterialSkin.Controls.MaterialTextBox2();
			saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
			materialCard7 = new MaterialSkin.Controls.MaterialCard();
			tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
			divider = new System.Windows.Forms.Label();
			setPointDisplay = new MaterialSkin.Controls.MaterialTextBox2();
			refReadingDisplay = new MaterialSkin.Controls.MaterialTextBox2();
			displayUnitSelection = new MaterialSkin.Controls.MaterialComboBox();
			offsetLabel = new MaterialSkin.Controls.MaterialLabel();
			offsetDisplay = new MaterialSkin.Controls.MaterialLabel();
			setPointForceDisplay = new MaterialSkin.Controls.MaterialLabel();
			loadDisplay = new MaterialSkin.Controls.MaterialLabel();
			setPointForceDisplayLabel = new MaterialSkin.Controls.MaterialLabel();
			loadDisplayLabel = new MaterialSkin.Controls.MaterialLabel();
			pictureBox1 = new System.Windows.Forms.PictureBox();
			materialCheckbox1 = new MaterialSkin.Controls.MaterialCheckbox();
			tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			currentTabDisplay = new System.Windows.Forms.Label();
			openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			shutDownRequestPanel = new System.Windows.Forms.TableLayoutPanel();
			shutdownRequestMessage = new System.Windows.Forms.Label();
			shutdownYesButton = new MaterialSkin.Controls.MaterialButton();
			shutdownNoButton = new MaterialSkin.Controls.MaterialButton();
			tabControl1.SuspendLayout();
			loadCellSelectionPage.SuspendLayout();
			loadCellSearchTableLayout.SuspendLayout();
			testDetailsPage.SuspendLayout();
			tableLayoutPanel14.SuspendLayout();
			ExerciseSettingsCard.SuspendLayout();
			tableLayoutPanel8.SuspendLayout();
			SequenceDetailsCard.SuspendLayout();
			tableLayoutPanel13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)sequenceDisplay).BeginInit();
			tableLayoutPanel4.SuspendLayout();
			activeTestPage.SuspendLayout();
			tableLayoutPanel5.SuspendLayout();
			materialCard1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)activeTestDisplay).BeginInit();
			materialCard11.SuspendLayout();
			tableLayoutPanel15.SuspendLayout();
			manualControlPanel.SuspendLayout();
			ManualControlCard.SuspendLayout();
			tableLayoutPanel12.SuspendLayout();
			resultsPage.SuspendLayout();
			tableLayoutPanel11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)simpleResultsDisplay).BeginInit();
			((System.ComponentModel.ISupportInitialize)resultsDisplay).BeginInit();
			settingsPage.SuspendLayout();
			settingsPageLayout.SuspendLayout();
			materialCard6.SuspendLayout();
			sequenceBuilderPage.SuspendLayout();
			tableLayoutPanel7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)sequenceBuilderEntry).BeginInit();
			refCellEditorPage.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			materialCard8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)referenceCoefficientEntry).BeginInit();
			machineEditorPage.SuspendLayout();
			tableLayoutPanel3.SuspendLayout();
			advancedPage.SuspendLayout();
			materialCard10.SuspendLayout();
			materialCard9.SuspendLayout();
			tabControl4.SuspendLayout();
			advMachinePage.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			advStatusPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)fileSystemWatcher1).BeginInit();
			((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
			materialCard7.SuspendLayout();
			tableLayoutPanel10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
			tableLayoutPanel6.SuspendLayout();
			shutDownRequestPanel.SuspendLayout();
			SuspendLayout();
			// 
			// tabControl1
			// 
			tabControl1.AllowDrop = true;
			tabControl1.Controls.Add(loadCellSelectionPage);
			tabControl1.Controls.Add(testDetailsPage);
			tabControl1.Controls.Add(activeTestPage);
			tabControl1.Controls.Add(resultsPage);
			tabControl1.Controls.Add(settingsPage);
			tabControl1.Controls.Add(sequenceBuilderPage);
			tabControl1.Controls.Add(refCellEditorPage);
			tabControl1.Controls.Add(machineEditorPage);
			tabControl1.Controls.Add(advancedPage);
			tabControl1.Depth = 0;
			tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			tabControl1.Location = new System.Drawing.Point(4, 233);
			tabControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			tabControl1.MouseState = MaterialSkin.MouseState.HOVER;
			tabControl1.Multiline = true;
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new System.Drawing.Size(920, 497);
			tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
			tabControl1.TabIndex = 0;
			tabControl1.Selecting += mainTabChanged;
			tabControl1.Deselecting += mainTabChanged;
			// 
			// loadCellSelectionPage
			// 
			loadCellSelectionPage.AutoScroll = true;
			loadCellSelectionPage.Controls.Add(loadCellSearchTableLayout);
			loadCellSelectionPage.Location = new System.Drawing.Point(4, 24);
			loadCellSelectionPage.Name = "loadCellSelectionPage";
			loadCellSelectionPage.Size = new System.Drawing.Size(912, 469);
			loadCellSelectionPage.TabIndex = 10;
			loadCellSelectionPage.Text = "Load Cell Selection";
			loadCellSelectionPage.UseVisualStyleBackColor = true;
			// 
			// loadCellSearchTableLayout
			// 
			loadCellSearchTableLayout.AutoScroll = true;
			loadCellSearchTableLayout.AutoSize = true;
			loadCellSearchTableLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			loadCellSearchTableLayout.ColumnCount = 4;
			loadCellSearchTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
			loadCellSearchTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			loadCellSearchTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			loadCellSearchTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			loadCellSearchTableLayout.Controls.Add(uutCellSelectionTableLayout, 2, 2);
			loadCellSearchTableLayout.Controls.Add(meterSearchLabel, 0, 0);
			loadCellSearchTableLayout.Controls.Add(meterSearchSelectionList, 0, 1);
			loadCellSearchTableLayout.Controls.Add(standardSelectionLabel, 1, 0);
			loadCellSearchTableLayout.Controls.Add(meterSearchButton, 0, 3);
			loadCellSearchTableLayout.Controls.Add(standardSelectionList, 1, 1);
			loadCellSearchTableLayout.Controls.Add(UUTSelectionLabel, 2, 0);
			loadCellSearchTableLayout.Controls.Add(UUTSelectionList, 2, 1);
			loadCellSearchTableLayout.Controls.Add(standardCellSelectionTableLayout, 1, 2);
			loadCellSearchTableLayout.Controls.Add(standardMeterApplyButton, 1, 3);
			loadCellSearchTableLayout.Controls.Add(UUTMeterApplyButton, 2, 3);
			loadCellSearchTableLayout.Controls.Add(safetyMessage, 0, 4);
			loadCellSearchTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			loadCellSearchTableLayout.Location = new System.Drawing.Point(0, 0);
			loadCellSearchTableLayout.Name = "loadCellSearchTableLayout";
			loadCellSearchTableLayout.RowCount = 5;
			loadCellSearchTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			loadCellSearchTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			loadCellSearchTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			loadCellSearchTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
			loadCellSearchTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			loadCellSearchTableLayout.Size = new System.Drawing.Size(912, 469);
			loadCellSearchTableLayout.TabIndex = 3;
			// 
			// uutCellSelectionTableLayout
			// 
			uutCellSelectionTableLayout.AutoSize = true;
			uutCellSelectionTableLayout.ColumnCount = 5;
			loadCellSearchTableLayout.SetColumnSpan(uutCellSelectionTableLayout, 2);
			uutCellSelectionTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			uutCellSelectionTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			uutCellSelectionTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			uutCellSelectionTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			uutCellSelectionTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			uutCellSelectionTableLayout.Dock = System.Windows.Forms.DockStyle.Top;
			uutCellSelectionTableLayout.Location = new System.Drawing.Point(440, 38);
			uutCellSelectionTableLayout.Name = "uutCellSelectionTableLayout";
			uutCellSelectionTableLayout.RowCount = 1;
			uutCellSelectionTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			uutCellSelectionTableLayout.Size = new System.Drawing.Size(469, 0);
			uutCellSelectionTableLayout.TabIndex = 29;
			// 
			// meterSearchLabel
			// 
			meterSearchLabel.AutoSize = true;
			meterSearchLabel.Depth = 0;
			meterSearchLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			meterSearchLabel.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			meterSearchLabel.Location = new System.Drawing.Point(3, 10);
			meterSearchLabel.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
			meterSearchLabel.MouseState = MaterialSkin.MouseState.HOVER;
			meterSearchLabel.Name = "meterSearchLabel";
			meterSearchLabel.Size = new System.Drawing.Size(194, 19);
			meterSearchLabel.TabIndex = 2;
			meterSearchLabel.Text = "Meters To Search For";
			// 
			// meterSearchSelectionList
			// 
			meterSearchSelectionList.AutoScroll = true;
			meterSearchSelectionList.AutoSize = true;
			meterSearchSelectionList.BackColor = System.Drawing.Color.Transparent;
			meterSearchSelectionList.Depth = 0;
			meterSearchSelectionList.Dock = System.Windows.Forms.DockStyle.Fill;
			meterSearchSelectionList.Location = new System.Drawing.Point(3, KeySize);
			meterSearchSelectionList.MouseState = MaterialSkin.MouseState.HOVER;
			meterSearchSelectionList.Name = "meterSearchSelectionList";
			meterSearchSelectionList.Size = new System.Drawing.Size(194, 1);
			meterSearchSelectionList.Striped = false;
			meterSearchSelectionList.StripeDarkColor = System.Drawing.Color.Empty;
			meterSearchSelectionList.TabIndex = 1;
			// 
			// standardSelectionLabel
			// 
			standardSelectionLabel.AutoSize = true;
			standardSelectionLabel.Depth = 0;
			standardSelectionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			standardSelectionLabel.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			standardSelectionLabel.Location = new System.Drawing.Point(203, 10);
			standardSelectionLabel.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
			standardSelectionLabel.MouseState = MaterialSkin.MouseState.HOVER;
			standardSelectionLabel.Name = "standardSelectionLabel";
			standardSelectionLabel.Size = new System.Drawing.Size(231, 19);
			standardSelectionLabel.TabIndex = 13;
			standardSelectionLabel.Text = "Select Reference Meter";
			// 
			// meterSearchButton
			// 
			meterSearchButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			meterSearchButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
			meterSearchButton.Depth = 0;
			meterSearchButton.Dock = System.Windows.Forms.DockStyle.Top;
			meterSearchButton.HighEmphasis = true;
			meterSearchButton.Icon = null;
			meterSearchButton.Location = new System.Drawing.Point(4, 44);
			meterSearchButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			meterSearchButton.MouseState = MaterialSkin.MouseState.HOVER;
			meterSearchButton.Name = "meterSearchButton";
			meterSearchButton.NoAccentTextColor = System.Drawing.Color.Empty;
			meterSearchButton.Size = new System.Drawing.Size(192, KeySize);
			meterSearchButton.TabIndex = 10;
			meterSearchButton.Text = "Search";
			meterSearchButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
			meterSearchButton.UseAccentColor = false;
			meterSearchButton.UseVisualStyleBackColor = true;
			meterSearchButton.Click += meterSearchButton_Click;
			// 
			// standardSelectionList
			// 
			standardSelectionList.AutoScroll = true;
			standardSelectionList.AutoSize = true;
			standardSelectionList.BackColor = System.Drawing.Color.Transparent;
			standardSelectionList.Depth = 0;
			standardSelectionList.Dock = System.Windows.Forms.DockStyle.Fill;
			standardSelectionList.Location = new System.Drawing.Point(203, KeySize);
			standardSelectionList.MouseState = MaterialSkin.MouseState.HOVER;
			standardSelectionList.Name = "standardSelectionList";
			standardSelectionList.Size = new System.Drawing.Size(231, 1);
			standardSelectionList.Striped = false;
			standardSelectionList.StripeDarkColor = System.Drawing.Color.Empty;
			standardSelectionList.TabIndex = 17;
			standardSelectionList.ControlAdded += StandardSelectionListChanged;
			standardSelectionList.ControlRemoved += StandardSelectionListChanged;
			// 
			// UUTSelectionLabel
			// 
			UUTSelectionLabel.AutoSize = true;
			loadCellSearchTableLayout.SetColumnSpan(UUTSelectionLabel, 2);
			UUTSelectionLabel.Depth = 0;
			UUTSelectionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			UUTSelectionLabel.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			UUTSelectionLabel.Location = new System.Drawing.Point(440, 10);
			UUTSelectionLabel.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
			UUTSelectionLabel.MouseState = MaterialSkin.MouseState.HOVER;
			UUTSelectionLabel.Name = "UUTSelectionLabel";
			UUTSelectionLabel.Size = new System.Drawing.Size(469, 19);
			UUTSelectionLabel.TabIndex = 15;
			UUTSelectionLabel.Text = "Select UUTs";
			// 
			// UUTSelectionList
			// 
			UUTSelectionList.AutoScroll = true;
			UUTSelectionList.AutoSize = true;
			UUTSelectionList.BackColor = System.Drawing.Color.Transparent;
			loadCellSearchTableLayout.SetColumnSpan(UUTSelectionList, 2);
			UUTSelectionList.Depth = 0;
			UUTSelectionList.Dock = System.Windows.Forms.DockStyle.Fill;
			UUTSelectionList.Location = new System.Drawing.Point(440, KeySize);
			UUTSelectionList.MouseState = MaterialSkin.MouseState.HOVER;
			UUTSelectionList.Name = "UUTSelectionList";
			UUTSelectionList.Size = new System.Drawing.Size(469, 1);
			UUTSelectionList.Striped = false;
			UUTSelectionList.StripeDarkColor = System.Drawing.Color.Empty;
			UUTSelectionList.TabIndex = 18;
			UUTSelectionList.ControlAdded += UUTSelectionListChanged;
			UUTSelectionList.ControlRemoved += UUTSelectionListChanged;
			// 
			// standardCellSelectionTableLayout
			// 
			standardCellSelectionTableLayout.AutoSize = true;
			standardCellSelectionTableLayout.ColumnCount = 2;
			standardCellSelectionTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			standardCellSelectionTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			standardCellSelectionTableLayout.Dock = System.Windows.Forms.DockStyle.Top;
			standardCellSelectionTableLayout.Location = new System.Drawing.Point(203, 38);
			standardCellSelectionTableLayout.Name = "standardCellSelectionTableLayout";
			standardCellSelectionTableLayout.RowCount = 1;
			standardCellSelectionTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			standardCellSelectionTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			standardCellSelectionTableLayout.Size = new System.Drawing.Size(231, 0);
			standardCellSelectionTableLayout.TabIndex = 19;
			// 
			// standardMeterApplyButton
			// 
			standardMeterApplyButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			standardMeterApplyButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
			standardMeterApplyButton.Depth = 0;
			standardMeterApplyButton.Dock = System.Windows.Forms.DockStyle.Top;
			standardMeterApplyButton.HighEmphasis = true;
			standardMeterApplyButton.Icon = null;
			standardMeterApplyButton.Location = new System.Drawing.Point(204, 44);
			standardMeterApplyButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			standardMeterApplyButton.MouseState = MaterialSkin.MouseState.HOVER;
			standardMeterApplyButton.Name = "standardMeterApplyButton";
			standardMeterApplyButton.NoAccentTextColor = System.Drawing.Color.Empty;
			standardMeterApplyButton.Size = new System.Drawing.Size(229, KeySize);
			standardMeterApplyButton.TabIndex = 20;
			standardMeterApplyButton.Text = "Apply";
			standardMeterApplyButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
			standardMeterApplyButton.UseAccentColor = false;
			standardMeterApplyButton.UseVisualStyleBackColor = true;
			standardMeterApplyButton.Click += standardMeterApplyButton_Click;
			// 
			// UUTMeterApplyButton
			// 
			UUTMeterApplyButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			loadCellSearchTableLayout.SetColumnSpan(UUTMeterApplyButton, 2);
			UUTMeterApplyButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
			UUTMeterApplyButton.Depth = 0;
			UUTMeterApplyButton.Dock = System.Windows.Forms.DockStyle.Top;
			UUTMeterApplyButton.HighEmphasis = true;
			UUTMeterApplyButton.Icon = null;
			UUTMeterApplyButton.Location = new System.Drawing.Point(441, 44);
			UUTMeterApplyButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			UUTMeterApplyButton.MouseState = MaterialSkin.MouseState.HOVER;
			UUTMeterApplyButton.Name = "UUTMeterApplyButton";
			UUTMeterApplyButton.NoAccentTextColor = System.Drawing.Color.Empty;
			UUTMeterApplyButton.Size = new System.Drawing.Size(467, KeySize);
			UUTMeterApplyButton.TabIndex = 21;
			UUTMeterApplyButton.Text = "Apply";
			UUTMeterApplyButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
			UUTMeterApplyButton.UseAccentColor = false;
			UUTMeterApplyButton.UseVisualStyleBackColor = true;
			UUTMeterApplyButton.Click += UUTMeterApplyButton_Click;
			// 
			// safetyMessage
			// 
			safetyMessage.AutoSize = true;
			loadCellSearchTableLayout.SetColumnSpan(safetyMessage, 4);
			safetyMessage.Depth = 0;
			safetyMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			safetyMessage.Font = new System.Drawing.Font("Roboto", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			safetyMessage.FontType = MaterialSkin.MaterialSkinManager.fontType.H5;
			safetyMessage.Location = new System.Drawing.Point(3, 79);
			safetyMessage.MouseState = MaterialSkin.MouseState.HOVER;
			safetyMessage.Name = "safetyMessage";
			safetyMessage.Size = new System.Drawing.Size(906, 390);
			safetyMessage.TabIndex = 30;
			safetyMessage.Text = "Warning: This system is designed to be used only with a Syrevia UCM and can generate very high forces.  See manual for further safety warnings before use.";
			// 
			// testDetailsPage
			// 
			testDetailsPage.Controls.Add(tableLayoutPanel14);
			testDetailsPage.ForeColor = System.Drawing.SystemColors.ControlText;
			testDetailsPage.Location = new System.Drawing.Point(4, 24);
			testDetailsPage.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			testDetailsPage.Name = "testDetailsPage";
			testDetailsPage.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
			testDetailsPage.Size = new System.Drawing.Size(912, 469);
			testDetailsPage.TabIndex = 0;
			testDetailsPage.Text = "Test Details";
			// 
			// tableLayoutPanel14
			// 
			tableLayoutPanel14.ColumnCount = 2;
			tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 400F));
			tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel14.Controls.Add(ExerciseSettingsCard, 0, 0);
			tableLayoutPanel14.Controls.Add(SequenceDetailsCard, 1, 0);
			tableLayoutPanel14.Controls.Add(tableLayoutPanel4, 0, 1);
			tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel14.Location = new System.Drawing.Point(4, 3);
			tableLayoutPanel14.Name = "tableLayoutPanel14";
			tableLayoutPanel14.RowCount = 2;
			tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tableLayoutPanel14.Size = new System.Drawing.Size(904, 463);
			tableLayoutPanel14.TabIndex = 12;
			// 
			// ExerciseSettingsCard
			// 
			ExerciseSettingsCard.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			ExerciseSettingsCard.Controls.Add(tableLayoutPanel8);
			ExerciseSettingsCard.Depth = 0;
			ExerciseSettingsCard.Dock = System.Windows.Forms.DockStyle.Fill;
			ExerciseSettingsCard.ForeColor = System.Drawing.Color.FromArgb(222, 0, 0, 0);
			ExerciseSettingsCard.Location = new System.Drawing.Point(14, 14);
			ExerciseSettingsCard.Margin = new System.Windows.Forms.Padding(14);
			ExerciseSettingsCard.MouseState = MaterialSkin.MouseState.HOVER;
			ExerciseSettingsCard.Name = "ExerciseSettingsCard";
			ExerciseSettingsCard.Padding = new System.Windows.Forms.Padding(14);
			ExerciseSettingsCard.Size = new System.Drawing.Size(372, 203);
			ExerciseSettingsCard.TabIndex = 3;
			// 
			// tableLayoutPanel8
			// 
			tableLayoutPanel8.ColumnCount = 2;
			tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tableLayoutPanel8.Controls.Add(exerciseSafetyPointCheck, 0, 4);
			tableLayoutPanel8.Controls.Add(ExerciseSettingsLabel, 0, 0);
			tableLayoutPanel8.Controls.Add(exerciseHoldTime, 0, 1);
			tableLayoutPanel8.Controls.Add(runAfterExerciseCheck, 0, 3);
			tableLayoutPanel8.Controls.Add(exerciseNumEntry, 1, 1);
			tableLayoutPanel8.Controls.Add(exerciseButton, 0, 2);
			tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel8.Location = new System.Drawing.Point(14, 14);
			tableLayoutPanel8.Name = "tableLayoutPanel8";
			tableLayoutPanel8.RowCount = 5;
			tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			tableLayoutPanel8.Size = new System.Drawing.Size(344, 175);
			tableLayoutPanel8.TabIndex = 18;
			// 
			// exerciseSafetyPointCheck
			// 
			exerciseSafetyPointCheck.AutoSize = true;
			exerciseSafetyPointCheck.Checked = true;
			exerciseSafetyPointCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			tableLayoutPanel8.SetColumnSpan(exerciseSafetyPointCheck, 2);
			exerciseSafetyPointCheck.Depth = 0;
			exerciseSafetyPointCheck.Dock = System.Windows.Forms.DockStyle.Fill;
			exerciseSafetyPointCheck.Location = new System.Drawing.Point(0, 142);
			exerciseSafetyPointCheck.Margin = new System.Windows.Forms.Padding(0);
			exerciseSafetyPointCheck.MouseLocation = new System.Drawing.Point(-1, -1);
			exerciseSafetyPointCheck.MouseState = MaterialSkin.MouseState.HOVER;
			exerciseSafetyPointCheck.Name = "exerciseSafetyPointCheck";
			exerciseSafetyPointCheck.ReadOnly = false;
			exerciseSafetyPointCheck.Ripple = true;
			exerciseSafetyPointCheck.Size = new System.Drawing.Size(344, 33);
			exerciseSafetyPointCheck.TabIndex = 18;
			exerciseSafetyPointCheck.Text = "10% Exercise Safety Point";
			exerciseSafetyPointCheck.UseVisualStyleBackColor = true;
			// 
			// ExerciseSettingsLabel
			// 
			ExerciseSettingsLabel.AutoSize = true;
			ExerciseSettingsLabel.Depth = 0;
			ExerciseSettingsLabel.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			ExerciseSettingsLabel.Location = new System.Drawing.Point(3, 0);
			ExerciseSettingsLabel.MouseState = MaterialSkin.MouseState.HOVER;
			ExerciseSettingsLabel.Name = "ExerciseSettingsLabel";
			ExerciseSettingsLabel.Size = new System.Drawing.Size(121, 19);
			ExerciseSettingsLabel.TabIndex = 5;
			ExerciseSettingsLabel.Text = "Exercise Settings";
			// 
			// exerciseHoldTime
			// 
			exerciseHoldTime.AnimateReadOnly = false;
			exerciseHoldTime.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			exerciseHoldTime.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			exerciseHoldTime.Depth = 0;
			exerciseHoldTime.Dock = System.Windows.Forms.DockStyle.Fill;
			exerciseHoldTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			exerciseHoldTime.HideSelection = true;
			exerciseHoldTime.Hint = "Exercise Hold Time (s)";
			exerciseHoldTime.LeadingIcon = null;
			exerciseHoldTime.Location = new System.Drawing.Point(4, 33);
			exerciseHoldTime.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			exerciseHoldTime.MaxLength = 32767;
			exerciseHoldTime.MouseState = MaterialSkin.MouseState.OUT;
			exerciseHoldTime.Name = "exerciseHoldTime";
			exerciseHoldTime.PasswordChar = '\0';
			exerciseHoldTime.PrefixSuffixText = null;
			exerciseHoldTime.ReadOnly = false;
			exerciseHoldTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
			exerciseHoldTime.SelectedText = "";
			exerciseHoldTime.SelectionLength = 0;
			exerciseHoldTime.SelectionStart = 0;
			exerciseHoldTime.ShortcutsEnabled = true;
			exerciseHoldTime.Size = new System.Drawing.Size(164, 48);
			exerciseHoldTime.TabIndex = 1;
			exerciseHoldTime.TabStop = false;
			exerciseHoldTime.Text = "30";
			exerciseHoldTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			exerciseHoldTime.TrailingIcon = null;
			exerciseHoldTime.UseSystemPasswordChar = false;
			// 
			// runAfterExerciseCheck
			// 
			runAfterExerciseCheck.AutoSize = true;
			tableLayoutPanel8.SetColumnSpan(runAfterExerciseCheck, 2);
			runAfterExerciseCheck.Depth = 0;
			runAfterExerciseCheck.Dock = System.Windows.Forms.DockStyle.Fill;
			runAfterExerciseCheck.Location = new System.Drawing.Point(0, 111);
			runAfterExerciseCheck.Margin = new System.Windows.Forms.Padding(0);
			runAfterExerciseCheck.MouseLocation = new System.Drawing.Point(-1, -1);
			runAfterExerciseCheck.MouseState = MaterialSkin.MouseState.HOVER;
			runAfterExerciseCheck.Name = "runAfterExerciseCheck";
			runAfterExerciseCheck.ReadOnly = false;
			runAfterExerciseCheck.Ripple = true;
			runAfterExerciseCheck.Size = new System.Drawing.Size(344, 31);
			runAfterExerciseCheck.TabIndex = 17;
			runAfterExerciseCheck.Text = "Run Sequence After Exercise";
			runAfterExerciseCheck.UseVisualStyleBackColor = true;
			// 
			// exerciseNumEntry
			// 
			exerciseNumEntry.AnimateReadOnly = false;
			exerciseNumEntry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			exerciseNumEntry.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			exerciseNumEntry.Depth = 0;
			exerciseNumEntry.Dock = System.Windows.Forms.DockStyle.Fill;
			exerciseNumEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			exerciseNumEntry.HideSelection = true;
			exerciseNumEntry.Hint = "# of Exercises";
			exerciseNumEntry.LeadingIcon = null;
			exerciseNumEntry.Location = new System.Drawing.Point(176, 33);
			exerciseNumEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			exerciseNumEntry.MaxLength = 32767;
			exerciseNumEntry.MouseState = MaterialSkin.MouseState.OUT;
			exerciseNumEntry.Name = "exerciseNumEntry";
			exerciseNumEntry.PasswordChar = '\0';
			exerciseNumEntry.PrefixSuffixText = null;
			exerciseNumEntry.ReadOnly = false;
			exerciseNumEntry.RightToLeft = System.Windows.Forms.RightToLeft.No;
			exerciseNumEntry.SelectedText = "";
			exerciseNumEntry.SelectionLength = 0;
			exerciseNumEntry.SelectionStart = 0;
			exerciseNumEntry.ShortcutsEnabled = true;
			exerciseNumEntry.Size = new System.Drawing.Size(164, 48);
			exerciseNumEntry.TabIndex = 4;
			exerciseNumEntry.TabStop = false;
			exerciseNumEntry.Text = "3";
			exerciseNumEntry.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			exerciseNumEntry.TrailingIcon = null;
			exerciseNumEntry.UseSystemPasswordChar = false;
			// 
			// exerciseButton
			// 
			exerciseButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			tableLayoutPanel8.SetColumnSpan(exerciseButton, 2);
			exerciseButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
			exerciseButton.Depth = 0;
			exerciseButton.Dock = System.Windows.Forms.DockStyle.Fill;
			exerciseButton.HighEmphasis = true;
			exerciseButton.Icon = null;
			exerciseButton.Location = new System.Drawing.Point(4, 83);
			exerciseButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			exerciseButton.MouseState = MaterialSkin.MouseState.HOVER;
			exerciseButton.Name = "exerciseButton";
			exerciseButton.NoAccentTextColor = System.Drawing.Color.Empty;
			exerciseButton.Size = new System.Drawing.Size(336, 25);
			exerciseButton.TabIndex = 0;
			exerciseButton.Text = "Start Exercise";
			exerciseButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
			exerciseButton.UseAccentColor = false;
			exerciseButton.UseVisualStyleBackColor = true;
			exerciseButton.Click += exerciseButton_Click;
			// 
			// SequenceDetailsCard
			// 
			SequenceDetailsCard.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			SequenceDetailsCard.Controls.Add(tableLayoutPanel13);
			SequenceDetailsCard.Depth = 0;
			SequenceDetailsCard.Dock = System.Windows.Forms.DockStyle.Fill;
			SequenceDetailsCard.ForeColor = System.Drawing.Color.FromArgb(222, 0, 0, 0);
			SequenceDetailsCard.Location = new System.Drawing.Point(414, 14);
			SequenceDetailsCard.Margin = new System.Windows.Forms.Padding(14);
			SequenceDetailsCard.MouseState = MaterialSkin.MouseState.HOVER;
			SequenceDetailsCard.Name = "SequenceDetailsCard";
			SequenceDetailsCard.Padding = new System.Windows.Forms.Padding(14);
			tableLayoutPanel14.SetRowSpan(SequenceDetailsCard, 2);
			SequenceDetailsCard.Size = new System.Drawing.Size(476, 435);
			SequenceDetailsCard.TabIndex = 11;
			// 
			// tableLayoutPanel13
			// 
			tableLayoutPanel13.ColumnCount = 2;
			tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
			tableLayoutPanel13.Controls.Add(SequenceDetailsLabel, 0, 0);
			tableLayoutPanel13.Controls.Add(typHoldTimeEntry, 0, 3);
			tableLayoutPanel13.Controls.Add(testSequenceUnitSelection, 1, 1);
			tableLayoutPanel13.Controls.Add(sequenceDisplay, 0, 2);
			tableLayoutPanel13.Controls.Add(sequenceSelection, 0, 1);
			tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel13.Location = new System.Drawing.Point(14, 14);
			tableLayoutPanel13.Name = "tableLayoutPanel13";
			tableLayoutPanel13.RowCount = 4;
			tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			tableLayoutPanel13.Size = new System.Drawing.Size(448, 407);
			tableLayoutPanel13.TabIndex = 12;
			// 
			// SequenceDetailsLabel
			// 
			SequenceDetailsLabel.AutoSize = true;
			SequenceDetailsLabel.Depth = 0;
			SequenceDetailsLabel.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			SequenceDetailsLabel.Location = new System.Drawing.Point(3, 0);
			SequenceDetailsLabel.MouseState = MaterialSkin.MouseState.HOVER;
			SequenceDetailsLabel.Name = "SequenceDetailsLabel";
			SequenceDetailsLabel.Size = new System.Drawing.Size(123, 19);
			SequenceDetailsLabel.TabIndex = 0;
			SequenceDetailsLabel.Text = "Sequence Details";
			// 
			// typHoldTimeEntry
			// 
			typHoldTimeEntry.AnimateReadOnly = false;
			typHoldTimeEntry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			typHoldTimeEntry.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			tableLayoutPanel13.SetColumnSpan(typHoldTimeEntry, 2);
			typHoldTimeEntry.Depth = 0;
			typHoldTimeEntry.Dock = System.Windows.Forms.DockStyle.Fill;
			typHoldTimeEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			typHoldTimeEntry.HideSelection = true;
			typHoldTimeEntry.Hint = "Typical Hold Time (s)";
			typHoldTimeEntry.LeadingIcon = null;
			typHoldTimeEntry.Location = new System.Drawing.Point(4, 360);
			InitializeComponentPart2();
			InitializeComponentPart3();
			InitializeComponentPart4();
			InitializeComponentPart5();
			InitializeComponentPart6();
		}
	}
}
