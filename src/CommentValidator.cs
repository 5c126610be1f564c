using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace MyelvoTor
{
    /// <summary>
    /// Static-only helper. Its constructor is private, so it is never instantiated.
    /// </summary>
    public class CommentValidator
    {
        /// <summary>
        /// Returns true when the comment contains one of \ % &lt; &gt; &amp; *, and shows a message
        /// in that case. A null comment makes IsMatch throw.
        /// </summary>
        public static bool Validate(String comment)
        {
            bool hasForbiddenChars = new Regex(@"[\\%<>&*]").IsMatch(comment);
            if(hasForbiddenChars)
            {
                MessageBox.Show("\\%<>'&*は入力することができません", "コメント登録", System.Windows.Forms.MessageBoxButtons.OK);

            }

            return hasForbiddenChars;
        }

        private CommentValidator()
        {
        }
    }
}
