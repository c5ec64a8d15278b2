// Stand-in for the CRD.WinUI label: a plain Windows Forms label.
namespace CRD.WinUI.Misc
{
    public class Label : System.Windows.Forms.Label
    {
    }
}
