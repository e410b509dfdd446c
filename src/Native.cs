using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using stdole;

namespace Oracle.SmartView.SDMExtension
{
    /// <summary>
    /// Image helpers for the icons embedded in this assembly. Pictures are handed to the host as
    /// managed IPictureDisp objects, so no OLE picture support is needed (this runs under Mono).
    /// </summary>
    public static class Native
    {
        /// <summary>
        /// Loads the embedded resource image with the given manifest name, for example
        /// "Oracle.SmartView.SDMExtension.Images.open.png", into bmp. bmp is null when the resource
        /// is absent or is not an image.
        /// </summary>
        public static void GetBitmapFromFile(ref Bitmap bmp, string resourceName)
        {
            bmp = null;
            if (string.IsNullOrEmpty(resourceName))
            {
                return;
            }

            Assembly assembly = Assembly.GetExecutingAssembly();
            string manifestName = FindResourceName(assembly, resourceName);
            if (manifestName == null)
            {
                return;
            }

            try
            {
                using (Stream stream = assembly.GetManifestResourceStream(manifestName))
                {
                    if (stream == null)
                    {
                        return;
                    }
                    // The copy does not depend on the stream, which is closed here.
                    using (Image image = Image.FromStream(stream))
                    {
                        bmp = new Bitmap(image);
                    }
                }
            }
            catch (ArgumentException)
            {
                // Not a readable image.
                bmp = null;
            }
        }

        /// <summary>
        /// Wraps image in an IPictureDisp; null image gives null.
        /// </summary>
        public static IPictureDisp ImageToPictureDisp(Image image)
        {
            if (image == null)
            {
                return null;
            }
            return new PictureDisp(image);
        }

        /// <summary>
        /// Exact manifest name first, then the same name ignoring case.
        /// </summary>
        private static string FindResourceName(Assembly assembly, string resourceName)
        {
            string[] names = assembly.GetManifestResourceNames();
            foreach (string name in names)
            {
                if (name == resourceName)
                {
                    return name;
                }
            }
            foreach (string name in names)
            {
                if (string.Equals(name, resourceName, StringComparison.OrdinalIgnoreCase))
                {
                    return name;
                }
            }
            return null;
        }

        /// <summary>
        /// Managed picture: holds the image and gives a stable non-zero handle for it.
        /// </summary>
        public sealed class PictureDisp : IPictureDisp
        {
            private readonly Image m_Image;
            private readonly int m_Handle;

            public PictureDisp(Image image)
            {
                if (image == null)
                {
                    throw new ArgumentNullException("image");
                }
                m_Image = image;
                // An identity hash stands in for the bitmap handle; 0 would read as "no picture".
                int hash = RuntimeHelpers.GetHashCode(image);
                m_Handle = hash != 0 ? hash : 1;
            }

            /// <summary>The picture's handle (an identity value, not a GDI handle).</summary>
            public int Handle
            {
                get { return m_Handle; }
            }

            /// <summary>The image this picture shows.</summary>
            public Image Image
            {
                get { return m_Image; }
            }
        }
    }
}
