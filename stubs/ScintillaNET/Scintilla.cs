// Stand-in for the ScintillaNET code editor control (namespace ScintillaNET), whose native
// editor runs only on Windows: a multi-line text box with only the members norraVio calls. It
// shows the text in the Default style's font and colours, as StyleClearAll hands them to every
// style; the lexer and keyword lists are kept, but a text box draws no highlighting.
using System.Drawing;
using System.Windows.Forms;

namespace ScintillaNET
{
    public enum Lexer
    {
        Cpp = 3
    }

    /// <summary>
    /// The style numbers are Scintilla's: 32 is the default style, the Cpp ones are the C/C++
    /// lexer's token classes.
    /// </summary>
    public class Style
    {
        public const int Default = 32;

        public static class Cpp
        {
            public const int Default = 0;
            public const int Comment = 1;
            public const int CommentLine = 2;
            public const int CommentLineDoc = 15;
            public const int Number = 4;
            public const int Word = 5;
            public const int String = 6;
            public const int Character = 7;
            public const int Preprocessor = 9;
            public const int Operator = 10;
            public const int StringEol = 12;
            public const int Verbatim = 13;
            public const int Word2 = 16;
        }

        public string Font { get; set; } = "Verdana";
        public int Size { get; set; } = 8;
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.White;
    }

    public class StyleCollection
    {
        private Style[] styles = new Style[256];

        public StyleCollection()
        {
            for (int i = 0; i < styles.Length; i++)
            {
                styles[i] = new Style();
            }
        }

        public Style this[int _index]
        {
            get { return styles[_index]; }
            internal set { styles[_index] = value; }
        }

        internal int Count
        {
            get { return styles.Length; }
        }
    }

    public class Scintilla : TextBox
    {
        private string[] keywordSets = new string[9];

        public Scintilla()
        {
            Multiline = true;
            AcceptsReturn = true;
            AcceptsTab = true;
            WordWrap = false;
            ScrollBars = ScrollBars.Both;
        }

        public StyleCollection Styles { get; } = new StyleCollection();

        public Lexer Lexer { get; set; }

        public void SetKeywords(int _keywordSet, string _keywords)
        {
            keywordSets[_keywordSet] = _keywords;
        }

        public void StyleResetDefault()
        {
            Styles[Style.Default] = new Style();
            ApplyDefaultStyle();
        }

        public void StyleClearAll()
        {
            Style defaultStyle = Styles[Style.Default];
            for (int i = 0; i < Styles.Count; i++)
            {
                Styles[i] = new Style { Font = defaultStyle.Font, Size = defaultStyle.Size, ForeColor = defaultStyle.ForeColor, BackColor = defaultStyle.BackColor };
            }
            ApplyDefaultStyle();
        }

        private void ApplyDefaultStyle()
        {
            Style defaultStyle = Styles[Style.Default];
            Font = new Font(defaultStyle.Font, defaultStyle.Size);
            ForeColor = defaultStyle.ForeColor;
            BackColor = defaultStyle.BackColor;
        }
    }
}
