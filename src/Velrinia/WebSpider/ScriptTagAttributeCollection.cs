/*
 * Keeps a fixed set of script tag attribute names as Hashtable keys so callers can test a name
 * with ContainsTag. The constructor fills the table from GetTagNames, and Clone copies it into a
 * new instance but needs tag set first.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Velrinia.WebSpider
{
	[Serializable]
	public class ScriptTagAttributeCollection : ICloneable
	{
		public Hashtable scriptTagAttributeTable;
		public object tag;
		public ScriptTagAttributeCollection()
		{
			scriptTagAttributeTable = new Hashtable(37);
			this.PopulateTable();
		}

		public static string[] GetTagNames()
		{
			return new string[]
			         	{
			         		"src", "onerror", "onload", "for", "event", "language", "type", "muteerexception", "ie", "return_value",
			         		"onclick", "return", "argument", "hover", "on_mousemove_script", "on_mouseout_script", "onmousedown",
			         		"onmouseout", "onmouseover"
			         	};
		}

		protected void PopulateTable()
		{
			string[] attributeNames = ScriptTagAttributeCollection.GetTagNames();

			for(int i=0; i<attributeNames.Length; i++)
			{
				string name = attributeNames[i];
				// Only the key matters; values stay null, so membership goes through ContainsKey
				// rather than reading values.
				scriptTagAttributeTable[name] = null;
			}
		}


		// Public Methods.
        public bool ContainsTag(string name)
        {
            return this.scriptTagAttributeTable.ContainsKey(name);
        }

        #region ICloneable Members

		/// <summary>
		/// Clone all.
		/// </summary>
		public object Clone()
		{
			ScriptTagAttributeCollection clone = null;
			if(this.tag ==null)
				throw new Exception("Tag can not be null.");
			clone = new ScriptTagAttributeCollection();
			clone.scriptTagAttributeTable.Clear();
			// The clone's table becomes a shallow copy of this one, so keys added after
			// construction carry over; tag is not copied and stays null on the clone, so cloning
			// the clone throws.
			clone.scriptTagAttributeTable = (Hashtable)this.scriptTagAttributeTable.Clone();
			return clone;
		}
		#endregion
	}
}
