/*
 * Holds cookie settings: three switches plus an optional array of System.Net cookies and an
 * untyped tag. BuildCookieCache copies each cookie's name, value, domain and path into a
 * non-serialized array of CookieEntry records. RestoreCookies later rebuilds customCookies from
 * that array. It only has an effect after BuildCookieCache and before ClearCookieCache.
 */
using System;
using System.Net;
using Utilities;

namespace Velrinia.WebSpider {
	[Serializable()]
	public class CookiePreference : PreferenceBase, ICloneable {
		// attributes you can serialize and save to disk and pass between threads
		//
		public bool shouldAcceptAndReturnCookies;
		public bool shouldImportInternetExplorerCookies;
		public bool shouldUseCustomCookies;
		public Cookie[] customCookies;

		// attributes to not serialize given they are unserializable
		//
		[NonSerialized()]
		private CookieEntry[] __cc;

		public object tag;

		// methods to work around having customCookies be unserializable
		//
		public void BuildCookieCache() {
			// When customCookies is null, FromCookies returns null, so the cache ends up empty as
			// well.
			this.__cc = CookieEntry.FromCookies( this.customCookies );
		}

		public void ClearCookieCache() {
			this.__cc = null;
		}

		public void RestoreCookies() {
			// With no cache, customCookies is left untouched. Rebuilt cookies carry only name,
			// value, path and domain, and every other Cookie property takes its default.
			if ( this.__cc != null ) {
				this.customCookies = new Cookie[ this.__cc.Length ];
				for ( int i = 0; i < this.__cc.Length; i++ ) {
					CookieEntry c = this.__cc[ i ];
					this.customCookies[ i ] = new Cookie( c.name, c.value, c.path, c.domain );
				}
			}
		}

		// constructor
		//
		public CookiePreference() {
			this.shouldAcceptAndReturnCookies = true;
			this.shouldImportInternetExplorerCookies = true;
			this.shouldUseCustomCookies = false;
			this.customCookies = null;
		}

		// interfaces
		//
		public object Clone() {
			CookiePreference cp = new CookiePreference();
			cp.shouldAcceptAndReturnCookies = this.shouldAcceptAndReturnCookies;
			cp.shouldImportInternetExplorerCookies = this.shouldImportInternetExplorerCookies;
			cp.shouldUseCustomCookies = this.shouldUseCustomCookies;
			if ( this.customCookies != null ) {
				// Array.Clone is shallow, so both preferences share the same Cookie objects.
				cp.customCookies = (Cookie[])this.customCookies.Clone();
			}
			if ( this.tag != null ) {
				// A non-null tag must implement ICloneable or this cast throws. The cookie cache
				// is not copied, so the clone's cache is null.
				cp.tag = ((ICloneable)this.tag).Clone();
			}
			return cp;
		}

		internal sealed class CookieEntry {
			public string name;
			public string value;
			public string domain;
			public string path;

			public static CookieEntry FromCookie( Cookie cookie ) {
				CookieEntry entry = new CookieEntry();
				entry.name = cookie.Name;
				entry.value = cookie.Value;
				entry.domain = cookie.Domain;
				entry.path = cookie.Path;
				return entry;
			}

			public static CookieEntry[] FromCookies( Cookie[] cookies ) {
				if ( cookies == null ) {
					return null;
				}
				CookieEntry[] entries = new CookieEntry[ cookies.Length ];
				for ( int i = 0; i < cookies.Length; i++ ) {
					entries[ i ] = FromCookie( cookies[ i ] );
				}
				return entries;
			}
		}
	}
}
