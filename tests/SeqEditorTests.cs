/*
 * Checks MainForm and the Seq taggers with xUnit facts. Two facts show a MainForm and read its one
 * editor's document and completion items. The other two run the taggers on a fresh editor's
 * element against fixed input.
 */
using System.Linq;
using System.Reflection;
using Telerik.WinControls.UI;
using Telerik.WinForms.SyntaxEditor.Core.Tagging;
using TelerikSyntaxEditorTest;
using Xunit;

namespace SeqEditor.Tests
{
    public class SeqEditorTests
    {
        private static RadSyntaxEditor ShownEditor()
        {
            var form = new MainForm();
            form.Show();
            return form.Controls.OfType<RadSyntaxEditor>().Single();
        }

        [Fact]
        public void MainFormOpensTheEditorOnTheSampleScript()
        {
            // Reads MainForm's private static docText by reflection. The document keeps its lines
            // without breaks, so joining them with "\r\n" matches only if docText breaks its lines
            // that way.
            var docText = (string)typeof(MainForm).GetField("docText", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.Equal(docText, string.Join("\r\n", ShownEditor().Document.Lines));
        }

        [Fact]
        public void CompletionListOffersMainFormsCommandsWithTheirDescriptions()
        {
            var items = ShownEditor().SyntaxEditorElement.IntelliPrompts.CompletionListWindow.Presenter.CompletionListItems;
            Assert.Equal(new[]
            {
                "Prikaz 1=Toto je prvy prikaz", "Prikaz 2=Toto je druhy prikaz", "if=Toto je if prikaz", "else=Toto je else prikaz",
                "endif=Toto je endif prikaz", "ZapniTail=Zapne Tail", "ZapniStop=Zapne Stop", "ZapniDir=Zapne Dir",
                "ZapniBack=Zapne Back", "ZapniFog=Zapne Fog"
            }, items.Select(i => i.Text + "=" + i.Description));
        }

        [Fact]
        public void WordTaggerClassifiesKeywordsOperatorsNumbersAndCommentsWithCase()
        {
            // "If" is not tagged because case counts, and "1.5" and "2147483648" stay untagged.
            // The comment tag starts at "//" and runs to the line's end, so the final "if" gets no
            // tag of its own.
            const string line = "if If = -7 or 1.5 2147483648 // note if";
            var tags = new SeqWordTagger(new RadSyntaxEditor().SyntaxEditorElement).GetTags(line);
            Assert.Equal(new[] { "if", "=", "-7", "or", "// note if" }, tags.Select(t => line.Substring(t.Item1, t.Item2)));
            Assert.Equal(new[] { ClassificationTypes.Keyword, ClassificationTypes.Operator, ClassificationTypes.NumberLiteral,
                ClassificationTypes.Operator, ClassificationTypes.Comment }, tags.Select(t => t.Item3));
        }

        [Fact]
        public void FoldingTaggerNestsBlocksAndSkipsUnmatchedOnes()
        {
            var lines = new[] { "endif", "if a", "  if b", "  endif", "endif", "#region r", "#endregion", "if open" };
            var regions = new SeqFoldingTagger(new RadSyntaxEditor().SyntaxEditorElement).GetFoldingRegions(lines);
            Assert.Equal(new[] { "1-4", "2-3", "5-6" }, regions.Select(r => r.Item1 + "-" + r.Item2).OrderBy(r => r));
        }
    }
}
