using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using System.Diagnostics;

namespace MyelvoTor
{
	/// <summary>
	///         3d place downloard, comment upload $B$N%/%i%9(B
	/// @date 2007.11.13
	/// </summary>
	public partial class Downloader : Form
	{
		// ---------------------------------------------------------------------------
		#region $B%a%s%P$NDj5A(B

		private System.ComponentModel.Container components = null;

		private string m_csUrl;
		private string m_headerKey;
		private string m_entryKey;
		private ArrayList m_loadElementKeys;		//$B:F@8;~$KMQ$$$kMWAG(B
		private string m_searchWord;

		private e_ScriptType _scriptType;
		private string			m_folderPath;		// $B:n$k%U%)%k%@$NKvHx(B
		private int				m_loadLimit;		// $B%m!<%I$9$k%G!<%?$N8D?t(B
		private e_OrderStatus	_listMode;
		private string			m_accessCode = "";

		// The child elements that each reply layout's readers use, by its entry tag.
		private static readonly string[] EntryKeys = { "id", "name", "nick", "url", "referenceURL", "thumb", "date", "comment",
			"size", "comment_flag", "access_code", "free_flag", "madori" };
		private static readonly string[] CommentKeys = { "id", "parent_id", "open_id", "title", "name", "text", "date",
			"viewpos", "photo", "read" };
		private static readonly string[] DocumentKeys = { "name", "url" };
		private static readonly string[] ResponseKeys = { "id", "result" };

		#endregion

		// ------------------------------------------------------------------
		#region $B%3%s%9%H%i%/%?(B
		/// <summary> DL$BMQ(B
		/// </summary>
		public Downloader( e_ScriptType scriptType )
		{
			// Every field set below is read back only by SetupLoadXmlFormat and GetOfflineList, so
			// the script type fixes the XML layout for this instance's whole lifetime.
			InitializeComponent();

			{
				_scriptType = scriptType;
				m_searchWord = "";
				ArrayList keys = new ArrayList();
				m_loadElementKeys = keys;
				// Each case pairs a server script path, relative to a base address kept elsewhere,
				// with the tag names expected in its reply. The default case leaves m_csUrl null.
				switch( _scriptType ){
				case e_ScriptType.UPLOAD_LIST:
					m_csUrl = "cgi-bin/uplist.pl";
					SetupLoadXmlFormat( "heder", "entry", keys );
					break;
				case e_ScriptType.GET_LIST:
					m_csUrl = "cgi-bin/getlist.pl";
					SetupLoadXmlFormat( "heder", "entry", keys );
					break;
				case e_ScriptType.GET_LIST_3D:
					m_csUrl = "cgi-bin/getlist3dpl.pl";
					SetupLoadXmlFormat( "heder", "entry", keys );
					break;
				case e_ScriptType.GET_LIST_COMMENT:
					m_csUrl = "cgi-bin/getcomment.pl";
					SetupLoadXmlFormat( "heder", "comment", keys );
					break;
				case e_ScriptType.UPLOAD_COMMENT:
					m_csUrl = "cgi-bin/upcomment.pl";
					SetupLoadXmlFormat( "heder", "respons", keys );
					break;
				case e_ScriptType.UPLOAD_PHOTO:
					m_csUrl = "cgi-bin/upcommentphoto.pl";
					SetupLoadXmlFormat( "heder", "respons", keys );
					break;
				case e_ScriptType.GET_FAV:
					m_csUrl = "cgi-bin/getfavorite3dpl.pl";
					SetupLoadXmlFormat( "heder", "favorite", keys );
					break;
				case e_ScriptType.SET_FAV:
					m_csUrl = "cgi-bin/setfavorite.pl";
					// SET_FAV is the only layout with an empty header tag, because its reply
					// carries just "msg" elements.
					SetupLoadXmlFormat( "", "msg", keys );
					break;
				case e_ScriptType.UPLOAD_DOC:
					m_csUrl = "cgi-bin/updocument.pl";
					SetupLoadXmlFormat( "heder", "documents", keys );
					break;
				case e_ScriptType.UPLOAD_FACEBOOKID:
					m_csUrl = "cgi-bin/upfacebookid.pl";
					SetupLoadXmlFormat( "heder", "respons", keys );
					break;
				case e_ScriptType.CREATE_HTML:
					m_csUrl = "cgi-bin/createhtml.pl";
					// The local keys and m_loadElementKeys are the same list, so passing either
					// here fills the same key set.
					SetupLoadXmlFormat( "heder", "entry", m_loadElementKeys );
					break;
				case e_ScriptType.CHANGE_OPENID:
					m_csUrl = "cgi-bin/changeopenid.pl";
					SetupLoadXmlFormat( "heder", "entry", keys );
					break;
				case e_ScriptType.OFFLINE:
					// OFFLINE runs setup twice on the same list; any keys added are appended
					// again, so the list may hold duplicates.
					SetupLoadXmlFormat( "heder", "entry", keys );
					m_csUrl = "cgi-bin/createhtml.pl";
					SetupLoadXmlFormat( "heder", "entry", m_loadElementKeys );
					break;
				default:
					SetupLoadXmlFormat( "heder", "entry", keys );
					break;
				}
			}
			m_folderPath = Path.GetTempPath() + "ELVOTOR\\";
			_listMode = e_OrderStatus.ORDER_STATUS_NEW;
			// 24 matches the non-history value that dListMode applies, so a new instance behaves
			// as if ORDER_STATUS_NEW had been assigned through the property.
			dLoadLimit = 24;
		}

