namespace ElvoTia {
    public partial class ElvoTia : MaterialSkin.Controls.MaterialForm {
        private void InitializeComponentPart4() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel7.Controls.Add(this.newSequenceButton, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.saveSequenceButton, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.sequenceUnitSelection, 3, 1);
            this.tableLayoutPanel7.Location = new System.Drawing.Point(21, 17);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 4;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(485, 533);
            this.tableLayoutPanel7.TabIndex = 41;
            // 
            // sequenceBuilderEntry
            // 
            this.sequenceBuilderEntry.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.sequenceBuilderEntry.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.sequenceBuilderEntry.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sequenceBuilderEntry.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            this.tableLayoutPanel7.SetColumnSpan(this.sequenceBuilderEntry, 4);
            this.sequenceBuilderEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sequenceBuilderEntry.Location = new System.Drawing.Point(4, 108);
            this.sequenceBuilderEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.sequenceBuilderEntry.Name = "sequenceBuilderEntry";
            this.sequenceBuilderEntry.RowHeadersWidth = 51;
            this.sequenceBuilderEntry.Size = new System.Drawing.Size(477, 422);
            this.sequenceBuilderEntry.TabIndex = 3;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Load (lbf)";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Hold Time (s)";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // deleteSequenceButton
            // 
            this.deleteSequenceButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.deleteSequenceButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.deleteSequenceButton.Depth = 0;
            this.deleteSequenceButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deleteSequenceButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.deleteSequenceButton.HighEmphasis = true;
            this.deleteSequenceButton.Icon = null;
            this.deleteSequenceButton.Location = new System.Drawing.Point(328, 3);
            this.deleteSequenceButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.deleteSequenceButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.deleteSequenceButton.Name = "deleteSequenceButton";
            this.deleteSequenceButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.deleteSequenceButton.Size = new System.Drawing.Size(153, 44);
            this.deleteSequenceButton.TabIndex = 10;
            this.deleteSequenceButton.Text = "Delete";
            this.deleteSequenceButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.deleteSequenceButton.UseAccentColor = false;
            this.deleteSequenceButton.UseVisualStyleBackColor = true;
            this.deleteSequenceButton.Click += new System.EventHandler(this.deleteSequenceButton_Click);
            // 
            // sequenceBuilderNameEntry
            // 
            this.sequenceBuilderNameEntry.AutoResize = false;
            this.sequenceBuilderNameEntry.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tableLayoutPanel7.SetColumnSpan(this.sequenceBuilderNameEntry, 3);
            this.sequenceBuilderNameEntry.Depth = 0;
            this.sequenceBuilderNameEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sequenceBuilderNameEntry.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.sequenceBuilderNameEntry.DropDownHeight = 174;
            this.sequenceBuilderNameEntry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sequenceBuilderNameEntry.DropDownWidth = 121;
            this.sequenceBuilderNameEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.sequenceBuilderNameEntry.ForeColor = System.Drawing.Color.FromArgb(222, 0, 0, 0);
            this.sequenceBuilderNameEntry.FormattingEnabled = true;
            this.sequenceBuilderNameEntry.Hint = "Sequence Name";
            this.sequenceBuilderNameEntry.IntegralHeight = false;
            this.sequenceBuilderNameEntry.ItemHeight = 43;
            this.sequenceBuilderNameEntry.Location = new System.Drawing.Point(4, 53);
            this.sequenceBuilderNameEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.sequenceBuilderNameEntry.MaxDropDownItems = 4;
            this.sequenceBuilderNameEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.sequenceBuilderNameEntry.Name = "sequenceBuilderNameEntry";
            this.sequenceBuilderNameEntry.Size = new System.Drawing.Size(316, 49);
            this.sequenceBuilderNameEntry.StartIndex = 0;
            this.sequenceBuilderNameEntry.TabIndex = 11;
            this.sequenceBuilderNameEntry.DropDown += new System.EventHandler(this.sequenceNameEntry_DropDown);
            this.sequenceBuilderNameEntry.SelectedIndexChanged += new System.EventHandler(this.sequenceNameEntry_UpdateGrid);
            // 
            // newSequenceButton
            // 
            this.newSequenceButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.newSequenceButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.newSequenceButton.Depth = 0;
            this.newSequenceButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newSequenceButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.newSequenceButton.HighEmphasis = true;
            this.newSequenceButton.Icon = null;
            this.newSequenceButton.Location = new System.Drawing.Point(4, 3);
            this.newSequenceButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.newSequenceButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.newSequenceButton.Name = "newSequenceButton";
            this.newSequenceButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.newSequenceButton.Size = new System.Drawing.Size(152, 44);
            this.newSequenceButton.TabIndex = 12;
            this.newSequenceButton.Text = "New";
            this.newSequenceButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.newSequenceButton.UseAccentColor = false;
            this.newSequenceButton.UseVisualStyleBackColor = true;
            this.newSequenceButton.Click += new System.EventHandler(this.newSequenceButton_Click);
            // 
            // saveSequenceButton
            // 
            this.saveSequenceButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel7.SetColumnSpan(this.saveSequenceButton, 2);
            this.saveSequenceButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.saveSequenceButton.Depth = 0;
            this.saveSequenceButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.saveSequenceButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.saveSequenceButton.HighEmphasis = true;
            this.saveSequenceButton.Icon = null;
            this.saveSequenceButton.Location = new System.Drawing.Point(164, 3);
            this.saveSequenceButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.saveSequenceButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.saveSequenceButton.Name = "saveSequenceButton";
            this.saveSequenceButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.saveSequenceButton.Size = new System.Drawing.Size(156, 44);
            this.saveSequenceButton.TabIndex = 9;
            this.saveSequenceButton.Text = "Save";
            this.saveSequenceButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.saveSequenceButton.UseAccentColor = false;
            this.saveSequenceButton.UseVisualStyleBackColor = true;
            this.saveSequenceButton.Click += new System.EventHandler(this.saveSequenceButton_Click);
            // 
            // sequenceUnitSelection
            // 
            this.sequenceUnitSelection.AutoResize = false;
            this.sequenceUnitSelection.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.sequenceUnitSelection.Depth = 0;
            this.sequenceUnitSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sequenceUnitSelection.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.sequenceUnitSelection.DropDownHeight = 174;
            this.sequenceUnitSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sequenceUnitSelection.DropDownWidth = 121;
            this.sequenceUnitSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.sequenceUnitSelection.ForeColor = System.Drawing.Color.FromArgb(222, 0, 0, 0);
            this.sequenceUnitSelection.FormattingEnabled = true;
            this.sequenceUnitSelection.Hint = "Units";
            this.sequenceUnitSelection.IntegralHeight = false;
            this.sequenceUnitSelection.ItemHeight = 43;
            this.sequenceUnitSelection.Location = new System.Drawing.Point(328, 53);
            this.sequenceUnitSelection.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.sequenceUnitSelection.MaxDropDownItems = 4;
            this.sequenceUnitSelection.MouseState = MaterialSkin.MouseState.OUT;
            this.sequenceUnitSelection.Name = "sequenceUnitSelection";
            this.sequenceUnitSelection.Size = new System.Drawing.Size(153, 49);
            this.sequenceUnitSelection.StartIndex = 0;
            this.sequenceUnitSelection.TabIndex = 13;
            this.sequenceUnitSelection.SelectedIndexChanged += new System.EventHandler(this.sequenceUnitSelection_SelectedIndexChanged);
            // 
            // refCellEditorPage
            // 
            this.refCellEditorPage.Controls.Add(this.tableLayoutPanel2);
            this.refCellEditorPage.Location = new System.Drawing.Point(4, 24);
            this.refCellEditorPage.Name = "refCellEditorPage";
            this.refCellEditorPage.Padding = new System.Windows.Forms.Padding(3);
            this.refCellEditorPage.Size = new System.Drawing.Size(912, 469);
            this.refCellEditorPage.TabIndex = 8;
            this.refCellEditorPage.Text = "Reference Cell Editor";
            this.refCellEditorPage.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AllowDrop = true;
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.newReferenceButton, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.materialCard8, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.saveReferenceButton, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.refCellCapacityEntry, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.refCellSerialNumEntry, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.deleteReferenceButton, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.referenceCellEditorSelection, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.refCellCapacityUnitsEntry, 2, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(906, 463);
            this.tableLayoutPanel2.TabIndex = 40;
            // 
            // newReferenceButton
            // 
            this.newReferenceButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.newReferenceButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.newReferenceButton.Depth = 0;
            this.newReferenceButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newReferenceButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.newReferenceButton.HighEmphasis = true;
            this.newReferenceButton.Icon = null;
            this.newReferenceButton.Location = new System.Drawing.Point(4, 3);
            this.newReferenceButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 8);
            this.newReferenceButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.newReferenceButton.Name = "newReferenceButton";
            this.newReferenceButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.newReferenceButton.Size = new System.Drawing.Size(192, 39);
            this.newReferenceButton.TabIndex = 39;
            this.newReferenceButton.Text = "New";
            this.newReferenceButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.newReferenceButton.UseAccentColor = false;
            this.newReferenceButton.UseVisualStyleBackColor = true;
            this.newReferenceButton.Click += new System.EventHandler(this.newReferenceButton_Click);
            // 
            // materialCard8
            // 
            this.materialCard8.AllowDrop = true;
            this.materialCard8.AutoSize = true;
            this.materialCard8.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tableLayoutPanel2.SetColumnSpan(this.materialCard8, 4);
            this.materialCard8.Controls.Add(this.referenceCoefficientEntry);
            this.materialCard8.Controls.Add(this.CoefficientsLabel);
            this.materialCard8.Depth = 0;
            this.materialCard8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.materialCard8.ForeColor = System.Drawing.Color.FromArgb(222, 0, 0, 0);
            this.materialCard8.Location = new System.Drawing.Point(14, 174);
            this.materialCard8.Margin = new System.Windows.Forms.Padding(14);
            this.materialCard8.MouseState = MaterialSkin.MouseState.HOVER;
            this.materialCard8.Name = "materialCard8";
            this.materialCard8.Padding = new System.Windows.Forms.Padding(14);
            this.materialCard8.Size = new System.Drawing.Size(572, 275);
            this.materialCard8.TabIndex = 38;
            // 
            // referenceCoefficientEntry
            // 
            this.referenceCoefficientEntry.AllowDrop = true;
            this.referenceCoefficientEntry.AllowUserToAddRows = false;
            this.referenceCoefficientEntry.AllowUserToDeleteRows = false;
            this.referenceCoefficientEntry.AllowUserToResizeRows = false;
            this.referenceCoefficientEntry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.referenceCoefficientEntry.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle41.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle41.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            dataGridViewCellStyle41.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle41.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle41.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle41.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.referenceCoefficientEntry.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle41;
            this.referenceCoefficientEntry.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.referenceCoefficientEntry.ColumnHeadersVisible = false;
            this.referenceCoefficientEntry.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8});
            this.referenceCoefficientEntry.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.referenceCoefficientEntry.Location = new System.Drawing.Point(18, 44);
            this.referenceCoefficientEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.referenceCoefficientEntry.Name = "referenceCoefficientEntry";
            this.referenceCoefficientEntry.RowHeadersVisible = false;
            this.referenceCoefficientEntry.RowHeadersWidth = 51;
            this.referenceCoefficientEntry.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.referenceCoefficientEntry.Size = new System.Drawing.Size(536, 209);
            this.referenceCoefficientEntry.TabIndex = 7;
            this.referenceCoefficientEntry.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.refCoeffEditingValidated);
            this.referenceCoefficientEntry.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewEditingValidationAllowNeg);
            this.referenceCoefficientEntry.DragDrop += new System.Windows.Forms.DragEventHandler(this.referenceCoefficientEntry_DragDrop);
            this.referenceCoefficientEntry.DragEnter += new System.Windows.Forms.DragEventHandler(this.controlDragEnter);
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = " ";
            this.dataGridViewTextBoxColumn7.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = " ";
            this.dataGridViewTextBoxColumn8.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            // 
            // CoefficientsLabel
            // 
            this.CoefficientsLabel.AutoSize = true;
            this.CoefficientsLabel.Depth = 0;
            this.CoefficientsLabel.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.CoefficientsLabel.Location = new System.Drawing.Point(17, 14);
            this.CoefficientsLabel.MouseState = MaterialSkin.MouseState.HOVER;
            this.CoefficientsLabel.Name = "CoefficientsLabel";
            this.CoefficientsLabel.Size = new System.Drawing.Size(86, 19);
            this.CoefficientsLabel.TabIndex = 0;
            this.CoefficientsLabel.Text = "Coefficients";
            // 
            // saveReferenceButton
            // 
            this.saveReferenceButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.SetColumnSpan(this.saveReferenceButton, 2);
            this.saveReferenceButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.saveReferenceButton.Depth = 0;
            this.saveReferenceButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.saveReferenceButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.saveReferenceButton.HighEmphasis = true;
            this.saveReferenceButton.Icon = null;
            this.saveReferenceButton.Location = new System.Drawing.Point(204, 3);
            this.saveReferenceButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 8);
            this.saveReferenceButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.saveReferenceButton.Name = "saveReferenceButton";
            this.saveReferenceButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.saveReferenceButton.Size = new System.Drawing.Size(192, 39);
            this.saveReferenceButton.TabIndex = 34;
            this.saveReferenceButton.Text = "Save";
            this.saveReferenceButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.saveReferenceButton.UseAccentColor = false;
            this.saveReferenceButton.UseVisualStyleBackColor = true;
            this.saveReferenceButton.Click += new System.EventHandler(this.saveReferenceButton_Click);
            // 
            // refCellCapacityEntry
            // 
            this.refCellCapacityEntry.AnimateReadOnly = false;
            this.refCellCapacityEntry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.refCellCapacityEntry.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tableLayoutPanel2.SetColumnSpan(this.refCellCapacityEntry, 2);
            this.refCellCapacityEntry.Depth = 0;
            this.refCellCapacityEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.refCellCapacityEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.refCellCapacityEntry.HideSelection = true;
            this.refCellCapacityEntry.Hint = "Capacity";
            this.refCellCapacityEntry.LeadingIcon = null;
            this.refCellCapacityEntry.Location = new System.Drawing.Point(4, 108);
            this.refCellCapacityEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.refCellCapacityEntry.MaxLength = 32767;
            this.refCellCapacityEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.refCellCapacityEntry.Name = "refCellCapacityEntry";
            this.refCellCapacityEntry.PasswordChar = '\0';
            this.refCellCapacityEntry.PrefixSuffixText = null;
            this.refCellCapacityEntry.ReadOnly = false;
            this.refCellCapacityEntry.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.refCellCapacityEntry.SelectedText = "";
            this.refCellCapacityEntry.SelectionLength = 0;
            this.refCellCapacityEntry.SelectionStart = 0;
            this.refCellCapacityEntry.ShortcutsEnabled = true;
            this.refCellCapacityEntry.Size = new System.Drawing.Size(292, 48);
            this.refCellCapacityEntry.TabIndex = 16;
            this.refCellCapacityEntry.TabStop = false;
            this.refCellCapacityEntry.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.refCellCapacityEntry.TrailingIcon = null;
            this.refCellCapacityEntry.UseSystemPasswordChar = false;
            this.refCellCapacityEntry.Validated += new System.EventHandler(this.textBoxValidated);
            this.refCellCapacityEntry.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxValidation);
            // 
            // refCellSerialNumEntry
            // 
            this.refCellSerialNumEntry.AnimateReadOnly = false;
            this.refCellSerialNumEntry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.refCellSerialNumEntry.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tableLayoutPanel2.SetColumnSpan(this.refCellSerialNumEntry, 2);
            this.refCellSerialNumEntry.Depth = 0;
            this.refCellSerialNumEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.refCellSerialNumEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.refCellSerialNumEntry.HideSelection = true;
            this.refCellSerialNumEntry.Hint = "Serial Number";
            this.refCellSerialNumEntry.LeadingIcon = null;
            this.refCellSerialNumEntry.Location = new System.Drawing.Point(304, 53);
            this.refCellSerialNumEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.refCellSerialNumEntry.MaxLength = 32767;
            this.refCellSerialNumEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.refCellSerialNumEntry.Name = "refCellSerialNumEntry";
            this.refCellSerialNumEntry.PasswordChar = '\0';
            this.refCellSerialNumEntry.PrefixSuffixText = null;
            this.refCellSerialNumEntry.ReadOnly = false;
            this.refCellSerialNumEntry.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.refCellSerialNumEntry.SelectedText = "";
            this.refCellSerialNumEntry.SelectionLength = 0;
            this.refCellSerialNumEntry.SelectionStart = 0;
            this.refCellSerialNumEntry.ShortcutsEnabled = true;
            this.refCellSerialNumEntry.Size = new System.Drawing.Size(292, 48);
            this.refCellSerialNumEntry.TabIndex = 37;
            this.refCellSerialNumEntry.TabStop = false;
            this.refCellSerialNumEntry.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.refCellSerialNumEntry.TrailingIcon = null;
            this.refCellSerialNumEntry.UseSystemPasswordChar = false;
            // 
            // deleteReferenceButton
            // 
            this.deleteReferenceButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.deleteReferenceButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.deleteReferenceButton.Depth = 0;
            this.deleteReferenceButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deleteReferenceButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.deleteReferenceButton.HighEmphasis = true;
            this.deleteReferenceButton.Icon = null;
            this.deleteReferenceButton.Location = new System.Drawing.Point(404, 3);
            this.deleteReferenceButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 8);
            this.deleteReferenceButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.deleteReferenceButton.Name = "deleteReferenceButton";
            this.deleteReferenceButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.deleteReferenceButton.Size = new System.Drawing.Size(192, 39);
            this.deleteReferenceButton.TabIndex = 35;
            this.deleteReferenceButton.Text = "Delete";
            this.deleteReferenceButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.deleteReferenceButton.UseAccentColor = false;
            this.deleteReferenceButton.UseVisualStyleBackColor = true;
            this.deleteReferenceButton.Click += new System.EventHandler(this.deleteReferenceButton_Click);
            // 
            // referenceCellEditorSelection
            // 
            this.referenceCellEditorSelection.AutoResize = false;
            this.referenceCellEditorSelection.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tableLayoutPanel2.SetColumnSpan(this.referenceCellEditorSelection, 2);
            this.referenceCellEditorSelection.Depth = 0;
            this.referenceCellEditorSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.referenceCellEditorSelection.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.referenceCellEditorSelection.DropDownHeight = 174;
            this.referenceCellEditorSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.referenceCellEditorSelection.DropDownWidth = 121;
            this.referenceCellEditorSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.referenceCellEditorSelection.ForeColor = System.Drawing.Color.FromArgb(222, 0, 0, 0);
            this.referenceCellEditorSelection.FormattingEnabled = true;
            this.referenceCellEditorSelection.Hint = "Referece Cell";
            this.referenceCellEditorSelection.IntegralHeight = false;
            this.referenceCellEditorSelection.ItemHeight = 43;
            this.referenceCellEditorSelection.Location = new System.Drawing.Point(4, 53);
            this.referenceCellEditorSelection.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.referenceCellEditorSelection.MaxDropDownItems = 4;
            this.referenceCellEditorSelection.MouseState = MaterialSkin.MouseState.OUT;
            this.referenceCellEditorSelection.Name = "referenceCellEditorSelection";
            this.referenceCellEditorSelection.Size = new System.Drawing.Size(292, 49);
            this.referenceCellEditorSelection.StartIndex = 0;
            this.referenceCellEditorSelection.TabIndex = 36;
            this.referenceCellEditorSelection.DropDown += new System.EventHandler(this.referenceCellEditorSelection_DropDown);
            this.referenceCellEditorSelection.SelectedIndexChanged += new System.EventHandler(this.referenceCellEditorSelection_SelectedIndexChanged);
            // 
            // refCellCapacityUnitsEntry
            // 
            this.refCellCapacityUnitsEntry.AutoResize = false;
            this.refCellCapacityUnitsEntry.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tableLayoutPanel2.SetColumnSpan(this.refCellCapacityUnitsEntry, 2);
            this.refCellCapacityUnitsEntry.Depth = 0;
            this.refCellCapacityUnitsEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.refCellCapacityUnitsEntry.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.refCellCapacityUnitsEntry.DropDownHeight = 174;
            this.refCellCapacityUnitsEntry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.refCellCapacityUnitsEntry.DropDownWidth = 121;
            this.refCellCapacityUnitsEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.refCellCapacityUnitsEntry.ForeColor = System.Drawing.Color.FromArgb(222, 0, 0, 0);
            this.refCellCapacityUnitsEntry.FormattingEnabled = true;
            this.refCellCapacityUnitsEntry.Hint = "Units";
            this.refCellCapacityUnitsEntry.IntegralHeight = false;
            this.refCellCapacityUnitsEntry.ItemHeight = 43;
            this.refCellCapacityUnitsEntry.Location = new System.Drawing.Point(304, 108);
            this.refCellCapacityUnitsEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.refCellCapacityUnitsEntry.MaxDropDownItems = 4;
            this.refCellCapacityUnitsEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.refCellCapacityUnitsEntry.Name = "refCellCapacityUnitsEntry";
            this.refCellCapacityUnitsEntry.Size = new System.Drawing.Size(292, 49);
            this.refCellCapacityUnitsEntry.StartIndex = 0;
            this.refCellCapacityUnitsEntry.TabIndex = 33;
            // 
            // machineEditorPage
            // 
            this.machineEditorPage.Controls.Add(this.tableLayoutPanel3);
            this.machineEditorPage.Location = new System.Drawing.Point(4, 24);
            this.machineEditorPage.Name = "machineEditorPage";
            this.machineEditorPage.Padding = new System.Windows.Forms.Padding(3);
            this.machineEditorPage.Size = new System.Drawing.Size(912, 469);
            this.machineEditorPage.TabIndex = 9;
            this.machineEditorPage.Text = "Machine Editor";
            this.machineEditorPage.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tableLayoutPanel3.Controls.Add(this.newMachineButton, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.machineJackSizeEntry, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.machineCapUnitEntry, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.machineSerialNumEntry, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.machineCapEntry, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.saveMachineButton, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.machineEditorSelection, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.deleteMachineButton, 2, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(17, 21);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 6;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(485, 376);
            this.tableLayoutPanel3.TabIndex = 53;
            // 
            // newMachineButton
            // 
            this.newMachineButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.newMachineButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.newMachineButton.Depth = 0;
            this.newMachineButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newMachineButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.newMachineButton.HighEmphasis = true;
            this.newMachineButton.Icon = null;
            this.newMachineButton.Location = new System.Drawing.Point(4, 3);
            this.newMachineButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.newMachineButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.newMachineButton.Name = "newMachineButton";
            this.newMachineButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.newMachineButton.Size = new System.Drawing.Size(152, 56);
            this.newMachineButton.TabIndex = 52;
            this.newMachineButton.Text = "New";
            this.newMachineButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.newMachineButton.UseAccentColor = false;
            this.newMachineButton.UseVisualStyleBackColor = true;
            this.newMachineButton.Click += new System.EventHandler(this.newMachineButton_Click);
            // 
            // machineJackSizeEntry
            // 
            this.machineJackSizeEntry.AutoResize = false;
            this.machineJackSizeEntry.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tableLayoutPanel3.SetColumnSpan(this.machineJackSizeEntry, 3);
            this.machineJackSizeEntry.Depth = 0;
            this.machineJackSizeEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.machineJackSizeEntry.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.machineJackSizeEntry.DropDownHeight = 174;
            this.machineJackSizeEntry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.machineJackSizeEntry.DropDownWidth = 121;
            this.machineJackSizeEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.machineJackSizeEntry.ForeColor = System.Drawing.Color.FromArgb(222, 0, 0, 0);
            this.machineJackSizeEntry.FormattingEnabled = true;
            this.machineJackSizeEntry.Hint = "Jack Size";
            this.machineJackSizeEntry.IntegralHeight = false;
            this.machineJackSizeEntry.ItemHeight = 43;
            this.machineJackSizeEntry.Location = new System.Drawing.Point(4, 313);
            this.machineJackSizeEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.machineJackSizeEntry.MaxDropDownItems = 4;
            this.machineJackSizeEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.machineJackSizeEntry.Name = "machineJackSizeEntry";
            this.machineJackSizeEntry.Size = new System.Drawing.Size(477, 49);
            this.machineJackSizeEntry.StartIndex = 0;
            this.machineJackSizeEntry.TabIndex = 45;
            // 
            // machineCapUnitEntry
            // 
            this.machineCapUnitEntry.AutoResize = false;
            this.machineCapUnitEntry.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tableLayoutPanel3.SetColumnSpan(this.machineCapUnitEntry, 3);
            this.machineCapUnitEntry.Depth = 0;
            this.machineCapUnitEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.machineCapUnitEntry.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.machineCapUnitEntry.DropDownHeight = 174;
            this.machineCapUnitEntry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.machineCapUnitEntry.DropDownWidth = 121;
            this.machineCapUnitEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.machineCapUnitEntry.ForeColor = System.Drawing.Color.FromArgb(222, 0, 0, 0);
            this.machineCapUnitEntry.FormattingEnabled = true;
            this.machineCapUnitEntry.Hint = "Capacity Units";
            this.machineCapUnitEntry.IntegralHeight = false;
            this.machineCapUnitEntry.ItemHeight = 43;
            this.machineCapUnitEntry.Location = new System.Drawing.Point(4, 251);
            this.machineCapUnitEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.machineCapUnitEntry.MaxDropDownItems = 4;
            this.machineCapUnitEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.machineCapUnitEntry.Name = "machineCapUnitEntry";
            this.machineCapUnitEntry.Size = new System.Drawing.Size(477, 49);
            this.machineCapUnitEntry.StartIndex = 0;
            this.machineCapUnitEntry.TabIndex = 49;
            // 
            // machineSerialNumEntry
            // 
            this.machineSerialNumEntry.AnimateReadOnly = false;
            this.machineSerialNumEntry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.machineSerialNumEntry.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tableLayoutPanel3.SetColumnSpan(this.machineSerialNumEntry, 3);
            this.machineSerialNumEntry.Depth = 0;
            this.machineSerialNumEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.machineSerialNumEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.machineSerialNumEntry.HideSelection = true;
            this.machineSerialNumEntry.Hint = "Serial Number";
            this.machineSerialNumEntry.LeadingIcon = null;
            this.machineSerialNumEntry.Location = new System.Drawing.Point(4, 127);
            this.machineSerialNumEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.machineSerialNumEntry.MaxLength = 32767;
            this.machineSerialNumEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.machineSerialNumEntry.Name = "machineSerialNumEntry";
            this.machineSerialNumEntry.PasswordChar = '\0';
            this.machineSerialNumEntry.PrefixSuffixText = null;
            this.machineSerialNumEntry.ReadOnly = false;
            this.machineSerialNumEntry.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.machineSerialNumEntry.SelectedText = "";
            this.machineSerialNumEntry.SelectionLength = 0;
            this.machineSerialNumEntry.SelectionStart = 0;
            this.machineSerialNumEntry.ShortcutsEnabled = true;
            this.machineSerialNumEntry.Size = new System.Drawing.Size(477, 48);
            this.machineSerialNumEntry.TabIndex = 51;
            this.machineSerialNumEntry.TabStop = false;
            this.machineSerialNumEntry.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.machineSerialNumEntry.TrailingIcon = null;
            this.machineSerialNumEntry.UseSystemPasswordChar = false;
            // 
            // machineCapEntry
            // 
            this.machineCapEntry.AnimateReadOnly = false;
            this.machineCapEntry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.machineCapEntry.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tableLayoutPanel3.SetColumnSpan(this.machineCapEntry, 3);
            this.machineCapEntry.Depth = 0;
            this.machineCapEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.machineCapEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.machineCapEntry.HideSelection = true;
            this.machineCapEntry.Hint = "Capacity";
            this.machineCapEntry.LeadingIcon = null;
            this.machineCapEntry.Location = new System.Drawing.Point(4, 189);
            this.machineCapEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.machineCapEntry.MaxLength = 32767;
            this.machineCapEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.machineCapEntry.Name = "machineCapEntry";
            this.machineCapEntry.PasswordChar = '\0';
            this.machineCapEntry.PrefixSuffixText = null;
            this.machineCapEntry.ReadOnly = false;
            this.machineCapEntry.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.machineCapEntry.SelectedText = "";
            this.machineCapEntry.SelectionLength = 0;
            this.machineCapEntry.SelectionStart = 0;
            this.machineCapEntry.ShortcutsEnabled = true;
            this.machineCapEntry.Size = new System.Drawing.Size(477, 48);
            this.machineCapEntry.TabIndex = 48;
            this.machineCapEntry.TabStop = false;
            this.machineCapEntry.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.machineCapEntry.TrailingIcon = null;
            this.machineCapEntry.UseSystemPasswordChar = false;
            this.machineCapEntry.Validated += new System.EventHandler(this.textBoxValidated);
            this.machineCapEntry.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxValidation);
            // 
            // saveMachineButton
            // 
            this.saveMachineButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.saveMachineButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.saveMachineButton.Depth = 0;
            this.saveMachineButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.saveMachineButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.saveMachineButton.HighEmphasis = true;
            this.saveMachineButton.Icon = null;
            this.saveMachineButton.Location = new System.Drawing.Point(164, 3);
            this.saveMachineButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.saveMachineButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.saveMachineButton.Name = "saveMachineButton";
            this.saveMachineButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.saveMachineButton.Size = new System.Drawing.Size(152, 56);
            this.saveMachineButton.TabIndex = 46;
            this.saveMachineButton.Text = "Save";
            this.saveMachineButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.saveMachineButton.UseAccentColor = false;
            this.saveMachineButton.UseVisualStyleBackColor = true;
            this.saveMachineButton.Click += new System.EventHandler(this.machineSaveButton_Click);
            // 
            // machineEditorSelection
            // 
            this.machineEditorSelection.AutoResize = false;
            this.machineEditorSelection.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tableLayoutPanel3.SetColumnSpan(this.machineEditorSelection, 3);
            this.machineEditorSelection.Depth = 0;
            this.machineEditorSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.machineEditorSelection.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.machineEditorSelection.DropDownHeight = 174;
            this.machineEditorSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.machineEditorSelection.DropDownWidth = 121;
            this.machineEditorSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.machineEditorSelection.ForeColor = System.Drawing.Color.FromArgb(222, 0, 0, 0);
            this.machineEditorSelection.FormattingEnabled = true;
            this.machineEditorSelection.Hint = "Machine";
            this.machineEditorSelection.IntegralHeight = false;
            this.machineEditorSelection.ItemHeight = 43;
            this.machineEditorSelection.Location = new System.Drawing.Point(4, 65);
            this.machineEditorSelection.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.machineEditorSelection.MaxDropDownItems = 4;
            this.machineEditorSelection.MouseState = MaterialSkin.MouseState.OUT;
            this.machineEditorSelection.Name = "machineEditorSelection";
            this.machineEditorSelection.Size = new System.Drawing.Size(477, 49);
            this.machineEditorSelection.StartIndex = 0;
            this.machineEditorSelection.TabIndex = 50;
            this.machineEditorSelection.DropDown += new System.EventHandler(this.machineEditorSelection_DropDown);
            this.machineEditorSelection.SelectedIndexChanged += new System.EventHandler(this.machineEditorSelection_SelectedIndexChanged);
            // 
            // deleteMachineButton
            // 
            this.deleteMachineButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.deleteMachineButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.deleteMachineButton.Depth = 0;
            this.deleteMachineButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deleteMachineButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.deleteMachineButton.HighEmphasis = true;
            this.deleteMachineButton.Icon = null;
            this.deleteMachineButton.Location = new System.Drawing.Point(324, 3);
            this.deleteMachineButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.deleteMachineButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.deleteMachineButton.Name = "deleteMachineButton";
            this.deleteMachineButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.deleteMachineButton.Size = new System.Drawing.Size(157, 56);
            this.deleteMachineButton.TabIndex = 47;
            this.deleteMachineButton.Text = "Delete";
            this.deleteMachineButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.deleteMachineButton.UseAccentColor = false;
            this.deleteMachineButton.UseVisualStyleBackColor = true;
            this.deleteMachineButton.Click += new System.EventHandler(this.machineDeleteButton_Click);
            // 
            // advancedPage
            // 
            this.advancedPage.Controls.Add(this.materialCard10);
            this.advancedPage.Controls.Add(this.materialCard9);
            this.advancedPage.Location = new System.Drawing.Point(4, 24);
            this.advancedPage.Margin = new System.Windows.Forms.Padding(2);
            this.advancedPage.Name = "advancedPage";
            this.advancedPage.Size = new System.Drawing.Size(912, 469);
            this.advancedPage.TabIndex = 6;
            this.advancedPage.Text = "Advanced";
            // 
            // materialCard10
            // 
            this.materialCard10.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.materialCard10.Controls.Add(this.debugDisplay);
            this.materialCard10.Depth = 0;
            this.materialCard10.ForeColor = System.Drawing.Color.FromArgb(222, 0, 0, 0);
            this.materialCard10.Location = new System.Drawing.Point(605, 14);
            this.materialCard10.Margin = new System.Windows.Forms.Padding(14);
            this.materialCard10.MouseState = MaterialSkin.MouseState.HOVER;
            this.materialCard10.Name = "materialCard10";
            this.materialCard10.Padding = new System.Windows.Forms.Padding(14);
            this.materialCard10.Size = new System.Drawing.Size(504, 582);
            this.materialCard10.TabIndex = 4;
            // 
            // debugDisplay
            // 
            this.debugDisplay.AnimateReadOnly = false;
            this.debugDisplay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.debugDisplay.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.debugDisplay.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.debugDisplay.Depth = 0;
            this.debugDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.debugDisplay.HideSelection = true;
            this.debugDisplay.Location = new System.Drawing.Point(14, 14);
            this.debugDisplay.Margin = new System.Windows.Forms.Padding(2);
            this.debugDisplay.MaxLength = 32767;
            this.debugDisplay.MouseState = MaterialSkin.MouseState.OUT;
            this.debugDisplay.Name = "debugDisplay";
            this.debugDisplay.PasswordChar = '\0';
            this.debugDisplay.ReadOnly = true;
            this.debugDisplay.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.debugDisplay.SelectedText = "";
            this.debugDisplay.SelectionLength = 0;
            this.debugDisplay.SelectionStart = 0;
            this.debugDisplay.ShortcutsEnabled = true;
        }
    }
}
