using MyelvoTor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Windows.Forms;

internal partial class Module1
{
    /// <summary>true when the program was started with a placeviewer:// link.</summary>
    internal static bool m_StartedWithLink;

    /// <summary>The list's area.</summary>
    internal static e_MainStatus m_MainStatus;

    /// <summary>The viewer's 3D state.</summary>
    internal static e_3DStatus Current3DStatus;

    /// <summary>The open model's sharing state, from its free_flag.</summary>
    internal static e_FavStatus m_FavStatus;

    /// <summary>The kind of program that made the open model's 3D data: 2 or 3 refuses the viewer's wall menu.</summary>
    internal static int m_ModelMakerType;

    /// <summary>
    /// The program's data folder, holding the access-code file and the Data BOX: ELVOTOR in the
    /// common documents, or in the user's application data where there are none (Mono).
    /// </summary>
    internal static string DataFolder
    {
        get
        {
            string documents = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            if (documents == "")
            {
                documents = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            }
            return documents + "\\ELVOTOR\\";
        }
    }

    /// <summary>The id this installation posts its comments under, made on first use.</summary>
    internal static string MyOpenId
    {
        get
        {
            string id = EditRegistry.ReadKey("Software\\zenlerix\\", "open_id");
            if (id == null)
            {
                id = Guid.NewGuid().ToString("N");
                EditRegistry.WriteKey("Software\\zenlerix\\", "open_id", id);
            }
            return id;
        }
    }

    /// <summary>The start link's access code ("" for the open area), file id and comment id.</summary>
    internal static string m_LinkAccessCode = "", m_LinkFileId = "", m_LinkCommentId = "";

    /// <summary>
    /// Keeps a placeviewer://[CODE/]path?fileID=..&amp;commentID=.. link (URL-encoded or not), as
    /// CreateViewerUrlScheme makes it; false for anything else.
    /// </summary>
    internal static bool ReadLink(string link)
    {
        string url = HttpUtility.UrlDecode(link);
        int scheme = url.IndexOf("://");
        int path = url.IndexOf("path?");
        if (scheme < 0 || path < scheme)
        {
            return false;
        }
        m_LinkAccessCode = url.Substring(scheme + 3, path - scheme - 3).TrimEnd('/');
        var query = HttpUtility.ParseQueryString(url.Substring(path + 5));
        m_LinkFileId = query["fileID"] ?? "";
        m_LinkCommentId = query["commentID"] ?? "";
        return true;
    }

    [STAThread]
    internal static void Main(string[] args)
    {
        m_StartedWithLink = args.Length > 0 && ReadLink(args[0]);
        Directory.CreateDirectory(DataFolder);
        Application.EnableVisualStyles();
        Application.Run(new MainForm());
    }

    internal static void UpdateAccessCodeList(string accessCode)
    {
        // An empty code is ignored and the list file is left untouched.
        if (!(accessCode == ""))
        {
            List<string> list = new List<string>();
            StreamWriter writer;
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\ELVOTOR\\codelist.txt";
            // On first use the file is seeded with the default code so that it is never empty;
            // StreamWriter throws if the ELVOTOR folder does not exist.
            if (!System.IO.File.Exists(path))
            {
                writer = new StreamWriter(path, false);
                writer.WriteLine("DEFAULT_ACCESS_CODE");
                writer.Close();
            }
            StreamReader reader = new StreamReader(path);
            if (reader.Peek() >= 0)
            {
                do
                {
                    string item = reader.ReadLine();
                    if (!list.Contains(item))
                    {
                        list.Add(item);
                    }
                }
                while (reader.Peek() >= 0);
            }
            // The reader must be closed before the same file is reopened for overwriting.
            reader.Close();
            if (!list.Contains(accessCode))
            {
                list.Add(accessCode);
            }
            // Rewrites the whole file: the old entries without duplicates, in file order, then the
            // new code if it was absent.
            writer = new StreamWriter(path, false);
            IEnumerator enumerator = list.GetEnumerator();
            while (enumerator.MoveNext())
            {
                writer.WriteLine(enumerator.Current);
            }
            writer.Close();
        }
    }

    internal static void ShowInvalidCommentCharsMessage()
    {
        MessageBox.Show("\\%<>'&*は入力することができません", "コメント登録", MessageBoxButtons.OK);
    }

    /// <summary>
    /// Math.Atan(1.0) * 4.0 is pi, so the factor is about 57.2958; for example 1.5708 becomes 90.
    /// </summary>
    internal static float ToDegree(float angle) => 
        (float) (180.0 / (Math.Atan(1.0) * 4.0)) * angle;

