/*
 * Enumerations for list areas and orders, server scripts, favourite states, pad positions, wall
 * visibility, 3D and view modes, and comment-list modes and send targets.
 */
namespace MyelvoTor
{
	/// <summary>The list's area.</summary>
	public enum e_MainStatus
	{
		MAIN_STATUS_OPEN = 0,
		MAIN_STATUS_CLOSE = 1,
		MAIN_STATUS_DATABOX = 2,
		MAIN_STATUS_FAV = 3,
		TEST = 4
	}

	public enum e_OrderStatus { ORDER_STATUS_NEW = 0, ORDER_STATUS_FAV = 1, HISTORY = 2 }

	public enum e_ScriptType
	{
		UPLOAD_LIST, GET_LIST, GET_LIST_3D, GET_LIST_COMMENT, UPLOAD_COMMENT, UPLOAD_PHOTO, GET_FAV, SET_FAV,
		UPLOAD_DOC, UPLOAD_FACEBOOKID, CREATE_HTML, CHANGE_OPENID, OFFLINE
	}

	public enum e_FavStatus { Ban, Third, Local, Temporary, Both, Favorite, Shared }

	/// <summary>
	/// The values are indexes into CCommonComponents' position names, in the same order; the chosen
	/// index is stored in the registry as pad_state and cast back here, with RightUp when none is
	/// stored.
	/// </summary>
	public enum e_ControlPadPos { LeftUp = 0, RightUp = 1, LeftStand = 2, RightStand = 3, Under = 4 }

	public enum e_ShowWallState { WALLVIEW_ALLSHOW = 0, WALLVIEW_EXHIDE = 1, WALLVIEW_ALLHIDE = 2 }

	public enum e_3DStatus
	{
		No3DMode, VIEW_3D_ONLY, BASE_2D, BASE_2D_3D, BASE_2D_EDIT, VIEW_3D_MARKERED, VIEW_2D_MARKERED, MODE_COMMENT,
		LimitedCameraOperationMode
	}

	public enum e_ViewModeStatus { VIEWMODE_3D_ONLY, VIEWMODE_3D_2D, VIEWMODE_2D, VIEWMODE_2D_PICKER_OFF }

	public enum e_CommentListMode { VIEW_MODE = 1, SEND_MODE = 2 }

	/// <summary>
	/// CommentListForm.Send treats every value but FACEBOOK as mail, NONE included.
	/// </summary>
	public enum e_ContributionPlace { NONE, FACEBOOK, MAIL }

	public enum e_CommentListStatus { SIMPLE, DETAIL }

	public enum e_AttachedStatus { ON_CLOSED, ON_OPENED, ON_FULLOPENED }

	public enum e_CommonComponents { GUIDE, APPINFO }

	/// <summary>The order of the images in ExInfomationCrl's ImageList.</summary>
	public enum ICON_FILE { ICON_TEXT = 0, ICON_DOC = 1, ICON_PDF = 2 }
}
