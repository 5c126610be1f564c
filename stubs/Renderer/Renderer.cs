// Stand-in for the native 3D renderer that Module1 calls (a GL context and a model scene).
// It draws nothing: it keeps the camera and scene state the viewer sets and answers what the
// viewer asks. A model folder names its cameras in cameras.txt, one "name,floor,x,y" a line,
// x and y being the camera's place on that floor's plan (0 to 1). View 0 is the whole model,
// view i (1 and up) is the camera on line i. Comment markers are added with AddCommentMarker.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

public struct HDC__ { }
public struct HGLRC__ { }
public struct HWND__ { }

internal partial class Module1
{
	/// <summary>One camera of the loaded model.</summary>
	internal class RendererCamera
	{
		public string Name;
		public int Floor;
		public float X, Y;
	}

	/// <summary>The renderer's state, readable so that its callers' effects can be seen.</summary>
	internal static class RendererState
	{
		public static List<RendererCamera> Cameras = new List<RendererCamera>();
		public static int View, DrawMode, WallState, Width, Height, PadX, PadY, Frames, SelectedComment = -1;
		public static int Walking, Rotated, Panned, Zoomed;
		public static bool CommentVisible = true;
		public static float[] ViewPoint;
		public static Dictionary<int, int[]> Markers = new Dictionary<int, int[]>();
	}

	internal static unsafe HDC__* GetDC(HWND__* window) => (HDC__*)Marshal.AllocHGlobal(1);
	internal static unsafe void DeleteDC(HDC__* dc) { if (dc != null) Marshal.FreeHGlobal((System.IntPtr)dc); }
	internal static unsafe HGLRC__* wglCreateContext(HDC__* dc) => (HGLRC__*)Marshal.AllocHGlobal(1);
	internal static unsafe int wglMakeCurrent(HDC__* dc, HGLRC__* context) => 1;
	internal static unsafe void wglDeleteContext(HGLRC__* context) { if (context != null) Marshal.FreeHGlobal((System.IntPtr)context); }
	internal static unsafe void SwapBuffers(HDC__* dc) { }
	internal static void glClearColor(float r, float g, float b, float a) { }
	internal static void glReadBuffer(uint mode) { }

	/// <summary>Fills the caller's 3-byte pixels (rows padded to 4 bytes) with a grey picture.</summary>
	internal static unsafe void glReadPixels(int x, int y, int width, int height, uint format, uint type, void* pixels)
	{
		int stride = (width * 3 + 3) & ~3;
		byte* p = (byte*)pixels;
		for (int i = 0; i < stride * height; i++) p[i] = (byte)(128 + (i / stride) % 64);
	}

	/// <summary>Loads a model folder's cameras; false when the folder does not exist.</summary>
	internal static bool LoadScene(string folder)
	{
		RendererState.Cameras.Clear();
		RendererState.Markers.Clear();
		RendererState.View = 0;
		if (!Directory.Exists(folder)) return false;
		string list = Path.Combine(folder, "cameras.txt");
		if (File.Exists(list))
		{
			foreach (string line in File.ReadAllLines(list))
			{
				string[] f = line.Split(',');
				if (f.Length < 4) continue;
				RendererState.Cameras.Add(new RendererCamera {
					Name = f[0], Floor = int.Parse(f[1]),
					X = float.Parse(f[2], CultureInfo.InvariantCulture), Y = float.Parse(f[3], CultureInfo.InvariantCulture) });
			}
		}
		return true;
	}

	internal static unsafe int ChoosePixelFormat(HDC__* dc) => 1;
	internal static unsafe int SetPixelFormat(HDC__* dc, int format) => 1;

	/// <summary>The name of view (1 and up: the camera on line view of cameras.txt).</summary>
	internal static string GetViewName(int view) => RendererState.Cameras[view - 1].Name;
	internal static int GetViewFloor(int view) => RendererState.Cameras[view - 1].Floor;

	/// <summary>The camera's place on its floor's plan, from 0 to 1 across and down.</summary>
	internal static void GetViewPlanPos(int view, out float x, out float y)
	{
		x = RendererState.Cameras[view - 1].X;
		y = RendererState.Cameras[view - 1].Y;
	}

	internal static void SetViewSize(int width, int height) { RendererState.Width = width; RendererState.Height = height; }
	internal static void SetDrawMode(int mode) { RendererState.DrawMode = mode; }
	internal static void ClearScene() { RendererState.Cameras.Clear(); RendererState.Markers.Clear(); }
	internal static void SelectView(int view) { RendererState.View = view; }
	internal static uint GetViewCount() => (uint)RendererState.Cameras.Count + 1;
	/// <summary>2 (walk-through, with the control pad) while a camera is selected, 1 for the whole model.</summary>
	internal static int GetViewMode() => RendererState.View > 0 ? 2 : 1;
	internal static void WalkCamera(int dx, int dy) { RendererState.Walking++; }
	internal static void StopWalk() { }
	internal static void RotateCamera(int dx, int dy) { RendererState.Rotated++; }
	internal static void PanCamera(int dx, int dy) { RendererState.Panned++; }
	internal static void ZoomCamera(int delta) { RendererState.Zoomed++; }
	internal static void DrawScene() { RendererState.Frames++; }
	internal static void DrawSceneSmooth() { RendererState.Frames++; }
	internal static void SetWallState(int state) { RendererState.WallState = state; }
	internal static void SetControlPadPos(int x, int y) { RendererState.PadX = x; RendererState.PadY = y; }
	internal static void SetCommentVisible(bool visible) { RendererState.CommentVisible = visible; }

	/// <summary>Places a comment marker (an id) at a screen point.</summary>
	internal static void AddCommentMarker(int id, int x, int y) { RendererState.Markers[id] = new[] { x, y }; }

	/// <summary>The id of a visible marker within 8 pixels of the point, or -1.</summary>
	internal static int PickComment(int x, int y)
	{
		if (!RendererState.CommentVisible) return -1;
		foreach (var m in RendererState.Markers)
		{
			if (System.Math.Abs(m.Value[0] - x) <= 8 && System.Math.Abs(m.Value[1] - y) <= 8) return m.Key;
		}
		return -1;
	}

	internal static void SelectComment(int id) { RendererState.SelectedComment = id; }
	internal static void DeleteCommentMarker(int id) { RendererState.Markers.Remove(id); }

	/// <summary>Allocates a block of the given size in bytes for a viewpoint.</summary>
	internal static unsafe void* AllocViewPoint(uint size) => Marshal.AllocHGlobal((int)System.Math.Max(size, 4u)).ToPointer();

	/// <summary>Moves the camera to the viewpoint in the block from AllocViewPoint, which it then frees.</summary>
	internal static unsafe void MoveToViewPoint(float* viewPoint, bool smooth)
	{
		RendererState.ViewPoint = new[] { viewPoint[0] };
		Marshal.FreeHGlobal((System.IntPtr)viewPoint);
	}

	/// <summary>Toggles the selection of a comment marker.</summary>
	internal static void ToggleCommentMarker(int id) { RendererState.SelectedComment = RendererState.SelectedComment == id ? -1 : id; }
}
