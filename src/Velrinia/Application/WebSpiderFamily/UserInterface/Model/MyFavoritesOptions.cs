/*
 * Holds the serializable favorites settings: an array of URL strings and an array of file-type
 * entries that a new instance fills with defaults. Those defaults come from BuildDefaultFileTypes,
 * which calls one keyword getter per category and pairs each returned string array with a
 * ConstraintKeys key and a new SizeRange. The getters build a new array on every call, so no two
 * callers share one. Clone copies both arrays, so replacing a slot in the copy leaves the source
 * unchanged.
 */
using System;
using Utilities;

using PageInfo = Velrinia.WebSpider.PageInfo;
using FileTypeSizeInfo = Velrinia.WebSpider.DownloadConstrains.FileTypeSizeInfo;
using ConstraintKeys = Velrinia.WebSpider.DownloadConstrains.ConstraintKeys;

namespace Velrinia.Application.WebSpiderFamily.UserInterface.Model
{
    [Serializable]
    public class MyFavoritesOptions: ICloneable
	{
        /// <summary>
        /// Null after construction; only the file-type list gets defaults.
        /// </summary>
        public String[] myFavoriteURLs;
        public FileTypeSizeInfo[] myFavoriteFileTypes;

        #region ---------------Constructor Methods----------------


        /// <summary>
        /// Each new instance calls BuildDefaultFileTypes, so it holds its own default arrays.
        /// </summary>
        public MyFavoritesOptions ()
		{
            this.myFavoriteURLs = null;
            this.myFavoriteFileTypes = BuildDefaultFileTypes ();
		}



        #endregion 



        #region Utility methods

        /// <summary>
        /// Array.Clone makes shallow copies: the copy gets new arrays, but if FileTypeSizeInfo is a
        /// reference type, both objects share the same entries. A null array in the source stays
        /// null in the copy instead of taking defaults.
        /// </summary>
        public object Clone ()
        {
            String[] myFavoriteURLs = null;
            FileTypeSizeInfo[] myFavoriteFileTypes = null;

            
            if (this.myFavoriteURLs != null)
            {
                myFavoriteURLs = (String[])this.myFavoriteURLs.Clone ();
            }
            
            if (this.myFavoriteFileTypes != null)
            {
                myFavoriteFileTypes = (FileTypeSizeInfo[])this.myFavoriteFileTypes.Clone ();
            }
            	
            // The constructor builds a full default file-type list here, which is thrown away on
            // the next lines when both fields are overwritten with the copied or null arrays.
            MyFavoritesOptions clonedCopy = new MyFavoritesOptions ();

            clonedCopy.myFavoriteURLs = myFavoriteURLs;
            clonedCopy.myFavoriteFileTypes = myFavoriteFileTypes;

            return clonedCopy;
        }
        

        #endregion


        /// <summary>
        /// Returns a new array of 18 strings, one from each decode helper call in order. The same
        /// pattern is used by the other keyword getters, whose lengths are 8 for audio, 10 for
        /// documents, 21 for archives, 13 for executables, 9 for images, 3 for scripts, 2 for fonts
        /// and 1 for data.
        /// </summary>
        public static String[] GetVideoKeywords ()
        {
            String[] keywords =
            {
                StringDecoder.DecodeString (1133274598, 11L, 7, 4L),
                ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes (11, 1361771001, 10, 7),
                StringCodec.ResolveString (1, '\u0019', 1527784319),
                ConfigHolder.TypeLookup.h (7, typeof (TimeoutOptions), null, 2095203622),
                ControlHelpers2.ResourceDecoder.DecodeString (2, 1336370845, 4L),
                StringDecoder.DecodeString (1133274597, 0L, 2, 15L),
                ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes (29, 1361770983, 3, 7),
                StringCodec.ResolveString (1, '\u001C', 1527784309),
                ConfigHolder.TypeLookup.h (7, typeof (Equality.TypeHolderB.TypeHolderC), null, 2095203629),
                ExecAction.DecryptString (0, null, 531699847, 2),
                ControlHelpers2.ResourceDecoder.DecodeString (7, 1336370914, 15L),
                StringDecoder3.DecodeString (6, 1820852257, null),
                StringDecoder.DecodeString (1133274602, 4L, 7, 1L),
                CollectionCloner.V (5, 23, 425942121, null),
                ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes (8, 1361770984, 9, 2),
                ConstraintBuilder.DecodeHelpers.DecodeEntry (0, 5, 13L, 296616620),
                StringCodec.ResolveString (4, '"', 1527784310),
                ExtensionHelpers.k (387213539, 12, 5)
            };

            return keywords;
        }

        /// <summary>
        /// Unlike the other getters, this one does not build its own list; it returns whatever
        /// PageInfo.DefaultExtensions returns.
        /// </summary>
        public static String[] GetPageKeywords ()
        {
            return PageInfo.DefaultExtensions ();
        }

