/*
 * Wraps an object's text in rich-text markup tags for bold, italic, size and color, with one
 * shortcut per named color that passes a fixed color value. Every public function goes through
 * Tag, which builds the markup from the Token names. Each line of the text gets its own open and
 * close tag, so no tag spans a line break. A null object yields an empty string rather than an
 * empty tag pair.
 */
using System.Text;

namespace App {

    public class RichText {

        /// <summary>
        /// Tag names that Tag places between the angle brackets; size and color take an attribute
        /// after "=".
        /// </summary>
        public class Token {

            #region Constants

            public const string Bold = "b";
            public const string Italic = "i";
            public const string Size = "size";
            public const string Color = "color";
            #endregion Constants
        }

        /// <summary>
        /// Whole opening tags; Size and Color stop at "=" so a caller appends the value and "&gt;".
        /// These are assignable statics, and Tag does not read them.
        /// </summary>
        public class OpenTags {

            #region Variables

            public static string Bold = "<b>";
            public static string Italic = "<i>";
            public static string Size = @"<size=";
            public static string Color = @"<color=";
            #endregion Variables
        }

        public class CloseTags {

            #region Variables

            public static string Bold = @"</b>";
            public static string Italic = @"</i>";
            public static string Size = @"</size>";
            public static string Color = @"</color>";
            #endregion Variables
        }

        #region Functions
        
        public static string Bold (object obj) => Tag(obj, Token.Bold);

        public static string Italic (object obj) => Tag(obj, Token.Italic);

        /// <summary>
        /// The size goes in unquoted: Size("x", 12) gives "&lt;size=12&gt;x&lt;/size&gt;".
        /// </summary>
        public static string Size (object obj, int size) => Tag(obj, Token.Size, size);

        /// <summary>
        /// The color string is inserted as given, without quotes or any check of its form.
        /// </summary>
        public static string Color (object obj, string color) => Tag(obj, Token.Color, color);

        // https://www.w3schools.com/tags/ref_colornames.asp

        public static string Aqua (object obj) => Tag(obj, Token.Color, "#00ffffff");

        public static string Black (object obj) => Tag(obj, Token.Color, "#000000ff");

        public static string Blue (object obj) => Tag(obj, Token.Color, "#0000ffff");

        public static string Brown (object obj) => Tag(obj, Token.Color, "#a52a2aff");

        public static string Cyan (object obj) => Tag(obj, Token.Color, "#00ffffff");

        public static string DarkBlue (object obj) => Tag(obj, Token.Color, "#0000a0ff");

        public static string Green (object obj) => Tag(obj, Token.Color, "#008000ff");

        public static string Grey (object obj) => Tag(obj, Token.Color, "#808080ff");

        public static string LightBlue (object obj) => Tag(obj, Token.Color, "#add8e6ff");

        public static string Lime (object obj) => Tag(obj, Token.Color, "#00ff00ff");

        public static string Magenta (object obj) => Tag(obj, Token.Color, "#ff00ffff");

        public static string Maroon (object obj) => Tag(obj, Token.Color, "#800000ff");

        public static string Navy (object obj) => Tag(obj, Token.Color, "#000080ff");

        public static string Olive (object obj) => Tag(obj, Token.Color, "#808000ff");

        public static string Orange (object obj) => Tag(obj, Token.Color, "#ffa500ff");

        public static string Purple (object obj) => Tag(obj, Token.Color, "#800080ff");

        public static string Red (object obj) => Tag(obj, Token.Color, "#ff0000ff");

        public static string Silver (object obj) => Tag(obj, Token.Color, "#c0c0c0ff");

        public static string Teal (object obj) => Tag(obj, Token.Color, "#008080ff");

        public static string White (object obj) => Tag(obj, Token.Color, "#ffffffff");

        public static string Yellow (object obj) => Tag(obj, Token.Color, "#ffff00ff");

        #endregion Functions

        /// <summary>
        /// Splitting on '\n' turns "a\nb" with Bold into
        /// "&lt;b&gt;a&lt;/b&gt;\n&lt;b&gt;b&lt;/b&gt;"; a "\r\n" ending leaves the '\r' inside the
        /// tag. An empty string still splits into one element, so it gives "&lt;b&gt;&lt;/b&gt;".
        /// </summary>
        private static string Tag (object obj, string token, object attribute = null) {

            StringBuilder sb = new StringBuilder();
            if (obj != null) {
                string str = obj.ToString();
                string[] arr = str.Split('\n');

                // Only a null attribute picks the bare "<token>" form; any other value, including
                // 0 or an empty string, gives "<token=value>", so Size(obj, 0) still writes
                // "<size=0>".
                if (attribute == null) {
                    sb.Append('<').Append(token).Append('>').Append(arr[0]).Append("</").Append(token).Append('>');

                    for (int i = 1; i < arr.Length; i++) {
                        sb.Append("\n<").Append(token).Append('>').Append(arr[i]).Append("</").Append(token).Append('>');
                    }
                } else {
                    sb.Append('<').Append(token).Append('=').Append(attribute).Append('>').Append(arr[0]).Append("</").Append(token).Append('>');

                    for (int i = 1; i < arr.Length; i++) {
                        sb.Append("\n<").Append(token).Append('=').Append(attribute).Append('>').Append(arr[i]).Append("</").Append(token).Append('>');
                    }
                }
            }
            return sb.ToString();
        }
    }
}
