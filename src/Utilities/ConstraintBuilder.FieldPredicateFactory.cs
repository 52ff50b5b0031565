/*
 * Registers the application's model types with a serialization context that is reached only
 * through reflection, and carries a few small helpers for streams, cookies and tree views. Each
 * Configure method follows one path: InvokeWithTypeAndBool creates a description object for a
 * type. InvokeWithIntAndString then assigns numbered member names to that object. Optional Bind
 * calls attach reflected members, and SetIsEnabled sets its flag. EnsureLoaded runs every
 * configure, register and describe step in a fixed order, guarded by the shared IsLoaded flag.
 * PageBinder rewrites assembly names during deserialization so that types resolve against the
 * running assembly.
 */
namespace Utilities
{
	public partial class ConstraintBuilder
	{
		/// <summary>
		/// Closes the stream; the generic constraint lets any Stream subtype be passed without a
		/// cast.
		/// </summary>
		internal static void ProcessStream<T0>(T0 stream, short key1, short key2) where T0 : global::System.IO.Stream
		{
			stream.Close();
		}

		/// <summary>
		/// Assigning the container makes the request send the container's matching cookies and
		/// store cookies from the response in the same container.
		/// </summary>
		internal static void ApplyCookies<T0, T1>(T1 request, T0 cookies, char key1, char key2) where T0 : global::System.Net.CookieContainer where T1 : global::System.Net.HttpWebRequest
		{
			request.CookieContainer = cookies;
		}

		/// <summary>
		/// Collapses every node of the tree view, nested levels included.
		/// </summary>
		internal static void CollapseTree<T0>(T0 tree, short key1, short key2) where T0 : global::System.Windows.Forms.TreeView
		{
			tree.CollapseAll();
		}

		/// <summary>
		/// A SerializationBinder is consulted by a formatter while deserializing, so every type
		/// name read from a stream passes through BindToType before an object is created.
		/// </summary>
		public class PageBinder : global::System.Runtime.Serialization.SerializationBinder
		{
			/// <summary>
			/// If the helper test on assemblyName and MainForm2.AppFolderName succeeds, the
			/// assembly name is replaced with the running assembly's full name. typeName and
			/// assemblyName are then passed, in that order, as arguments to a format string, and
			/// the result goes to Type.GetType. That overload returns null rather than throwing
			/// when the type cannot be found.
			/// </summary>
			public override global::System.Type BindToType(string assemblyName, string typeName)
			{
				if (DelimiterSettingsDialog.StartsWithText<string, string>(assemblyName, MainForm2.AppFolderName, 193, 156))
				{
					assemblyName = ConstraintBuilder.PageBinder.ContextTypeName;
				}
				return global::System.Type.GetType(string.Format(CollectionCloner.V(2, 21, 425939548, typeName), typeName, assemblyName));
			}

			public PageBinder()
			{
			}

			/// <summary>
			/// Bootstrap.Q runs before the assembly lookup, so anything it prepares is in place
			/// when ContextTypeName is computed. The static constructor runs once, before
			/// BindToType first reads the field.
			/// </summary>
			static PageBinder()
			{
				Bootstrap.Q();
				ConstraintBuilder.PageBinder.ContextTypeName = StringDecoder3.GetCurrentAssembly(988, '\u0383').FullName;
			}

			/// <summary>
			/// Full name of the assembly returned by StringDecoder3.GetCurrentAssembly. It is fixed
			/// for the process lifetime and is used as the replacement assembly name in BindToType.
			/// </summary>
			internal static readonly string ContextTypeName;
		}

		internal sealed partial class FieldPredicateFactory
		{
			/// <summary>
			/// Resolves the context type by a name produced at run time; every call performs the
			/// lookup again rather than caching it.
			/// </summary>
			internal static global::System.Type GetContextType()
			{
				return StaticHolder.FlagHolder.N(CollectionCloner.V(1, 9, 425939600, null));
			}

