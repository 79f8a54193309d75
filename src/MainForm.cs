/*
 * Hosts one RadSyntaxEditor that fills the form. When the form loads, it puts a short sample
 * script into the editor, gives the completion window a fixed list of entries, and registers a
 * word tagger and a folding tagger on the editor. The constructor must run InitializeComponent
 * first, because that is where the editor is created and where the Load handler that fills it is
 * attached.
 */
using System;
using System.Windows.Forms;
using Telerik.WinForms.Controls.SyntaxEditor.UI.IntelliPrompt.Completion;
using Telerik.WinForms.SyntaxEditor.Core.Text;

namespace TelerikSyntaxEditorTest
{
    public class MainForm : Form
    {
        /// <summary>
        /// Lines end with CRLF. The text holds both fold pairs that SeqFoldingTagger defines, an
        /// if/endif block and a #region/#endregion block, so each can be seen folding.
        /// </summary>
        private const string docText = "if Condition\r\n" +
                               "gdfgdfgdfg\r\n" +
                               "dfgdfgdfgdf\r\n" +
                               "dfgdfgdfgdf\r\n" +
                               "else\r\n" +
                               "dfgdfgdfg\r\n" +
                               "dfgdfgdfg\r\n" +
                               "dfgdfgdfg\r\n" +
                               "dfgdfg\r\n" +
                               "endif\r\n" +
                               "\r\n" +
                               "#region This is region\r\n" +
                               "dfgdfg\r\n" +
                               "dfgdfg\r\n" +
                               "#endregion\r\n";

        private Telerik.WinControls.UI.RadSyntaxEditor radSyntaxEditor1;
        private System.ComponentModel.IContainer components = null;

        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Replaces the editor's document with a new one built from the sample text.
            this.radSyntaxEditor1.Document = new TextDocument(docText);
            // The first argument of each entry is the word shown in the list, and the second is
            // the text paired with it.
            CompletionInfoCollection data = new CompletionInfoCollection();
            data.Add(new CompletionInfo("Prikaz 1", "Toto je prvy prikaz"));
            data.Add(new CompletionInfo("Prikaz 2", "Toto je druhy prikaz"));
            data.Add(new CompletionInfo("if", "Toto je if prikaz"));
            data.Add(new CompletionInfo("else", "Toto je else prikaz"));
            data.Add(new CompletionInfo("endif", "Toto je endif prikaz"));
            data.Add(new CompletionInfo("ZapniTail", "Zapne Tail"));
            data.Add(new CompletionInfo("ZapniStop", "Zapne Stop"));
            data.Add(new CompletionInfo("ZapniDir", "Zapne Dir"));
            data.Add(new CompletionInfo("ZapniBack", "Zapne Back"));
            data.Add(new CompletionInfo("ZapniFog", "Zapne Fog"));
            // Assigning the collection replaces whatever items the completion window's presenter
            // held before.
            this.radSyntaxEditor1.SyntaxEditorElement.IntelliPrompts.CompletionListWindow.Presenter.CompletionListItems = data;

            // Both taggers get the same editor element, but neither affects highlighting or
            // folding until it is registered below.
            var wordTagger = new SeqWordTagger(this.radSyntaxEditor1.SyntaxEditorElement);
            var foldingTagger = new SeqFoldingTagger(this.radSyntaxEditor1.SyntaxEditorElement);
            this.radSyntaxEditor1.TaggersRegistry.RegisterTagger(wordTagger);
            this.radSyntaxEditor1.TaggersRegistry.RegisterTagger(foldingTagger);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the container is disposed here, and only when disposing is true; base disposal
            // runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Property setting is wrapped in BeginInit/EndInit and Suspend/ResumeLayout. The editor
        /// sits at (12,12) with size 919x650 inside a 943x674 client area, leaving a 12-pixel
        /// margin on each side; the four-way anchor keeps those margins as the form is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.radSyntaxEditor1 = new Telerik.WinControls.UI.RadSyntaxEditor();
            ((System.ComponentModel.ISupportInitialize)(this.radSyntaxEditor1)).BeginInit();
            this.SuspendLayout();
            // 
            // radSyntaxEditor1
            // 
            this.radSyntaxEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radSyntaxEditor1.Location = new System.Drawing.Point(12, 12);
            this.radSyntaxEditor1.Name = "radSyntaxEditor1";
            this.radSyntaxEditor1.Size = new System.Drawing.Size(919, 650);
            this.radSyntaxEditor1.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(943, 674);
            this.Controls.Add(this.radSyntaxEditor1);
            this.Name = "MainForm";
            this.Text = "Telerik SyntaxEditor Test";
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radSyntaxEditor1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
