/*
 * An empty user control whose constructor only builds its designer surface.
 */
namespace VELVEVEL
{
    public partial class UserControl1 : System.Windows.Forms.UserControl
    {
        public UserControl1()
        {
            InitializeComponent();
        }
    }
}
