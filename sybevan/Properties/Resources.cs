/*
 * Gives typed access to the bitmaps stored in the assembly's Resources resource. One
 * ResourceManager is created on first use and kept, and every property looks up its image by its
 * own name through that manager. Because ResourceManager is internal, other classes can also fetch
 * images by a name built at run time.
 */
using System.Drawing;
using System.Resources;

namespace sybevan.Properties
{
    // The images the forms use, from Resources.resx (blank placeholders); Login also reads login_<dept> and <dept>64 by name.
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            // Created on the first read only and reused afterwards, with no locking.
            get { return resourceMan ?? (resourceMan = new ResourceManager("sybevan.Properties.Resources", typeof(Resources).Assembly)); }
        }

        /// <summary>
        /// A name with no stored resource gives null, and a resource that is not a Bitmap makes the
        /// cast throw.
        /// </summary>
        private static Bitmap Get(string name) { return (Bitmap)ResourceManager.GetObject(name); }

        internal static Bitmap cancel { get { return Get("cancel"); } }
        internal static Bitmap cancel_16 { get { return Get("cancel_16"); } }
        internal static Bitmap close_16 { get { return Get("close_16"); } }
        internal static Bitmap delete { get { return Get("delete"); } }
        internal static Bitmap edit { get { return Get("edit"); } }
        internal static Bitmap filter { get { return Get("filter"); } }
        internal static Bitmap insert { get { return Get("insert"); } }
        internal static Bitmap key { get { return Get("key"); } }
        internal static Bitmap login_br { get { return Get("login_br"); } }
        internal static Bitmap ok { get { return Get("ok"); } }
        internal static Bitmap printer { get { return Get("printer"); } }
        internal static Bitmap refresh_24 { get { return Get("refresh_24"); } }
        internal static Bitmap revise { get { return Get("revise"); } }
        internal static Bitmap save { get { return Get("save"); } }
        internal static Bitmap save_16 { get { return Get("save_16"); } }
        internal static Bitmap saveclose_24 { get { return Get("saveclose_24"); } }
        internal static Bitmap savenew_24 { get { return Get("savenew_24"); } }
        internal static Bitmap undo_24 { get { return Get("undo_24"); } }
    }
}
