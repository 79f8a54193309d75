/*
 * Folding tagger that makes two kinds of block collapsible, "#region" to "#endregion" and "if" to
 * "endif". It adds both rules in its constructor and leaves all other behaviour to
 * FoldingTaggerBase.
 */
using Telerik.WinControls.UI;
using Telerik.WinForms.Controls.SyntaxEditor.Taggers;
using Telerik.WinForms.SyntaxEditor.Core.Tagging;

namespace TelerikSyntaxEditorTest
{
    public class SeqFoldingTagger : FoldingTaggerBase
    {
        public SeqFoldingTagger(RadSyntaxEditorElement editor) : base(editor)
        {
            this.FoldingRegionDefinitions.Add(new FoldingRegionDefinition("#region", "#endregion"));
            this.FoldingRegionDefinitions.Add(new FoldingRegionDefinition("if", "endif"));
        }

    }
}
