/*
 * Stores a size range as a from value and a to value, each with its own unit code, and caches both
 * as byte counts. The constructors and SetFrom/SetTo recompute that cache through ToBytes, so the
 * getters stay in step only when values change through them. The default constructor sets both
 * ends to -1 with unit 0.
 */
using System;
using Utilities;

namespace Velrinia.WebSpider
{
	[Serializable]
	public class SizeRange : 
	System.ICloneable
	{
		/// <summary>
		/// Assigning these public fields directly does not refresh fromBytes or toBytes.
		/// </summary>
		public double from;
		public double to;
		public int unitFrom;
		public int unitTo;
		private long fromBytes;
		private long toBytes;
		public Object tag;

		public SizeRange()
		{
			from=-1; 
            to=-1; 
            unitFrom=0; 
            unitTo=0; 
			update_internal();
		}
		public SizeRange(double from, int unitFrom, double to, int unitTo)
		{
			this.from=from; 
            this.to=to; 
            this.unitFrom=unitFrom; 
            this.unitTo=unitTo; 
			update_internal();
		}
		public object Clone()
		{
			SizeRange sr = new SizeRange(from,unitFrom,to,unitTo);
			// A non-null tag is cast to ICloneable, so a tag of any other type throws
			// InvalidCastException.
			if(tag!=null) sr.tag = ((ICloneable)tag).Clone();
			return sr;
		}

		/// <summary>
		/// Unit 1 multiplies by 1024, 2 by 1024², 3 by 1024³, and any other code leaves the value
		/// as bytes; the product is rounded before the cast, so 1.5 with unit 2 gives 1572864.
		/// </summary>
		public static long ToBytes(double dfrom, int unitType)
		{
			long result;

			switch(unitType)
			{
			  case 1: result=(long)Math.Round(dfrom*1024);  break;
			  case 2: result=(long)Math.Round(dfrom*1024*1024);  break;
			  case 3: result=(long)Math.Round(dfrom*1024*1024*1024);  break;
			  default: result=(long)Math.Round(dfrom); break;
			}
			return result;
		}


		private void update_internal()
		{
			fromBytes = ToBytes(from, unitFrom);
			toBytes = ToBytes(to, unitTo);
		}

		public long GetFromBytes()
		{
            return fromBytes; 
		}

		public long GetToBytes()
		{
            return toBytes; 
		}

		public void SetFrom(double fromValue, int unitType)
		{
            from = fromValue; 
			unitFrom = unitType;
			fromBytes=SizeRange.ToBytes(fromValue, unitType);
		}

		public void SetTo(double toValue, int unitType)
		{
			to = toValue; 
			unitTo = unitType;
			toBytes=SizeRange.ToBytes(toValue, unitType);
		}

		public override string ToString()
		{
            return string.Concat(new object[] { from, ExtensionHelpers.k(387219342, 22, 6), unitFrom.ToString(), ConfigHolder.TypeLookup.h(3, typeof(ReflectionHelpers.ConfigModel), null, 2095204549),
				to, ExtensionHelpers.k(387219339, 8, 3), unitTo.ToString() });
		}

		static SizeRange()
		{
			Bootstrap.Q();
		}
	}
}
