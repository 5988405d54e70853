/*
 * Hosts a WebBrowser in a separate top-level window that is kept over the area of a parent element
 * inside another window. The constructor only stores the parent, and Init must run next: it builds
 * the XAML content and finds the parent's window. It then hooks that window's moves and the
 * parent's resizes to re-place the overlay, and can set the browser's ActiveX Silent flag. Init
 * shows and hides the overlay so it gets a window handle, and Open shows it and places it. Closing
 * the overlay also closes its owner.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Controls;
using System.ComponentModel;

namespace Launcher
{
    /// <summary>
    /// OverlayWebBrowser.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OverlayWebBrowser : Window
    {
        FrameworkElement _parent;

        public WebBrowser WebBrowser { get { return _webBrowser; } }

        public OverlayWebBrowser(FrameworkElement parent)
        {
            _parent = parent;
        }

        public bool Init(bool silent)
        {
            InitializeComponent();

            // If the parent is in no window, false is returned before any handler is attached,
            // though InitializeComponent has already run.
            Window owner = Window.GetWindow(_parent);
            if (owner == null)
                return false;

            owner.LocationChanged += delegate (object a, EventArgs b)
            {
                OnSizeLocationChanged();
            };

            _parent.SizeChanged += delegate (object a, SizeChangedEventArgs b)
            {
                OnSizeLocationChanged();
            };

            if (silent)
            {
                WebBrowser.Loaded += delegate (object s, RoutedEventArgs e)
                {
                    // ActiveXInstance is not public on WebBrowser, so it is read through
                    // reflection and set through dynamic binding once the control has loaded.
                    dynamic activeX = WebBrowser.GetType().InvokeMember("ActiveXInstance",
                        System.Reflection.BindingFlags.GetProperty |
                        System.Reflection.BindingFlags.Instance |
                        System.Reflection.BindingFlags.NonPublic,
                        null, WebBrowser, new object[] { });
                    activeX.Silent = true;
                };
            }

            if (owner.IsVisible)
            {
                this.Owner = owner;
                this.Show();
            }
            else
            {
                // Only the first time the owner is shown: the overlay's window is created and hidden
                // again until Open, as below.
                owner.IsVisibleChanged +=
                    delegate (object a, DependencyPropertyChangedEventArgs b)
                    {
                        // The null check on Owner makes this run only once, even if the owner is
                        // hidden and shown again later.
                        if (owner.IsVisible == true && this.Owner == null)
                        {
                            this.Owner = owner;
                            this.Show();
                            this.Hide();
                        }
                    };
            }
            // Show followed by Hide creates the overlay's window handle, which
            // OnSizeLocationChanged needs from PresentationSource.FromVisual(this).
            this.Hide();

            return true;
        }

        public void Open()
        {
            this.Show();
            OnSizeLocationChanged();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            if (e.Cancel == false)   // 다른 분들은 true로 바꿔서 숨기도 하지만 나는 창을 없애버린다.
            {
                // Closing the owner is queued on the dispatcher so it runs after this close has
                // finished.
                this.Dispatcher.BeginInvoke((Action)delegate () { this.Owner.Close(); });
            }
        }

        private void OnSizeLocationChanged()
        {
            // The parent's top-left is taken in the owner's device-independent units. It is scaled
            // to device pixels and then made screen-relative with ClientToScreen. At 150% scaling,
            // a parent at (100,50) sized 400x300 becomes (150,75) and 600x450.
            Point location = _parent.TranslatePoint(new Point(), Owner);
            Point size = new Point(_parent.ActualWidth, _parent.ActualHeight);

            var presenterInformation = (HwndSource)PresentationSource.FromVisual(Owner);
            HwndTarget hwndTarget = presenterInformation.CompositionTarget;
            location = hwndTarget.TransformToDevice.Transform(location);
            size = hwndTarget.TransformToDevice.Transform(size);

            Win32.POINT WindowPoint = new Win32.POINT(location);
            Win32.ClientToScreen(presenterInformation.Handle, ref WindowPoint);

            Win32.POINT si = new Win32.POINT(size);
            Win32.MoveWindow((PresentationSource.FromVisual(this) as System.Windows.Interop.HwndSource).Handle, WindowPoint.X, WindowPoint.Y, si.X, si.Y, true);
        }
    }
}
