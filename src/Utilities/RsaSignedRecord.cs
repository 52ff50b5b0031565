/*
 * Checks a SignedRecord's RSA signature, and wraps single framework calls on WMI searchers,
 * strings and WinForms controls. Verify joins the record's fields in a fixed order, encodes the
 * text and checks the base64 signature over it with SHA-1 against a key loaded from XML. The
 * generic helpers pass straight through to one framework member each and never read their seed
 * arguments.
 */
using System;
using System.Drawing;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Velrinia.WebSpider;

namespace Utilities {
    internal sealed class RsaSignedRecord : RecordBase {
        // Создание нового экземпляра класса
        public RsaSignedRecord(SignedRecord b) {
            Record = b;
        }

        // Проверка подписи
        public override bool Verify() {
            // Field order and formatting must match the signed text exactly; the enums are cast to
            // byte so they appear as numbers, e.g. Category 0 and Channel 2 start the text with
            // "02", followed by the longs in decimal and the strings as they are.
            string file = string.Concat(new object[]
            {
                (byte)Record.Category,
                (byte)Record.Channel,
                Record.Sequence,
                Record.Source,
                Record.Owner,
                Record.Timestamp,
                Record.Label
            });
            string key = HashProvider.MenuLabelLookup(3, 12, 425939013, null);
            RSACryptoServiceProvider rsacryptoServiceProvider = new RSACryptoServiceProvider(512);
            // Verification uses the key loaded here rather than one generated by the constructor.
            rsacryptoServiceProvider.FromXmlString(key);
            Encoding encoding = ConfigEntry.GetEncoding('(', 116);
            byte[] bytes = encoding.GetBytes(file);
            SHA1CryptoServiceProvider rgbHash = new SHA1CryptoServiceProvider();
            // A malformed Signature makes FromBase64String throw FormatException, so Verify then
            // throws instead of returning false.
            byte[] signature = Convert.FromBase64String(Record.Signature);
            return rsacryptoServiceProvider.VerifyData(bytes, rgbHash, signature);
        }

        // Выполнение запроса WMI
        internal static ManagementObjectCollection QueryObjects<T0>(T0 searcher, char seed1, char seed2) where T0 : ManagementObjectSearcher {
            return searcher.Get();
        }

        // Разбиение строки по разделителям
        internal static string[] SplitText<T0>(T0 text, string[] separators, StringSplitOptions options, short seed1, short seed2) where T0 : class {
            // If text is not a string, the as-cast yields null and Split throws
            // NullReferenceException.
            return (text as string).Split(separators, options);
        }

        // Включение/отключение функции перестановки колонок
        internal static void SetColumnReorder<T0>(T0 listView, bool value, char seed1, short seed2) where T0 : ListView {
            listView.AllowColumnReorder = value;
        }

        // Включение/отключение автоматической прокрутки
        internal static void SetAutoScroll<T0>(T0 control, bool value, char seed1, short seed2) where T0 : ScrollableControl {
            control.AutoScroll = value;
        }

        // Получение размеров прямоугольника для вкладки
        internal static Rectangle GetTabBounds<T0>(T0 tabControl, int index, short seed1, char seed2) where T0 : TabControl {
            return tabControl.GetTabRect(index);
        }

        /// <summary>
        /// Holder of control references; its constructor sets nothing, so every field stays null
        /// until assigned.
        /// </summary>
        internal sealed class ControlSet {
            internal System.ComponentModel.IContainer Components;

            internal TabPage MainTab;

            internal Button StartButton;

            internal TextBox UrlTextBox;

            internal Button StopButton;

            internal ParsingPreference Preference;

            internal LinkTagView View;

            internal ControlSet() {
            }
        }
    }
}
