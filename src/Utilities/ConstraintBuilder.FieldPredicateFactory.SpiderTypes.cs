/*
 * Registers a numbered member layout for each of the spider's data types so that these types can
 * be written out and read back member by member. Each method gets a descriptor for one type from
 * InvokeWithTypeAndBool. It then registers members under consecutive numbers starting at 1 with
 * InvokeWithIntAndString, or subtypes with InvokeWithIntAndType, and may attach the type's own
 * hook methods. Every method ends with SetIsEnabled(descriptor, false). Member names come from
 * strings returned by decoding helpers, from string literals, from nameof expressions, or from
 * expression trees over non-public fields. Whichever source is used, the string has to name a real
 * member of the type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Web;
using System.Runtime.CompilerServices;
using Velrinia.WebSpider;
using Velrinia;

namespace Utilities
{
	public partial class ConstraintBuilder
	{
        internal sealed partial class FieldPredicateFactory
        {
            /// <summary>
            /// Registers DownloadConstrains in two parts. Members 1 to 12 get names returned by
            /// decoding helpers. Members 13 to 25 get names derived from expression trees over the
            /// type's non-public instance fields. Three hook methods, looked up by decoded name,
            /// are attached last.
            /// </summary>
            internal static void RegisterDownloadConstraints()
            {
                // obj is reused when the hook methods are looked up with GetMethod, so it has to
                // stay the DownloadConstrains type.
                Type obj = typeof(DownloadConstrains);
                // obj4 is the descriptor that every later call in this method adds to; numbers 1
                // to 25 are registered against it in ascending order, and none repeats.
                object obj4 = InvokeWithTypeAndBool(obj, false);
                // Each helper call returns the name string for the number it is paired with, so
                // reordering members means moving the number and its call together.
                InvokeWithIntAndString(obj4, 1, StringDecoder.DecodeString(1133278037, 5L, 0, 14L));
                InvokeWithIntAndString(obj4, 2, ExecAction.DecryptString(0, null, 531693898, 4));
                InvokeWithIntAndString(obj4, 3, StringCodec.ResolveString(7, '\u0003', 1527786520));
                InvokeWithIntAndString(obj4, 4, CollectionCloner.DecodeString(1, 29, 425940262, null));
                InvokeWithIntAndString(obj4, 5, ControlHelpers2.ResourceDecoder.DecodeString(1, 1336372267, 14L));
                InvokeWithIntAndString(obj4, 6, ExtensionHelpers.DecodeString(387216703, 5, 3));
                InvokeWithIntAndString(obj4, 7, CollectionCloner.DecodeString(4, 17, 425940312, null));
                InvokeWithIntAndString(obj4, 8, ExecAction.DecryptString(11, null, 531693864, 6));
                InvokeWithIntAndString(obj4, 9, DecodeHelpers.DecodeEntry(7, 3, 7L, 296618787));
                InvokeWithIntAndString(obj4, 10, StringDecoder3.DecodeString(5, 1820859736, null));
                InvokeWithIntAndString(obj4, 11, ExtensionHelpers.DecodeString(387216838, 4, 2));
                InvokeWithIntAndString(obj4, 12, CollectionCloner.DecodeString(4, 25, 425940345, null));

                // A single resolver serves all thirteen field lookups below; it turns a lambda
                // that reads a DownloadConstrains field into the member name string registered
                // under that number.
                MemberNameResolver<DownloadConstrains> nameResolver = new MemberNameResolver<DownloadConstrains>();
                // parameter and field are reassigned for each member from 13 to 24. Each lambda is
                // formed from the parameter and the field expression built just before it, so the
                // two must be rebuilt as a pair.
                System.Linq.Expressions.ParameterExpression parameter;
                System.Linq.Expressions.MemberExpression field;

                parameter = ArgumentParser.CreateParameter<string, Type>(typeof(DownloadConstrains), StringDecoder3.DecodeString(7, 1820859319, null), 946, 1009) as System.Linq.Expressions.ParameterExpression;
                // GetField with Instance | NonPublic finds only non-public instance fields, so
                // FileTypeSizeInfos must stay a non-public instance field with exactly this name.
                // If it is renamed, made public or made static, GetField returns null.
                field = DownloadManager.MakeFieldAccess<FieldInfo, System.Linq.Expressions.Expression>(parameter, typeof(DownloadConstrains).GetField("FileTypeSizeInfos", BindingFlags.Instance | BindingFlags.NonPublic), 923, 1004);
                // The lambda's result type, IList of FileTypeSizeInfo, has to fit the field's
                // type, because Expression.Lambda rejects a body whose type cannot be returned as
                // the delegate's result. FileTypeSizeInfo itself is registered by
                // RegisterFileTypeSizeInfo.
                InvokeWithIntAndString(obj4, 13, nameResolver.GetMemberName<IList<DownloadConstrains.FileTypeSizeInfo>>(System.Linq.Expressions.Expression.Lambda<Func<DownloadConstrains, IList<DownloadConstrains.FileTypeSizeInfo>>>(field, new System.Linq.Expressions.ParameterExpression[] { parameter })));

                parameter = ArgumentParser.CreateParameter<string, Type>(typeof(DownloadConstrains), StringDecoder3.DecodeString(6, 1820859318, null), 727, 660) as System.Linq.Expressions.ParameterExpression;
                field = DownloadManager.MakeFieldAccess<FieldInfo, System.Linq.Expressions.Expression>(parameter, typeof(DownloadConstrains).GetField("DescriptionInclusionAlternate", BindingFlags.Instance | BindingFlags.NonPublic), 993, 918);
                // Members 14 to 25 repeat this three-step pattern for twelve string array fields:
                // description, URL and file name rules, each with inclusion and exclusion. The
                // Alternate set takes 14 to 19 and the Fallback set takes 20 to 25, in the same
                // order within each set.
                InvokeWithIntAndString(obj4, 14, nameResolver.GetMemberName<string[]>(System.Linq.Expressions.Expression.Lambda<Func<DownloadConstrains, string[]>>(field, new System.Linq.Expressions.ParameterExpression[] { parameter })));

                parameter = ArgumentParser.CreateParameter<string, Type>(typeof(DownloadConstrains), StringDecoder3.DecodeString(0, 1820859312, null), 695, 756) as System.Linq.Expressions.ParameterExpression;
                field = DownloadManager.MakeFieldAccess<FieldInfo, System.Linq.Expressions.Expression>(parameter, typeof(DownloadConstrains).GetField("DescriptionExclusionAlternate", BindingFlags.Instance | BindingFlags.NonPublic), 826, 845);
                InvokeWithIntAndString(obj4, 15, nameResolver.GetMemberName<string[]>(System.Linq.Expressions.Expression.Lambda<Func<DownloadConstrains, string[]>>(field, new System.Linq.Expressions.ParameterExpression[] { parameter })));

                parameter = ArgumentParser.CreateParameter<string, Type>(typeof(DownloadConstrains), StringDecoder3.DecodeString(2, 1820859314, null), 782, 845) as System.Linq.Expressions.ParameterExpression;
                field = DownloadManager.MakeFieldAccess<FieldInfo, System.Linq.Expressions.Expression>(parameter, typeof(DownloadConstrains).GetField("UrlInclusionAlternate", BindingFlags.Instance | BindingFlags.NonPublic), 558, 601);
                InvokeWithIntAndString(obj4, 16, nameResolver.GetMemberName<string[]>(System.Linq.Expressions.Expression.Lambda<Func<DownloadConstrains, string[]>>(field, new System.Linq.Expressions.ParameterExpression[] { parameter })));

                parameter = ArgumentParser.CreateParameter<string, Type>(typeof(DownloadConstrains), StringDecoder3.DecodeString(3, 1820859315, null), 599, 532) as System.Linq.Expressions.ParameterExpression;
                field = DownloadManager.MakeFieldAccess<FieldInfo, System.Linq.Expressions.Expression>(parameter, typeof(DownloadConstrains).GetField("UrlExclusionAlternate", BindingFlags.Instance | BindingFlags.NonPublic), 401, 486);
                InvokeWithIntAndString(obj4, 17, nameResolver.GetMemberName<string[]>(System.Linq.Expressions.Expression.Lambda<Func<DownloadConstrains, string[]>>(field, new System.Linq.Expressions.ParameterExpression[] { parameter })));

                parameter = ArgumentParser.CreateParameter<string, Type>(typeof(DownloadConstrains), StringDecoder3.DecodeString(7, 1820859319, null), 496, 435) as System.Linq.Expressions.ParameterExpression;
                field = DownloadManager.MakeFieldAccess<FieldInfo, System.Linq.Expressions.Expression>(parameter, typeof(DownloadConstrains).GetField("FileNameInclusionAlternate", BindingFlags.Instance | BindingFlags.NonPublic), 582, 561);
                InvokeWithIntAndString(obj4, 18, nameResolver.GetMemberName<string[]>(System.Linq.Expressions.Expression.Lambda<Func<DownloadConstrains, string[]>>(field, new System.Linq.Expressions.ParameterExpression[] { parameter })));

                parameter = ArgumentParser.CreateParameter<string, Type>(typeof(DownloadConstrains), StringDecoder3.DecodeString(1, 1820859313, null), 205, 142) as System.Linq.Expressions.ParameterExpression;
                field = DownloadManager.MakeFieldAccess<FieldInfo, System.Linq.Expressions.Expression>(parameter, typeof(DownloadConstrains).GetField("FileNameExclusionAlternate", BindingFlags.Instance | BindingFlags.NonPublic), 474, 429);
                InvokeWithIntAndString(obj4, 19, nameResolver.GetMemberName<string[]>(System.Linq.Expressions.Expression.Lambda<Func<DownloadConstrains, string[]>>(field, new System.Linq.Expressions.ParameterExpression[] { parameter })));

                parameter = ArgumentParser.CreateParameter<string, Type>(typeof(DownloadConstrains), StringDecoder3.DecodeString(6, 1820859318, null), 964, 903) as System.Linq.Expressions.ParameterExpression;
                field = DownloadManager.MakeFieldAccess<FieldInfo, System.Linq.Expressions.Expression>(parameter, typeof(DownloadConstrains).GetField("DescriptionInclusionFallback", BindingFlags.Instance | BindingFlags.NonPublic), 329, 318);
                InvokeWithIntAndString(obj4, 20, nameResolver.GetMemberName<string[]>(System.Linq.Expressions.Expression.Lambda<Func<DownloadConstrains, string[]>>(field, new System.Linq.Expressions.ParameterExpression[] { parameter })));

                parameter = ArgumentParser.CreateParameter<string, Type>(typeof(DownloadConstrains), StringDecoder3.DecodeString(8, 1820859320, null), 988, 927) as System.Linq.Expressions.ParameterExpression;
                field = DownloadManager.MakeFieldAccess<FieldInfo, System.Linq.Expressions.Expression>(parameter, typeof(DownloadConstrains).GetField("DescriptionExclusionFallback", BindingFlags.Instance | BindingFlags.NonPublic), 176, 199);
                InvokeWithIntAndString(obj4, 21, nameResolver.GetMemberName<string[]>(System.Linq.Expressions.Expression.Lambda<Func<DownloadConstrains, string[]>>(field, new System.Linq.Expressions.ParameterExpression[] { parameter })));

                parameter = ArgumentParser.CreateParameter<string, Type>(typeof(DownloadConstrains), StringDecoder3.DecodeString(4, 1820859316, null), 150, 213) as System.Linq.Expressions.ParameterExpression;
                field = DownloadManager.MakeFieldAccess<FieldInfo, System.Linq.Expressions.Expression>(parameter, typeof(DownloadConstrains).GetField("UrlInclusionFallback", BindingFlags.Instance | BindingFlags.NonPublic), 1003, 924);
                InvokeWithIntAndString(obj4, 22, nameResolver.GetMemberName<string[]>(System.Linq.Expressions.Expression.Lambda<Func<DownloadConstrains, string[]>>(field, new System.Linq.Expressions.ParameterExpression[] { parameter })));

                parameter = ArgumentParser.CreateParameter<string, Type>(typeof(DownloadConstrains), StringDecoder3.DecodeString(1, 1820859313, null), 617, 554) as System.Linq.Expressions.ParameterExpression;
                field = DownloadManager.MakeFieldAccess<FieldInfo, System.Linq.Expressions.Expression>(parameter, typeof(DownloadConstrains).GetField("UrlExclusionFallback", BindingFlags.Instance | BindingFlags.NonPublic), 518, 625);
                InvokeWithIntAndString(obj4, 23, nameResolver.GetMemberName<string[]>(System.Linq.Expressions.Expression.Lambda<Func<DownloadConstrains, string[]>>(field, new System.Linq.Expressions.ParameterExpression[] { parameter })));

                parameter = ArgumentParser.CreateParameter<string, Type>(typeof(DownloadConstrains), StringDecoder3.DecodeString(8, 1820859320, null), 216, 155) as System.Linq.Expressions.ParameterExpression;
                field = DownloadManager.MakeFieldAccess<FieldInfo, System.Linq.Expressions.Expression>(parameter, typeof(DownloadConstrains).GetField("FileNameInclusionFallback", BindingFlags.Instance | BindingFlags.NonPublic), 562, 581);
                InvokeWithIntAndString(obj4, 24, nameResolver.GetMemberName<string[]>(System.Linq.Expressions.Expression.Lambda<Func<DownloadConstrains, string[]>>(field, new System.Linq.Expressions.ParameterExpression[] { parameter })));

                // The last field is built directly with Expression.Parameter and Expression.Field
                // rather than through the helper calls used above, but it yields the same kind of
                // lambda for GetMemberName.
                System.Linq.Expressions.ParameterExpression parameterExpression = System.Linq.Expressions.Expression.Parameter(typeof(DownloadConstrains), StringDecoder3.DecodeString(3, 1820859315, null));
                // Expression.Field throws ArgumentNullException if GetField finds no non-public
                // instance field named FileNameExclusionFallback, so a rename fails here at
                // registration time.
                System.Linq.Expressions.MemberExpression expression14 = System.Linq.Expressions.Expression.Field(parameterExpression, typeof(DownloadConstrains).GetField("FileNameExclusionFallback", BindingFlags.Instance | BindingFlags.NonPublic));
                InvokeWithIntAndString(obj4, 25, nameResolver.GetMemberName<string[]>(System.Linq.Expressions.Expression.Lambda<Func<DownloadConstrains, string[]>>(expression14, new System.Linq.Expressions.ParameterExpression[] { parameterExpression })));

                // Type.GetMethod(string) searches only public methods, returns null when none
                // matches and throws AmbiguousMatchException for an overloaded name, so each hook
                // has to be a single public method.
                BindFieldInfo(obj4, obj.GetMethod(ExtensionHelpers.DecodeString(387216649, 30, 1)));
                BindMethodInfo(obj4, obj.GetMethod(StringDecoder.DecodeString(1133278003, 10L, 6, 8L)));
                BindTypeInfo(obj4, obj.GetMethod(ControlHelpers2.ResourceDecoder.DecodeString(8, 1336372060, 0L)));
                // Disabling comes only after all members and hooks are attached, the same order
                // every method in this file keeps.
                SetIsEnabled(obj4, false);
            }

            /// <summary>
            /// FileTypeSizeInfo, the element type of DownloadConstrains member 13, gets three
            /// numbered members and no hooks.
            /// </summary>
            internal static void RegisterFileTypeSizeInfo()
            {
                Type obj = typeof(DownloadConstrains.FileTypeSizeInfo);
                object obj2 = InvokeWithTypeAndBool(obj, false);
                InvokeWithIntAndString(obj2, 1, StringCodec.ResolveString(2, 'ó', 1527786548));
                InvokeWithIntAndString(obj2, 2, CollectionCloner.DecodeString(4, 31, 425940371, null));
                InvokeWithIntAndString(obj2, 3, ControlHelpers2.ResourceDecoder.DecodeString(8, 1336372234, 3L));
                SetIsEnabled(obj2, false);
            }

            /// <summary>
            /// SizeRange gets six numbered members, all named by decoding helpers, and no hooks.
            /// </summary>
            internal static void RegisterSizeRange()
            {
                Type obj = typeof(SizeRange);
                object obj2 = InvokeWithTypeAndBool(obj, false);
                InvokeWithIntAndString(obj2, 1, DecodeHelpers.DecodeEntry(1, 1, 9L, 296618816));
                InvokeWithIntAndString(obj2, 2, StringDecoder.DecodeString(1133278010, 13L, 0, 2L));
                InvokeWithIntAndString(obj2, 3, ExecAction.DecryptString(11, null, 531693838, 3));
                InvokeWithIntAndString(obj2, 4, StringCodec.ResolveString(1, '\u0019', 1527786698));
                InvokeWithIntAndString(obj2, 5, CollectionCloner.DecodeString(8, 26, 425940384, null));
                InvokeWithIntAndString(obj2, 6, ControlHelpers2.ResourceDecoder.DecodeString(5, 1336372243, 6L));
                SetIsEnabled(obj2, false);
            }

            /// <summary>
            /// Preferences gets nine members and two hooks. Its hooks are found by
            /// FileHelpers.PatternMatcher.FindMethod with the type, a decoded name and two further
            /// arguments, instead of by GetMethod.
            /// </summary>
            internal static void RegisterPreferences()
            {
                Type obj = typeof(Preferences);
                object obj2 = InvokeWithTypeAndBool(obj, false);
                InvokeWithIntAndString(obj2, 1, DecodeHelpers.DecodeEntryFromBytes(19, 1361770090, 3, 6));
                InvokeWithIntAndString(obj2, 2, StringDecoder3.DecodeString(0, 1820859554, null));
                InvokeWithIntAndString(obj2, 3, ConfigHolder.TypeLookup.DecodeString(3, typeof(IDownloadWorker), null, 2095204823));
                InvokeWithIntAndString(obj2, 4, DecodeHelpers.DecodeEntry(3, 11, 4L, 296618827));
                InvokeWithIntAndString(obj2, 5, StringDecoder.DecodeString(1133278009, 15L, 6, 11L));
                InvokeWithIntAndString(obj2, 6, ExecAction.DecryptString(6, null, 531694075, 1));
                InvokeWithIntAndString(obj2, 7, StringCodec.ResolveString(4, 'é', 1527786694));
                InvokeWithIntAndString(obj2, 8, CollectionCloner.DecodeString(1, 1, 425940413, null));
                InvokeWithIntAndString(obj2, 9, ExecAction.DecryptString(2, null, 531694048, 3));
                // Only BindFieldInfo and BindTypeInfo are called for Preferences, so the middle
                // hook position used by BindMethodInfo stays unfilled for this type.
                BindFieldInfo(obj2, FileHelpers.PatternMatcher.FindMethod<Type, string>(obj, ExtensionHelpers.DecodeString(387216653, 1, 5), 'Ĥ', 274));
                BindTypeInfo(obj2, FileHelpers.PatternMatcher.FindMethod<Type, string>(obj, ControlHelpers2.ResourceDecoder.DecodeString(1, 1336372053, 13L), 'ŝ', 363));
                SetIsEnabled(obj2, false);
            }

            /// <summary>
            /// SavePreference gets five numbered members and no hooks.
            /// </summary>
            internal static void RegisterSavePreference()
            {
                Type obj = typeof(SavePreference);
                object obj2 = InvokeWithTypeAndBool(obj, false);
                InvokeWithIntAndString(obj2, 1, CollectionCloner.DecodeString(5, 30, 425940402, null));
                InvokeWithIntAndString(obj2, 2, ControlHelpers2.ResourceDecoder.DecodeString(4, 1336372252, 10L));
                InvokeWithIntAndString(obj2, 3, ExtensionHelpers.DecodeString(387216886, 27, 8));
                InvokeWithIntAndString(obj2, 4, DecodeHelpers.DecodeEntryFromBytes(25, 1361770053, 15, 6));
                InvokeWithIntAndString(obj2, 5, StringDecoder3.DecodeString(4, 1820859530, null));
                SetIsEnabled(obj2, false);
            }

            /// <summary>
            /// ParsingPreference gets nine numbered members and no hooks; each name is paired with
            /// its number exactly as listed.
            /// </summary>
            internal static void RegisterParsingPreference()
            {
                Type obj = typeof(ParsingPreference);
                object obj2 = InvokeWithTypeAndBool(obj, false);
                InvokeWithIntAndString(obj2, 1, StringDecoder.DecodeString(1133277988, 10L, 2, 11L));
                InvokeWithIntAndString(obj2, 2, ExecAction.DecryptString(9, null, 531694055, 3));
                InvokeWithIntAndString(obj2, 3, StringCodec.ResolveString(1, 'Ü', 1527786714));
                InvokeWithIntAndString(obj2, 4, CollectionCloner.DecodeString(3, 25, 425940420, null));
                InvokeWithIntAndString(obj2, 5, ControlHelpers2.ResourceDecoder.DecodeString(7, 1336372334, 2L));
                InvokeWithIntAndString(obj2, 6, ExtensionHelpers.DecodeString(387216776, 30, 1));
                InvokeWithIntAndString(obj2, 7, DecodeHelpers.DecodeEntryFromBytes(5, 1361770018, 3, 0));
                InvokeWithIntAndString(obj2, 8, DecodeHelpers.DecodeEntry(8, 15, 6L, 296619614));
                InvokeWithIntAndString(obj2, 9, DecodeHelpers.DecodeEntryFromBytes(23, 1361769621, 11, 3));
                SetIsEnabled(obj2, false);
            }

            /// <summary>
            /// PageInfo registers a single member.
            /// </summary>
            internal static void RegisterPageInfo()
            {
                Type obj = typeof(PageInfo);
                object obj2 = InvokeWithTypeAndBool(obj, false);
                // The value returned by InvokeWithIntAndString is used only here. The result for
                // member 1 is passed to SetAutoStartFlag with true, a call no other member in this
                // file receives.
                SetAutoStartFlag(InvokeWithIntAndString(obj2, 1, StringDecoder3.DecodeString(3, 1820859540, null)), true);
                SetIsEnabled(obj2, false);
            }

            /// <summary>
            /// LinkTag gets four numbered members and no hooks.
            /// </summary>
            internal static void RegisterLinkTag()
            {
                Type obj = typeof(LinkTag);
                object obj2 = InvokeWithTypeAndBool(obj, false);
                InvokeWithIntAndString(obj2, 1, ControlHelpers2.ResourceDecoder.DecodeString(3, 1336372337, 6L));
                InvokeWithIntAndString(obj2, 2, ExtensionHelpers.DecodeString(387216793, 5, 4));
                InvokeWithIntAndString(obj2, 3, DecodeHelpers.DecodeEntryFromBytes(23, 1361770000, 6, 5));
                InvokeWithIntAndString(obj2, 4, StringDecoder3.DecodeString(8, 1820859622, null));
                SetIsEnabled(obj2, false);
            }

            /// <summary>
            /// LinkTagCollection registers one member and attaches one method with BindEventInfo,
            /// the only use of that binder in this file.
            /// </summary>
            internal static void RegisterLinkTagCollection()
            {
                Type obj = typeof(LinkTagCollection);
                object obj2 = InvokeWithTypeAndBool(obj, false);
                InvokeWithIntAndString(obj2, 1, ExecAction.DecryptString(12, null, 531694044, 1));
                // The method is located with FindMethod, as on Preferences, rather than with
                // GetMethod.
                BindEventInfo(obj2, FileHelpers.PatternMatcher.FindMethod<Type, string>(obj, StringCodec.ResolveString(6, '"', 1527786721), 'ƪ', 412));
                SetIsEnabled(obj2, false);
            }

            /// <summary>
            /// The types below are registered with the names their members have in this code.
            /// Members a type holds only for the running program are left out.
            /// </summary>
            internal static void DescribeDownloadPreference()
            {
                // From here on, names are written as nameof expressions or string literals instead
                // of helper calls. nameof fails to compile if the member is renamed, which keeps
                // each number tied to an existing member.
                object obj2 = InvokeWithTypeAndBool(typeof(DownloadPreference), false);
                InvokeWithIntAndString(obj2, 1, nameof(DownloadPreference.threadPriority));
                InvokeWithIntAndString(obj2, 2, nameof(DownloadPreference.connectionTimeoutSec));
                InvokeWithIntAndString(obj2, 3, nameof(DownloadPreference.connectionRetries));
                InvokeWithIntAndString(obj2, 4, nameof(DownloadPreference.connectionPauseSec));
                InvokeWithIntAndString(obj2, 5, nameof(DownloadPreference.connectionNumber));
                SetIsEnabled(obj2, false);
            }

            internal static void DescribeAuthentication()
            {
                object obj2 = InvokeWithTypeAndBool(typeof(Authentication), false);
                // name, password and isEncrypted are plain literals, unlike hint, so the compiler
                // does not check them; renaming those members of Authentication means editing
                // these strings too.
                InvokeWithIntAndString(obj2, 1, "name");
                InvokeWithIntAndString(obj2, 2, "password");
                InvokeWithIntAndString(obj2, 3, nameof(Authentication.hint));
                InvokeWithIntAndString(obj2, 4, "isEncrypted");
                SetIsEnabled(obj2, false);
            }

            internal static void DescribePrivacyPreference()
            {
                object obj2 = InvokeWithTypeAndBool(typeof(PrivacyPreference), false);
                // Only two members are registered for PrivacyPreference, so a new setting on it is
                // not carried unless it is added here under number 3.
                InvokeWithIntAndString(obj2, 1, nameof(PrivacyPreference.shouldEncryptProject));
                InvokeWithIntAndString(obj2, 2, nameof(PrivacyPreference.projectAuthentication));
                SetIsEnabled(obj2, false);
            }

            internal static void DescribeCookiePreferenceOptions()
            {
                // CookieEntry is registered as a type of its own with four members, because the
                // custom cookies are carried as these entries.
                object obj2 = InvokeWithTypeAndBool(typeof(CookiePreference.CookieEntry), false);
                InvokeWithIntAndString(obj2, 1, nameof(CookiePreference.CookieEntry.name));
                InvokeWithIntAndString(obj2, 2, nameof(CookiePreference.CookieEntry.value));
                InvokeWithIntAndString(obj2, 3, nameof(CookiePreference.CookieEntry.domain));
                InvokeWithIntAndString(obj2, 4, nameof(CookiePreference.CookieEntry.path));
                SetIsEnabled(obj2, false);
            }

            /// <summary>
            /// Custom cookies travel as CookieEntry items, built before writing and turned back
            /// into cookies after reading.
            /// </summary>
            internal static void DescribeCookiePreference()
            {
                // obj is kept in a local because the three hook lookups below need the type.
                Type obj = typeof(CookiePreference);
                object obj2 = InvokeWithTypeAndBool(obj, false);
                InvokeWithIntAndString(obj2, 1, nameof(CookiePreference.shouldAcceptAndReturnCookies));
                InvokeWithIntAndString(obj2, 2, nameof(CookiePreference.shouldImportInternetExplorerCookies));
                InvokeWithIntAndString(obj2, 3, nameof(CookiePreference.shouldUseCustomCookies));
                // The literal __cc has to match the CookiePreference member exactly, underscores
                // included, because the compiler does not check it.
                InvokeWithIntAndString(obj2, 4, "__cc");
                // These three binders take the same roles throughout the file. BindFieldInfo
                // receives the hook run before writing, BindMethodInfo the one run after writing,
                // and BindTypeInfo the one run after reading, as the pairing with
                // BuildCookieCache, ClearCookieCache and RestoreCookies and the summary above
                // show.
                BindFieldInfo(obj2, obj.GetMethod(nameof(CookiePreference.BuildCookieCache)));
                BindMethodInfo(obj2, obj.GetMethod(nameof(CookiePreference.ClearCookieCache)));
                BindTypeInfo(obj2, obj.GetMethod(nameof(CookiePreference.RestoreCookies)));
                SetIsEnabled(obj2, false);
            }

            internal static void DescribeMirroringPreference()
            {
                // MirroringPreference gets six members covering link handling and file name
                // conversion, and no hooks.
                object obj2 = InvokeWithTypeAndBool(typeof(MirroringPreference), false);
                InvokeWithIntAndString(obj2, 1, nameof(MirroringPreference.shouldLocalizeLinks));
                InvokeWithIntAndString(obj2, 2, nameof(MirroringPreference.shouldAppendDefaultPageFileExtension));
                InvokeWithIntAndString(obj2, 3, nameof(MirroringPreference.unretrievedLinkPreference));
                InvokeWithIntAndString(obj2, 4, nameof(MirroringPreference.fileNameConversionPreference));
                InvokeWithIntAndString(obj2, 5, nameof(MirroringPreference.fileNameConversionFormat));
                InvokeWithIntAndString(obj2, 6, nameof(MirroringPreference.unretrievedLinkMessage));
                SetIsEnabled(obj2, false);
            }

            internal static void DescribeRetryJob()
            {
                // RetryJob registers only savePath; it is also registered as subtype 2 of Job.
                object obj2 = InvokeWithTypeAndBool(typeof(RetryJob), false);
                InvokeWithIntAndString(obj2, 1, nameof(RetryJob.savePath));
                SetIsEnabled(obj2, false);
            }

            internal static void DescribeJob2()
            {
                // Job2 registers type, savePath and lastModified; it is also registered as subtype
                // 1 of Job.
                object obj2 = InvokeWithTypeAndBool(typeof(Job2), false);
                InvokeWithIntAndString(obj2, 1, nameof(Job2.type));
                InvokeWithIntAndString(obj2, 2, nameof(Job2.savePath));
                InvokeWithIntAndString(obj2, 3, nameof(Job2.lastModified));
                SetIsEnabled(obj2, false);
            }

            /// <summary>
            /// Job holds no members of its own; it links its two subtypes.
            /// </summary>
            internal static void DescribeJobLinks()
            {
                // Subtypes are registered by number with InvokeWithIntAndType rather than by name:
                // Job2 takes 1 and RetryJob takes 2, and both are described by the two methods
                // above.
                object obj2 = InvokeWithTypeAndBool(typeof(Job), false);
                InvokeWithIntAndType(obj2, 1, typeof(Job2));
                InvokeWithIntAndType(obj2, 2, typeof(RetryJob));
                SetIsEnabled(obj2, false);
            }

            /// <summary>
            /// The queue links and the tree node are not written; queues are written job by job
            /// and the tree level by level.
            /// </summary>
            internal static void DescribeJobType()
            {
                // JobType numbers its four members 1 to 4 and then registers Job as 5 with
                // InvokeWithIntAndType, so member and type registrations share one number range
                // for this type.
                object obj2 = InvokeWithTypeAndBool(typeof(JobType), false);
                InvokeWithIntAndString(obj2, 1, nameof(JobType.level));
                InvokeWithIntAndString(obj2, 2, nameof(JobType.url));
                InvokeWithIntAndString(obj2, 3, nameof(JobType.size));
                InvokeWithIntAndString(obj2, 4, nameof(JobType.description));
                InvokeWithIntAndType(obj2, 5, typeof(Job));
                SetIsEnabled(obj2, false);
            }

            internal static void DescribeJobQueue()
            {
                // JobQueue registers only jobType and jobStatus; the summary on DescribeJobType
                // says the queue links themselves are not written.
                object obj2 = InvokeWithTypeAndBool(typeof(JobQueue), false);
                InvokeWithIntAndString(obj2, 1, nameof(JobQueue.jobType));
                InvokeWithIntAndString(obj2, 2, nameof(JobQueue.jobStatus));
                SetIsEnabled(obj2, false);
            }

            internal static void DescribeMainJobStatistics()
            {
                // MainJobStatistics registers four running totals: parsing bytes, download bytes,
                // bytes read and elapsed time.
                object obj2 = InvokeWithTypeAndBool(typeof(MainJobStatistics), false);
                InvokeWithIntAndString(obj2, 1, nameof(MainJobStatistics.totalCompletedParsingBytes));
                InvokeWithIntAndString(obj2, 2, nameof(MainJobStatistics.totalCompletedDownloadBytes));
                InvokeWithIntAndString(obj2, 3, nameof(MainJobStatistics.totalBytesRead));
                InvokeWithIntAndString(obj2, 4, nameof(MainJobStatistics.totalElapsedTime));
                SetIsEnabled(obj2, false);
            }

            internal static void DescribeMainJobAdapterHW()
            {
                // StringSetHolder registers only Links; according to the summary on
                // DescribeMainJobAdapter, link sets are written as these holders.
                object obj2 = InvokeWithTypeAndBool(typeof(MainJobAdapter.StringSetHolder), false);
                InvokeWithIntAndString(obj2, 1, nameof(MainJobAdapter.StringSetHolder.Links));
                SetIsEnabled(obj2, false);
            }

            internal static void DescribeUOMembers()
            {
                // JobLocator registers StateCode and qPos; these are the locators that, per the
                // summary on DescribeMainJobAdapter, each job is written with.
                object obj2 = InvokeWithTypeAndBool(typeof(JobLocator), false);
                InvokeWithIntAndString(obj2, 1, nameof(JobLocator.StateCode));
                InvokeWithIntAndString(obj2, 2, nameof(JobLocator.qPos));
                SetIsEnabled(obj2, false);
            }

            /// <summary>
            /// Each job is written with a locator into the queues and each link set as a holder;
            /// the lookups are built before writing and dropped after, and the holders are
            /// flattened back into sets after reading.
            /// </summary>
            internal static void DescribeMainJobAdapter()
            {
                Type obj = typeof(MainJobAdapter);
                object obj2 = InvokeWithTypeAndBool(obj, false);
                // All five names for MainJobAdapter are literals, so renaming currentJobIndex,
                // __jl, __jLocs, __sl or __hml in MainJobAdapter means changing these strings too.
                InvokeWithIntAndString(obj2, 1, "currentJobIndex");
                InvokeWithIntAndString(obj2, 2, "__jl");
                InvokeWithIntAndString(obj2, 3, "__jLocs");
                InvokeWithIntAndString(obj2, 4, "__sl");
                InvokeWithIntAndString(obj2, 5, "__hml");
                // BuildLookups, ReleaseLookups and FlattenHolders fill the before-writing,
                // after-writing and after-reading positions, in the order the summary above
                // describes them.
                BindFieldInfo(obj2, obj.GetMethod(nameof(MainJobAdapter.BuildLookups)));
                BindMethodInfo(obj2, obj.GetMethod(nameof(MainJobAdapter.ReleaseLookups)));
                BindTypeInfo(obj2, obj.GetMethod(nameof(MainJobAdapter.FlattenHolders)));
                SetIsEnabled(obj2, false);
            }

            internal static void DescribeLinkStructureTree()
            {
                // LinkStructureTree registers only Items; per the summary on DescribeJobType, the
                // tree is written level by level and not as linked nodes.
                object obj2 = InvokeWithTypeAndBool(typeof(LinkStructureTree), false);
                InvokeWithIntAndString(obj2, 1, nameof(LinkStructureTree.Items));
                SetIsEnabled(obj2, false);
            }

            internal static void DescribeUNMembers()
            {
                // Each saved tree entry carries parentIndex and Location as its two numbered
                // members.
                object obj2 = InvokeWithTypeAndBool(typeof(LinkStructureTreeSavedObject), false);
                InvokeWithIntAndString(obj2, 1, nameof(LinkStructureTreeSavedObject.parentIndex));
                InvokeWithIntAndString(obj2, 2, nameof(LinkStructureTreeSavedObject.Location));
                SetIsEnabled(obj2, false);
            }

            /// <summary>
            /// Entries are encoded before writing and decoded after reading.
            /// </summary>
            internal static void BuildExpressionRecordMap()
            {
                // EntryBatch registers Mode and Items and binds ApplyAll before writing and
                // RestoreAll after reading; no after-writing hook is attached.
                Type obj = typeof(EntryBatch);
                object obj2 = InvokeWithTypeAndBool(obj, false);
                InvokeWithIntAndString(obj2, 1, nameof(EntryBatch.Mode));
                InvokeWithIntAndString(obj2, 2, nameof(EntryBatch.Items));
                BindFieldInfo(obj2, obj.GetMethod(nameof(EntryBatch.ApplyAll)));
                BindTypeInfo(obj2, obj.GetMethod(nameof(EntryBatch.RestoreAll)));
                SetIsEnabled(obj2, false);
            }

            internal static void BuildListRecordMap()
            {
                // For AccessEntry, only Kind and the encoded forms of target, data, user name and
                // password are registered, so whatever these members hold is what gets written.
                object obj2 = InvokeWithTypeAndBool(typeof(AccessEntry), false);
                InvokeWithIntAndString(obj2, 1, nameof(AccessEntry.Kind));
                InvokeWithIntAndString(obj2, 2, nameof(AccessEntry.TargetEncoded));
                InvokeWithIntAndString(obj2, 3, nameof(AccessEntry.DataEncoded));
                InvokeWithIntAndString(obj2, 4, nameof(AccessEntry.UserNameEncoded));
                InvokeWithIntAndString(obj2, 5, nameof(AccessEntry.PasswordEncoded));
                SetIsEnabled(obj2, false);
            }
        }
    }
}