    internal static int CompareByCommentUpdateTime(CommentInfoCrl item1, CommentInfoCrl item2)
    {
        int order;
        // Newest first: a later _commentUpdateTime sorts before an earlier one, and equal times
        // fall back to the larger _myId first, so the order is stable for the same data.
        int comparison = item1._commentUpdateTime.CompareTo(item2._commentUpdateTime);
        if (comparison > 0)
        {
            order = -1;
        }
        else
        {
            if (comparison == 0)
            {
                return -item1._myId.CompareTo(item2._myId);
            }
            order = 1;
        }
        return order;
    }

    internal static int CompareByUpdateTimeString(CommentInfoCrl item1, CommentInfoCrl item2)
    {
        int order;
        // Compares as strings with culture-sensitive CompareTo, not as times, so the order is
        // descending text order; ties again put the larger _myId first.
        int comparison = item1._updatetimeStr.CompareTo(item2._updatetimeStr);
        if (comparison > 0)
        {
            order = -1;
        }
        else
        {
            if (comparison == 0)
            {
                return -item1._myId.CompareTo(item2._myId);
            }
            order = 1;
        }
        return order;
    }

    internal static bool IsPostDataNull(PostData data) => 
        data == null;

    internal static void NormalizePostData(PostData post, string url)
    {
        if (post.title == null)
        {
            post.title = string.Empty;
        }
        if (post.user == null)
        {
            post.user = string.Empty;
        }
        if (post.updateTime == null)
        {
            post.updateTime = string.Empty;
        }
        if (post.comment == null)
        {
            post.comment = string.Empty;
        }
        // A post with only a photo still gets comment text.
        if (post.comment.Equals(string.Empty))
        {
            post.comment = "写真のみのコメントです。";
        }
    }

    internal static string CreateViewerLinkText(string accessCode, string fileId, PostData postData)
    {
        AreaType.enum_t area;
        // A non-empty access code selects the closed area, and an empty one the open area.
        if (!accessCode.Equals(string.Empty))
        {
            area = AreaType.enum_t.CLOSED;
        }
        else
        {
            area = AreaType.enum_t.OPEN;
        }
        string link = URLSchemeGenerator.Generate(accessCode, fileId, postData.commentId, area, PlatformType.enum_t.WINDOWS) + "\n";
        return ("【３Ｄで見るならこちらから】\n" + link) + "\n";
    }

    internal static string CreatePostText(PostData post, string url)
    {
        // A null post yields an empty string; any other post has its null fields filled in place
        // first.
        if (post == null)
        {
            return string.Empty;
        }
        NormalizePostData(post, url);
        return "\n" + post.comment + "\n" + url + "\n" + " (" + post.user + " " + post.dataName + "へのコメント " + post.updateTime + ")\n";
    }

    /// <summary>The text that posts a whole model: its memo, then the post text as CreatePostText makes it.</summary>
    internal static string CreateModelPostText(PostData post, string url, string memo)
    {
        return memo + CreatePostText(post, url);
    }

    internal static string CreateServiceDescription(bool isFacebook)
    {
        string text = "※「3Dプレイス」は建築3Dデータをスマホ／タブレットで表示するサービスです。";
        if (isFacebook)
        {
            text = text + "\n\n#エグザンプル社 #マイホームデザイナー #3Dプレイス\n";
        }
        return text;
    }

    internal static string CreateCommentKey(string fileId, string commentId) => 
        (fileId + commentId);

    internal static string CreateViewerUrlScheme(string accessCode, string fileId, string commentId, AreaType.enum_t area)
    {
        string link = string.Empty;
        // The form of the link follows the m_FavStatus and m_MainStatus states; the area argument does not select it.
        if (m_FavStatus == e_FavStatus.Both)
        {
            if (m_MainStatus == e_MainStatus.MAIN_STATUS_OPEN)
            {
                link = string.Concat(new string[] { "placeviewer://", "path?fileID=", fileId, "&commentID=", commentId });
            }
            else if (m_MainStatus == e_MainStatus.MAIN_STATUS_CLOSE)
            {
                link = string.Concat(new string[] { "placeviewer://", accessCode, "/path?fileID=", fileId, "&commentID=", commentId });
            }
        }
        else if ((m_FavStatus == e_FavStatus.Ban) || (m_FavStatus == e_FavStatus.Favorite))
        {
            link = string.Concat(new string[] { "placeviewer://", "path?fileID=", fileId, "&commentID=", commentId });
        }
        else if (m_FavStatus == e_FavStatus.Shared)
        {
            link = string.Concat(new string[] { "placeviewer://", accessCode, "/path?fileID=", fileId, "&commentID=", commentId });
        }
        return HttpUtility.UrlEncode(link);
    }
}
