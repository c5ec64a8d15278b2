// Stand-in for the mouse's HID interface: there is no device here. mousemodel is the mode the
// mouse reports; it reports 1 unless set.
namespace HidInterface
{
    public class MouseHid
    {
        public int mousemodel = 1;
    }
}
