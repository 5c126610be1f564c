/*
 * Builds post text by joining, for each record, the text from Module1 and a viewer link, then
 * appending a fixed closing note. The Facebook variants add a line of hashtags after that note,
 * while the mail variants end with the note. The comment variants walk a list of PostData and put
 * a separator line between records. The single variants take one record plus a memo, which is
 * passed to Module1.CreateModelPostText. All four methods are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MyelvoTor
{
    /// <summary>
    /// 交差点とコメントを含んだ投稿文字列を作成する
    /// </summary>
    public class PostTextGenerator
    {
        /// <summary>
        /// 投稿文字列の生成
        /// 複数コメントが対象で投稿先がfacebook
        /// </summary>
        public static string CreateCommentTextWithFacebook(string accessCode, string fileId, List<PostData> data, string url)
        {
            string postText = string.Empty;

            // The record text, a newline and the viewer link are appended in that order for each
            // record; an empty list returns just the closing note and hashtags.
            for (int j = 0; j < data.Count; j++)
            {
                //現地C交差点
                postText = postText + Module1.CreatePostText(data[j], url);

                //段差０(地上)・東31°北35°
                postText = postText + "\n";
                postText = postText + Module1.CreateViewerLinkText(accessCode, fileId, data[j]);

                // This is false for the last record, so separators only go between records: three
                // records get two separators.
                if (j + 1 < data.Count)
                {
                    postText = postText + "-----次のコメント-----\n";
                }
            }

            string fixedSentence = "※「3Dプレイス」は建築3Dデータをスマホ／タブレットで表示するサービスです。";
            fixedSentence += "\n\n#valrenia #マイホームデザイナー #3Dプレイス\n";

            return postText + fixedSentence;
        }

        /// <summary>
        /// 投稿文字列の生成
        /// 複数コメントが対象で投稿先がメール
        /// </summary>
        public static string CreateCommentTextWithMail(String accessCode, string fileId, List<PostData> data, string url)
        {
            // Same sequence as the Facebook version, but the result ends with the note and has no
            // hashtag line.
            string postText = string.Empty;

            for (int j = 0; j < data.Count; j++)
            {
                //現地C交差点
                postText = postText + Module1.CreatePostText(data[j], url);

                //段差０(地上)・東31°北35°
                postText = postText + "\n";
                postText = postText + Module1.CreateViewerLinkText(accessCode, fileId, data[j]);

                if (j + 1 < data.Count)
                {
                    postText = postText + "-----次のコメント-----\n";
                }
            }

            string fixedSentence = "※「3Dプレイス」は建築3Dデータをスマホ／タブレットで表示するサービスです。";

            return postText + fixedSentence;
        }

        /// <summary>
        /// 投稿文字列の生成
        /// 単一コメントが対象で投稿先がFacebook
        /// </summary>
        public static string CreateTextWithFacebook(string accessCode, string fileId, PostData data, string url, string memo)
        {
            string postText = string.Empty;

            //現地C交差点
            //段差０(地上)・東31°北35°
            postText = postText + Module1.CreateModelPostText(data, url, memo);
            // The newline separates the model text from the viewer link.
            postText = postText + "\n";
            postText = postText + Module1.CreateViewerLinkText(accessCode, fileId, data);

            string fixedSentence = "※「3Dプレイス」は建築3Dデータをスマホ／タブレットで表示するサービスです。";
            fixedSentence += "\n\n#valrenia #マイホームデザイナー #3Dプレイス\n";
            return postText + fixedSentence;
        }

        /// <summary>
        /// 投稿文字列の生成
        /// 単一コメントが対象で投稿先がメール
        /// </summary>
        public static string CreateTextWithMail(string accessCode, string fileId, PostData data, string url, string memo)
        {
            string postText = string.Empty;
            //段差０(地上)・東31°北35°
            postText = postText + Module1.CreateModelPostText(data, url, memo);
            postText = postText + "\n";
            postText = postText + Module1.CreateViewerLinkText(accessCode, fileId, data);

            string fixedSentence = "※「3Dプレイス」は建築3Dデータをスマホ／タブレットで表示するサービスです。";
            return postText + fixedSentence;
        }

        /// <summary>
        /// The private constructor keeps this class usable only through its static members.
        /// </summary>
        private PostTextGenerator()
        {
        }
    }
}
