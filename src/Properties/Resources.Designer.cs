using System.Drawing;
using System.Globalization;
using System.Resources;

namespace FFsplit.Properties
{
    /// <summary>
    /// The images of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                    _resourceManager = new ResourceManager("FFsplit.Properties.Resources", typeof(Resources).Assembly);
                return _resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap GetBitmap(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name, Culture);
        }

        internal static Bitmap ConnectWithTwitch { get { return GetBitmap("ConnectWithTwitch"); } }
        internal static Bitmap LlamaEye { get { return GetBitmap("LlamaEye"); } }
        internal static Bitmap LlamaLive { get { return GetBitmap("LlamaLive"); } }
        internal static Bitmap LlamaLock { get { return GetBitmap("LlamaLock"); } }
        internal static Bitmap LlamaRename { get { return GetBitmap("LlamaRename"); } }
        internal static Bitmap LlamaUnLock { get { return GetBitmap("LlamaUnLock"); } }
        internal static Bitmap LlamaVolumePip { get { return GetBitmap("LlamaVolumePip"); } }
    }
}
