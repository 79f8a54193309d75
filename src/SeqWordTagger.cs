/*
 * Classifies words for highlighting. A static table built once maps fixed words to keyword,
 * operator, comment or preprocessor types. Words that parse as integers are treated as number
 * literals before the base lookup is tried.
 */
using System.Collections.Generic;
using Telerik.WinControls.UI;
using Telerik.WinForms.Controls.SyntaxEditor.Taggers;
using Telerik.WinForms.SyntaxEditor.Core.Tagging;

namespace TelerikSyntaxEditorTest
{
    public class SeqWordTagger : WordTaggerBase
    {
        private static readonly string[] Keywords =
        {
            "if", "else", "endif", "Konec"
        };
        private static readonly string[] Comments =
        {
            "//"
        };
        private static readonly string[] Operators =
        {
            "=", "or", "and", "not"
        };
        private static readonly string[] Preprocessors =
        {
            "#region", "#endregion"
        };
        /// <summary>
        /// Filled only by the static constructor. Dictionary.Add throws on a duplicate key, so a
        /// word placed in two arrays would make the type initializer fail. The default string
        /// comparer is case-sensitive, so "If" does not match "if".
        /// </summary>
        private static readonly Dictionary<string, ClassificationType> WordsToClassificationType = new Dictionary<string, ClassificationType>();

        public SeqWordTagger(RadSyntaxEditorElement editor) : base(editor)
        {

        }

        /// <summary>
        /// Runs once, before the first use of the type. Because the keys across the arrays are
        /// distinct, the order of the loops does not change the result.
        /// </summary>
        static SeqWordTagger()
        {
            foreach (var keyword in Keywords)
            {
                WordsToClassificationType.Add(keyword, ClassificationTypes.Keyword);
            }

            foreach (var operatorWord in Operators)
            {
                WordsToClassificationType.Add(operatorWord, ClassificationTypes.Operator);
            }

            foreach (var comment in Comments)
            {
                WordsToClassificationType.Add(comment, ClassificationTypes.Comment);
            }

            foreach (var preprocessor in Preprocessors)
            {
                WordsToClassificationType.Add(preprocessor, ClassificationTypes.PreprocessorKeyword);
            }
        }

        /// <summary>
        /// Returns the same static instance to every tagger, so a change to it would affect all of
        /// them.
        /// </summary>
        protected override Dictionary<string, ClassificationType> GetWordsToClassificationTypes()
        {
            return SeqWordTagger.WordsToClassificationType;
        }

        protected override bool TryGetClassificationType(string word, out ClassificationType classificationType)
        {
            // Uses int.TryParse with default settings. For example, "42" and "-7" become
            // NumberLiteral, while "3.5" or "3000000000", which is outside the Int32 range, fall
            // through to the base lookup.
            if (int.TryParse(word, out _))
            {
                classificationType = ClassificationTypes.NumberLiteral;
                return true;
            }
            else
            {
                // Any word that is not an integer is classified by the base implementation.
                return base.TryGetClassificationType(word, out classificationType);
            }
        }
    }
}
