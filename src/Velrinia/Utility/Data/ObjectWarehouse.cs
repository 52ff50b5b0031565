/*
 * Keeps a table of objects keyed by short IDs, and accepts only cloneable objects or value types
 * so that Clone can build an independent copy. Put checks and replaces entries, while Get and
 * Remove act directly on the Hashtable. Clone rebuilds a new warehouse by cloning each reference
 * entry and passing value types through as they are. The class is serializable, and its
 * deserialization callback forwards to the Hashtable so the table can be used once the object
 * graph is rebuilt.
 */
using System.Collections;

namespace Velrinia.Utility.Data
{
    #region ObjectWarehouse
    [System.Serializable]
    public class ObjectWarehouse : System.ICloneable, System.Runtime.Serialization.IDeserializationCallback
    {
        #region Constructors
        public ObjectWarehouse()
        {
            this.objectTable = new System.Collections.Hashtable(10);
            this.tag         = null;
        }

        #endregion
        #region Utility Methods
        #region Storage Methods
        /// <summary>
        /// Stores/Replaces the specified object mapped to the given ID.
        /// </summary>
        public void Put(short a, object b)
        {
            // A null value is ignored without error, and any existing entry under that ID stays in
            // place.
            if (b == null)
            {
                return;
            }

            // Value types pass without ICloneable because Clone hands them to the copy as they
            // are.
            if (!(b is System.ICloneable) && !(b is System.ValueType))
            {
                throw new System.Exception(
                "Only \"Clonable\" objects may be stored in the warehouse.");
            }

            if (this.objectTable.ContainsKey(a))
            {
                this.Remove(a);
            }

            this.objectTable.Add(a, b);
        }

        /// <summary>
        /// Retrieves the specified object.
        /// </summary>
        public object Get(short a)
        {
            // A missing ID returns null rather than throwing.
            return this.objectTable[a];
        }

        /// <summary>
        /// Removes the specified object.
        /// </summary>
        public void Remove(short a)
        {
            this.objectTable.Remove(a);
        }

        #endregion
        #region Cloneability
        /// <summary>
        /// Returns a deep copy of the callee.
        /// </summary>
        public object Clone()
        {
            ObjectWarehouse clone = new ObjectWarehouse();

            foreach (short currentID in this.objectTable.Keys)
            {
                object objRef = this.objectTable[currentID];

                if (objRef is System.ValueType)
                {
                    clone.Put(currentID, objRef);
                }
                else
                {
                    // Entries added through Put are ICloneable here, because Put rejected anything
                    // else that is not a value type.
                    clone.Put(currentID, ((System.ICloneable)objRef).Clone());
                }
            }

            // The tag is shared by reference between the original and the copy, not cloned.
            clone.tag = this.tag;

            return clone;
        }

        #endregion
        #region Deserialization
        /// <summary>
        /// Rebuilds the table; owners may call this before the formatter does.
        /// </summary>
        void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
        {
            this.objectTable.OnDeserialization(sender);
        }

        #endregion
        #endregion
        #region Fields
        protected System.Collections.Hashtable objectTable;
        protected object       tag;
        #endregion
    }
    #endregion
}
