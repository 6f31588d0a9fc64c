/*
 * Second page of the add-or-edit script wizard: it edits the script's C# source in a Scintilla
 * editor with syntax colouring. The constructor sets up the styles, the lexer and the keyword
 * lists. LoadPage fills the editor once, from the script being edited or with placeholder text.
 * ControlsCompleted rejects empty or placeholder text. Save joins the source with the name and
 * interval that the first page stored in ScriptProps: it either updates the edited script in place
 * or builds a new rIoTScript, and stores the result in ScriptProps.Script. The editor's Enter and
 * Leave handlers also turn the wizard's accept button off and on.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using rIoTUi.Wizard;
using rIoTUi;
using rIoTShared;

namespace norraVio.WizardTemplates.AddOrEditScript
{
    public partial class AddOrEditScriptPage2 : WizardPage
    {
        private rIoTScript scriptToEdit;
        /// <summary>
        /// Makes LoadPage fill the editor only on its first call, so edits survive moving back and
        /// forth between pages.
        /// </summary>
        private bool firstLoad = true;
        private const string c_scriptPlaceholder = "Enter a valid C# script using available global scripting methods, consult scripting resources for the global definitions..";

        public AddOrEditScriptPage2(rIoTScript _scriptToEdit = null)
        {
            InitializeComponent();

            this.Dock = DockStyle.Fill;

            scriptToEdit = _scriptToEdit;

            // Setup resources
            this.scriptScintilla.StyleResetDefault();
            // The font must be set on the Default style before StyleClearAll, which copies Default
            // to every style; the token colours below come afterwards so that the copy does not
            // overwrite them.
            this.scriptScintilla.Styles[ScintillaNET.Style.Default].Font = "Consolas";
            this.scriptScintilla.Styles[ScintillaNET.Style.Default].Size = 10;
            this.scriptScintilla.StyleClearAll();

            // Colours per token class of the lexer chosen below; the classes not listed keep the
            // copied defaults.
            this.scriptScintilla.Styles[ScintillaNET.Style.Cpp.Default].ForeColor = Color.Silver;
            this.scriptScintilla.Styles[ScintillaNET.Style.Cpp.Comment].ForeColor = Color.FromArgb(0, 128, 0); // Green
            this.scriptScintilla.Styles[ScintillaNET.Style.Cpp.CommentLine].ForeColor = Color.FromArgb(0, 128, 0); // Green
            this.scriptScintilla.Styles[ScintillaNET.Style.Cpp.CommentLineDoc].ForeColor = Color.FromArgb(128, 128, 128); // Gray
            this.scriptScintilla.Styles[ScintillaNET.Style.Cpp.Number].ForeColor = Color.Olive;
            this.scriptScintilla.Styles[ScintillaNET.Style.Cpp.Word].ForeColor = Color.Blue;
            this.scriptScintilla.Styles[ScintillaNET.Style.Cpp.Word2].ForeColor = Color.Blue;
            this.scriptScintilla.Styles[ScintillaNET.Style.Cpp.String].ForeColor = Color.FromArgb(163, 21, 21); // Red
            this.scriptScintilla.Styles[ScintillaNET.Style.Cpp.Character].ForeColor = Color.FromArgb(163, 21, 21); // Red
            this.scriptScintilla.Styles[ScintillaNET.Style.Cpp.Verbatim].ForeColor = Color.FromArgb(163, 21, 21); // Red
            this.scriptScintilla.Styles[ScintillaNET.Style.Cpp.StringEol].BackColor = Color.Pink;
            this.scriptScintilla.Styles[ScintillaNET.Style.Cpp.Operator].ForeColor = Color.Purple;
            this.scriptScintilla.Styles[ScintillaNET.Style.Cpp.Preprocessor].ForeColor = Color.Maroon;

            // The C-family lexer splits the text into the token classes coloured above; the
            // keyword sets below tell it which words are C# keywords.
            this.scriptScintilla.Lexer = ScintillaNET.Lexer.Cpp;

            // Initial keywords
            this.scriptScintilla.SetKeywords(0, "abstract as base break case catch checked continue default delegate do else event explicit extern false finally fixed for foreach goto if implicit in interface internal is lock namespace new null object operator out override params private protected public readonly ref return sealed sizeof stackalloc switch this throw true try typeof unchecked unsafe using virtual while");
            // Set 0 is coloured with the Word style and set 1 with Word2, so both lists appear
            // blue.
            this.scriptScintilla.SetKeywords(1, "bool byte char class const decimal double enum float int long sbyte short static string struct uint ulong ushort void");

            this.ToolTip = "Set the script's executable C# code.";
        }

        /// <summary>
        /// Load the page controls
        /// </summary>
        public override void LoadPage()
        {
            if (firstLoad)
            {
                if (scriptToEdit != null)
                {
                    // Loads the existing source so it can be changed.
                    this.scriptScintilla.Text = scriptToEdit.ScriptExecutable;
                }
                else
                {
                    this.scriptScintilla.Text = AddOrEditScriptPage2.c_scriptPlaceholder;
                    this.scriptScintilla.ForeColor = Color.Gray;
                }

                firstLoad = false;
            }
        }

        /// <summary>
        /// Validate entered fields
        /// </summary>
        /// <returns></returns>
        public override bool ControlsCompleted()
        {
            ValidationMessage = string.Empty;

            // The placeholder counts as no input, the same as an empty editor.
            if (scriptScintilla.Text == string.Empty || scriptScintilla.Text == c_scriptPlaceholder)
            {
                ValidationMessage = "Please enter the C# code for the script to execute.";
                return false;
            }

            return true;
        }


        /// <summary>
        /// Save content
        /// </summary>
        public override bool Save()
        {
            // The script text stays empty unless the delegate given to
            // UtilityMethods.InvokeIfRequired runs and assigns it.
            string script = string.Empty;

            UtilityMethods.InvokeIfRequired(this.scriptScintilla, () =>
            {
                script = this.scriptScintilla.Text;
            });

            // Edit path: the old name is saved into NameBeforeEdit before Name is overwritten on
            // the next line, and this order matters. The existing object is changed in place, so
            // every other holder of this reference sees the new values.
            if (this.scriptToEdit != null)
            {
                ScriptProps.NameBeforeEdit = this.scriptToEdit.Name;
                this.scriptToEdit.Name = ScriptProps.Name;
                // Name and ExecutionInterval come from ScriptProps as set by the first page's
                // Save, so that Save has to run before this one.
                this.scriptToEdit.ExecutionInterval = ScriptProps.ExecutionInterval;
                this.scriptToEdit.ScriptExecutable = script;

                ScriptProps.Script = this.scriptToEdit;
            }
            else
            {
                // New-script path: NameBeforeEdit is not set here, so it keeps its earlier value,
                // which is null after ClearAllProps.
                ScriptProps.Script = new rIoTScript(ScriptProps.Name, ScriptProps.ExecutionInterval, script);
            }

            return true;
        }

        // Placeholder text methods
        private void scriptScintilla_Enter(object sender, EventArgs e)
        {
            // Removes the placeholder only when it is the exact text, so real code is never
            // cleared on focus.
            if (this.scriptScintilla.Text == c_scriptPlaceholder)
            {
                this.scriptScintilla.Text = string.Empty;
                this.scriptScintilla.ForeColor = Color.Black;
            }

            // Disable the accept button if the script is being modified so that it's not possible to accept the wizard until leaving the control
            ExplorerForm.Wizard.ToggleAcceptButton(false);
        }

        // Placeholder text methods
        private void scriptScintilla_Leave(object sender, EventArgs e)
        {
            // An empty editor gets the placeholder back when focus leaves; the accept button is
            // turned on again whatever the text is.
            if (this.scriptScintilla.Text == string.Empty)
            {
                this.scriptScintilla.Text = c_scriptPlaceholder;
                this.scriptScintilla.ForeColor = Color.Gray;
            }

            // Enable the accept button if the cursor left the control
            ExplorerForm.Wizard.ToggleAcceptButton(true);
        }
    }
}
