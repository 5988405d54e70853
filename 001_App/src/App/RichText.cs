using System.Text;

namespace App {
    /// <summary>
    /// RichText
    /// </summary>
    public class RichText {
        #region Font Style
        // -------------------------------------------------------------- Bold
        public class Token {
            public const string Bold = "b";
            public const string Italic = "i";
            public const string Size = "size";
            public const string Color = "color";
        }

        /// <summary>
        /// Size and Color leave the tag open for a value; Tag writes the whole markup itself and
        /// does not use these fields.
        /// </summary>
        public class OpenTags {
            public static string Bold = "<b>";
            public static string Italic = "<i>";
            public static string Size = "<size=";
            public static string Color = "<color=";
        }

        public class CloseTags {
            public static string Bold = "</b>";
            public static string Italic = "</i>";
            public static string Size = "</size>";
            public static string Color = "</color>";
        }

        /// <summary>
        /// Returns a string that is wrapped in the appropriate rich text
        /// markup to make the string bold.
        /// <b>Bold</b>
        /// </summary>
        /// <param name="obj">
        /// The string to make bold.
        /// </param>
        public static string Bold(object obj) => Tag(obj, RichText.Token.Bold);
        
        public static string Italic(object obj) => Tag(obj, RichText.Token.Italic);

        /// <summary>
        /// Returns a string wrapped in the appropriate rich text
        /// markup to make the font size change to a specified value.
        /// <size=20>Size is 20</size>
        /// </summary>
        /// <param name="obj">
        /// The string to make change size.
        /// </param>
        /// <param name="size">
        /// New size of the string.
        /// </param>
        public static string Size(object obj, int size) => Tag(obj, RichText.Token.Size, size);

        /// <summary>
        /// Returns a string wrapped in the appropriate rich text
        /// markup to make the lines of text a certain color.
        /// <color=red>Red text</color>
        /// </summary>
        /// <param name="color">
        /// Value of the color [red', '#ff0000ff' ]    
        /// </param>
        public static string Color(object obj, string color) => Tag(obj, RichText.Token.Color, color);

        /// <summary>
        /// Same value as Cyan.
        /// </summary>
        public static string Aqua(object obj) => Tag(obj, Token.Color, "#00ffffff");

        public static string Black(object obj) => Tag(obj, Token.Color, "#000000ff");

        public static string Blue(object obj) => Tag(obj, Token.Color, "#0000ffff");

        public static string Brown(object obj) => Tag(obj, Token.Color, "#a52a2aff");

        public static string Cyan(object obj) => Tag(obj, Token.Color, "#00ffffff");

        public static string DarkBlue(object obj) => Tag(obj, Token.Color, "#0000a0ff");

        public static string Green(object obj) => Tag(obj, Token.Color, "#008000ff");

        public static string Grey(object obj) => Tag(obj, Token.Color, "#808080ff");

        public static string LightBlue(object obj) => Tag(obj, Token.Color, "#add8e6ff");

        public static string Lime(object obj) => Tag(obj, Token.Color, "#00ff00ff");

        public static string Magenta(object obj) => Tag(obj, Token.Color, "#ff00ffff");

        public static string Maroon(object obj) => Tag(obj, Token.Color, "#800000ff");

        public static string Navy(object obj) => Tag(obj, Token.Color, "#000080ff");

        public static string Olive(object obj) => Tag(obj, Token.Color, "#808000ff");

        public static string Orange(object obj) => Tag(obj, Token.Color, "#ffa500ff");

        public static string Purple(object obj) => Tag(obj, Token.Color, "#800080ff");

        public static string Red(object obj) => Tag(obj, Token.Color, "#ff0000ff");

        public static string Silver(object obj) => Tag(obj, Token.Color, "#c0c0c0ff");

        public static string Teal(object obj) => Tag(obj, Token.Color, "#008080ff");

        public static string White(object obj) => Tag(obj, Token.Color, "#ffffffff");

        public static string Yellow(object obj) => Tag(obj, Token.Color, "#ffff00ff");
        #endregion

        /// <summary>
        /// Every line is wrapped separately, so tags never span a newline. Example: Bold("a\nb")
        /// gives "&lt;b&gt;a&lt;/b&gt;\n&lt;b&gt;b&lt;/b&gt;". A null obj gives an empty string.
        /// </summary>
        static string Tag(object obj, string token, object attribute = null) {
            var sb = new StringBuilder();
            if( obj != null ) {
                var split = obj.ToString().Split('\n');
                if( attribute == null) {
                    sb.Append( "<").Append(token).Append( ">" ).Append( split[0] ).Append("</").Append(token).Append( ">" );
                    for( var i = 1; i < split.Length; i++) {
                        sb.Append( "\n<" ).Append( token ).Append( ">" ).Append( split[i] ).Append( "</" ).Append( token ).Append( ">" );
                    }
                } else {
                    sb.Append( "<").Append(token).Append( "=" ).Append( attribute ).Append(">" ).Append( split[0] ).Append("</").Append(token).Append( ">" );
                    for( var i = 1; i < split.Length; i++) {
                        sb.Append( "\n<" ).Append( token ).Append( "=" ).Append( attribute ).Append( ">" ).Append( split[i] ).Append( "</" ).Append( token ).Append( ">" );
                    }
                }
            }
            return sb.ToString();
        }
    }
}
