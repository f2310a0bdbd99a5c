/*
 * Keeps State and Value in step both ways: a change to State sets Value through the property's
 * changed callback, and a change to Value sets State in OnValueChanged. WPF raises neither
 * callback when a value is unchanged, so each update stops after one round trip.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace IXVEVO.SCCM.Asset.Control
{
    /// <summary>
    /// A slider with three positions; State is the position as a whole number, 0, 1 or 2 (low,
    /// medium, high), kept in step with Value.
    /// </summary>
    public class ThreeStateSlider : Slider
    {
        /// <summary>
        /// BindsTwoWayByDefault lets a binding on State write slider moves back without
        /// Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty StateProperty = DependencyProperty.Register(
            "State", typeof(int), typeof(ThreeStateSlider),
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((ThreeStateSlider)d).Value = (int)e.NewValue));

        public int State
        {
            get { return (int)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        public ThreeStateSlider()
        {
            this.Minimum = 0;
            this.Maximum = 2;
            this.SmallChange = 1;
            this.LargeChange = 1;
            this.TickFrequency = 1;
            // Snapping with TickFrequency 1 keeps Value at 0, 1 or 2, so the int cast in
            // OnValueChanged drops nothing.
            this.IsSnapToTickEnabled = true;
            this.TickPlacement = TickPlacement.BottomRight;
            this.Width = 120;
        }

        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            this.State = (int)newValue;
        }
    }
}
