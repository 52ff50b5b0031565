/*
 * Keeps link tags grouped by name: a dictionary maps each name to a list, so several tags can
 * share one name. Tags are added, removed or updated in place, and the constructor and Reset fill
 * the dictionary with a built-in default set. The dictionary is not serialized. OnSerializing
 * copies it into the public Hashtable, and the deserialization callback rebuilds it from that
 * Hashtable. Clone and CopyFrom copy the dictionary deeply, cloning each LinkTag, while the tag
 * field is shared by reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Velrinia.WebSpider
{
 [Serializable]
 public class LinkTagCollection: ICloneable, IDeserializationCallback
 {
  /// <summary>
  /// Serialized form of the table. It is written from the dictionary before serialization and
  /// read only when deserialization finishes.
  /// </summary>
  public Hashtable linkTagTable;
  /// <summary>
  /// The live store used by every lookup and edit. It is skipped by serialization, so it must be
  /// rebuilt in OnDeserialization before any other method runs.
  /// </summary>
  [NonSerialized]
  private IDictionary<string,IList<LinkTag> > __lt;
  /// <summary>
  /// An opaque value for the caller. Clone copies the reference, not the object.
  /// </summary>
  public object tag;

  static LinkTagCollection()
  {
   Utilities.Bootstrap.Initialize();
  }

  /// <summary>
  /// Returns the tag that now holds the settings. If MatchesText accepts the existing name, the
  /// same instance is changed and stays in its list. If not, the old tag is removed and a new one
  /// is listed under the new name.
  /// </summary>
  public LinkTag AddOrUpdateTag(LinkTag linkTag, string name, string uriAttName, string baseAttName, bool hasDescription)
  {
   LinkTag newTag = null;
   if (Utilities.OptionsPanel.MatchesText<string, string>(linkTag.name, name, 835, 885))
   {
    // A uriAttName that matches the decoded value is stored as null; any other value is stored as
    // given.
    linkTag.uriAttName = Utilities.OptionsPanel.MatchesText<string, string>(uriAttName, Utilities.StringCodec.ResolveString(1, '@', 1527787340), 648, 702) ? null : uriAttName;
    linkTag.baseAttName = baseAttName;
    linkTag.hasDescription = hasDescription;
    return linkTag;
   }
   else
   {
    // The new-tag branch passes uriAttName on unchanged, without the null mapping used in the
    // update branch above.
    RemoveTag(linkTag);
    newTag = new LinkTag(name, uriAttName, baseAttName, hasDescription);
   }

   AddTag(newTag);

   return newTag;
  }

  /// <summary>
  /// Appends to the list for linkTag.name and creates that list when needed. The same instance can
  /// be added twice, and it then appears twice in the list. A null linkTag throws before the
  /// dictionary is touched.
  /// </summary>
  public void AddTag(LinkTag linkTag)
  {
   IList<LinkTag> list = FindTags(linkTag.name);
   if (list == null)
   {
    list = new List<LinkTag>();
    // If a key is present with a null list, FindTags returns null, so the list is set through the
    // indexer rather than added as a new key.
    this.__lt[linkTag.name] = list;
   }

   // The list is the one stored in the dictionary, so adding to it here updates the collection
   // directly.
   list.Add(linkTag);
  }

  /// <summary>
  /// Returns null both for an unknown name and for a name stored with a null list. Otherwise it
  /// returns the stored list itself, not a copy, so changes made through it change the collection.
  /// </summary>
  public IList<LinkTag> FindTags(string name)
  {
   if (!this.__lt.ContainsKey(name))
   {
    return null;
   }
   return this.__lt[name];
  }

  /// <summary>
  /// Same result as FindTags, including the shared list and the null for unknown names.
  /// </summary>
  public IList<LinkTag> GetTags(string name)
  {
   return FindTags(name);
  }

  /// <summary>
  /// Looks the tag up under its current name. A tag that is not found is ignored.
  /// </summary>
  public void RemoveTag(LinkTag linkTag)
  {
   string name = linkTag.name;

   IList<LinkTag> tags = FindTags(name);
   if (tags != null)
   {
    tags.Remove(linkTag);
    if (tags.Count < 1)
    {
     // Dropping the emptied key makes FindTags return null again, so no name is left mapped to an
     // empty list.
     this.__lt.Remove(name);
    }
   }
  }


  /// <summary>
  /// Every new collection starts with the default tags, including the one Clone creates before
  /// CopyFrom replaces its contents.
  /// </summary>
  public LinkTagCollection()
  {
   this.__lt = new Dictionary<string, IList<LinkTag> >();
   AddDefaultLinks();
  }

  void IDeserializationCallback.OnDeserialization(object sender)
  {
   // The dictionary is not restored from the stream, so a new one is made here even when
   // linkTagTable is null, which leaves the collection empty.
   this.__lt = new Dictionary<string, IList<LinkTag> >();
   if (this.linkTagTable != null)
   {
    Utilities.WizardDialog.RestoreHashtable<object, Hashtable>(this.linkTagTable, sender, 708, 647);
    // Each key is cast to string, so a key of another type in the table would throw
    // InvalidCastException.
    foreach (string item in Utilities.EnumerableHelper.GetKeys<Hashtable>(this.linkTagTable, 868, 819))
    {
     ArrayList list = Utilities.WizardDialog.GetHashtableValue<object, Hashtable>(this.linkTagTable, item, 951, 898) as ArrayList;
     // A value that is missing, not an ArrayList, or empty is stored as a null list. FindTags
     // treats such a name as absent, and AddTag later replaces it through the indexer.
     IList<LinkTag> tags = null;
     if (list != null && Utilities.ReflectionHelpers.GetListCount<ArrayList>(list, '\u0151', 341) > 0)
     {
      tags = new List<LinkTag>();
      IEnumerator items = Utilities.PreferencesPanel.ToEnumerator<ArrayList>(list, 726, '\u0289');
      try
      {
       while (items.MoveNext())
       {
        // Each element is cast to LinkTag, so an element of another type throws
        // InvalidCastException and stops the rebuild part-way.
        tags.Add((LinkTag)items.Current);
       }
      }
      finally
      {
       IDisposable disposable = items as IDisposable;
       if (disposable != null)
       {
        disposable.Dispose();
       }
      }
     }
     this.__lt.Add(item, tags);
    }
   }
  }

  [OnSerializing]
  private void OnSerializing(StreamingContext context)
  {
   // A fresh Hashtable is built on every serialization, so it reflects the dictionary at that
   // moment. The LinkTag objects are shared, not copied.
   this.linkTagTable = new Hashtable();
   foreach (KeyValuePair<string, IList<LinkTag>> pair in this.__lt)
   {
    // The cast to ICollection works for the List instances this class creates. A null list stays
    // null in the table.
    this.linkTagTable[pair.Key] = pair.Value == null ? null : new ArrayList((ICollection)pair.Value);
   }
  }

  /// <summary>
  /// Guarded against a dictionary that has not been created.
  /// </summary>
  public void ClearTags()
  {
   if (this.__lt != null)
   {
    this.__lt.Clear();
   }
  }

  /// <summary>
  /// Enumerates the live dictionary. Adding or removing tags while enumerating makes the dictionary
  /// enumerator throw InvalidOperationException.
  /// </summary>
  public IEnumerator<KeyValuePair<string,IList<LinkTag> > > GetEnumerator2()
  {
   return this.__lt.GetEnumerator();
  }

  public object Clone()
  {
   // The new collection first gets the defaults from its constructor. CopyFrom then clears them,
   // so only this collection's tags remain.
   LinkTagCollection ltc = new LinkTagCollection();

   ltc.CopyFrom(this);
   ltc.tag = tag;
   return ltc;
  }

  /// <summary>
  /// Clears this collection first and then rebuilds every list with cloned tags. Calling
  /// x.CopyFrom(x) therefore clears x and then enumerates the now empty dictionary, leaving x
  /// empty.
  /// </summary>
  public void CopyFrom(LinkTagCollection source)
  {
   this.__lt.Clear();
   IEnumerator<KeyValuePair<string, IList<LinkTag>>> pairEnumerator = source.__lt.GetEnumerator();
   try
   {
    while (pairEnumerator.MoveNext())
    {
     KeyValuePair<string, IList<LinkTag>> pair = pairEnumerator.Current;
     IList<LinkTag> tagList = null;

     if (pair.Value != null)
     {
      tagList = new List<LinkTag>();
      IEnumerator<LinkTag> tagEnumerator = pair.Value.GetEnumerator();
      try
      {
       while (tagEnumerator.MoveNext())
       {
        LinkTag tag = tagEnumerator.Current;
        // The result of LinkTag.Clone is cast back to LinkTag, so the copies do not share tag
        // objects with the source.
        tagList.Add((LinkTag)tag.Clone());
       }
      }
      finally
      {
       if (tagEnumerator != null)
       {
        tagEnumerator.Dispose();
       }
      }

     }

     // Names stored with a null list keep a null list in the copy. Source keys are unique, so this
     // Add does not meet a duplicate key.
     this.__lt.Add(new KeyValuePair<string, IList<LinkTag>>(pair.Key, tagList));
    }
   }
   finally
   {
    if (pairEnumerator != null)
    {
     pairEnumerator.Dispose();
    }
   }
  }


  /// <summary>
  /// Removes every tag, including ones added by callers, and then restores the default set.
  /// </summary>
  public void Reset()
  {
   this.__lt.Clear();
   AddDefaultLinks();

  }

  /// <summary>
  /// Adds 24 tags, and names that decode to the same value share one list. The third argument,
  /// baseAttName, is non-null in three entries, and one entry has no uriAttName.
  /// </summary>
  protected void AddDefaultLinks()
  {
   AddTag(new LinkTag(Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 6, 12L, 296616968), Utilities.ControlHelpers2.ResourceDecoder.DecodeString(5, 1336369429, 11L), null, false));
   AddTag(new LinkTag(Utilities.CollectionCloner.DecodeString(8, 30, 425939278, null), Utilities.ControlHelpers2.ResourceDecoder.DecodeString(3, 1336369427, 4L), null, true));
   AddTag(new LinkTag(Utilities.ExecAction.DecryptString(10, null, 531695416, 3), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(21, 1361769264, 2, 1), null, false));
   AddTag(new LinkTag(Utilities.StringCodec.ResolveString(3, '\u0089', 1527785120), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(30, 1361769268, 0, 5), null, false));
   AddTag(new LinkTag(Utilities.CollectionCloner.DecodeString(4, 28, 425941183, null), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(5, 1361769269, 10, 4), null, false));
   AddTag(new LinkTag(Utilities.ControlHelpers2.ResourceDecoder.DecodeString(3, 1336369434, 9L), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(13, 1361769273, 3, 8), null, true));
   AddTag(new LinkTag(Utilities.ExtensionHelpers.DecodeString(387214545, 27, 4), Utilities.ControlHelpers2.ResourceDecoder.DecodeString(4, 1336369428, 11L), null, false));
   AddTag(new LinkTag(Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(28, 1361769278, 12, 5), Utilities.ControlHelpers2.ResourceDecoder.DecodeString(7, 1336369431, 3L), null, false));
   AddTag(new LinkTag(Utilities.StringDecoder3.DecodeString(2, 1820855596, null), Utilities.StringCodec.ResolveString(1, '\u00AB', 1527785146), null, false));
   AddTag(new LinkTag(Utilities.ConfigHolder.TypeLookup.DecodeString(8, typeof(Utilities.IConfigurable), null, 2095203221), Utilities.CollectionCloner.DecodeString(7, 20, 425941175, null), null, true));
   AddTag(new LinkTag(Utilities.ConfigHolder.TypeLookup.DecodeString(0, typeof(Utilities.ConfigPanel), null, 2095205019), Utilities.CollectionCloner.DecodeString(7, 13, 425941175, null), null, true));
   AddTag(new LinkTag(Utilities.StringDecoder.DecodeString(1133279758, 13L, 3, 2L), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(10, 1361769267, 10, 2), null, false));
   AddTag(new LinkTag(Utilities.ExecAction.DecryptString(4, null, 531695413, 8), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(7, 1361769277, 2, 1), Utilities.ExecAction.DecryptString(8, null, 531695396, 0), true));
   AddTag(new LinkTag(Utilities.ExecAction.DecryptString(13, null, 531695420, 1), Utilities.ExtensionHelpers.DecodeString(387214571, 4, 5), Utilities.ExecAction.DecryptString(0, null, 531695399, 3), true));
   AddTag(new LinkTag(Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 8, 12L, 296617008), Utilities.ControlHelpers2.ResourceDecoder.DecodeString(3, 1336369507, 11L), Utilities.ExecAction.DecryptString(13, null, 531695404, 8), true));
   AddTag(new LinkTag(Utilities.StringCodec.ResolveString(8, 'y', 1527786799), Utilities.CollectionCloner.DecodeString(2, 0, 425941193, null), null, false));
   AddTag(new LinkTag(Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 2, 1L, 296617016), Utilities.StringCodec.ResolveString(8, '\u00CA', 1527785139), null, false));
   AddTag(new LinkTag(Utilities.StringDecoder.DecodeString(1133279984, 10L, 5, 3L), Utilities.StringCodec.ResolveString(3, '\u00F6', 1527785144), null, false));
   AddTag(new LinkTag(Utilities.ExecAction.DecryptString(8, null, 531695385, 8), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(31, 1361769268, 1, 5), null, false));
   AddTag(new LinkTag(Utilities.StringCodec.ResolveString(1, '#', 1527784783), null, null, true));
   AddTag(new LinkTag(Utilities.ExtensionHelpers.DecodeString(387214560, 6, 7), Utilities.StringDecoder.DecodeString(1133279992, 8L, 2, 9L), null, false));
   AddTag(new LinkTag(Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(16, 1361769257, 13, 3), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(13, 1361769271, 7, 6), null, false));
   AddTag(new LinkTag(Utilities.StringDecoder3.DecodeString(3, 1820855590, null), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(22, 1361769269, 7, 4), null, false));
   // __lc refers to this same instance, so the last tag goes into this collection like the rest.
   LinkTagCollection __lc = this;
   __lc.AddTag(new LinkTag(Utilities.ConfigHolder.TypeLookup.DecodeString(8, typeof(Utilities.SampleTypeC), null, 2095202408), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(30, 1361769270, 14, 7), null, false));
  }

  /// <summary>
  /// Adds 18 further tags to the given collection. The constructor and Reset do not add these, and
  /// a null argument throws NullReferenceException.
  /// </summary>
  internal static void AddDefaultLinksTo(LinkTagCollection linkTagCollection)
  {
   linkTagCollection.AddTag(new LinkTag(Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(10, 1361769237, 2, 4), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(29, 1361769273, 0, 8), null, false));
   linkTagCollection.AddTag(new LinkTag(Utilities.StringDecoder3.DecodeString(0, 1820855613, null), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(0, 1361769266, 1, 3), null, false));
   linkTagCollection.AddTag(new LinkTag(Utilities.ConfigHolder.TypeLookup.DecodeString(3, typeof(Utilities.CharTables.PageSource), null, 2095202411), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(23, 1361769270, 2, 7), null, false));
   linkTagCollection.AddTag(new LinkTag(Utilities.ConfigHolder.TypeLookup.DecodeString(2, typeof(Utilities.JobFlags), null, 2095202410), Utilities.ControlHelpers2.ResourceDecoder.DecodeString(4, 1336369517, 12L), null, false));
   linkTagCollection.AddTag(new LinkTag(Utilities.StringDecoder.DecodeString(1133279971, 9L, 7, 2L), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(7, 1361769264, 2, 1), null, false));
   linkTagCollection.AddTag(new LinkTag(Utilities.ExecAction.DecryptString(14, null, 531695390, 7), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(15, 1361769267, 9, 2), null, false));
   linkTagCollection.AddTag(new LinkTag(Utilities.StringCodec.ResolveString(5, '(', 1527784771), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(7, 1361769264, 9, 1), null, false));
   linkTagCollection.AddTag(new LinkTag(Utilities.CollectionCloner.DecodeString(4, 0, 425941188, null), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(18, 1361769266, 9, 3), null, false));
   linkTagCollection.AddTag(new LinkTag(Utilities.CollectionCloner.DecodeString(2, 5, 425941186, null), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntry(7, 9, 0L, 296616996), null, false));
   linkTagCollection.AddTag(new LinkTag(Utilities.ExtensionHelpers.DecodeString(387214576, 18, 8), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(17, 1361769271, 2, 6), null, false));
   linkTagCollection.AddTag(new LinkTag(Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(18, 1361769239, 0, 8), Utilities.ExecAction.DecryptString(5, null, 531695365, 1), null, false));
   linkTagCollection.AddTag(new LinkTag(Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(6, 1361769244, 15, 3), Utilities.StringCodec.ResolveString(6, '\u0010', 1527784814), null, false));
   linkTagCollection.AddTag(new LinkTag(Utilities.ConfigHolder.TypeLookup.DecodeString(1, typeof(Utilities.FlagEntry), null, 2095202429), Utilities.CollectionCloner.DecodeString(7, 14, 425941219, null), null, false));
   linkTagCollection.AddTag(new LinkTag(Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 4, 6L, 296617045), Utilities.ControlHelpers2.ResourceDecoder.DecodeString(5, 1336369525, 1L), null, false));
   linkTagCollection.AddTag(new LinkTag(Utilities.StringDecoder.DecodeString(1133279958, 4L, 6, 10L), Utilities.ExtensionHelpers.DecodeString(387214589, 7, 8), null, false));
   linkTagCollection.AddTag(new LinkTag(Utilities.StringDecoder.DecodeString(1133279956, 6L, 4, 4L), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(6, 1361769227, 4, 4), null, false));
   linkTagCollection.AddTag(new LinkTag(Utilities.StringCodec.ResolveString(2, '(', 1527784829), Utilities.ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(9, 1361769271, 9, 6), null, false));
   linkTagCollection.AddTag(new LinkTag(Utilities.StringCodec.ResolveString(0, '\u001E', 1527786791), Utilities.ConfigHolder.TypeLookup.DecodeString(0, typeof(MainJobAdapter.StringSetHolder), null, 2095202381), null, false));
  }
 }
}
