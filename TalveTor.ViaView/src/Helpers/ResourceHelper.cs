/*
 * Fills image holders for several screens with fixed sets of embedded bitmaps, one static method
 * per screen and icon size. Each method copies a hard-coded array of resource images into a list,
 * empties the target holder, then adds the images in array order. The position of each image in
 * its array is its index in the target, so any control that picks images by index depends on that
 * order. The targets are either DevExpress ImageCollection or WinForms ImageList instances, passed
 * in by the caller.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DevExpress.Utils;
using TalveTor.ViaView.Properties;

namespace TalveTor.ViaView.Helpers
{
    /// <summary>
    /// Stateless; each method works only on the holder it is given and throws
    /// NullReferenceException if that holder is null.
    /// </summary>
    public class ResourceHelper
    {
        #region Main

        // Ribbon

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadMainRibbon32 (ImageCollection collection)
        {
            // Order sets the indices: Content is 0, Exit is 1, and Properties is the last of 21
            // images, at 20. Inserting an image in the middle shifts every later index.
            var items = new List<System.Drawing.Image>(new[] {
                     Resources.Content_32x32, Resources.Exit_32x32, Resources.Export_32x32,
                     Resources.Info_32x32, Resources.LayoutOptions_32x32, Resources.LoadPageSetup_32x32,
                     Resources.NextPage_32x32, Resources.Open_32x32, Resources.PageSetup_32x32,
                     Resources.PrevPage_32x32, Resources.Print_32x32, Resources.Prop_32x32,
                     Resources.Watermark_32x32, Resources.View_32x32, Resources.NavBar_32x32,
                     Resources.ReadingPane_32x32, Resources.Portrait_32x32, Resources.ViewingPane_32x32,
                     Resources.TickPane_32x32, Resources.NListPane_32x32, Resources.Properties_32x32
            });


            // Clearing first means a second call replaces the images instead of appending a
            // duplicate set after the first.
            collection.Clear();
            collection.Images.AddRange(items.ToArray());
        }

        /// <summary>
        /// NoInlining keeps each loader as its own stack frame, so it shows up in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadMainRibbon16 (ImageCollection collection)
        {
            // This order differs from the 32-pixel set: Exit is at index 6 here but at index 1 in
            // LoadMainRibbon32, so large and small images for the same command cannot share one
            // index.
            var items = new List<System.Drawing.Image>(new[] {
                     Resources.ReadingBottom_16x16, Resources.ReadingRight_16x16, Resources.ReadingOff_16x16,
                     Resources.Open_16x16, Resources.Properties_16x16, Resources.Info_16x16,
                     Resources.Exit_16x16, Resources.Export_16x16, Resources.NextPage_16x16, 
                     Resources.PrevPage_16x16, Resources.Content_16x16, Resources.NavBar_16x16,
                     Resources.Prop_16x16, Resources.ViewingPane_16x16, Resources.Portrait_16x16,
                     Resources.TickPane_16x16
            });

            collection.Clear();
            collection.Images.AddRange(items.ToArray());
        }

        // NavBar

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadMainNavBar32 (System.Windows.Forms.ImageList imageList)
        {
            // The navigation bar's large list holds only 2 images, at indices 0 and 1.
            var items = new List<System.Drawing.Image>(new[] {
                     Resources.View_32x32, Resources.Flags_32x32
            });

            imageList.Images.Clear();
            imageList.Images.AddRange(items.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadMainNavBar16 (System.Windows.Forms.ImageList imageList)
        {
            // The small list holds 7 images, indices 0 to 6, in an order unrelated to the large
            // list above.
            var items = new List<System.Drawing.Image>(new[] {
                     Resources.ARC_16x16, Resources.PKT_16x16, Resources.MSG_16x16,
                     Resources.TIC_16x16, Resources.Watermark_16x16, Resources.Network_16x16,
                     Resources.LayoutOptions_16x16 
            });

            imageList.Images.Clear();
            imageList.Images.AddRange(items.ToArray());
        }
        #endregion

        #region OptionsForm

        // Ribbon

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadOptionsForm32 (ImageCollection collection)
        {
            // Four option-page images, indices 0 to 3.
            var items = new List<System.Drawing.Image>(new[] {
                     Resources.Options_32x32, Resources.Product_32x32, Resources.Network_32x32,
                     Resources.Check_32x32
            });

            collection.Clear();
            collection.Images.AddRange(items.ToArray());
        }

        // Nav

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadOptionsForm16 (System.Windows.Forms.ImageList imageList)
        {
            // An ImageList rather than an ImageCollection, so this set is loaded with Images.Clear
            // instead of collection.Clear.
            var items = new List<System.Drawing.Image>(new[] {
                     Resources.Network_16x16, Resources.Delete_16x16, Resources.Properties_16x16
            });

            imageList.Images.Clear();
            imageList.Images.AddRange(items.ToArray());
        }
        #endregion

        #region Packed Messages

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadPackedMsgsRibbon32 (ImageCollection collection)
        {
            // Exit, PrevPage and NextPage sit at indices 0, 1 and 2 here and in the 16-pixel
            // method below, so both sizes line up by index.
            var items = new List<System.Drawing.Image>(new[] {
                     Resources.Exit_32x32, Resources.PrevPage_32x32, Resources.NextPage_32x32
            });

            collection.Clear();
            collection.Images.AddRange(items.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadPackedMsgsRibbon16 (ImageCollection collection)
        {
            var items = new List<System.Drawing.Image>(new[] {
                     Resources.Exit_16x16, Resources.PrevPage_16x16, Resources.NextPage_16x16
            });

            collection.Clear();
            collection.Images.AddRange(items.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadPackedMsgsNavBar32 (ImageCollection collection)
        {
            // Nine images, indices 0 to 8, starting with PageSetup at 0.
            var items = new List<System.Drawing.Image>(new[] {
                     Resources.PageSetup_32x32, Resources.Body_32x32, Resources.LongDesc_32x32,
                     Resources.SeenBy_32x32, Resources.Path_32x32, Resources.CtrlA_32x32,
                     Resources.AppLines_32x32, Resources.ViaLines_32x32, Resources.UnknownLines_32x32
            });

            collection.Clear();
            collection.Images.AddRange(items.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadPackedMsgsNavBar16 (ImageCollection collection)
        {
            // Only PageSetup is loaded, at index 0, the same index it has in the 32-pixel set; any
            // index above 0 has no image here.
            var items = new List<System.Drawing.Image>(new[] {
                     Resources.PageSetup_16x16
            });

            collection.Clear();
            collection.Images.AddRange(items.ToArray());
        }
        #endregion
    }
}
