namespace norraVio.WizardTemplates.AddOrEditScript
{
    partial class AddOrEditScriptPage2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.addScriptTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.scriptScintilla = new ScintillaNET.Scintilla();
            this.addScriptTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // addScriptTableLayoutPanel
            // 
            this.addScriptTableLayoutPanel.ColumnCount = 2;
            this.addScriptTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.addScriptTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.addScriptTableLayoutPanel.Controls.Add(this.scriptScintilla, 0, 1);
            this.addScriptTableLayoutPanel.Controls.Add(this.label1, 0, 0);
            this.addScriptTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addScriptTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.addScriptTableLayoutPanel.Name = "addScriptTableLayoutPanel";
            this.addScriptTableLayoutPanel.RowCount = 2;
            this.addScriptTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.addScriptTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.addScriptTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.addScriptTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.addScriptTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.addScriptTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.addScriptTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.addScriptTableLayoutPanel.TabIndex = 21;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Script executable";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // scriptScintilla
            // 
            this.scriptScintilla.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.addScriptTableLayoutPanel.SetColumnSpan(this.scriptScintilla, 2);
            this.scriptScintilla.Location = new System.Drawing.Point(3, 34);
            this.scriptScintilla.Name = "scriptScintilla";
            this.scriptScintilla.Size = new System.Drawing.Size(494, 273);
            this.scriptScintilla.TabIndex = 19;
            this.scriptScintilla.Text = "";
            this.scriptScintilla.Enter += new System.EventHandler(this.scriptScintilla_Enter);
            this.scriptScintilla.Leave += new System.EventHandler(this.scriptScintilla_Leave);
            // 
            // AddOrEditScriptPage2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.addScriptTableLayoutPanel);
            this.Name = "AddOrEditScriptPage2";
            this.Size = new System.Drawing.Size(500, 310);
            this.addScriptTableLayoutPanel.ResumeLayout(false);
            this.addScriptTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel addScriptTableLayoutPanel;
        private System.Windows.Forms.Label label1;
        private ScintillaNET.Scintilla scriptScintilla;
    }
}
