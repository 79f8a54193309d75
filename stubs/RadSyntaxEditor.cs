// Stand-in for the editor control library, which no package registry serves: the editor control,
// its document and its completion list.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinForms.Controls.SyntaxEditor.Taggers;
using Telerik.WinForms.Controls.SyntaxEditor.UI.IntelliPrompt.Completion;
using Telerik.WinForms.SyntaxEditor.Core.Tagging;
using Telerik.WinForms.SyntaxEditor.Core.Text;

namespace Telerik.WinForms.SyntaxEditor.Core.Text
{
    public class TextDocument
    {
        public TextDocument(string text)
        {
            Lines = new List<string>(text.Replace("\r\n", "\n").Split('\n'));
        }

        public List<string> Lines { get; }
    }
}

namespace Telerik.WinControls.UI
{
    public class RadSyntaxEditorElement
    {
        public IntelliPrompts IntelliPrompts { get; } = new IntelliPrompts();
    }

    public class TaggersRegistry : List<object>
    {
        public void RegisterTagger(object tagger) => Add(tagger);
    }

    public class RadSyntaxEditor : Control, ISupportInitialize
    {
        private const int Gutter = 14;
        private static readonly Dictionary<ClassificationType, Color> Colours = new Dictionary<ClassificationType, Color>
        {
            { ClassificationTypes.Keyword, Color.Blue }, { ClassificationTypes.Operator, Color.DarkOrange },
            { ClassificationTypes.Comment, Color.Green }, { ClassificationTypes.PreprocessorKeyword, Color.Purple },
            { ClassificationTypes.NumberLiteral, Color.Red }
        };
        private readonly HashSet<int> folded = new HashSet<int>();
        private readonly CompletionListWindow completionList;
        private readonly float charWidth;
        private int caretLine, caretColumn;