			/// <summary>
			/// Casts the helper's result to MethodInfo[] and returns the entry at index 19. The
			/// result therefore depends on that array's length and order; a shorter array throws
			/// IndexOutOfRangeException.
			/// </summary>
			internal static global::System.Reflection.MethodInfo GetSetterMethod()
			{
				object methods = ProjectStateMachine.GetTypeMethods<global::System.Type>(FieldPredicateFactory.GetContextType(), 'ñ', 'í');
				return ((global::System.Reflection.MethodInfo[])methods)[19];
			}

			/// <summary>
			/// Same lookup as GetSetterMethod, but it takes index 16 of the method array.
			/// </summary>
			internal static global::System.Reflection.MethodInfo GetGetterMethod()
			{
				object methods = ProjectStateMachine.GetTypeMethods<global::System.Type>(FieldPredicateFactory.GetContextType(), 'ϫ', 'Ϸ');
				return ((global::System.Reflection.MethodInfo[])methods)[16];
			}

			/// <summary>
			/// Creates a description for SavedState with the flag false and names members 1 through
			/// 6. It then sets the enabled property to true, whereas most option types below leave
			/// it false.
			/// </summary>
			internal static void ConfigureApplicationContext()
			{
				object obj = typeof(global::Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext.SavedState);
				object obj2 = FieldPredicateFactory.InvokeWithTypeAndBool(obj as global::System.Type, false);
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 1, StringDecoder3.DecodeString(5, 1820859317, null));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 2, ExtensionHelpers.k(387219448, 10, 2));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 3, CollectionCloner.V(5, 27, 425939621, null));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 4, ControlHelpers2.ResourceDecoder.DecodeString(1, 1336372094, 4L));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 5, ExtensionHelpers.k(387216758, 1, 5));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 6, DecodeHelpers.DecodeEntryFromBytes(31, 1361770236, 2, 0));
				FieldPredicateFactory.SetIsEnabled(obj2, true);
			}

			/// <summary>
			/// Like ConfigureApplicationContext but with seven numbered names. Before enabling, two
			/// methods found by name on ApplicationContext are stored in nested properties of the
			/// description through BindFieldInfo and BindTypeInfo.
			/// </summary>
			internal static void ConfigureProjectContext()
			{
				object obj = typeof(global::Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext);
				object obj2 = FieldPredicateFactory.InvokeWithTypeAndBool(obj as global::System.Type, false);
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 1, ConfigHolder.TypeLookup.h(0, typeof(tX), null, 2095204647));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 2, DecodeHelpers.DecodeEntry(4, 11, 15L, 296618705));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 3, StringDecoder.DecodeString(1133278388, 14L, 2, 0L));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 4, ExecAction.DecryptString(14, null, 531693940, 0));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 5, StringCodec.ResolveString(5, '\u008A', 1527786928));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 6, CollectionCloner.V(5, 2, 425939645, null));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 7, ControlHelpers2.ResourceDecoder.DecodeString(6, 1336372032, 6L));
				FieldPredicateFactory.BindFieldInfo(obj2, FileHelpers.PatternMatcher.FindMethod<global::System.Type, string>(obj as global::System.Type, ExtensionHelpers.k(387216652, 13, 4), 'w', 65));
				FieldPredicateFactory.BindTypeInfo(obj2, FileHelpers.PatternMatcher.FindMethod<global::System.Type, string>(obj as global::System.Type, ControlHelpers2.ResourceDecoder.DecodeString(0, 1336372052, 14L), 'ϖ', 992));
				FieldPredicateFactory.SetIsEnabled(obj2, true);
			}

			/// <summary>
			/// Registers five member names for ViewOptions and leaves the description disabled;
			/// entry 4 takes its name from a type-based lookup instead of a decoded string.
			/// </summary>
			internal static void ConfigureViewOptions()
			{
				object obj = typeof(global::Velrinia.Application.WebSpiderFamily.UserInterface.Model.ViewOptions);
				object obj2 = FieldPredicateFactory.InvokeWithTypeAndBool(obj as global::System.Type, false);
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 1, ExtensionHelpers.k(387216642, 4, 1));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 2, DecodeHelpers.DecodeEntryFromBytes(14, 1361770215, 12, 1));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 3, StringDecoder3.DecodeString(1, 1820859693, null));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 4, ConfigHolder.TypeLookup.h(4, typeof(global::Velrinia.Application.WebSpiderFamily.UserInterface.Model.GeneralOptions.NotificationSettings.NotificationOptions), null, 2095204645));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 5, DecodeHelpers.DecodeEntry(0, 9, 2L, 296618695));
				FieldPredicateFactory.SetIsEnabled(obj2, false);
			}

			internal static void ConfigureGeneralOptions()
			{
				object obj = typeof(global::Velrinia.Application.WebSpiderFamily.UserInterface.Model.GeneralOptions);
				object obj2 = FieldPredicateFactory.InvokeWithTypeAndBool(obj as global::System.Type, false);
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 1, StringCodec.ResolveString(8, 'Á', 1527786568));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 2, CollectionCloner.V(4, 1, 425939660, null));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 3, ControlHelpers2.ResourceDecoder.DecodeString(0, 1336372051, 9L));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 4, ExtensionHelpers.k(387216659, 6, 1));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 5, DecodeHelpers.DecodeEntryFromBytes(31, 1361770178, 1, 1));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 6, StringDecoder3.DecodeString(2, 1820859704, null));
				FieldPredicateFactory.SetIsEnabled(obj2, false);
			}

			/// <summary>
			/// The call for entry 2 returns the object it created; that returned entry, not the
			/// description, receives SetAutoStartFlag(true). This shows that InvokeWithIntAndString
			/// hands back the per-member object.
			/// </summary>
			internal static void ConfigureFavoritesOptions()
			{
				object obj = typeof(global::Velrinia.Application.WebSpiderFamily.UserInterface.Model.MyFavoritesOptions);
				object obj2 = FieldPredicateFactory.InvokeWithTypeAndBool(obj as global::System.Type, false);
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 1, DecodeHelpers.DecodeEntry(6, 11, 12L, 296618745));
				object value = FieldPredicateFactory.InvokeWithIntAndString(obj2, 2, StringDecoder.DecodeString(1133278375, 12L, 0, 6L));
				FieldPredicateFactory.SetAutoStartFlag(value, true);
				FieldPredicateFactory.SetIsEnabled(obj2, false);
			}

			/// <summary>
			/// Entry 3's name is derived from the DownloadWorker type through
			/// ConfigHolder.TypeLookup.h; the other three come from decoded strings.
			/// </summary>
			internal static void ConfigureProxyOptions()
			{
				object obj = typeof(global::Velrinia.Application.WebSpiderFamily.UserInterface.Model.ProxyServerOptions);
				object obj2 = FieldPredicateFactory.InvokeWithTypeAndBool(obj as global::System.Type, false);
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 1, DecodeHelpers.DecodeEntryFromBytes(2, 1361770173, 9, 7));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 2, StringDecoder3.DecodeString(8, 1820859664, null));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 3, ConfigHolder.TypeLookup.h(0, typeof(DownloadWorker), null, 2095204670));
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 4, DecodeHelpers.DecodeEntry(8, 12, 0L, 296618724));
				FieldPredicateFactory.SetIsEnabled(obj2, false);
			}

			/// <summary>
			/// MemoryOptions gets a single numbered member name and stays disabled.
			/// </summary>
			internal static void ConfigureMemoryOptions()
			{
				object obj = typeof(global::Velrinia.Application.WebSpiderFamily.UserInterface.Model.MemoryOptions);
				object obj2 = FieldPredicateFactory.InvokeWithTypeAndBool(obj as global::System.Type, false);
				FieldPredicateFactory.InvokeWithIntAndString(obj2, 1, CollectionCloner.V(7, 26, 425939693, null));
				FieldPredicateFactory.SetIsEnabled(obj2, false);
			}

			/// <summary>
			/// Finds the property on the target's runtime type, not a declared type, so subclasses
			/// are handled. It writes the value with a null index array, which suits non-indexed
			/// properties only.
			/// </summary>
			internal static void SetPropertyValue(object target, string propertyName, object value)
			{
				ControlUtils.FindProperty<global::System.Type, string>(OptionsPanel.GetTypeOf<object>(target, 736, 716), propertyName, 'ʛ', 657).SetValue(target, value, null);
			}

			/// <summary>
			/// The property name is produced at run time; the three Set*Flag helpers differ only in
			/// which name they pass to SetPropertyValue.
			/// </summary>
			internal static void SetIsEnabled(object target, bool value)
			{
				FieldPredicateFactory.SetPropertyValue(target, StringDecoder3.DecodeString(7, 1820859669, null), value);
			}

			internal static void SetAutoStartFlag(object target, bool value)
			{
				FieldPredicateFactory.SetPropertyValue(target, ControlHelpers2.ResourceDecoder.DecodeString(3, 1336372145, 15L), value);
			}

			internal static void SetPersistFlag(object target, bool value)
			{
				FieldPredicateFactory.SetPropertyValue(target, ExecAction.DecryptString(11, null, 531693932, 3), value);
			}

			/// <summary>
			/// Reads the outer property's current value, then sets the inner property on that
			/// value's runtime type. If the outer value is null, or Type.GetProperty finds no inner
			/// property and returns null, a NullReferenceException results.
			/// </summary>
			internal static void SetNestedProperty(object target, string outerName, string innerName, object value)
			{
				object inner = ReflectionHelpers.GetPropertyValue<global::System.Reflection.PropertyInfo, object>(ControlUtils.FindProperty<global::System.Type, string>(OptionsPanel.GetTypeOf<object>(target, 250, 214), outerName, '\u0338', 818), target, null, 671, 690);
				inner.GetType().GetProperty(innerName).SetValue(inner, value, null);
			}

			/// <summary>
			/// BindFieldInfo, BindMethodInfo, BindEventInfo and BindTypeInfo share this shape and
			/// differ only in the outer and inner property names passed to SetNestedProperty.
			/// </summary>
			internal static void BindFieldInfo(object target, global::System.Reflection.MemberInfo member)
			{
				FieldPredicateFactory.SetNestedProperty(target, ExtensionHelpers.k(387216677, 25, 5), StringDecoder.DecodeString(1133278364, 0L, 1, 10L), member);
			}

			internal static void BindMethodInfo(object target, global::System.Reflection.MemberInfo member)
			{
				FieldPredicateFactory.SetNestedProperty(target, ExtensionHelpers.k(387216679, 11, 7), StringDecoder3.DecodeString(1, 1820859746, null), member);
			}

			internal static void BindEventInfo(object target, global::System.Reflection.MemberInfo member)
			{
				FieldPredicateFactory.SetNestedProperty(target, ExtensionHelpers.k(387216680, 29, 8), ControlHelpers2.ResourceDecoder.DecodeString(0, 1336372098, 13L), member);
			}

			internal static void BindTypeInfo(object target, global::System.Reflection.MemberInfo member)
			{
				FieldPredicateFactory.SetNestedProperty(target, ExtensionHelpers.k(387216676, 23, 4), ExecAction.DecryptString(2, null, 531693913, 0), member);
			}

			/// <summary>
			/// The method name is derived from the given type. The explicit (int, Type) signature
			/// array selects one overload among same-named methods, and the method is invoked on
			/// target with the index and type, returning its result.
			/// </summary>
			internal static object InvokeWithIntAndType(object target, int index, global::System.Type type)
			{
				global::System.Type targetType = OptionsPanel.GetTypeOf<object>(target, 421, 393);
				string name = ConfigHolder.TypeLookup.h(6, type, null, 2095204609);
				object obj = new global::System.Type[]
				{
					typeof(int),
					typeof(global::System.Type)
				};
				global::System.Reflection.MethodInfo methodInfo = LinkStructureTree.FindMethod<string, global::System.Type>(targetType, name, obj as global::System.Type[], '\u031C', 850);
				object obj2 = new object[]
				{
					index,
					type
				};
				return methodInfo.Invoke(target, obj2 as object[]);
			}

			/// <summary>
			/// Resolves a type by name and reads a static property from it; the null target is what
			/// makes it static access. It then finds a method by name on the runtime type of the
			/// property's value and invokes it with (type, flag). For example,
			/// ConfigureMemoryOptions passes typeof(MemoryOptions) and false and receives the
			/// description object.
			/// </summary>
			internal static object InvokeWithTypeAndBool(global::System.Type type, bool flag)
			{
				global::System.Type contextType = StaticHolder.FlagHolder.N(CollectionCloner.V(1, 16, 425939697, null));
				object context = ReflectionHelpers.GetPropertyValue<global::System.Reflection.PropertyInfo, object>(ControlUtils.FindProperty<global::System.Type, string>(contextType, ExtensionHelpers.k(387218473, 1, 4), 'ſ', 373), contextType, null, 773, 808);
				global::System.Reflection.MethodInfo methodInfo = FileHelpers.PatternMatcher.FindMethod<global::System.Type, string>(OptionsPanel.GetTypeOf<object>(context, 1015, 987), StringDecoder.DecodeString(1133278523, 8L, 6, 1L), '\u034E', 888);
				object obj = new object[]
				{
					type,
					flag
				};
				return methodInfo.Invoke(context, obj as object[]);
			}

			/// <summary>
			/// Mirrors InvokeWithIntAndType, but the method name is fixed and the (int, string)
			/// signature picks the overload. Passing null text still matches, because the parameter
			/// types come from the array rather than from the arguments.
			/// </summary>
			internal static object InvokeWithIntAndString(object target, int index, string text)
			{
				global::System.Type type = OptionsPanel.GetTypeOf<object>(target, 949, 921);
				string name = StringCodec.ResolveString(2, '\u008D', 1527786603);
				object obj = new global::System.Type[]
				{
					typeof(int),
					typeof(string)
				};
				global::System.Reflection.MethodInfo methodInfo = LinkStructureTree.FindMethod<string, global::System.Type>(type, name, obj as global::System.Type[], 'ʷ', 761);
				object obj2 = new object[]
				{
					index,
					text
				};
				return methodInfo.Invoke(target, obj2 as object[]);
			}

			/// <summary>
			/// N&lt;T&gt;() runs on every call, even after loading. The remaining steps run in the
			/// order listed, and IsLoaded is set only after all of them return. An exception part
			/// way through therefore leaves it false, and the next call repeats the whole sequence,
			/// including steps that already completed.
			/// </summary>
			internal static void EnsureLoaded<T>()
			{
				StaticHolder.FlagHolder.N<T>();
				if (FieldPredicateFactory.IsLoaded)
				{
					return;
				}
				FieldPredicateFactory.ConfigureMemoryOptions();
				FieldPredicateFactory.ConfigureProxyOptions();
				FieldPredicateFactory.ConfigureFavoritesOptions();
				FieldPredicateFactory.ConfigureGeneralOptions();
				FieldPredicateFactory.ConfigureViewOptions();
				FieldPredicateFactory.ConfigureApplicationContext();
				FieldPredicateFactory.ConfigureProjectContext();
				FieldPredicateFactory.BuildPredicates();
				FieldPredicateFactory.RegisterSizeRange();
				FieldPredicateFactory.RegisterFileTypeSizeInfo();
				FieldPredicateFactory.RegisterDownloadConstraints();
				FieldPredicateFactory.RegisterSavePreference();
				FieldPredicateFactory.RegisterPageInfo();
				FieldPredicateFactory.RegisterLinkTag();
				FieldPredicateFactory.RegisterLinkTagCollection();
				FieldPredicateFactory.RegisterParsingPreference();
				FieldPredicateFactory.DescribeDownloadPreference();
				FieldPredicateFactory.DescribeAuthentication();
				FieldPredicateFactory.DescribePrivacyPreference();
				FieldPredicateFactory.DescribeCookiePreferenceOptions();
				FieldPredicateFactory.DescribeCookiePreference();
				FieldPredicateFactory.DescribeMirroringPreference();
				FieldPredicateFactory.RegisterPreferences();
				FieldPredicateFactory.DescribeRetryJob();
				FieldPredicateFactory.DescribeJob2();
				FieldPredicateFactory.DescribeJobLinks();
				FieldPredicateFactory.DescribeJobType();
				FieldPredicateFactory.DescribeJobQueue();
				FieldPredicateFactory.DescribeMainJobStatistics();
				FieldPredicateFactory.DescribeMainJobAdapterHW();
				FieldPredicateFactory.DescribeUOMembers();
				FieldPredicateFactory.DescribeMainJobAdapter();
				FieldPredicateFactory.DescribeLinkStructureTree();
				FieldPredicateFactory.DescribeUNMembers();
				FieldPredicateFactory.BuildExpressionRecordMap();
				FieldPredicateFactory.BuildListRecordMap();
				FieldPredicateFactory.ConfigureProjectContextMappings();
				FieldPredicateFactory.IsLoaded = true;
			}

			/// <summary>
			/// Registers ProjectContext with numbered member names 1 through 18, then 77 and 78.
			/// The index values are passed exactly as written and do not need to be contiguous.
			/// </summary>
			internal static void ConfigureProjectContextMappings()
			{
				object obj = typeof(global::Velrinia.WebSpider.ProjectContext);
				MemberNameResolver<global::Velrinia.WebSpider.ProjectContext> resolver = new MemberNameResolver<global::Velrinia.WebSpider.ProjectContext>();
				object value = FieldPredicateFactory.InvokeWithTypeAndBool(obj as global::System.Type, false);
				FieldPredicateFactory.InvokeWithIntAndString(value, 1, CollectionCloner.V(2, 12, 425940249, null));
				FieldPredicateFactory.InvokeWithIntAndString(value, 2, ControlHelpers2.ResourceDecoder.DecodeString(3, 1336372125, 10L));
				FieldPredicateFactory.InvokeWithIntAndString(value, 3, ControlHelpers2.ResourceDecoder.DecodeString(1, 1336372039, 13L));
				FieldPredicateFactory.InvokeWithIntAndString(value, 4, DecodeHelpers.DecodeEntryFromBytes(4, 1361770149, 15, 8));
				FieldPredicateFactory.InvokeWithIntAndString(value, 5, StringDecoder3.DecodeString(8, 1820859716, null));
				FieldPredicateFactory.InvokeWithIntAndString(value, 6, ConfigHolder.TypeLookup.h(6, typeof(IFileCollection), null, 2095204620));
				FieldPredicateFactory.InvokeWithIntAndString(value, 7, DecodeHelpers.DecodeEntry(0, 11, 6L, 296618781));
				FieldPredicateFactory.InvokeWithIntAndString(value, 8, StringDecoder.DecodeString(1133278351, 2L, 0, 13L));
				FieldPredicateFactory.InvokeWithIntAndString(value, 9, ConfigHolder.TypeLookup.h(1, typeof(global::Velrinia.WebSpider.SizeRange), null, 2095204634));
				FieldPredicateFactory.InvokeWithIntAndString(value, 10, DecodeHelpers.DecodeEntryFromBytes(27, 1361770143, 10, 2));
				FieldPredicateFactory.InvokeWithIntAndString(value, 11, ControlHelpers2.ResourceDecoder.DecodeString(0, 1336372213, 3L));
				FieldPredicateFactory.InvokeWithIntAndString(value, 12, StringCodec.ResolveString(6, 'å', 1527786596));
				FieldPredicateFactory.InvokeWithIntAndString(value, 13, StringDecoder.DecodeString(1133278079, 8L, 1, 1L));
				FieldPredicateFactory.InvokeWithIntAndString(value, 14, ConfigHolder.TypeLookup.h(5, typeof(SiteCrawler.FetchMode), null, 2095204849));
				FieldPredicateFactory.InvokeWithIntAndString(value, 15, DecodeHelpers.DecodeEntryFromBytes(8, 1361770103, 1, 2));
				FieldPredicateFactory.InvokeWithIntAndString(value, 16, ControlHelpers2.ResourceDecoder.DecodeString(7, 1336372166, 9L));
				FieldPredicateFactory.InvokeWithIntAndString(value, 17, StringCodec.ResolveString(2, 'ï', 1527786507));
				// Builds the lambda p => p.recordStore by hand with expression trees. A hand-built
				// tree can reach a non-public instance field, which an ordinary C# lambda in this
				// class could not.
				global::System.Linq.Expressions.ParameterExpression parameter = ArgumentParser.CreateParameter<string, global::System.Type>(typeof(global::Velrinia.WebSpider.ProjectContext), StringDecoder3.DecodeString(8, 1820859320, null), 405, 470) as global::System.Linq.Expressions.ParameterExpression;
				// GetField with Instance | NonPublic finds only a private or internal field
				// declared on ProjectContext itself; a field declared in a base class would not be
				// found with these flags.
				global::System.Linq.Expressions.MemberExpression field = DownloadManager.MakeFieldAccess<global::System.Reflection.FieldInfo, global::System.Linq.Expressions.Expression>(parameter, typeof(global::Velrinia.WebSpider.ProjectContext).GetField("recordStore", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic), 505, 398);
				global::System.Linq.Expressions.ParameterExpression[] parameters = new global::System.Linq.Expressions.ParameterExpression[]
				{
					parameter
				};
				// Lambda<Func<ProjectContext, EntryBatch>> requires the field's type to be
				// assignable to EntryBatch, otherwise it throws ArgumentException. The resolver
				// turns the expression back into a member name for entry 18.
				FieldPredicateFactory.InvokeWithIntAndString(value, 18, resolver.GetMemberName<EntryBatch>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::Velrinia.WebSpider.ProjectContext, EntryBatch>>(field, parameters)));
				FieldPredicateFactory.InvokeWithIntAndString(value, 77, ControlHelpers2.ResourceDecoder.DecodeString(4, 1336372191, 9L));
				FieldPredicateFactory.InvokeWithIntAndString(value, 78, StringCodec.ResolveString(0, ':', 1527786502));
				FieldPredicateFactory.BindFieldInfo(value, FileHelpers.PatternMatcher.FindMethod<global::System.Type, string>(obj as global::System.Type, ExtensionHelpers.k(387216640, 10, 8), 'ġ', 279));
				// Type.GetMethod is used directly here. It returns null when no public method has
				// that name and throws AmbiguousMatchException when several overloads share it.
				FieldPredicateFactory.BindTypeInfo(value, (obj as global::System.Type).GetMethod(ControlHelpers2.ResourceDecoder.DecodeString(1, 1336372053, 12L)));
			}

			/// <summary>
			/// Shared guard for EnsureLoaded; it becomes true only after the full registration
			/// sequence finishes, and nothing shown here resets it.
			/// </summary>
			internal static bool IsLoaded;

			internal static bool IsDeferred;
		}
	}
}
