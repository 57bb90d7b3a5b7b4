/*
 * Gives each button icon name a getter, and every getter returns the same single Icon. That Icon
 * is loaded once from the embedded Blank.ico resource when the class is first used.
 */
using System.Drawing;

namespace EPDB_GalbelorPartDataBase.Properties
{
    /// <summary>
    /// The icons of the buttons: each name gives the one blank placeholder icon embedded in the
    /// program.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Built in the static initializer. If this throws, the first access of any icon property
        /// raises TypeInitializationException.
        /// </summary>
        private static readonly Icon s_Blank = new Icon(typeof(Resources).Assembly.GetManifestResourceStream("EPDB_GalbelorPartDataBase.Resources.Blank.ico"));

        /// <summary>
        /// The private funnel that every public icon property goes through.
        /// </summary>
        private static Icon Blank
        {
            get { return s_Blank; }
        }

        /// <summary>
        /// Each icon property returns the shared instance rather than a new Icon, so disposing one
        /// icon disposes all of them.
        /// </summary>
        public static Icon Add { get { return Blank; } }
        public static Icon Allegro { get { return Blank; } }
        public static Icon AllegroEdit { get { return Blank; } }
        public static Icon Check { get { return Blank; } }
        public static Icon Clipboard { get { return Blank; } }
        public static Icon DNadd { get { return Blank; } }
        public static Icon DNremove { get { return Blank; } }
        public static Icon DNsend { get { return Blank; } }
        public static Icon Delete { get { return Blank; } }
        public static Icon DragHand { get { return Blank; } }
        public static Icon DriveSM902 { get { return Blank; } }
        public static Icon EditDoc { get { return Blank; } }
        public static Icon Find { get { return Blank; } }
        public static Icon First { get { return Blank; } }
        public static Icon Last { get { return Blank; } }
        public static Icon Manufacturing { get { return Blank; } }
        public static Icon Next { get { return Blank; } }
        public static Icon OkNext { get { return Blank; } }
        public static Icon Pdf { get { return Blank; } }
        public static Icon Pictures { get { return Blank; } }
        public static Icon Previous { get { return Blank; } }
        public static Icon Print { get { return Blank; } }
        public static Icon Refresh { get { return Blank; } }
        public static Icon Remove { get { return Blank; } }
        public static Icon Return { get { return Blank; } }
        public static Icon SetReset { get { return Blank; } }
        public static Icon Stock { get { return Blank; } }
        public static Icon ViewBOM { get { return Blank; } }
        public static Icon ViewCondensed { get { return Blank; } }
        public static Icon ViewDoc { get { return Blank; } }
        /// <summary>
        /// The same shared Blank instance as every property above.
        /// </summary>
        public static Icon ViewMPN { get { return Blank; } }
    }
}
