using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace Utilities {
    internal static partial class XmlHelpers {
        internal static EntityBase Deserialize(XmlReader reader) {
            object entity = null;
            string xml = WarehouseHelpers.ReadOuterXmlText<XmlReader>(reader, 26, 97);
            Match match = SettingsForm.MatchPattern<string, string>(xml, CollectionCloner.MenuLabelLookup(1, 17, 425939286, null), 'Ȁ', 562) as Match;
            if (!ItemGroup.IsSuccess<Group>(match, 387, 450)) {
                return null;
            }
            if (WizardDialog.CountItems<GroupCollection>(SessionSettings.GetGroups<Match>(match, 64, 86), 39, 95) != 2) {
                return null;
            }
            string typeName = ConfigItem.GetCaptureValue<Capture>(FileHelpers.GetGroup<GroupCollection>(SessionSettings.GetGroups<Match>(match, 176, 166), 1, 856, '\u0378'), 808, 838);
            if (typeName != null) {
                if (ControlHelpers7.AreTextEqual<string, string>(typeName, ExecAction.DecryptString(8, null, 531696124, 2), 'Ʈ', 'ƪ')) {
                    entity = new Bootstrap();
                } else if (ControlHelpers7.AreTextEqual<string, string>(typeName, ExecAction.DecryptString(9, null, 531695907, 8), 'Ƅ', 'ƀ')) {
                    entity = new ArchiveEntity();
                } else if (ControlHelpers7.AreTextEqual<string, string>(typeName, ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 12, 4L, 296619709), '9', '=')) {
                    entity = new CollectionCloner();
                } else if (ControlHelpers7.AreTextEqual<string, string>(typeName, ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 7, 8L, 296619653), 'Ɉ', 'Ɍ')) {
                    entity = new ProxyEntity();
                }
            }
            if (!(entity is EntityBase)) {
                return null;
            }
            using (StringReader textReader = new StringReader(xml)) {
                using (XmlReader xmlReader = XmlReader.Create(textReader)) {
                    ((IXmlSerializable)entity).ReadXml(xmlReader);
                }
            }
            return entity as EntityBase;
        }
        internal static void ReadProperties(XmlReader reader, EntityBase entity, XmlReadCallback readOther) {
            ControlHelpers.ReadElementStart<string, string, XmlReader>(reader, StringDecoder3.DecodeString(3, 1820858617, null), StringDecoder.DecodeString(1133279082, 9L, 5, 8L), '̆', 'ʹ');
            while (reader.MoveToContent() == XmlNodeType.Element) {
                string name = PageResults.ResultEnumerator.GetLocalName<XmlReader>(reader, 160, 'Ë');
                int index;
                if (name == null) {
                    reader.Skip();
                    continue;
                }
                if (StringDecoder3.KeyIndexMap == null) {
                    Dictionary<string, int> map = new Dictionary<string, int>(9);
                    map.Add(ExtensionHelpers.MenuHeaderSource(387218507, 14, 8), 0);
                    map.Add(StringDecoder3.DecodeString(5, 1820858654, null), 1);
                    map.Add(ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 11, 0L, 296619557), 2);
                    map.Add(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(8, 1361769635, 15, 1), 3);
                    map.Add(ExtensionHelpers.MenuHeaderSource(387218706, 12, 2), 4);
                    map.Add(ExecAction.DecryptString(0, null, 531696120, 6), 5);
                    map.Add(ExecAction.DecryptString(15, null, 531695918, 5), 6);
                    map.Add(ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 10, 9L, 296619700), 7);
                    map.Add(ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 7, 11L, 296619648), 8);
                    StringDecoder3.KeyIndexMap = map;
                }
                if (!StringDecoder3.KeyIndexMap.TryGetValue(name, out index)) {
                    reader.Skip();
                    continue;
                }
                switch (index) {
                case 0:
                    entity.Active = ConfigEntry.ReadBooleanElement<XmlReader>(reader, '˱', 760);
                    break;
                case 1:
                    entity.ExpiresAt = ViewMenuController.ReadDateTimeElement<XmlReader>(reader, 202, 164);
                    break;
                case 2:
                    ((IDisplayable)entity).Timeout = NativeReader.Parse(CrawlController.ReadElementText<XmlReader>(reader, 'Ȗ', 'ȗ'));
                    break;
                case 3:
                    entity.LastUpdated = ViewMenuController.ReadDateTimeElement<XmlReader>(reader, 8, 102);
                    break;
                case 4:
                    XmlObjectSerializer.ReadObjectValue(reader, entity.Relation);
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                    readOther.Invoke(reader);
                    break;
                default:
                    reader.Skip();
                    break;
                }
            }
            reader.ReadEndElement();
        }
        internal static void P(XmlWriter writer, EntityBase entity, y writeOther) {
            writer.WriteStartElement(StringDecoder3.DecodeString(3, 1820858617, null), StringDecoder.DecodeString(1133279082, 9L, 5, 8L));
            if (!entity.Active) {
                writer.WriteElementString(ExtensionHelpers.MenuHeaderSource(387218507, 14, 8), XmlConvert.ToString(entity.Active));
            }
            if (entity.ExpiresAt != DateTime.MaxValue) {
                writer.WriteElementString(StringDecoder3.DecodeString(5, 1820858654, null), XmlConvert.ToString(entity.ExpiresAt, XmlDateTimeSerializationMode.RoundtripKind));
            }
            XmlObjectSerializer.WriteObjectValue(writer, ExtensionHelpers.MenuHeaderSource(387218706, 12, 2), entity.Relation);
            writer.WriteElementString(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(8, 1361769635, 15, 1), XmlConvert.ToString(entity.LastUpdated, XmlDateTimeSerializationMode.RoundtripKind));
            writeOther.Invoke(writer);
            writer.WriteEndElement();
        }
        internal delegate void XmlReadCallback(XmlReader reader);
        internal delegate void y(XmlWriter writer);
        static XmlHelpers() {
            Bootstrap.Initialize();
        }
        internal static void SetControlName<TName, TControl>(TControl control, TName name, int c, short d) where TName : class where TControl : Control {
            control.Name = (string)(object)name;
        }
        internal static void LoadKeyFromXml<TXml, TAlgorithm>(TAlgorithm algorithm, TXml xml, char c, int d) where TXml : class where TAlgorithm : AsymmetricAlgorithm {
            algorithm.FromXmlString((string)(object)xml);
        }
        internal static void SetFlatStyle<TButton>(TButton button, FlatStyle style, int c, int d) where TButton : ButtonBase {
            button.FlatStyle = style;
        }
        internal static ProcessStartInfo GetStartInfo<TProcess>(TProcess process, short b, short c) where TProcess : Process {
            return process.StartInfo;
        }
        internal static ICryptoTransform GetDecryptor<TAlgorithm>(TAlgorithm algorithm, char b, short c) where TAlgorithm : SymmetricAlgorithm {
            return algorithm.CreateDecryptor();
        }
        internal static ulong ParseUInt64<TText>(TText text, int b, int c) where TText : class {
            return ulong.Parse((string)(object)text);
        }
        internal static bool GuidsEqual(Guid first, Guid second, short c, char d) {
            return first == second;
        }
        internal static void NavigateHome<TBrowser>(TBrowser browser, short b, char c) where TBrowser : WebBrowser {
            browser.GoHome();
        }
        internal static void q<THandler, TBox>(TBox box, THandler handler, int b, int c) where THandler : class where TBox : ComboBox {
            box.SelectedIndexChanged += (EventHandler)(object)handler;
        }
        internal static bool ValidateContainer<TContainer>(TContainer container, int b, char c) where TContainer : ContainerControl {
            return container.Validate();
        }
    }
}
