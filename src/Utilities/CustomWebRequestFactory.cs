/*
 * Acts as a WebRequest creator that hands out SocketWebRequest instances, and adds gated helpers
 * for directory and file names, cloning and moving files. Each helper XORs its selector and key,
 * subtracts a fixed constant and runs the wrapped call only when the result is zero; otherwise it
 * returns null or the uppercased path, or does nothing. The helpers keep no state and can be
 * called in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Security.Policy;
using System.Runtime.Remoting;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime.ConstrainedExecution;
using Microsoft.Win32;

namespace Utilities
{
    public class CustomWebRequestFactory : IWebRequestCreate
    {
        public WebRequest Create(Uri uri)
        {
            // The as-cast below returns this same object, because its runtime type is
            // SocketWebRequest.
            WebRequest request = new SocketWebRequest(uri);
            return request as SocketWebRequest;
        }
        internal static string GetUpperDirectory<T0>(T0 path,short selector, char key) where T0:class
        {
            var result=default(IEnumerable<char>);
            // Subtraction binds tighter than XOR, so the trailing ^0 changes nothing and case 0
            // runs only when key^selector is 86, e.g. selector 80 and key 6.
            switch((key^selector)-86^0)
            {
                case 0:
                    result = Path.GetDirectoryName((string) (object) path);
                    break;
                default:
                    // Any other pair uppercases the whole path instead; a non-string argument
                    // makes either cast throw InvalidCastException.
                    result = ((string) (object) path).ToUpper();
                    break;
            }
            return (string) (object) result;
        }
        internal static object CloneValue<T0>(T0 value,char selector,char key) where T0:ICloneable
        {
            object result=default(object);
            // Clone runs only when key^selector equals 36; every other pair returns null without
            // touching value.
            switch((key^selector)-36^0)
            {
                case 0:
                    result = value.Clone();
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }
        internal static void MoveFile<T0,T1>(T0 source,T1 destination, int selector,short key) where T0:class where T1:class
        {
            // With no default branch, a pair whose XOR is not 80 leaves both files in place and
            // reports nothing.
            switch((key^selector)-80^0)
            {
                case 0:
                    File.Move((string) (object) source,(string) (object) destination);
                    break;
            }
        }
        internal static string GetFileNameOnly<T0>(T0 path,char selector,short key) where T0:class
        {
            var result=default(IComparable);
            switch((key^selector)-27^0)
            {
                case 0:
                    result = Path.GetFileName((string) (object) path);
                    break;
                default:
                    result = null;
                    break;
            }
            // result holds either a string or null, so the as-cast yields the file name or null.
            return (object) result as string;
        }
    }
}