		#endregion
		// ------------------------------------------------------------------
		#region $B%G%9%H%i%/%?!"%]%C%W%"%C%W!"%/%i%9@'8@(B

		/// <summary>
		/// disposed$B%"%/%;%9;~$K%G!<%?$,%/%j%"$5$l$J$$$h$&$K$7$F9(!9$/$l$J$$(B
		/// @date 2008.10.13
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing ){
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		// ------------------------------------------------------------------
		#region Factory

		/// <summary>The access code that the closed-area list sends.</summary>
		public string dAccessCode
		{
			get{ return m_accessCode; }
			set{ m_accessCode = value; }
		}

		public string dFolderPath
		{
			get{ return m_folderPath; }
			set{ m_folderPath = value; }
		}

		/// <summary>
		/// @date 2008.11.17
		/// </summary>
		public int dLoadLimit
		{
			get{ return m_loadLimit; }
			set{ m_loadLimit = value; }
		}
		public e_OrderStatus dListMode
		{
			get{ return _listMode; }
			// Changing the mode resets the load limit: 48 for HISTORY, 24 for every other mode.
			// Any earlier dLoadLimit assignment is overwritten.
			set{
				_listMode = value;
				if( value == e_OrderStatus.HISTORY ){
					dLoadLimit = 48;
				}
				else{
					dLoadLimit = 24;
				}
			}
		}
		#endregion
		// ------------------------------------------------------------------
		#region ----

		/// <summary>
		/// XML$B%U%!%$%k$+$i%G!<%?$r<h$j9$&$s$G<+J,$N(B ArrayLIst$B$K@Q$`(B
		/// <param name="_dataList">$B!|!|!|(B</param>
		/// <returns>true:$BA4$F$NI,MW$J%G!<%?$r<h$j9$`$3$H$,$G$-$?$+(B</returns>
		/// </summary>
		public bool GetOfflineList( ArrayList dataList, string localXmlPath, string searchWord )
		{
			// A missing file returns false before dataList is touched.
			if( System.IO.File.Exists( localXmlPath ) == false ){ return false; }
			FileStream fs = System.IO.File.OpenRead( localXmlPath );
			XmlReader reader = XmlReader.Create( fs );
			XmlDocument doc = new XmlDocument();
			doc.Load( reader );

			// An XML document with no child nodes is treated as unusable; the reader and stream
			// are closed before returning.
			if( doc.ChildNodes.Count == 0 ){		//XML$B$r%\%3$C$F$$$J$$;~(4BDj$6$l$k(B
				reader.Close();
				fs.Close();
				return false;
			}

			{
				string entryKey = m_entryKey;
				if( entryKey == null ){ reader.Close(); fs.Close(); return false; }
				// Every element named m_entryKey at any depth becomes one row, not just direct
				// children of the header.
				IEnumerator ienum = doc.GetElementsByTagName(m_entryKey).GetEnumerator();
				try{
					while (ienum.MoveNext()){
						XmlNode entryNode = (ienum.Current as XmlNode);
						XmlNodeList entryNodeList = entryNode.ChildNodes;
						Dictionary<string, string> dictionary = new Dictionary<string, string>();
						IEnumerator enumerator = entryNodeList.GetEnumerator();
						try{
							while (enumerator.MoveNext()){
								XmlNode node = (XmlNode)enumerator.Current;
								// Only child elements whose names are in m_loadElementKeys are
								// kept. A repeated child name within one entry makes
								// Dictionary.Add throw, and that exception is not caught here.
								if( m_loadElementKeys.Contains( node.Name ) == true ){
									dictionary.Add( node.Name, node.InnerText );
								}
							}
						} finally{
							(enumerator as IDisposable)?.Dispose();
						}
						// Each row is added even when no keys matched, so an entry always yields a
						// dictionary, possibly an empty one.
						dataList.Add( dictionary );
					}
				} finally{
					(ienum as IDisposable)?.Dispose();
				}
			}
			reader.Close();
			fs.Close();
			// When reading offline, the load limit becomes the total row count in dataList,
			// including any rows the caller had already placed there. For example, 0 rows before
			// and 30 entries read gives 30.
			dLoadLimit = dataList.Count;
			return true;

		}

		/// <summary>
		/// $B;XDj$7$?(BURL$B$+$i%U%!%$%k$r%@%&%s%m!<%I(B
		/// 
		/// </summary>
		/// <param name="_URL">$B8=:_(BHTTP$B$N$_(B</param>
		/// <param name="_SaveAs">$B%@%&%s%m!<%I$X$NAw6jL>(B</param>
		/// <returns></returns>
		public bool DownloadFile( string _URL, string _SaveAs )
		{
			try {
				using( WebClient wc = new WebClient() ){
					// WebClient.DownloadFile overwrites _SaveAs if it exists. On failure a partly
					// written file may remain while false is returned.
					wc.DownloadFile( _URL, _SaveAs );
				}
			}
			catch( System.Exception ex ){
				Debug.Print("DownloadFile :" + ex.ToString());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Sets the reply's header and entry tag names, and adds to keys the child names that the
		/// readers of that layout use.
		/// </summary>
		public void SetupLoadXmlFormat( string headerKey, string entryKey, ArrayList keys )
		{
			m_headerKey = headerKey;
			m_entryKey = entryKey;
			switch( entryKey ){
			case "entry":
			case "favorite":
				keys.AddRange( EntryKeys );
				break;
			case "comment":
				keys.AddRange( CommentKeys );
				break;
			case "documents":
				keys.AddRange( DocumentKeys );
				break;
			default:
				keys.AddRange( ResponseKeys );
				break;
			}
		}

		/// <summary>
		/// Reads the first page of the open-area list in the given order and with the search word:
		/// time gets the server's time string, count the number of all matching items.
		/// </summary>
		public bool GetFirstFeedsList( ArrayList list, e_OrderStatus order, string word, ref string time, ref string count )
		{
			_listMode = order;
			m_searchWord = word ?? "";
			string ave = null;
			time = "";
			return ReadFeeds( list, 0, ref time, ref count, ref ave );
		}

		/// <summary>
		/// Reads the first page of the closed area of dAccessCode with the search word; ave gets the
		/// header's ave value.
		/// </summary>
		public bool GetFirstFeedsList3D( ArrayList list, string word, ref string time, ref string count, ref string ave )
		{
			m_searchWord = word ?? "";
			time = "";
			return ReadFeeds( list, 0, ref time, ref count, ref ave );
		}

		/// <summary>Adds the entries of this script's reply to the query to list; false when the server cannot be read.</summary>
		public bool ReadList( ArrayList list, string query )
		{
			XmlDocument doc = Request( query );
			if( doc == null ){ return false; }
			ReadEntries( doc, list );
			return true;
		}

		/// <summary>Reads page (0 is the first) of the list that the last GetFirstFeedsList read.</summary>
		public bool GetNextFeedsList( ArrayList list, int page, string time )
		{
			string count = null, ave = null;
			return ReadFeeds( list, page, ref time, ref count, ref ave );
		}

		/// <summary>true, with the area's folder name, for an access code the server knows.</summary>
		public bool GetHeaderList3D( string code, ref string folderName )
		{
			m_accessCode = code;
			XmlDocument doc = Request( "code=" + Uri.EscapeDataString( code ) + "&page=0&limit=0" );
			XmlNode name = doc?.SelectSingleNode( "//" + m_headerKey + "/name" );
			if( name == null ){ return false; }
			folderName = name.InnerText;
			return true;
		}

		private bool ReadFeeds( ArrayList list, int page, ref string time, ref string count, ref string ave )
		{
			string order = _listMode == e_OrderStatus.ORDER_STATUS_FAV ? "popular" : "new";
			XmlDocument doc = Request( "order=" + order + "&code=" + Uri.EscapeDataString( m_accessCode ?? "" )
				+ "&word=" + Uri.EscapeDataString( m_searchWord ) + "&page=" + page + "&limit=" + m_loadLimit
				+ "&time=" + Uri.EscapeDataString( time ?? "" ) );
			if( doc == null ){ return false; }
			time = doc.SelectSingleNode( "//" + m_headerKey + "/time" )?.InnerText ?? time;
			count = doc.SelectSingleNode( "//" + m_headerKey + "/count" )?.InnerText ?? count;
			ave = doc.SelectSingleNode( "//" + m_headerKey + "/ave" )?.InnerText ?? ave;
			ReadEntries( doc, list );
			return true;
		}

		/// <summary>Adds one dictionary of the known child elements for each entry element.</summary>
		private void ReadEntries( XmlDocument doc, ArrayList list )
		{
			foreach( XmlNode entry in doc.GetElementsByTagName( m_entryKey ) ){
				Dictionary<string, string> row = new Dictionary<string, string>();
				foreach( XmlNode node in entry.ChildNodes ){
					if( m_loadElementKeys.Contains( node.Name ) ){ row[node.Name] = node.InnerText; }
				}
				list.Add( row );
			}
		}

		/// <summary>This installation's favourites that hold the search word.</summary>
		public bool GetFavoriteList( ArrayList list, string word )
		{
			return ReadList( list, "open_id=" + Uri.EscapeDataString( Module1.MyOpenId ) + "&word=" + Uri.EscapeDataString( word ?? "" ) );
		}

		/// <summary>mode "add" or "delete" puts the model in this installation's favourites or takes it out; true when the server did.</summary>
		public static bool SetFavorite( string mode, string id )
		{
			ArrayList reply = new ArrayList();
			using( Downloader downloader = new Downloader( e_ScriptType.SET_FAV ) ){
				downloader.ReadList( reply, "mode=" + mode + "&id=" + Uri.EscapeDataString( id ) + "&open_id=" + Uri.EscapeDataString( Module1.MyOpenId ) );
			}
			string result = null;
			return reply.Count > 0 && ((Dictionary<string, string>)reply[0]).TryGetValue( "result", out result ) && result == "ok";
		}

		/// <summary>Deletes the comment (and its replies) on the server; false when refused or unreachable.</summary>
		public bool DeleteComment( string id )
		{
			System.Collections.Specialized.NameValueCollection fields = new System.Collections.Specialized.NameValueCollection();
			fields.Add( "mode", "delete" );
			fields.Add( "comment_id", id );
			return PostComment( fields ) != null;
		}

		/// <summary>POSTs the fields to this script; the id in its reply, or null when it is refused or cannot be sent.</summary>
		public string PostComment( System.Collections.Specialized.NameValueCollection fields )
		{
			XmlDocument doc = Send( wc => wc.UploadValues( Properties.Settings.Default.ServerUrl + m_csUrl, fields ) );
			return doc?.SelectSingleNode( "//" + m_entryKey + "/result" )?.InnerText == "ok" ? doc.SelectSingleNode( "//" + m_entryKey + "/id" ).InnerText : null;
		}

		/// <summary>POSTs the photo file of the comment to this script; false when it is refused or cannot be sent.</summary>
		public bool UploadPhoto( string commentId, string path )
		{
			XmlDocument doc = Send( wc => wc.UploadData( Properties.Settings.Default.ServerUrl + m_csUrl
				+ "?comment_id=" + Uri.EscapeDataString( commentId ), File.ReadAllBytes( path ) ) );
			return doc?.SelectSingleNode( "//" + m_entryKey + "/result" )?.InnerText == "ok";
		}

		/// <summary>GETs this script with the query from the server of the settings; null when it fails.</summary>
		private XmlDocument Request( string query )
		{
			return Send( wc => wc.DownloadData( Properties.Settings.Default.ServerUrl + m_csUrl + "?" + query ) );
		}

		/// <summary>The reply (UTF-8 XML) to what call sends with a direct WebClient; null when it fails.</summary>
		private static XmlDocument Send( Func<WebClient, byte[]> call )
		{
			try {
				using( WebClient wc = new WebClient() ){
					wc.Proxy = null;
					XmlDocument doc = new XmlDocument();
					doc.LoadXml( System.Text.Encoding.UTF8.GetString( call( wc ) ) );
					return doc;
				}
			}
			catch( Exception ex ){
				Debug.Print( "Send :" + ex.Message );
				return null;
			}
		}

		#endregion
		// ------------------------------------------------------------------
		#region ---- Windows $B%U%)!<%`%G%6%$%J(B ----

		/// <summary>
		/// $B%G%6%$%J%5%]!<%H$KI,MW$JJQ?t$G$9!#(B
		/// $B%3!<%I%(%G%#%?$rMQ$$$FJQ99$7$J$$$G$/$@$5$$!#(B
		/// </summary>
		public void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Downloader
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(590, 302);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Downloader";
			this.Text = "Downloader";
			this.ResumeLayout(false);
		}

		#endregion
		// ------------------------------------------------------------------
		#region ----
		/// <summary>
		/// $B%U%)%k%@0J2<Cf?H$r:o=|(B
		/// @date 2008.10.02
		/// </summary>
		/// <param name="dir"></param>
		public static void DeleteDirectory( string dir )
		{
			// Read-only flags are cleared first because DirectoryInfo.Delete(true) fails on
			// read-only files. Throws if dir does not exist.
			DirectoryInfo di = new DirectoryInfo( dir );
			// $BA4$F$NG[2<$N(BReadOny$B$r<h$j=|$/(B
			RemoveReadonlyAttribute( di );
			// $B%U%)%k%@$r:o=|(B
			di.Delete( true );
		}

		/// <summary>
		/// $BG[2<$N(BReadOny$B$N:o=|(B
		/// @date 2008.10.02
		/// </summary>
		/// <param name="dirInfo"></param>
		public static void RemoveReadonlyAttribute( DirectoryInfo dirInfo )
		{
			// $B$=$N%U%)%k%@!<$N:G=*99?7$NF|IU$HB0@-$NHf3S(B
			if( ( dirInfo.Attributes & FileAttributes.ReadOnly ) == FileAttributes.ReadOnly ){
				// $BB0@-$+$i(BReadOnly$B!&(BHidden$B!&(BSystem$B$r<h$j=|$/(B
				dirInfo.Attributes = FileAttributes.Normal;
			}

			// $BG[2<$N%U%!%$%k$N(BReadOnly$B$r<h$j=|$/(B
			foreach( FileInfo fi in dirInfo.GetFiles() ){
				if( ( fi.Attributes & FileAttributes.ReadOnly ) == FileAttributes.ReadOnly ){
					fi.Attributes = FileAttributes.Normal;
				}
			}

			// $BG[2<$N%U%!%$%k$KBP$7$F]F7h$mJV$9(B
			foreach( DirectoryInfo d in dirInfo.GetDirectories() ){
				RemoveReadonlyAttribute( d );
			}
		}
		#endregion
	}
}
