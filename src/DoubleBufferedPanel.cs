/*
 * A panel that paints itself rather than leaving it to the system, does all its painting inside
 * WM_PAINT, and draws into an off-screen buffer so redraws don't flicker.
 */
using System.Windows.Forms;

namespace MyelvoTor
{
  /// <summary>
  /// カスタムコントロールの作成方法の詳細については次を参照してください:
  ///   http://msdn2.microsoft.com/ja-jp/library/ms229602.aspx
  /// </summary>
  public partial class DoubleBufferedPanel : Panel
  {
    #region コンストラクタ
    /// <summary>
    /// DoubleBufferedPanel クラスのインスタンスを初期化します。
    /// </summary>
    public DoubleBufferedPanel()
    {
      SetStyle( ControlStyles.UserPaint , true );
      this.SetStyle( ControlStyles.AllPaintingInWmPaint , true );
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer , true );
    }
    #endregion
  }
}
