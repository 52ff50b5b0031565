/*
 * Holds strings that are computed once, by static constructors, from decoding helper calls and
 * kept in public static readonly fields. A caller's text can also be passed to a generic helper
 * together with two more decoded strings.
 */
namespace Utilities
{
 public class StringTables2
 {
  public class Defaults
  {
   public static readonly string DefaultName;

   static Defaults()
   {
    // Bootstrap.Initialize is called before any decode call in this static constructor, and the
    // same order is kept in StringTable's.
    Bootstrap.Initialize();
    // This runs once, on first access to Defaults, so DefaultName keeps the same value for the
    // rest of the process.
    DefaultName = StringDecoder3.DecodeString(2, 1820859788, null);
   }
  }

  public class StringTable
  {
   public static readonly string NameOne;
   public static readonly string NameTwo;
   public static readonly string NameThree;
   public static readonly string NameFour;
   public static readonly string NameFive;
   public static readonly string NameSix;
   public static readonly string NameSeven;
   public static readonly string NameEight;
   public static readonly string NameNine;
   public static readonly string NameTen;
   public static readonly string NameEleven;
   public static readonly string NameTwelve;
   public static readonly string NameThirteen;
   public static readonly string NameFourteen;

   public static string TransformText(string text)
   {
    // The result comes from ConcatOrReplace alone; this method checks nothing itself, so a null
    // text is passed on as it is.
    return PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(CollectionCloner.DecodeString(2, 18, 425941151, null), text, ExtensionHelpers.DecodeString(387214548, 1, 8), 591, 556);
   }

   /// <summary>
   /// All fourteen fields are set here in one pass, so each of them holds its value from the first
   /// access to any member of StringTable.
   /// </summary>
   static StringTable()
   {
    Bootstrap.Initialize();
    NameOne = StringDecoder3.DecodeString(5, 1820854945, null);
    NameTwo = StringDecoder3.DecodeString(2, 1820854967, null);
    NameThree = StringDecoder3.DecodeString(2, 1820854913, null);
    NameFour = StringDecoder3.DecodeString(2, 1820855023, null);
    NameFive = StringDecoder3.DecodeString(2, 1820855034, null);
    NameSix = StringDecoder3.DecodeString(1, 1820854983, null);
    NameSeven = StringDecoder3.DecodeString(0, 1820854995, null);
    NameEight = StringDecoder3.DecodeString(8, 1820854844, null);
    NameNine = StringDecoder3.DecodeString(6, 1820854812, null);
    NameTen = StringDecoder3.DecodeString(8, 1820854911, null);
    NameEleven = StringDecoder3.DecodeString(3, 1820854866, null);
    NameTwelve = StringDecoder3.DecodeString(1, 1820855731, null);
    NameThirteen = StringDecoder3.DecodeString(3, 1820855791, null);
    NameFourteen = StringDecoder3.DecodeString(7, 1820855756, null);
   }
  }
 }
}