        public static String[] GetAudioKeywords ()
        {
            String[] keywords =
            {
                StringDecoder3.DecodeString (5, 1820852280, null),
                CollectionCloner.V (2, 9, 425942116, null),
                ConstraintBuilder.DecodeHelpers.DecodeEntry (5, 13, 0L, 296616659),
                ExtensionHelpers.k (387213552, 10, 8),
                ExecAction.DecryptString (8, null, 531699848, 7),
                StringDecoder3.DecodeString (7, 1820852284, null),
                CollectionCloner.V (5, 0, 425942117, null),
                ConstraintBuilder.DecodeHelpers.DecodeEntry (5, 6, 4L, 296616670)
            };

            return keywords;
        }

        public static String[] GetDocumentKeywords ()
        {
            String[] keywords =
            {
                ExecAction.DecryptString (6, null, 531700601, 8),
                StringDecoder3.DecodeString (7, 1820852278, null),
                CollectionCloner.V (2, 26, 425942136, null),
                ConstraintBuilder.DecodeHelpers.DecodeEntry (6, 7, 8L, 296616645),
                ExtensionHelpers.k (387213554, 0, 0),
                ExecAction.DecryptString (15, null, 531700607, 4),
                StringDecoder3.DecodeString (4, 1820852235, null),
                CollectionCloner.V (0, 23, 425942132, null),
                ConstraintBuilder.DecodeHelpers.DecodeEntry (0, 8, 7L, 296616644),
                ExecAction.DecryptString (0, null, 531700067, 5)
            };

            return keywords;
        }

        public static String[] GetArchiveKeywords ()
        {
            String[] keywords =
            {
                ConfigHolder.TypeLookup.h (6, typeof (SymmetricCrypto), null, 2095203634),
                ControlHelpers2.ResourceDecoder.DecodeString (0, 1336370915, 11L),
                StringDecoder.DecodeString (1133274587, 15L, 8, 3L),
                ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes (30, 1361770963, 10, 0),
                StringCodec.ResolveString (2, 'ø', 1527784202),
                ConfigHolder.TypeLookup.h (5, typeof (DelimiterSettingsDialog), null, 2095203643),
                ControlHelpers2.ResourceDecoder.DecodeString (8, 1336370913, 0L),
                CollectionCloner.V (2, 8, 425940037, null),
                ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes (27, 1361770961, 13, 5),
                ConstraintBuilder.DecodeHelpers.DecodeEntry (6, 9, 13L, 296616648),
                StringCodec.ResolveString (5, 'ó', 1527784195),
                ExtensionHelpers.k (387213555, 23, 7),
                ConfigHolder.TypeLookup.h (7, typeof (MyFavoritesOptions), null, 2095203647),
                ExecAction.DecryptString (8, null, 531700604, 0),
                ControlHelpers2.ResourceDecoder.DecodeString (8, 1336370943, 6L),
                StringDecoder3.DecodeString (4, 1820852225, null),
                StringDecoder.DecodeString (1133274588, 5L, 5, 2L),
                CollectionCloner.V (3, 27, 425942157, null),
                ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes (12, 1361770970, 9, 4),
                ConstraintBuilder.DecodeHelpers.DecodeEntry (3, 11, 7L, 296616691),
                StringCodec.ResolveString (2, 'd', 1527784222)
            };

            return keywords;
        }

        public static String[] GetExecutableKeywords ()
        {
            String[] keywords =
            {
                ExtensionHelpers.k (387213455, 21, 1),
                ExecAction.DecryptString (4, null, 531700577, 7),
                StringDecoder3.DecodeString (8, 1820852235, null),
                CollectionCloner.V (6, 6, 425942158, null),
                StringDecoder3.DecodeString (8, 1820859151, null),
                ExtensionHelpers.k (387213446, 7, 6),
                ExecAction.DecryptString (15, null, 531700585, 1),
                StringDecoder3.DecodeString (1, 1820852248, null),
                CollectionCloner.V (4, 8, 425942145, null),
                ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes (16, 1361770949, 11, 2),
                ConstraintBuilder.DecodeHelpers.DecodeEntry (8, 4, 8L, 296616701),
                StringCodec.ResolveString (2, '»', 1527784215),
                ExtensionHelpers.k (387213466, 27, 0)
            };

            return keywords;
        }

        public static String[] GetImageKeywords ()
        {
            String[] keywords =
            {
                StringCodec.ResolveString (6, '\\', 1527784213),
                ExecAction.DecryptString (2, null, 531696138, 3),
                ControlHelpers2.ResourceDecoder.DecodeString (1, 1336369931, 1L),
                StringDecoder.DecodeString (1133274591, 10L, 0, 6L),
                ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes (3, 1361770956, 14, 5),
                StringCodec.ResolveString (7, '¤', 1527784238),
                ConfigHolder.TypeLookup.h (2, typeof (Equality), null, 2095203584),
                ControlHelpers2.ResourceDecoder.DecodeString (5, 1336370936, 14L),
                StringDecoder.DecodeString (1133274565, 15L, 0, 7L)
            };

            return keywords;
        }