        public RadSyntaxEditor()
        {
            BackColor = Color.White;
            Font = new Font(FontFamily.GenericMonospace, 10f);
            DoubleBuffered = true;
            charWidth = TextRenderer.MeasureText("MMMMMMMMMM", Font, Size.Empty, TextFormatFlags.NoPadding).Width / 10f;
            completionList = SyntaxEditorElement.IntelliPrompts.CompletionListWindow;
            completionList.Visible = false;
            completionList.Width = 280;
            completionList.DoubleClick += (s, e) => Complete();
            completionList.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    Complete();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    CloseCompletionList();
                }
            };
            Controls.Add(completionList);
        }

        public TextDocument Document { get; set; } = new TextDocument("");
        public RadSyntaxEditorElement SyntaxEditorElement { get; } = new RadSyntaxEditorElement();
        public TaggersRegistry TaggersRegistry { get; } = new TaggersRegistry();

        private List<string> Lines => Document.Lines;

        /// <summary>
        /// In this stub both calls do nothing, so settings made between them take effect at once,
        /// not together at EndInit as the ISupportInitialize contract intends.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        private List<Tuple<int, int>> FoldingRegions() =>
            TaggersRegistry.OfType<FoldingTaggerBase>().SelectMany(t => t.GetFoldingRegions(Lines)).ToList();

        // A folded region shows only its first line.
        private List<int> ShownLines(List<Tuple<int, int>> regions)
        {
            var hidden = regions.Where(r => folded.Contains(r.Item1)).SelectMany(r => Enumerable.Range(r.Item1 + 1, r.Item2 - r.Item1));
            return Enumerable.Range(0, Lines.Count).Except(hidden).ToList();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var regions = FoldingRegions();
            var shown = ShownLines(regions);
            for (int row = 0; row < shown.Count; row++)
            {
                int line = shown[row], y = row * Font.Height;
                string text = Lines[line];
                if (regions.Any(r => r.Item1 == line))
                {
                    TextRenderer.DrawText(e.Graphics, folded.Contains(line) ? "+" : "-", Font, new Point(2, y), Color.Gray, TextFormatFlags.NoPadding);
                }
                var tags = TaggersRegistry.OfType<WordTaggerBase>().SelectMany(t => t.GetTags(text)).ToList();
                for (int c = 0; c < text.Length; c++)
                {
                    var tag = tags.Find(t => c >= t.Item1 && c < t.Item1 + t.Item2);
                    TextRenderer.DrawText(e.Graphics, text[c].ToString(), Font, new Point(Gutter + (int)(c * charWidth), y),
                        tag == null ? ForeColor : Colours[tag.Item3], TextFormatFlags.NoPadding);
                }
                if (line == caretLine)
                {
                    int x = Gutter + (int)(caretColumn * charWidth);
                    e.Graphics.DrawLine(Pens.Black, x, y, x, y + Font.Height);
                }
            }
        }

        // A click on a region's marker folds or unfolds it; a click in the text puts the caret there.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            var regions = FoldingRegions();
            var shown = ShownLines(regions);
            int line = shown[Math.Min(e.Y / Font.Height, shown.Count - 1)];
            if (e.X >= Gutter)
            {
                caretLine = line;
                caretColumn = Math.Min(Lines[line].Length, (int)Math.Round((e.X - Gutter) / charWidth));
            }
            else if (regions.Any(r => r.Item1 == line) && !folded.Remove(line))
            {
                folded.Add(line);
            }
            Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space && e.Control)
            {
                e.SuppressKeyPress = true;
                ShowCompletionList();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            string text = Lines[caretLine];
            if (e.KeyChar == '\b' && caretColumn > 0)
            {
                Lines[caretLine] = text.Remove(--caretColumn, 1);
            }
            else if (e.KeyChar == '\b' && caretLine > 0)
            {
                Lines.RemoveAt(caretLine--);
                caretColumn = Lines[caretLine].Length;
                Lines[caretLine] += text;
            }
            else if (e.KeyChar == '\r')
            {
                Lines[caretLine] = text.Substring(0, caretColumn);
                Lines.Insert(++caretLine, text.Substring(caretColumn));
                caretColumn = 0;
            }
            else if (!char.IsControl(e.KeyChar))
            {
                Lines[caretLine] = text.Insert(caretColumn++, e.KeyChar.ToString());
            }
            Invalidate();
        }

        private void ShowCompletionList()
        {
            completionList.Items.Clear();
            completionList.Items.AddRange(completionList.CompletionListItems.Select(i => i.Text + "  " + i.Description).ToArray());
            completionList.SelectedIndex = 0;
            int row = ShownLines(FoldingRegions()).IndexOf(caretLine) + 1;
            completionList.Location = new Point(Gutter + (int)(caretColumn * charWidth), row * Font.Height);
            completionList.Visible = true;
            completionList.Focus();
        }

        // Puts the chosen item's text in place of the partly typed word before the caret.
        private void Complete()
        {
            string text = Lines[caretLine];
            string chosen = completionList.CompletionListItems[completionList.SelectedIndex].Text;
            int start = caretColumn == 0 ? 0 : text.LastIndexOfAny(WordTaggerBase.Blanks, caretColumn - 1) + 1;
            Lines[caretLine] = text.Substring(0, start) + chosen + text.Substring(caretColumn);
            caretColumn = start + chosen.Length;
            CloseCompletionList();
        }

        private void CloseCompletionList()
        {
            completionList.Visible = false;
            Focus();
            Invalidate();
        }
    }
}

namespace Telerik.WinForms.Controls.SyntaxEditor.UI.IntelliPrompt.Completion
{
    public class CompletionInfo
    {
        public CompletionInfo(string text, string description)
        {
            Text = text;
            Description = description;
        }

        public string Text { get; }
        public string Description { get; }
    }

    public class CompletionInfoCollection : List<CompletionInfo>
    {
    }

    public class IntelliPrompts
    {
        public CompletionListWindow CompletionListWindow { get; } = new CompletionListWindow();
    }

    // A plain list inside the editor; it is its own presenter.
    public class CompletionListWindow : ListBox
    {
        public CompletionListWindow Presenter => this;
        public CompletionInfoCollection CompletionListItems { get; set; }
    }
}
