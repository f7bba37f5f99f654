/*
 * Sets the size, placement and click handlers of the advanced machine-editor tabs and the run
 * status panel.
 */
namespace ElvoTia
{
    using System.ComponentModel;

    public partial class ElvoTia : MaterialSkin.Controls.MaterialForm
    {
        /// <summary>
        /// Every control used here must already exist, or these assignments throw.
        /// </summary>
        private void InitializeComponentPart5()
        {
            this.debugDisplay.Size = new System.Drawing.Size(476, 554);
            this.debugDisplay.TabIndex = 0;
            this.debugDisplay.TabStop = false;
            this.debugDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.debugDisplay.UseSystemPasswordChar = false;
            // 
            // materialCard9
            // 
            this.materialCard9.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.materialCard9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.materialCard9.Controls.Add(this.materialTabSelector2);
            this.materialCard9.Controls.Add(this.tabControl4);
            this.materialCard9.Depth = 0;
            this.materialCard9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.materialCard9.Location = new System.Drawing.Point(14, 14);
            this.materialCard9.Margin = new System.Windows.Forms.Padding(14);
            this.materialCard9.MouseState = MaterialSkin.MouseState.HOVER;
            this.materialCard9.Name = "materialCard9";
            this.materialCard9.Padding = new System.Windows.Forms.Padding(14);
            this.materialCard9.Size = new System.Drawing.Size(563, 517);
            this.materialCard9.TabIndex = 3;
            // 
            // materialTabSelector2
            // 
            this.materialTabSelector2.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.materialTabSelector2.BaseTabControl = this.tabControl4;
            this.materialTabSelector2.CharacterCasing = MaterialSkin.Controls.MaterialTabSelector.CustomCharacterCasing.Normal;
            this.materialTabSelector2.Depth = 0;
            this.materialTabSelector2.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.materialTabSelector2.Location = new System.Drawing.Point(17, 17);
            this.materialTabSelector2.MouseState = MaterialSkin.MouseState.HOVER;
            this.materialTabSelector2.Name = "materialTabSelector2";
            this.materialTabSelector2.Size = new System.Drawing.Size(529, 48);
            this.materialTabSelector2.TabIndex = 0;
            this.materialTabSelector2.Text = "materialTabSelector2";
            // 
            // tabControl4
            // 
            this.tabControl4.Controls.Add(this.advInitializePage);
            this.tabControl4.Controls.Add(this.advMachinePage);
            this.tabControl4.Controls.Add(this.advStatusPage);
            this.tabControl4.Depth = 0;
            this.tabControl4.Location = new System.Drawing.Point(18, 71);
            this.tabControl4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabControl4.MouseState = MaterialSkin.MouseState.HOVER;
            this.tabControl4.Multiline = true;
            this.tabControl4.Name = "tabControl4";
            this.tabControl4.SelectedIndex = 0;
            this.tabControl4.Size = new System.Drawing.Size(527, 494);
            this.tabControl4.TabIndex = 2;
            // 
            // advInitializePage
            // 
            this.advInitializePage.BackColor = System.Drawing.Color.White;
            this.advInitializePage.Location = new System.Drawing.Point(4, 24);
            this.advInitializePage.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.advInitializePage.Name = "advInitializePage";
            this.advInitializePage.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.advInitializePage.Size = new System.Drawing.Size(519, 466);
            this.advInitializePage.TabIndex = 0;
            this.advInitializePage.Text = "Initialize";
            // 
            // advMachinePage
            // 
            this.advMachinePage.AutoScroll = true;
            this.advMachinePage.BackColor = System.Drawing.Color.White;
            this.advMachinePage.Controls.Add(this.tableLayoutPanel1);
            this.advMachinePage.Location = new System.Drawing.Point(4, 24);
            this.advMachinePage.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.advMachinePage.Name = "advMachinePage";
            this.advMachinePage.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.advMachinePage.Size = new System.Drawing.Size(519, 466);
            this.advMachinePage.TabIndex = 1;
            this.advMachinePage.Text = "Machine Editor";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.pressureSensorCalButton, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.advMachineEditorEntry, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.advDeleteMachineButton, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.tuningRoutineButton, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.advMachineSerialNum, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.advMachineSaveButton, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.machineDefaultPumpSoftnessEntry, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.machineDefaultValveSoftnessEntry, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.advJackSizeEntry, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.advMachineCapacityUnitsEntry, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.machineDefaultPlungerSoftenssEntry, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.advMachineCapacityEntry, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.machineDefaultValveBurstSoftnessEntry, 1, 3);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(519, 365);
            this.tableLayoutPanel1.TabIndex = 39;
            // 
            // pressureSensorCalButton
            // 
            this.pressureSensorCalButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pressureSensorCalButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.pressureSensorCalButton.Depth = 0;
            this.pressureSensorCalButton.HighEmphasis = true;
            this.pressureSensorCalButton.Icon = null;
            this.pressureSensorCalButton.Location = new System.Drawing.Point(263, 318);
            this.pressureSensorCalButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pressureSensorCalButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.pressureSensorCalButton.Name = "pressureSensorCalButton";
            this.pressureSensorCalButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.pressureSensorCalButton.Size = new System.Drawing.Size(217, 36);
            this.pressureSensorCalButton.TabIndex = 38;
            this.pressureSensorCalButton.Text = "Run Pressure Sensor Cal";
            this.pressureSensorCalButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.pressureSensorCalButton.UseAccentColor = false;
            this.pressureSensorCalButton.UseVisualStyleBackColor = true;
            this.pressureSensorCalButton.Click += new System.EventHandler(this.pressureSensorCalButton_Click);
            // 
            // advMachineEditorEntry
            // 
            this.advMachineEditorEntry.AutoResize = false;
            this.advMachineEditorEntry.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.advMachineEditorEntry.Depth = 0;
            this.advMachineEditorEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advMachineEditorEntry.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.advMachineEditorEntry.DropDownHeight = 174;
            this.advMachineEditorEntry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.advMachineEditorEntry.DropDownWidth = 121;
            this.advMachineEditorEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.advMachineEditorEntry.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.advMachineEditorEntry.FormattingEnabled = true;
            this.advMachineEditorEntry.Hint = "Machine";
            this.advMachineEditorEntry.IntegralHeight = false;
            this.advMachineEditorEntry.ItemHeight = 43;
            this.advMachineEditorEntry.Location = new System.Drawing.Point(4, 3);
            this.advMachineEditorEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.advMachineEditorEntry.MaxDropDownItems = 4;
            this.advMachineEditorEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.advMachineEditorEntry.Name = "advMachineEditorEntry";
            this.advMachineEditorEntry.Size = new System.Drawing.Size(251, 49);
            this.advMachineEditorEntry.StartIndex = 0;
            this.advMachineEditorEntry.TabIndex = 30;
            this.advMachineEditorEntry.SelectedIndexChanged += new System.EventHandler(this.advMachineEditorEntry_SelectedIndexChanged);
            // 
            // advDeleteMachineButton
            // 
            this.advDeleteMachineButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.advDeleteMachineButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.advDeleteMachineButton.Depth = 0;
            this.advDeleteMachineButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.advDeleteMachineButton.HighEmphasis = true;
            this.advDeleteMachineButton.Icon = null;
            this.advDeleteMachineButton.Location = new System.Drawing.Point(4, 318);
            this.advDeleteMachineButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.advDeleteMachineButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.advDeleteMachineButton.Name = "advDeleteMachineButton";
            this.advDeleteMachineButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.advDeleteMachineButton.Size = new System.Drawing.Size(143, 36);
            this.advDeleteMachineButton.TabIndex = 26;
            this.advDeleteMachineButton.Text = "Delete Machine";
            this.advDeleteMachineButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.advDeleteMachineButton.UseAccentColor = false;
            this.advDeleteMachineButton.UseVisualStyleBackColor = true;
            this.advDeleteMachineButton.Click += new System.EventHandler(this.advDeleteMachineButton_Click);
            // 
            // tuningRoutineButton
            // 
            this.tuningRoutineButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tuningRoutineButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.tuningRoutineButton.Depth = 0;
            this.tuningRoutineButton.HighEmphasis = true;
            this.tuningRoutineButton.Icon = null;
            this.tuningRoutineButton.Location = new System.Drawing.Point(263, 276);
            this.tuningRoutineButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tuningRoutineButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.tuningRoutineButton.Name = "tuningRoutineButton";
            this.tuningRoutineButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.tuningRoutineButton.Size = new System.Drawing.Size(173, 36);
            this.tuningRoutineButton.TabIndex = 37;
            this.tuningRoutineButton.Text = "Run Tuning Routine";
            this.tuningRoutineButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.tuningRoutineButton.UseAccentColor = false;
            this.tuningRoutineButton.UseVisualStyleBackColor = true;
            this.tuningRoutineButton.Click += new System.EventHandler(this.tuningRoutineButton_Click);
            // 
            // advMachineSerialNum
            // 
            this.advMachineSerialNum.AnimateReadOnly = false;
            this.advMachineSerialNum.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.advMachineSerialNum.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.advMachineSerialNum.Depth = 0;
            this.advMachineSerialNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advMachineSerialNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.advMachineSerialNum.HideSelection = true;
            this.advMachineSerialNum.Hint = "Serial Number";
            this.advMachineSerialNum.LeadingIcon = null;
            this.advMachineSerialNum.Location = new System.Drawing.Point(4, 58);
            this.advMachineSerialNum.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.advMachineSerialNum.MaxLength = 32767;
            this.advMachineSerialNum.MouseState = MaterialSkin.MouseState.OUT;
            this.advMachineSerialNum.Name = "advMachineSerialNum";
            this.advMachineSerialNum.PasswordChar = '\0';
            this.advMachineSerialNum.PrefixSuffixText = null;
            this.advMachineSerialNum.ReadOnly = false;
            this.advMachineSerialNum.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.advMachineSerialNum.SelectedText = "";
            this.advMachineSerialNum.SelectionLength = 0;
            this.advMachineSerialNum.SelectionStart = 0;
            this.advMachineSerialNum.ShortcutsEnabled = true;
            this.advMachineSerialNum.Size = new System.Drawing.Size(251, 48);
            this.advMachineSerialNum.TabIndex = 32;
            this.advMachineSerialNum.TabStop = false;
            this.advMachineSerialNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.advMachineSerialNum.TrailingIcon = null;
            this.advMachineSerialNum.UseSystemPasswordChar = false;
            // 
            // advMachineSaveButton
            // 
            this.advMachineSaveButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.advMachineSaveButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.advMachineSaveButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.advMachineSaveButton.Depth = 0;
            this.advMachineSaveButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.advMachineSaveButton.HighEmphasis = true;
            this.advMachineSaveButton.Icon = null;
            this.advMachineSaveButton.Location = new System.Drawing.Point(4, 276);
            this.advMachineSaveButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.advMachineSaveButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.advMachineSaveButton.Name = "advMachineSaveButton";
            this.advMachineSaveButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.advMachineSaveButton.Size = new System.Drawing.Size(127, 36);
            this.advMachineSaveButton.TabIndex = 25;
            this.advMachineSaveButton.Text = "Save Machine";
            this.advMachineSaveButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.advMachineSaveButton.UseAccentColor = false;
            this.advMachineSaveButton.UseVisualStyleBackColor = true;
            this.advMachineSaveButton.Click += new System.EventHandler(this.advMachineSaveButton_Click);
            // 
            // machineDefaultPumpSoftnessEntry
            // 
            this.machineDefaultPumpSoftnessEntry.AnimateReadOnly = false;
            this.machineDefaultPumpSoftnessEntry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.machineDefaultPumpSoftnessEntry.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.machineDefaultPumpSoftnessEntry.Depth = 0;
            this.machineDefaultPumpSoftnessEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.machineDefaultPumpSoftnessEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.machineDefaultPumpSoftnessEntry.HideSelection = true;
            this.machineDefaultPumpSoftnessEntry.Hint = "Default Pump Softness";
            this.machineDefaultPumpSoftnessEntry.LeadingIcon = null;
            this.machineDefaultPumpSoftnessEntry.Location = new System.Drawing.Point(263, 3);
            this.machineDefaultPumpSoftnessEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.machineDefaultPumpSoftnessEntry.MaxLength = 32767;
            this.machineDefaultPumpSoftnessEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.machineDefaultPumpSoftnessEntry.Name = "machineDefaultPumpSoftnessEntry";
            this.machineDefaultPumpSoftnessEntry.PasswordChar = '\0';
            this.machineDefaultPumpSoftnessEntry.PrefixSuffixText = null;
            this.machineDefaultPumpSoftnessEntry.ReadOnly = false;
            this.machineDefaultPumpSoftnessEntry.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.machineDefaultPumpSoftnessEntry.SelectedText = "";
            this.machineDefaultPumpSoftnessEntry.SelectionLength = 0;
            this.machineDefaultPumpSoftnessEntry.SelectionStart = 0;
            this.machineDefaultPumpSoftnessEntry.ShortcutsEnabled = true;
            this.machineDefaultPumpSoftnessEntry.Size = new System.Drawing.Size(252, 48);
            this.machineDefaultPumpSoftnessEntry.TabIndex = 0;
            this.machineDefaultPumpSoftnessEntry.TabStop = false;
            this.machineDefaultPumpSoftnessEntry.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.machineDefaultPumpSoftnessEntry.TrailingIcon = null;
            this.machineDefaultPumpSoftnessEntry.UseSystemPasswordChar = false;
            // 
            // machineDefaultValveSoftnessEntry
            // 
            this.machineDefaultValveSoftnessEntry.AnimateReadOnly = false;
            this.machineDefaultValveSoftnessEntry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.machineDefaultValveSoftnessEntry.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.machineDefaultValveSoftnessEntry.Depth = 0;
            this.machineDefaultValveSoftnessEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.machineDefaultValveSoftnessEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.machineDefaultValveSoftnessEntry.HideSelection = true;
            this.machineDefaultValveSoftnessEntry.Hint = "Default Valve Softness";
            this.machineDefaultValveSoftnessEntry.LeadingIcon = null;
            this.machineDefaultValveSoftnessEntry.Location = new System.Drawing.Point(263, 112);
            this.machineDefaultValveSoftnessEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.machineDefaultValveSoftnessEntry.MaxLength = 32767;
            this.machineDefaultValveSoftnessEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.machineDefaultValveSoftnessEntry.Name = "machineDefaultValveSoftnessEntry";
            this.machineDefaultValveSoftnessEntry.PasswordChar = '\0';
            this.machineDefaultValveSoftnessEntry.PrefixSuffixText = null;
            this.machineDefaultValveSoftnessEntry.ReadOnly = false;
            this.machineDefaultValveSoftnessEntry.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.machineDefaultValveSoftnessEntry.SelectedText = "";
            this.machineDefaultValveSoftnessEntry.SelectionLength = 0;
            this.machineDefaultValveSoftnessEntry.SelectionStart = 0;
            this.machineDefaultValveSoftnessEntry.ShortcutsEnabled = true;
            this.machineDefaultValveSoftnessEntry.Size = new System.Drawing.Size(252, 48);
            this.machineDefaultValveSoftnessEntry.TabIndex = 33;
            this.machineDefaultValveSoftnessEntry.TabStop = false;
            this.machineDefaultValveSoftnessEntry.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.machineDefaultValveSoftnessEntry.TrailingIcon = null;
            this.machineDefaultValveSoftnessEntry.UseSystemPasswordChar = false;
            // 
            // advJackSizeEntry
            // 
            this.advJackSizeEntry.AutoResize = false;
            this.advJackSizeEntry.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.advJackSizeEntry.Depth = 0;
            this.advJackSizeEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advJackSizeEntry.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.advJackSizeEntry.DropDownHeight = 174;
            this.advJackSizeEntry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.advJackSizeEntry.DropDownWidth = 121;
            this.advJackSizeEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.advJackSizeEntry.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.advJackSizeEntry.FormattingEnabled = true;
            this.advJackSizeEntry.Hint = "Jack Size";
            this.advJackSizeEntry.IntegralHeight = false;
            this.advJackSizeEntry.ItemHeight = 43;
            this.advJackSizeEntry.Location = new System.Drawing.Point(4, 221);
            this.advJackSizeEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.advJackSizeEntry.MaxDropDownItems = 4;
            this.advJackSizeEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.advJackSizeEntry.Name = "advJackSizeEntry";
            this.advJackSizeEntry.Size = new System.Drawing.Size(251, 49);
            this.advJackSizeEntry.StartIndex = 0;
            this.advJackSizeEntry.TabIndex = 23;
            // 
            // advMachineCapacityUnitsEntry
            // 
            this.advMachineCapacityUnitsEntry.AutoResize = false;
            this.advMachineCapacityUnitsEntry.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.advMachineCapacityUnitsEntry.Depth = 0;
            this.advMachineCapacityUnitsEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advMachineCapacityUnitsEntry.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.advMachineCapacityUnitsEntry.DropDownHeight = 174;
            this.advMachineCapacityUnitsEntry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.advMachineCapacityUnitsEntry.DropDownWidth = 121;
            this.advMachineCapacityUnitsEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.advMachineCapacityUnitsEntry.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.advMachineCapacityUnitsEntry.FormattingEnabled = true;
            this.advMachineCapacityUnitsEntry.Hint = "Capacity Units";
            this.advMachineCapacityUnitsEntry.IntegralHeight = false;
            this.advMachineCapacityUnitsEntry.ItemHeight = 43;
            this.advMachineCapacityUnitsEntry.Location = new System.Drawing.Point(4, 166);
            this.advMachineCapacityUnitsEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.advMachineCapacityUnitsEntry.MaxDropDownItems = 4;
            this.advMachineCapacityUnitsEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.advMachineCapacityUnitsEntry.Name = "advMachineCapacityUnitsEntry";
            this.advMachineCapacityUnitsEntry.Size = new System.Drawing.Size(251, 49);
            this.advMachineCapacityUnitsEntry.StartIndex = 0;
            this.advMachineCapacityUnitsEntry.TabIndex = 28;
            // 
            // machineDefaultPlungerSoftenssEntry
            // 
            this.machineDefaultPlungerSoftenssEntry.AnimateReadOnly = false;
            this.machineDefaultPlungerSoftenssEntry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.machineDefaultPlungerSoftenssEntry.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.machineDefaultPlungerSoftenssEntry.Depth = 0;
            this.machineDefaultPlungerSoftenssEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.machineDefaultPlungerSoftenssEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.machineDefaultPlungerSoftenssEntry.HideSelection = true;
            this.machineDefaultPlungerSoftenssEntry.Hint = "Default Plunger Softness";
            this.machineDefaultPlungerSoftenssEntry.LeadingIcon = null;
            this.machineDefaultPlungerSoftenssEntry.Location = new System.Drawing.Point(263, 58);
            this.machineDefaultPlungerSoftenssEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.machineDefaultPlungerSoftenssEntry.MaxLength = 32767;
            this.machineDefaultPlungerSoftenssEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.machineDefaultPlungerSoftenssEntry.Name = "machineDefaultPlungerSoftenssEntry";
            this.machineDefaultPlungerSoftenssEntry.PasswordChar = '\0';
            this.machineDefaultPlungerSoftenssEntry.PrefixSuffixText = null;
            this.machineDefaultPlungerSoftenssEntry.ReadOnly = false;
            this.machineDefaultPlungerSoftenssEntry.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.machineDefaultPlungerSoftenssEntry.SelectedText = "";
            this.machineDefaultPlungerSoftenssEntry.SelectionLength = 0;
            this.machineDefaultPlungerSoftenssEntry.SelectionStart = 0;
            this.machineDefaultPlungerSoftenssEntry.ShortcutsEnabled = true;
            this.machineDefaultPlungerSoftenssEntry.Size = new System.Drawing.Size(252, 48);
            this.machineDefaultPlungerSoftenssEntry.TabIndex = 3;
            this.machineDefaultPlungerSoftenssEntry.TabStop = false;
            this.machineDefaultPlungerSoftenssEntry.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.machineDefaultPlungerSoftenssEntry.TrailingIcon = null;
            this.machineDefaultPlungerSoftenssEntry.UseSystemPasswordChar = false;
            // 
            // advMachineCapacityEntry
            // 
            this.advMachineCapacityEntry.AnimateReadOnly = false;
            this.advMachineCapacityEntry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.advMachineCapacityEntry.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.advMachineCapacityEntry.Depth = 0;
            this.advMachineCapacityEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advMachineCapacityEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.advMachineCapacityEntry.HideSelection = true;
            this.advMachineCapacityEntry.Hint = "Capacity";
            this.advMachineCapacityEntry.LeadingIcon = null;
            this.advMachineCapacityEntry.Location = new System.Drawing.Point(4, 112);
            this.advMachineCapacityEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.advMachineCapacityEntry.MaxLength = 32767;
            this.advMachineCapacityEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.advMachineCapacityEntry.Name = "advMachineCapacityEntry";
            this.advMachineCapacityEntry.PasswordChar = '\0';
            this.advMachineCapacityEntry.PrefixSuffixText = null;
            this.advMachineCapacityEntry.ReadOnly = false;
            this.advMachineCapacityEntry.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.advMachineCapacityEntry.SelectedText = "";
            this.advMachineCapacityEntry.SelectionLength = 0;
            this.advMachineCapacityEntry.SelectionStart = 0;
            this.advMachineCapacityEntry.ShortcutsEnabled = true;
            this.advMachineCapacityEntry.Size = new System.Drawing.Size(251, 48);
            this.advMachineCapacityEntry.TabIndex = 27;
            this.advMachineCapacityEntry.TabStop = false;
            this.advMachineCapacityEntry.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.advMachineCapacityEntry.TrailingIcon = null;
            this.advMachineCapacityEntry.UseSystemPasswordChar = false;
            // 
            // machineDefaultValveBurstSoftnessEntry
            // 
            this.machineDefaultValveBurstSoftnessEntry.AnimateReadOnly = false;
            this.machineDefaultValveBurstSoftnessEntry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.machineDefaultValveBurstSoftnessEntry.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.machineDefaultValveBurstSoftnessEntry.Depth = 0;
            this.machineDefaultValveBurstSoftnessEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.machineDefaultValveBurstSoftnessEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.machineDefaultValveBurstSoftnessEntry.HideSelection = true;
            this.machineDefaultValveBurstSoftnessEntry.Hint = "Default Valve Burst Softness";
            this.machineDefaultValveBurstSoftnessEntry.LeadingIcon = null;
            this.machineDefaultValveBurstSoftnessEntry.Location = new System.Drawing.Point(263, 166);
            this.machineDefaultValveBurstSoftnessEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.machineDefaultValveBurstSoftnessEntry.MaxLength = 32767;
            this.machineDefaultValveBurstSoftnessEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.machineDefaultValveBurstSoftnessEntry.Name = "machineDefaultValveBurstSoftnessEntry";
            this.machineDefaultValveBurstSoftnessEntry.PasswordChar = '\0';
            this.machineDefaultValveBurstSoftnessEntry.PrefixSuffixText = null;
            this.machineDefaultValveBurstSoftnessEntry.ReadOnly = false;
            this.machineDefaultValveBurstSoftnessEntry.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.machineDefaultValveBurstSoftnessEntry.SelectedText = "";
            this.machineDefaultValveBurstSoftnessEntry.SelectionLength = 0;
            this.machineDefaultValveBurstSoftnessEntry.SelectionStart = 0;
            this.machineDefaultValveBurstSoftnessEntry.ShortcutsEnabled = true;
            this.machineDefaultValveBurstSoftnessEntry.Size = new System.Drawing.Size(252, 48);
            this.machineDefaultValveBurstSoftnessEntry.TabIndex = 35;
            this.machineDefaultValveBurstSoftnessEntry.TabStop = false;
            this.machineDefaultValveBurstSoftnessEntry.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.machineDefaultValveBurstSoftnessEntry.TrailingIcon = null;
            this.machineDefaultValveBurstSoftnessEntry.UseSystemPasswordChar = false;
            // 
            // advStatusPage
            // 
            this.advStatusPage.BackColor = System.Drawing.Color.White;
            this.advStatusPage.Controls.Add(this.testDataButton);
            this.advStatusPage.Location = new System.Drawing.Point(4, 24);
            this.advStatusPage.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.advStatusPage.Name = "advStatusPage";
            this.advStatusPage.Size = new System.Drawing.Size(519, 466);
            this.advStatusPage.TabIndex = 2;
            this.advStatusPage.Text = "System Status";
            // 
            // testDataButton
            // 
            this.testDataButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.testDataButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.testDataButton.Depth = 0;
            this.testDataButton.HighEmphasis = true;
            this.testDataButton.Icon = null;
            this.testDataButton.Location = new System.Drawing.Point(4, 3);
            this.testDataButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.testDataButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.testDataButton.Name = "testDataButton";
            this.testDataButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.testDataButton.Size = new System.Drawing.Size(98, 36);
            this.testDataButton.TabIndex = 2;
            this.testDataButton.Text = "Test Data";
            this.testDataButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.testDataButton.UseAccentColor = false;
            this.testDataButton.UseVisualStyleBackColor = true;
            this.testDataButton.Click += new System.EventHandler(this.testDataButton_Click);
            // 
            // stopButton
            // 
            this.stopButton.AutoSize = false;
            this.stopButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.stopButton.BackColor = System.Drawing.Color.Tomato;
            this.tableLayoutPanel10.SetColumnSpan(this.stopButton, 2);
            this.stopButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.stopButton.Depth = 0;
            this.stopButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stopButton.Enabled = false;
            this.stopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.stopButton.HighEmphasis = true;
            this.stopButton.Icon = null;
            this.stopButton.Location = new System.Drawing.Point(204, 3);
            this.stopButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.stopButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.stopButton.Name = "stopButton";
            this.stopButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.stopButton.Padding = new System.Windows.Forms.Padding(4);
            this.stopButton.Size = new System.Drawing.Size(142, 50);
            this.stopButton.TabIndex = 15;
            this.stopButton.Text = "STOP RUN";
            this.stopButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.stopButton.UseAccentColor = false;
            this.stopButton.UseVisualStyleBackColor = false;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // resetButton
            // 
            this.resetButton.AutoSize = false;
            this.resetButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.resetButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.resetButton.Depth = 0;
            this.resetButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resetButton.Enabled = false;
            this.resetButton.HighEmphasis = true;
            this.resetButton.Icon = null;
            this.resetButton.Location = new System.Drawing.Point(279, 60);
            this.resetButton.Margin = new System.Windows.Forms.Padding(4);
            this.resetButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.resetButton.Name = "resetButton";
            this.resetButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.resetButton.Padding = new System.Windows.Forms.Padding(4);
            this.resetButton.Size = new System.Drawing.Size(67, 48);
            this.resetButton.TabIndex = 9;
            this.resetButton.Text = "Reset";
            this.resetButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.resetButton.UseAccentColor = false;
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // clearDataButton
            // 
            this.clearDataButton.AutoSize = false;
            this.clearDataButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.clearDataButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.clearDataButton.Depth = 0;
            this.clearDataButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clearDataButton.Enabled = false;
            this.clearDataButton.HighEmphasis = true;
            this.clearDataButton.Icon = null;
            this.clearDataButton.Location = new System.Drawing.Point(204, 60);
            this.clearDataButton.Margin = new System.Windows.Forms.Padding(4);
            this.clearDataButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.clearDataButton.Name = "clearDataButton";
            this.clearDataButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.clearDataButton.Padding = new System.Windows.Forms.Padding(4);
            this.clearDataButton.Size = new System.Drawing.Size(67, 48);
            this.clearDataButton.TabIndex = 18;
            this.clearDataButton.Text = "Clear Data";
            this.clearDataButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.clearDataButton.UseAccentColor = false;
            this.clearDataButton.UseVisualStyleBackColor = true;
            this.clearDataButton.Click += new System.EventHandler(this.clearDataButton_Click);
            // 
            // runEndingLabel
            // 
            this.runEndingLabel.AutoSize = true;
            this.runEndingLabel.BackColor = System.Drawing.Color.Transparent;
            this.runEndingLabel.Depth = 0;
            this.runEndingLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.runEndingLabel.Font = new System.Drawing.Font("Roboto", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.runEndingLabel.FontType = MaterialSkin.MaterialSkinManager.fontType.H5;
            this.runEndingLabel.Location = new System.Drawing.Point(654, 56);
            this.runEndingLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.runEndingLabel.MouseState = MaterialSkin.MouseState.HOVER;
            this.runEndingLabel.Name = "runEndingLabel";
            this.runEndingLabel.Size = new System.Drawing.Size(132, 56);
            this.runEndingLabel.TabIndex = 12;
            this.runEndingLabel.Text = "Finishing Run...";
            this.runEndingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.runEndingLabel.Visible = false;
            // 
            // exercisingLabel
            // 
            this.exercisingLabel.AutoSize = true;
            this.exercisingLabel.BackColor = System.Drawing.Color.Transparent;
            this.exercisingLabel.Depth = 0;
            this.exercisingLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exercisingLabel.Font = new System.Drawing.Font("Roboto", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.exercisingLabel.FontType = MaterialSkin.MaterialSkinManager.fontType.H5;
            this.exercisingLabel.Location = new System.Drawing.Point(654, 0);
            this.exercisingLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.exercisingLabel.MouseState = MaterialSkin.MouseState.HOVER;
            this.exercisingLabel.Name = "exercisingLabel";
            this.exercisingLabel.Size = new System.Drawing.Size(132, 56);
            this.exercisingLabel.TabIndex = 27;
            this.exercisingLabel.Text = "Exercising";
            this.exercisingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.exercisingLabel.Visible = false;
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            // 
            // machineDisplay
            // 
            this.machineDisplay.AnimateReadOnly = false;
            this.machineDisplay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.machineDisplay.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.machineDisplay.Cursor = System.Windows.Forms.Cursors.No;
            this.machineDisplay.Depth = 0;
            this.machineDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.machineDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.machineDisplay.HideSelection = true;
            this.machineDisplay.Hint = "Selected Machine";
            this.machineDisplay.LeadingIcon = null;
            this.machineDisplay.Location = new System.Drawing.Point(4, 3);
            this.machineDisplay.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.machineDisplay.MaxLength = 32767;
            this.machineDisplay.MouseState = MaterialSkin.MouseState.OUT;
            this.machineDisplay.Name = "machineDisplay";
            this.machineDisplay.PasswordChar = '\0';
            this.machineDisplay.PrefixSuffixText = null;
            this.machineDisplay.ReadOnly = true;
            this.machineDisplay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.machineDisplay.SelectedText = "";
            this.machineDisplay.SelectionLength = 0;
            this.machineDisplay.SelectionStart = 0;
            this.machineDisplay.ShortcutsEnabled = true;
            this.machineDisplay.Size = new System.Drawing.Size(192, 48);
            this.machineDisplay.TabIndex = 10;
            this.machineDisplay.TabStop = false;
            this.machineDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.machineDisplay.TrailingIcon = null;
            this.machineDisplay.UseSystemPasswordChar = false;
            // 
            // refCellDisplay
            // 
            this.refCellDisplay.AnimateReadOnly = false;
            this.refCellDisplay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.refCellDisplay.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.refCellDisplay.Cursor = System.Windows.Forms.Cursors.No;
            this.refCellDisplay.Depth = 0;
            this.refCellDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.refCellDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.refCellDisplay.HideSelection = true;
            this.refCellDisplay.Hint = "Selected Reference Standard";
            this.refCellDisplay.LeadingIcon = null;
            this.refCellDisplay.Location = new System.Drawing.Point(4, 59);
            this.refCellDisplay.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.refCellDisplay.MaxLength = 32767;
            this.refCellDisplay.MouseState = MaterialSkin.MouseState.OUT;
            this.refCellDisplay.Name = "refCellDisplay";
            this.refCellDisplay.PasswordChar = '\0';
            this.refCellDisplay.PrefixSuffixText = null;
            this.refCellDisplay.ReadOnly = true;
            this.refCellDisplay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.refCellDisplay.SelectedText = "";
            this.refCellDisplay.SelectionLength = 0;
            this.refCellDisplay.SelectionStart = 0;
            this.refCellDisplay.ShortcutsEnabled = true;
            this.refCellDisplay.Size = new System.Drawing.Size(192, 48);
            this.refCellDisplay.TabIndex = 11;
            this.refCellDisplay.TabStop = false;
            this.refCellDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.refCellDisplay.TrailingIcon = null;
            this.refCellDisplay.UseSystemPasswordChar = false;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "csv";
            this.saveFileDialog1.Filter = "CSV Files|*.csv";
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // materialCard7
            // 
            this.materialCard7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.materialCard7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.materialCard7.Controls.Add(this.tableLayoutPanel10);
            this.materialCard7.Controls.Add(this.pictureBox1);
            this.materialCard7.Depth = 0;
            this.materialCard7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.materialCard7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.materialCard7.Location = new System.Drawing.Point(0, 0);
            this.materialCard7.Margin = new System.Windows.Forms.Padding(0);
            this.materialCard7.MouseState = MaterialSkin.MouseState.HOVER;
            this.materialCard7.Name = "materialCard7";
            this.materialCard7.Padding = new System.Windows.Forms.Padding(14);
            this.materialCard7.Size = new System.Drawing.Size(928, 200);
            this.materialCard7.TabIndex = 28;
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tableLayoutPanel10.ColumnCount = 6;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Controls.Add(this.stopButton, 1, 0);
            this.tableLayoutPanel10.Controls.Add(this.resetButton, 2, 1);
            this.tableLayoutPanel10.Controls.Add(this.machineDisplay, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.clearDataButton, 1, 1);
            this.tableLayoutPanel10.Controls.Add(this.refCellDisplay, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.divider, 0, 2);
            this.tableLayoutPanel10.Controls.Add(this.runEndingLabel, 5, 1);
            this.tableLayoutPanel10.Controls.Add(this.exercisingLabel, 5, 0);
            this.tableLayoutPanel10.Controls.Add(this.setPointDisplay, 3, 1);
            this.tableLayoutPanel10.Controls.Add(this.refReadingDisplay, 3, 0);
            this.tableLayoutPanel10.Controls.Add(this.displayUnitSelection, 4, 0);
            this.tableLayoutPanel10.Controls.Add(this.offsetLabel, 4, 3);
            this.tableLayoutPanel10.Controls.Add(this.offsetDisplay, 4, 4);
            this.tableLayoutPanel10.Controls.Add(this.setPointForceDisplay, 5, 3);
            this.tableLayoutPanel10.Controls.Add(this.loadDisplay, 2, 4);
            this.tableLayoutPanel10.Controls.Add(this.setPointForceDisplayLabel, 0, 3);
            this.tableLayoutPanel10.Controls.Add(this.loadDisplayLabel, 2, 3);
            this.tableLayoutPanel10.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel10.MinimumSize = new System.Drawing.Size(790, 108);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 5;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.333336F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(790, 194);
            this.tableLayoutPanel10.TabIndex = 42;
            // 
            // divider
            // 
            this.divider.AllowDrop = true;
            this.divider.AutoSize = true;
            this.tableLayoutPanel10.SetColumnSpan(this.divider, 6);
            this.divider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.divider.Location = new System.Drawing.Point(0, 112);
            this.divider.Margin = new System.Windows.Forms.Padding(0);
            this.divider.Name = "divider";
            this.divider.Size = new System.Drawing.Size(790, 10);
            this.divider.TabIndex = 33;
            this.divider.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // setPointDisplay
            // 
            this.setPointDisplay.AnimateReadOnly = false;
            this.setPointDisplay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.setPointDisplay.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.setPointDisplay.Cursor = System.Windows.Forms.Cursors.No;
            this.setPointDisplay.Depth = 0;
            this.setPointDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.setPointDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.setPointDisplay.HideSelection = true;
            this.setPointDisplay.Hint = "Set Point (mV/V)";
            this.setPointDisplay.LeadingIcon = null;
            this.setPointDisplay.Location = new System.Drawing.Point(354, 59);
            this.setPointDisplay.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.setPointDisplay.MaxLength = 32767;
            this.setPointDisplay.MouseState = MaterialSkin.MouseState.OUT;
            this.setPointDisplay.Name = "setPointDisplay";
            this.setPointDisplay.PasswordChar = '\0';
            this.setPointDisplay.PrefixSuffixText = null;
            this.setPointDisplay.ReadOnly = true;
            this.setPointDisplay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.setPointDisplay.SelectedText = "";
            this.setPointDisplay.SelectionLength = 0;
            this.setPointDisplay.SelectionStart = 0;
            this.setPointDisplay.ShortcutsEnabled = true;
            this.setPointDisplay.Size = new System.Drawing.Size(192, 48);
            this.setPointDisplay.TabIndex = 21;
            this.setPointDisplay.TabStop = false;
            this.setPointDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.setPointDisplay.TrailingIcon = null;
            this.setPointDisplay.UseSystemPasswordChar = false;
            // 
            // refReadingDisplay
            // 
            this.refReadingDisplay.AnimateReadOnly = false;
            this.refReadingDisplay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.refReadingDisplay.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.refReadingDisplay.Cursor = System.Windows.Forms.Cursors.No;
            this.refReadingDisplay.Depth = 0;
            this.refReadingDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.refReadingDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.refReadingDisplay.HideSelection = true;
            this.refReadingDisplay.Hint = "Reference Reading";
            this.refReadingDisplay.LeadingIcon = null;
            this.refReadingDisplay.Location = new System.Drawing.Point(354, 3);
            this.refReadingDisplay.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.refReadingDisplay.MaxLength = 32767;
            this.refReadingDisplay.MouseState = MaterialSkin.MouseState.OUT;
            this.refReadingDisplay.Name = "refReadingDisplay";
            this.refReadingDisplay.PasswordChar = '\0';
            this.refReadingDisplay.PrefixSuffixText = null;
            this.refReadingDisplay.ReadOnly = true;
            this.refReadingDisplay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.refReadingDisplay.SelectedText = "";
        }
    }
}
