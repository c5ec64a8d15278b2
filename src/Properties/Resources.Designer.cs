// Strongly typed access to the images in Resources.resx (blank placeholders for the missing art).
namespace FL600.Properties
{
    using System.Drawing;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("FL600.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        private static Bitmap GetBitmap(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name);
        }

        internal static Bitmap PutinConfig { get { return GetBitmap("PutinConfig"); } }

        internal static Bitmap ConfigFormBtn1 { get { return GetBitmap("ConfigFormBtn1"); } }

        internal static Bitmap ConfigFormBtning1 { get { return GetBitmap("ConfigFormBtning1"); } }

        internal static Bitmap ConfigFormBtned1 { get { return GetBitmap("ConfigFormBtned1"); } }

        internal static Bitmap ConfigFormBtn2 { get { return GetBitmap("ConfigFormBtn2"); } }

        internal static Bitmap ConfigFormBtning2 { get { return GetBitmap("ConfigFormBtning2"); } }

        internal static Bitmap ConfigFormBtned2 { get { return GetBitmap("ConfigFormBtned2"); } }

        internal static Bitmap ConfigFormClose { get { return GetBitmap("ConfigFormClose"); } }

        internal static Bitmap ConfigFormClosing { get { return GetBitmap("ConfigFormClosing"); } }

        internal static Bitmap ConfigFormClosed { get { return GetBitmap("ConfigFormClosed"); } }

        internal static Bitmap btnmouseNormal { get { return GetBitmap("btnmouseNormal"); } }

        internal static Bitmap btnmouseHover { get { return GetBitmap("btnmouseHover"); } }

        internal static Bitmap btnExOtherNormal { get { return GetBitmap("btnExOtherNormal"); } }

        internal static Bitmap btnExOtherHover { get { return GetBitmap("btnExOtherHover"); } }

        internal static Bitmap btnmediaNormal { get { return GetBitmap("btnmediaNormal"); } }

        internal static Bitmap btnmediaHover { get { return GetBitmap("btnmediaHover"); } }

        internal static Bitmap btnhotNormal { get { return GetBitmap("btnhotNormal"); } }

        internal static Bitmap btnhotHover { get { return GetBitmap("btnhotHover"); } }

        internal static Bitmap btnhookNormal { get { return GetBitmap("btnhookNormal"); } }

        internal static Bitmap btnhookHover { get { return GetBitmap("btnhookHover"); } }

        internal static Bitmap btntextNormal { get { return GetBitmap("btntextNormal"); } }

        internal static Bitmap btntextHover { get { return GetBitmap("btntextHover"); } }

        internal static Bitmap btnfastNormal { get { return GetBitmap("btnfastNormal"); } }

        internal static Bitmap btnfastHover { get { return GetBitmap("btnfastHover"); } }
    }
}
