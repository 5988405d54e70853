/*
 * Drives a text-and-image progress indicator. Each update computes the share of finishValue
 * reached, shows the count as readable bytes and as a percentage, and scales the image width. It
 * runs the finish action once when 100% is reached, with all control changes dispatched through
 * updateUI.
 */
using System;
using System.Windows.Controls;

namespace Launcher
{
    public class HorizontalProgressBar : AsyncUIElement
    {
        #region member
        public long finishValue { get; set; }
        public TextBlock value;
        public TextBlock percent;
        public Image image;
        public Action finishAction;
        private readonly double fullWidth = 0;
        #endregion

        #region constructor & destructor
        public HorizontalProgressBar(TextBlock value, TextBlock percent, Image image, Action finishAction = null)
        {
            this.value = value;
            this.percent = percent;
            this.image = image;
            this.finishAction = finishAction;

            // The image must be non-null here; its width at construction is taken as 100%.
            this.fullWidth = this.image.Width;
            this.update(0);
        }
        #endregion

        #region function
        public void update(long value)
        {
            updateUI(() =>
            {
                // Nothing changes until finishValue is above zero, so the constructor's update(0)
                // does nothing. With finishValue 2048 and value 512, the text shows 25% and the
                // image a quarter of full width.
                if (this.finishValue > 0)
                {
                    double percent = ((double)value / (double)this.finishValue) * 100;

                    if (this.value != null)
                        this.value.Text = Helper.BytesToReadableString(value);

                    if (this.percent != null)
                        this.percent.Text = $"{percent:0.##}%";

                    if (this.image != null)
                        this.image.Width = this.fullWidth * percent / 100;

                    if (percent >= 100)
                    {
                        lock (this)
                        {
                            // Clearing the action under the lock keeps it from running again on
                            // later updates at or above 100%.
                            if (finishAction != null)
                            {
                                finishAction?.Invoke();
                                finishAction = null;
                            }
                        }
                    }
                }
            });
        }
        #endregion
    }
}