        public static String[] GetScriptKeywords ()
        {
            String[] keywords =
            {
                StringCodec.ResolveString (6, 'ý', 1527784225),
                ConfigHolder.TypeLookup.h (1, typeof (MainForm2.PageLoadTracker), null, 2095203594),
                ControlHelpers2.ResourceDecoder.DecodeString (7, 1336370940, 0L)
            };

            return keywords;
        }

        public static String[] GetFontKeywords ()
        {
            String[] keywords =
            {
                StringDecoder3.DecodeString (4, 1820852281, null),
                ExtensionHelpers.k (387213468, 26, 0)
            };

            return keywords;
        }

        public static String[] GetDataKeywords ()
        {
            String[] keywords =
            {
                ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes (30, 1361770933, 11, 7)
            };

            return keywords;
        }


        /// <summary>
        /// Produces ten entries, each pairing a ConstraintKeys key with one keyword array and an
        /// empty SizeRange built by its parameterless constructor. Because every getter call builds
        /// new arrays, each call to this method returns lists that no earlier instance shares.
        /// </summary>
        public static FileTypeSizeInfo[] BuildDefaultFileTypes ()
        {
            String[] VIDEO_DEFAULTS = GetVideoKeywords ();
            String[] DOCUMENTS_DEFAULTS = GetDocumentKeywords ();
            String[] ARCHIVE_DEFAULTS = GetArchiveKeywords ();
            String[] EXECUTABLES_DEFAULTS = GetExecutableKeywords ();
            String[] IMAGES_DEFAULTS = GetImageKeywords ();
            String[] AUDIO_DEFAULTS = GetAudioKeywords ();
            String[] SCRIPT_DEFAULTS = GetScriptKeywords ();
            String[] FONT_DEFAULTS = GetFontKeywords ();

            // The only list built inline rather than by a getter; it holds one decoded string.
            String[] CATEGORY_DEFAULTS =
            {
                ExecAction.DecryptString (3, null, 531700561, 3)
            };

            String[] DATA_DEFAULTS = GetDataKeywords ();

            // Each key is fixed per category, so the pairing between keys and keyword lists is set
            // only by the order of these constructor arguments.
            FileTypeSizeInfo videoDefaults = new FileTypeSizeInfo (ConstraintKeys.LookupKeyF, VIDEO_DEFAULTS, new Velrinia.WebSpider.SizeRange ());
            FileTypeSizeInfo documentDefaults = new FileTypeSizeInfo (ConstraintKeys.LookupKeyX, DOCUMENTS_DEFAULTS, new Velrinia.WebSpider.SizeRange ());
            FileTypeSizeInfo archiveDefaults = new FileTypeSizeInfo (ConstraintKeys.LookupKeyC, ARCHIVE_DEFAULTS, new Velrinia.WebSpider.SizeRange ());
            FileTypeSizeInfo executablesDefaults = new FileTypeSizeInfo (ConstraintKeys.LookupKeyD, EXECUTABLES_DEFAULTS, new Velrinia.WebSpider.SizeRange ());
            FileTypeSizeInfo imagesDefaults = new FileTypeSizeInfo (ConstraintKeys.LookupKeyB, IMAGES_DEFAULTS, new Velrinia.WebSpider.SizeRange ());
            FileTypeSizeInfo audioDefaults = new FileTypeSizeInfo (ConstraintKeys.LookupKeyV, AUDIO_DEFAULTS, new Velrinia.WebSpider.SizeRange ());
            FileTypeSizeInfo scriptDefaults = new FileTypeSizeInfo (ConstraintKeys.LookupKeyA, SCRIPT_DEFAULTS, new Velrinia.WebSpider.SizeRange ());
            FileTypeSizeInfo fontDefaults = new FileTypeSizeInfo (ConstraintKeys.LookupKeyO, FONT_DEFAULTS, new Velrinia.WebSpider.SizeRange ());
            FileTypeSizeInfo categoryDefaults = new FileTypeSizeInfo (ConstraintKeys.CategoryKey, CATEGORY_DEFAULTS, new Velrinia.WebSpider.SizeRange ());
            FileTypeSizeInfo dataDefaults = new FileTypeSizeInfo (ConstraintKeys.DefaultCategoryKey, DATA_DEFAULTS, new Velrinia.WebSpider.SizeRange ());

            // The array order is not the order of construction above: archives come before
            // documents here, so code that reads entries by position sees video, archive,
            // document, executables, images, audio, script, font, category, data.
            FileTypeSizeInfo[] fileTypes = 
                {
                    videoDefaults,
                    archiveDefaults,
                    documentDefaults,
                    executablesDefaults,
                    imagesDefaults,
                    audioDefaults,
                    scriptDefaults,
                    fontDefaults,
                    categoryDefaults,
                    dataDefaults
                };

            return fileTypes;
        }


    }
}
