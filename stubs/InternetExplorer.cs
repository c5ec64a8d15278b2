// Stand-in for the SHDocVw interop types that Common.OPenIE casts to. There is no COM here, so
// nothing implements them and OPenIE's own catch ends the call.
namespace SHDocVw
{
    public interface IWebBrowser2
    {
        bool Visible { get; set; }

        int HWND { get; }

        void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers);
    }

    public interface InternetExplorer : IWebBrowser2
    {
    }
}
