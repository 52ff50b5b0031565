/*
 * Turns multi-line text into a Record. The first line sets the level, and each later line is a
 * key=value pair stored in one of six string fields. ParseRecord drives the work: it calls
 * ParseLevel for the header, then AssignField for each remaining line.
 */
namespace Utilities;

public class Record{
 public Level2 Level;
 public string Name;
 public string Value;
 public string Alias;
 public string Email;
 public string Journal;
 public string Title;
 /// <summary>
 /// The text is normalized, then tested against three computed strings in order; the first match
 /// gives None, Info or Warning. Text that matches none of them throws, with the text appended to
 /// the message.
 /// </summary>
 public static Level2 ParseLevel(string text){
  text=NetworkUtilities.NormalizePathText<string>(text,40,'z');
  if( OptionsPanel.MatchesText<string,string>(text,CollectionCloner.V(6,12,425939442,text),145,167) ){
   return Level2.None;
  }
  if( OptionsPanel.MatchesText<string,string>(text,ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(5,1361769671,6,8),274,292) ){
   return Level2.Info;
  }
  if( OptionsPanel.MatchesText<string,string>(text,StringCodec.FormatMessage(5,'Ï',1527787350),908,954) ){
   return Level2.Warning;
  }
  throw new System.Exception(ControlHelpers2.ResourceDecoder.DecodeString(8,1336371076,8L)+text);
 }
 public static Record ParseRecord( string text ){
  var record= new Record();
  var lines=ConstraintBuilder.SplitFields<string>(text,new char[]{'\n'},'ũ','ĕ');
  // A null split or a single line returns a record whose fields are all unset, with Level at its
  // default of None.
  if( lines == null||lines.Length < 2 ){
   return record;
  }
  // When the header matches this computed string, the record is None and the remaining lines are
  // skipped, so ParseLevel cannot throw for it.
  if( OptionsPanel.MatchesText<string,string>(NetworkUtilities.NormalizePathText<string>((lines as string[])[0],89,'\v'),CollectionCloner.V(3,2,425939447,text),81,103) ){
   record.Level=Level2.None;
   return record;
  }
  record.Level=ParseLevel((lines as string[])[0]);
  for( var i=1;i<(lines as string[]).Length;i++ ){
   var line= NetworkUtilities.NormalizePathText<string>((lines as string[])[i],444,'Ǯ');
   AssignField((line as string),record);
  }
  return record;
 }
 /// <summary>
 /// Lines matching a computed string are ignored. Otherwise the key is the trimmed text before '='
 /// and the value is the raw second part. Keys are tested in order, the first match wins, and
 /// unknown keys change nothing.
 /// </summary>
 public static void AssignField(string line,Record record){
  if( OptionsPanel.MatchesText<string,string>(line,StringCodec.FormatMessage(7,' ',1527787338),788,802) ){
   return ;
  }
  var parts=ConstraintBuilder.SplitFields<string>(line,new char[]{'='},'ɉ','ȵ');
  var key=StringTrimmer.q<string>((parts as string[])[0],607,'ȷ');
  var value=(parts as string[])[1];
  if( OptionsPanel.MatchesText<string,string>((key as string),ControlHelpers2.ResourceDecoder.DecodeString(8,1336372346,2L),2,52) ){
   record.Name=(value as string);
  }
  else if( OptionsPanel.MatchesText<string,string>((key as string),StringDecoder.GetTabOrder(1133274213,14L,3,14L),448,502) ){
   record.Value=(value as string);
  }
  else if( OptionsPanel.MatchesText<string,string>((key as string),StringDecoder3.MenuTextSource(1,1820853163,null),151,161) ){
   record.Alias=(value as string);
  }
  else if( OptionsPanel.MatchesText<string,string>((key as string),ControlHelpers2.ResourceDecoder.DecodeString(4,1336371103,9L),690,644) ){
   record.Email=(value as string);
  }
  else if( (key as string).Equals(ExecAction.MenuLabelSource(1,null,531700616,7)) ){
   record.Journal=(value as string);
  }
  else if( ((key as string)).Equals(ConfigHolder.TypeLookup.h(6,typeof(SingleInstanceGuard),line,2095203820)) ){
   record.Title=(value as string);
  }
 }
 /// <summary>
 /// ParseLevel never returns Error.
 /// </summary>
 public enum Level2 : byte{
  None=0,
  Info=1,
  Warning=2,
  Error=3
 };
}
