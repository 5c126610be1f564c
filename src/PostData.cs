/*
 * A plain record of one comment for posting: id, title, user, text, update time, parent id and
 * image.
 */
using System.Windows.Forms;
using System.Drawing;

namespace MyelvoTor
{
    public class PostData
    {
        public string dataName;
        public string commentId;
        public string title;
        public string user;
        public string comment;
        public string updateTime;
        public string parentId;//親子関係保持for投稿
        public Image image;
    }
}
