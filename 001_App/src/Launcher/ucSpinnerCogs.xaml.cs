using System.Windows.Controls;

namespace Launcher
{
    /// <summary>
    /// The START button's busy sign: a cog ring that turns while it is shown.
    /// </summary>
    public partial class ucSpinnerCogs : UserControl
    {
        public ucSpinnerCogs()
        {
            InitializeComponent();
        }
    }
}
