// Stand-in for the editor control library, which no package registry serves: the word and
// folding tagger bases and the types they use.
using System;
using System.Collections.Generic;
using Telerik.WinControls.UI;
using Telerik.WinForms.SyntaxEditor.Core.Tagging;

namespace Telerik.WinForms.SyntaxEditor.Core.Tagging
{
    public class ClassificationType
    {
    }

    public static class ClassificationTypes
    {
        public static readonly ClassificationType Keyword = new ClassificationType(), Operator = new ClassificationType(),
            Comment = new ClassificationType(), PreprocessorKeyword = new ClassificationType(), NumberLiteral = new ClassificationType();
    }

    public class FoldingRegionDefinition
    {
        public readonly string Start, End;

        public FoldingRegionDefinition(string start, string end)
        {
            Start = start;
            End = end;
        }
    }
}

namespace Telerik.WinForms.Controls.SyntaxEditor.Taggers
{
    public abstract class WordTaggerBase
    {
        internal static readonly char[] Blanks = { ' ', '\t' };

        protected WordTaggerBase(RadSyntaxEditorElement editor)
        {
        }

        protected abstract Dictionary<string, ClassificationType> GetWordsToClassificationTypes();

        protected virtual bool TryGetClassificationType(string word, out ClassificationType classificationType) =>
            GetWordsToClassificationTypes().TryGetValue(word, out classificationType);

        // (start, length, type) of each classified word of the line; a comment runs to the line's end.
        public List<Tuple<int, int, ClassificationType>> GetTags(string line)
        {
            var tags = new List<Tuple<int, int, ClassificationType>>();
            for (int start = 0, end; start < line.Length; start = end + 1)
            {
                end = line.IndexOfAny(Blanks, start);
                end = end < 0 ? line.Length : end;
                ClassificationType type;
                if (end > start && TryGetClassificationType(line.Substring(start, end - start), out type))
                {
                    end = type == ClassificationTypes.Comment ? line.Length : end;
                    tags.Add(Tuple.Create(start, end - start, type));
                }
            }
            return tags;
        }
    }

    public abstract class FoldingTaggerBase
    {
        protected FoldingTaggerBase(RadSyntaxEditorElement editor)
        {
        }

        public List<FoldingRegionDefinition> FoldingRegionDefinitions { get; } = new List<FoldingRegionDefinition>();

        // (first line, last line) of each region: a line whose first word is a start word opens one, and
        // the next line whose first word is its end word closes the innermost one still open.
        public List<Tuple<int, int>> GetFoldingRegions(IList<string> lines)
        {
            var regions = new List<Tuple<int, int>>();
            var open = new List<Tuple<FoldingRegionDefinition, int>>();
            for (int i = 0; i < lines.Count; i++)
            {
                string word = lines[i].Trim().Split(WordTaggerBase.Blanks)[0];
                int last = open.FindLastIndex(o => o.Item1.End == word);
                if (last >= 0)
                {
                    regions.Add(Tuple.Create(open[last].Item2, i));
                    open.RemoveAt(last);
                }
                var definition = FoldingRegionDefinitions.Find(d => d.Start == word);
                if (definition != null)
                {
                    open.Add(Tuple.Create(definition, i));
                }
            }
            return regions;
        }
    }
}
