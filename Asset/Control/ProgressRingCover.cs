using System.Windows;

namespace IXVEVO.SCCM.Asset.Control
{
    /// <summary>
    /// Covers its area with a translucent layer and a turning busy ring while it is visible, so
    /// that what lies under it can't be used.
    /// </summary>
    public class ProgressRingCover : System.Windows.Controls.Control
    {
        static ProgressRingCover()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ProgressRingCover), new FrameworkPropertyMetadata(typeof(ProgressRingCover)));
        }
    }
}
