using System.Drawing;

namespace App.CardInput
{
    // The plug-in's button images are not in the first commit: each is a blank placeholder of the size its name gives.
    internal static class ImageResources
    {
        internal static Image accept { get { return new Bitmap(32, 32); } }
        internal static Image cancel { get { return new Bitmap(32, 32); } }
        internal static Image wrem16 { get { return new Bitmap(16, 16); } }
        internal static Image wrem32 { get { return new Bitmap(32, 32); } }
        internal static Image wdel16 { get { return new Bitmap(16, 16); } }
        internal static Image wdel32 { get { return new Bitmap(32, 32); } }
        internal static Image xenta32 { get { return new Bitmap(32, 32); } }
        internal static Image smartcard32 { get { return new Bitmap(32, 32); } }
        internal static Image user_add { get { return new Bitmap(32, 32); } }
        internal static Image user_search { get { return new Bitmap(32, 32); } }
    }
}
