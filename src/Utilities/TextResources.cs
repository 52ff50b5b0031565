/*
 * Exposes a set of display strings, each produced on demand by passing three fixed arguments to
 * StringCodec.ResolveString. It also offers small generic helpers that set or read one property,
 * or make one call, on a control, component, stream, writer or DSA provider. A static constructor
 * runs Bootstrap.Initialize before any of these members is first used, so every getter and helper
 * depends on that setup succeeding. Nothing is cached, so each getter call resolves its string
 * again. The nested OptionsPanel only declares the control fields of a settings panel.
 */
using System.ComponentModel;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Utilities
{
    internal sealed class TextResources
    {
        /// <summary>
        /// Returns null rather than a ResourceManager, so callers must not dereference the result.
        /// </summary>
        [SpecialName]
        internal static ResourceManager GetResourceManager()
        {
            return null;
        }
        /// <summary>
        /// Each getter below forwards a small integer, a character and a large integer to
        /// StringCodec.ResolveString and returns its result unchanged, so the text comes entirely
        /// from that call.
        /// </summary>
        [SpecialName]
        internal static string GetNameLabel()
        {
            return StringCodec.ResolveString(4, '5', 1527787337);
        }
        [SpecialName]
        internal static string GetTitleText()
        {
            return StringCodec.ResolveString(7, 'G', 1527787338);
        }
        [SpecialName]
        internal static string GetLabelText()
        {
            return StringCodec.ResolveString(6, '-', 1527787339);
        }
        [SpecialName]
        internal static string GetErrorText()
        {
            return StringCodec.ResolveString(6, '¯', 1527787339);
        }
        [SpecialName]
        internal static string GetMessageText()
        {
            return StringCodec.ResolveString(2, 'H', 1527787343);
        }
        [SpecialName]
        internal static string GetKeyText()
        {
            return StringCodec.ResolveString(7, '\u0080', 1527787338);
        }
        [SpecialName]
        internal static string GetPromptText()
        {
            return StringCodec.ResolveString(4, 'b', 1527787337);
        }
        [SpecialName]
        internal static string GetFooterText()
        {
            return StringCodec.ResolveString(8, '\u0018', 1527787333);
        }
        [SpecialName]
        internal static string GetDetailText()
        {
            return StringCodec.ResolveString(6, 'ù', 1527787339);
        }
        [SpecialName]
        internal static string GetJoinText()
        {
            return StringCodec.ResolveString(7, '\u0083', 1527787338);
        }
        [SpecialName]
        internal static string GetRowText()
        {
            return StringCodec.ResolveString(0, '\u0099', 1527787341);
        }
        [SpecialName]
        internal static string GetIconText()
        {
            return StringCodec.ResolveString(0, '½', 1527787341);
        }
        [SpecialName]
        internal static string GetCaptionText()
        {
            return StringCodec.ResolveString(7, ',', 1527787338);
        }
        [SpecialName]
        internal static string GetUnitText()
        {
            return StringCodec.ResolveString(3, 'ÿ', 1527787342);
        }
        [SpecialName]
        internal static string GetVersionText()
        {
            return StringCodec.ResolveString(4, '\u000F', 1527787337);
        }
        [SpecialName]
        internal static string GetSubtitleText()
        {
            return StringCodec.ResolveString(0, '\r', 1527787341);
        }
        [SpecialName]
        internal static string GetOwnerText()
        {
            return StringCodec.ResolveString(1, '%', 1527787340);
        }
        [SpecialName]
        internal static string GetYesText()
        {
            return StringCodec.ResolveString(7, '\'', 1527787338);
        }
        [SpecialName]
        internal static string GetBodyText()
        {
            return StringCodec.ResolveString(7, '/', 1527787338);
        }
        [SpecialName]
        internal static string GetAddText()
        {
            return StringCodec.ResolveString(1, 'þ', 1527787340);
        }
        [SpecialName]
        internal static string GetNoText()
        {
            return StringCodec.ResolveString(3, '\u001C', 1527787342);
        }
        [SpecialName]
        internal static string GetZoneText()
        {
            return StringCodec.ResolveString(0, '°', 1527787341);
        }
        [SpecialName]
        internal static string GetGroupText()
        {
            return StringCodec.ResolveString(1, '\u0006', 1527787340);
        }
        [SpecialName]
        internal static string GetQueryText()
        {
            return StringCodec.ResolveString(7, '±', 1527787338);
        }
        [SpecialName]
        internal static string GetTooltipText()
        {
            return StringCodec.ResolveString(1, '&', 1527787340);
        }
        [SpecialName]
        internal static string GetLocaleText()
        {
            return StringCodec.ResolveString(2, '×', 1527787343);
        }
        [SpecialName]
        internal static string GetEnterText()
        {
            return StringCodec.ResolveString(6, '&', 1527787339);
        }
        [SpecialName]
        internal static string GetMarkText()
        {
            return StringCodec.ResolveString(7, 'è', 1527787338);
        }
        /// <summary>
        /// Passes exactly the same three arguments as GetSubtitleText, so both getters yield
        /// whatever ResolveString returns for that one input.
        /// </summary>
        [SpecialName]
        internal static string GetKeyPrefixText()
        {
            return StringCodec.ResolveString(0, '\r', 1527787341);
        }
        [SpecialName]
        internal static string GetPathText()
        {
            return StringCodec.ResolveString(4, '\u0095', 1527787337);
        }
        [SpecialName]
        internal static string GetFormatText()
        {
            return StringCodec.ResolveString(7, 'Á', 1527787338);
        }
        [SpecialName]
        internal static string GetHeaderText()
        {
            return StringCodec.ResolveString(1, '1', 1527787340);
        }
        /// <summary>
        /// The runtime runs this once per application domain before the first access to any static
        /// member, so Bootstrap.Initialize precedes every getter and helper. If it throws, the type
        /// becomes unusable and later accesses throw TypeInitializationException.
        /// </summary>
        static TextResources()
        {
            Bootstrap.Initialize();
        }
        /// <summary>
        /// Assigns imageIndex to the button's ImageIndex. The generic constraint lets the property
        /// be set directly on ToolBarButton without a cast.
        /// </summary>
        internal static void ApplyToolBarButtonImage<T0>(T0 button, int imageIndex, short key, char salt) where T0: ToolBarButton
        {
            button.ImageIndex = imageIndex;
        }
        /// <summary>
        /// Returns the component's Site, which is null when the component has not been added to a
        /// container.
        /// </summary>
        internal static ISite GetComponentSite<T0>(T0 component, short key, char salt) where T0: Component
        {
            return component.Site;
        }
        /// <summary>
        /// Moves the stream to the given position. A stream that cannot seek throws
        /// NotSupportedException from the Position setter.
        /// </summary>
        internal static void SeekStream<T0>(T0 stream, long position, int key, short salt) where T0: Stream
        {
            stream.Position = position;
        }
        /// <summary>
        /// Closes the writer, after which further writes to it fail.
        /// </summary>
        internal static void CloseWriter<T0>(T0 writer, char key, short salt) where T0: TextWriter
        {
            writer.Close();
        }
        /// <summary>
        /// The constraint is only class, so dsa is cast through object to DSACryptoServiceProvider
        /// at run time, and any other type throws InvalidCastException. Returns true only when
        /// signature verifies against data under that provider's key.
        /// </summary>
        internal static bool VerifyData<T0>(T0 dsa, byte[] data, byte[] signature, int key, int salt) where T0: class
        {
            return ((DSACryptoServiceProvider)(object)dsa).VerifyData(data, signature);
        }
        /// <summary>
        /// Holds references to the controls of an options panel: a tool tip and its component
        /// container, two header group boxes, an on/off pair of radio buttons, input and output
        /// text boxes and four labels. No layout, construction or event wiring happens here.
        /// </summary>
        internal sealed class OptionsPanel
        {
            internal ToolTip HelpToolTip;
            internal IContainer Components;
            internal HeaderGroupBox FirstSelector;
            internal RadioButton OptionOn;
            internal RadioButton OptionOff;
            internal HeaderGroupBox SecondSelector;
            internal TextBox InputBox;
            internal TextBox OutputBox;
            internal Label HintLabel;
            internal Label TitleLabel;
            internal Label StatusLabel;
            internal Label DescriptionLabel;
        }
    }
}
