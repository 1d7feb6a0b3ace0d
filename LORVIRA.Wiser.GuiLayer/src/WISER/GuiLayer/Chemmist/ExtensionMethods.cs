/*
 * Adds a ProgressBar extension that animates the bar's value to a target instead of setting it at
 * once.
 */
namespace LORVIRA.Wiser.GuiLayer.Chemmist {
    using System;

    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows.Controls.Primitives;

    public static class ExtensionMethods {
        private static TimeSpan duration = TimeSpan.FromSeconds(0.7);

        public static void SetPercent(this ProgressBar progressBar, double percentage) {
            // Animates from the current value over 0.7 seconds; calling this again replaces any
            // animation still running on Value.
            var animation = new DoubleAnimation(percentage, duration);

            progressBar.BeginAnimation(RangeBase.ValueProperty, animation);
        }
    }
}
