/*
 * Registers the ParsingConstrains type through reflective helper calls. It gets one registration
 * object, then passes it 26 numbered string entries. Entries 1–14 take their text from lookup
 * helpers. Entries 15–26 take their text from member names, which a resolver reads from lambda
 * expressions that SelectField builds over ParsingConstrains string[] fields. The last step passes
 * false to SetIsEnabled on the same object.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using Velrinia.WebSpider;

namespace Utilities
{
    public partial class ConstraintBuilder
    {
        internal sealed partial class FieldPredicateFactory
        {
            /// <summary>
            /// Three steps run in a fixed order: create the registration object, add entries 1 to
            /// 26 to it in ascending index order, then call SetIsEnabled. The entry and
            /// SetIsEnabled calls all depend on the object from the first step.
            /// </summary>
            internal static void BuildPredicates()
            {
                // The object returned here is the only state the later calls share.
                object registration = InvokeWithTypeAndBool(typeof(ParsingConstrains), false);
                // Each call pairs an integer index with a string. For entries 1–14, the string
                // comes straight from a helper call with fixed arguments.
                InvokeWithIntAndString(registration, 1, ConfigHolder.TypeLookup.GetString(1, typeof(StatusLabelHolder), null, 2095204813));
                InvokeWithIntAndString(registration, 2, ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 10, 15L, 296618805));
                InvokeWithIntAndString(registration, 3, StringDecoder.DecodeString(1133278045, 3L, 8, 6L));
                InvokeWithIntAndString(registration, 4, ExecAction.DecryptString(4, null, 531693896, 6));
                InvokeWithIntAndString(registration, 5, StringCodec.ResolveString(3, 'j', 1527786524));
                InvokeWithIntAndString(registration, 6, CollectionCloner.MenuLabelLookup(8, 24, 425940271, null));
                InvokeWithIntAndString(registration, 7, ControlHelpers2.ResourceDecoder.DecodeString(5, 1336372271, 14L));
                InvokeWithIntAndString(registration, 8, ExtensionHelpers.MenuHeaderSource(387216702, 24, 2));
                InvokeWithIntAndString(registration, 9, CollectionCloner.MenuLabelLookup(4, 25, 425940312, null));
                InvokeWithIntAndString(registration, 10, ExecAction.DecryptString(9, null, 531693867, 5));
                InvokeWithIntAndString(registration, 11, ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 13, 14L, 296618784));
                InvokeWithIntAndString(registration, 12, StringDecoder3.DecodeString(1, 1820859740, null));
                InvokeWithIntAndString(registration, 13, ExtensionHelpers.MenuHeaderSource(387216834, 23, 6));
                InvokeWithIntAndString(registration, 14, CollectionCloner.MenuLabelLookup(7, 14, 425940346, null));

                // The resolver is typed to ParsingConstrains, matching the expression type that
                // SelectField returns.
                MemberNameResolver<ParsingConstrains> resolver = new MemberNameResolver<ParsingConstrains>();
                // For example, entry 15 gets the member name from the lambda over
                // descriptionInclusionOverride. The decoded first argument only names the lambda
                // parameter, so the same value can repeat across entries without changing which
                // field is picked.
                InvokeWithIntAndString(registration, 15, resolver.GetMemberName<string[]>(SelectField(StringDecoder3.DecodeString(1, 1820859313, null), "descriptionInclusionOverride")));
                InvokeWithIntAndString(registration, 16, resolver.GetMemberName<string[]>(SelectField(StringDecoder3.DecodeString(8, 1820859320, null), "descriptionExclusionOverride")));
                InvokeWithIntAndString(registration, 17, resolver.GetMemberName<string[]>(SelectField(StringDecoder3.DecodeString(5, 1820859317, null), "urlInclusionOverride")));
                InvokeWithIntAndString(registration, 18, resolver.GetMemberName<string[]>(SelectField(StringDecoder3.DecodeString(0, 1820859312, null), "urlExclusionOverride")));
                InvokeWithIntAndString(registration, 19, resolver.GetMemberName<string[]>(SelectField(StringDecoder3.DecodeString(0, 1820859312, null), "fileNameInclusionOverride")));
                InvokeWithIntAndString(registration, 20, resolver.GetMemberName<string[]>(SelectField(StringDecoder3.DecodeString(4, 1820859316, null), "fileNameExclusionOverride")));
                InvokeWithIntAndString(registration, 21, resolver.GetMemberName<string[]>(SelectField(StringDecoder3.DecodeString(5, 1820859317, null), "descriptionInclusionFallback")));
                InvokeWithIntAndString(registration, 22, resolver.GetMemberName<string[]>(SelectField(StringDecoder3.DecodeString(8, 1820859320, null), "descriptionExclusionFallback")));
                InvokeWithIntAndString(registration, 23, resolver.GetMemberName<string[]>(SelectField(StringDecoder3.DecodeString(8, 1820859320, null), "urlInclusionFallback")));
                InvokeWithIntAndString(registration, 24, resolver.GetMemberName<string[]>(SelectField(StringDecoder3.DecodeString(2, 1820859314, null), "urlExclusionFallback")));
                InvokeWithIntAndString(registration, 25, resolver.GetMemberName<string[]>(SelectField(StringDecoder3.DecodeString(0, 1820859312, null), "fileNameInclusionFallback")));
                InvokeWithIntAndString(registration, 26, resolver.GetMemberName<string[]>(SelectField(StringDecoder3.DecodeString(6, 1820859318, null), "fileNameExclusionFallback")));

                // SetIsEnabled is called only after all 26 entries have been added.
                SetIsEnabled(registration, false);
            }

            /// <summary>
            /// Builds the lambda p =&gt; p.field, where p is named parameterName. Callers must pass
            /// the name of a field that is non-public, instance-level, and typed string[].
            /// </summary>
            private static Expression<Func<ParsingConstrains, string[]>> SelectField(string parameterName, string fieldName)
            {
                ParameterExpression parameter = Expression.Parameter(typeof(ParsingConstrains), parameterName);
                // If no non-public instance field has that name, GetField returns null and
                // Expression.Field throws ArgumentNullException. Public or static fields are not
                // found with these binding flags.
                MemberExpression field = Expression.Field(parameter, typeof(ParsingConstrains).GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance));
                // If the field type is not assignable to string[], Expression.Lambda throws
                // ArgumentException.
                return Expression.Lambda<Func<ParsingConstrains, string[]>>(field, parameter);
            }
        }
    }
}
