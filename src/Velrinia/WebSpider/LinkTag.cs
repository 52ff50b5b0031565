using System;

namespace Velrinia.WebSpider
{
 /// <summary>
 /// One tag that carries links: the tag name, the attribute holding the link, the attribute holding
 /// a base address, and whether the text inside the tag is read as the link's description.
 /// </summary>
 [Serializable]
 public class LinkTag : ICloneable
 {
  public string name;
  public string uriAttName;
  public string baseAttName;
  public bool hasDescription;

  public LinkTag(string name, string uriAttName, string baseAttName, bool hasDescription)
  {
   this.name = name;
   this.uriAttName = uriAttName;
   this.baseAttName = baseAttName;
   this.hasDescription = hasDescription;
  }

  public object Clone()
  {
   return new LinkTag(name, uriAttName, baseAttName, hasDescription);
  }
 }
}
