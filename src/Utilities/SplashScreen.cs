/*
 * Shows a borderless, centered splash form on its own STA thread and removes it later. ShowSplash
 * ends any earlier splash thread, builds a new form on the caller's thread, then starts a thread
 * whose RunDialog runs that form. CloseSplash runs the close on the form's thread through Invoke
 * and then ends the thread. The static Instance and UiThread fields link these calls, so
 * ShowSplash must come before CloseSplash.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace Utilities
{
	public sealed class SplashScreen : Form
	{
		/// <summary>
		/// The current splash form: ShowSplash sets it, RunDialog reads it on the new thread, and
		/// CloseSplash clears it.
		/// </summary>
		public static SplashScreen Instance;

		/// <summary>
		/// The thread that runs Instance; while it is non-null, a splash may still be live.
		/// </summary>
		public static Thread UiThread;

		private Label runtimeLabel;

		private Label versionLabel;

		private Label infoCaptionLabel;

		private Label runtimeCaptionLabel;

		private LinkLabel websiteLink;

		private readonly bool alternateCaption;

		private PictureBox stripImage;

		private rK.DialogControls controls;

		static SplashScreen()
		{
Bootstrap.Initialize();
		}

		public SplashScreen(string title, string status, string version, bool alternate, bool unused)
		{
this.controls = new rK.DialogControls();
this.stripImage = new PictureBox();
this.controls.title = title;
this.controls.message = version;
this.alternateCaption = alternate;
// Must run before LayoutControls and the label writes below, because it creates the labels they
// use.
this.InitializeComponent();
HeaderGroupBox.SetTopMost<Form>(this, true, 20, 126);
ProjectSettingsForm.SetAutoScale<Form>(this, false, 'Ύ', 929);
ControlHelpers.SetControlText<string, Control>(this.controls.label, ErrorBase.ConcatStrings<string, string>(alternate ? StringDecoder.DecodeString(1133273644, 9L, 0, 10L) : StringDecoder.DecodeString(1133273633, 7L, 4, 2L), ExtensionHelpers.MenuHeaderSource(387212738, 0, 4), '¿', '\u009E'), 454, 'Ɵ');
this.LayoutControls(status);
this.versionLabel.Text = SplashScreen.TrimVersionText(version);
this.runtimeLabel.Text = Environment.Version.ToString();
		}

		internal static string TrimVersionText(string text)
		{
return StringDecoder.HelperException.TrimText<string>(text, new char[] { '0', '.' }, 126, 't');
		}

		/// <summary>
		/// Keeps the strip's X equal to the main picture's X. When an image is loaded, the strip
		/// goes 2 pixels below that image, e.g. a picture Y of 17 and an image 100 high give 119.
		/// Otherwise the strip keeps its current Y.
		/// </summary>
		private void PositionImage()
		{
Point bannerX = DelimiterSettingsDialog.GetLocation<Control>(this.controls.pictureBox, 381, 259);
int x = RoundedPanel.GetPointX(ref bannerX, 744, 'ʕ');
int y;
if (FrameNode.GetImage<PictureBox>(this.controls.pictureBox, 'Ǘ', 'Ǫ') != null)
{
	Point bannerY = DelimiterSettingsDialog.GetLocation<Control>(this.controls.pictureBox, 930, 988);
	y = ControlHelpers8.GetPointY(ref bannerY, 'ʳ', 708) + this.controls.pictureBox.Image.Height + 2;
}
else
{
	y = this.stripImage.Location.Y;
}
this.stripImage.Location = new Point(x, y);
		}

		private void LayoutControls(string status)
		{
// Builds the strip, sizes it 330x30 and loads its image, then moves four labels down by 15 pixels.
// Any exception skips the remaining steps.
try
{
	this.stripImage = new PictureBox();
	this.PositionImage();
	ControlHelpers7.SetSize<Control>(this.stripImage, new Size(330, 30), 583, 536);
	TextCodec.SetPictureImage<Image, PictureBox>(this.stripImage, ControlStyler2.LoadImageFromFile<string>(ExecAction.MenuLabelSource(3, null, 531700820, 4), 'ϑ', 908), 'ə', 'ɤ');
	int marginx = 15;
	Point labelX = DelimiterSettingsDialog.GetLocation<Control>(this.controls.label, 612, 538);
	Point labelY = DelimiterSettingsDialog.GetLocation<Control>(this.controls.label, 214, 168);
	ControlHelpers7.SetLocation<Control>(this.controls.label, new Point(RoundedPanel.GetPointX(ref labelX, 480, 'Ɲ'), ControlHelpers8.GetPointY(ref labelY, 'ā', 374) + marginx), 768, 859);
	Point versionX = DelimiterSettingsDialog.GetLocation<Control>(this.versionLabel, 725, 683);
	Point versionY = DelimiterSettingsDialog.GetLocation<Control>(this.versionLabel, 521, 631);
	ControlHelpers7.SetLocation<Control>(this.versionLabel, new Point(RoundedPanel.GetPointX(ref versionX, 250, '\u0087'), ControlHelpers8.GetPointY(ref versionY, 'İ', 327) + marginx), 979, 904);
	Point captionX = DelimiterSettingsDialog.GetLocation<Control>(this.runtimeCaptionLabel, 918, 1000);
	Point captionY = DelimiterSettingsDialog.GetLocation<Control>(this.runtimeCaptionLabel, 820, 842);
	ControlHelpers7.SetLocation<Control>(this.runtimeCaptionLabel, new Point(RoundedPanel.GetPointX(ref captionX, 6, '{'), ControlHelpers8.GetPointY(ref captionY, '~', 9) + marginx), 633, 546);
	// Here the Y comes from the label's own Location.
	this.runtimeLabel.Location = new Point(DelimiterSettingsDialog.GetLocation<Control>(this.runtimeLabel, 962, 956).X, this.runtimeLabel.Location.Y + marginx);
	// The strip is added last, so a failure in any earlier step leaves it off the panel.
	this.controls.panel.Controls.Add(this.stripImage);
}
catch
{
	// Only on failure: a non-null status that differs from the resolved string is put in front of
	// the label text and repainted at once.
	if (status != null && !status.Equals(StringCodec.ResolveString(5, 'Y', 1527787336)))
	{
		this.controls.label.Text = status + ExtensionHelpers.MenuHeaderSource(387219342, 16, 6) + this.controls.label.Text;
		this.controls.label.Update();
	}
}
		}

		/// <summary>
		/// Runs on UiThread; the empty catch keeps an exception on this thread from ending the
		/// process.
		/// </summary>
		private static void RunDialog()
		{
try
{
	ConfigItem.RunForm<Form>(SplashScreen.Instance, 365, 'ź');
}
catch
{
}
		}

		public static void ShowSplash(string title, string status, string text, string version, bool alternate)
		{
try
{
	if (SplashScreen.UiThread != null)
	{
		ConstraintBuilder.DecodeHelpers.AbortThread<Thread>(SplashScreen.UiThread, 260, 351);
		SplashScreen.UiThread = null;
		SplashScreen.Instance = null;
	}
	// A new splash is built only when none exists; an earlier form is dropped along with its
	// thread above.
	if (SplashScreen.Instance == null)
	{
		// The form is built on the caller's thread but run on UiThread.
		SplashScreen.Instance = new SplashScreen(title, status, version, alternate, true);
		SplashScreen.UiThread = new Thread(new ThreadStart(SplashScreen.RunDialog));
		IdentityWrapper.SetIsBackground<Thread>(SplashScreen.UiThread, true, 918, 910);
		LocalizedStrings.SetApartment<Thread>(SplashScreen.UiThread, ApartmentState.STA, 875, 'ͻ');
		SplashScreen.UiThread.Start();
	}
}
catch
{
}
		}

		public static void CloseSplash()
		{
try
{
	if (SplashScreen.Instance != null)
	{
		// The splash belongs to its own thread; the close is run there, before that thread is
		// ended below.
		Form splash = SplashScreen.Instance;
		// Invoke throws if the form's handle doesn't exist yet; the outer catch then skips the
		// rest, and Instance and UiThread stay set.
		splash.Invoke(new MethodInvoker(delegate { SessionSettings2.ActivateOrClose<Form>(splash, 'Ɍ', 616); }));
		SplashScreen.Instance = null;
	}
	// Only a live thread is ended.
	if (SplashScreen.UiThread != null && PageLoader.IsThreadAlive<Thread>(SplashScreen.UiThread, 'ĉ', 'ě'))
	{
		ConstraintBuilder.DecodeHelpers.AbortThread<Thread>(SplashScreen.UiThread, 7, 92);
		SplashScreen.UiThread = null;
	}
}
catch
{
}
		}

		protected override void Dispose(bool disposing)
		{
// Disposes the component container, then the form itself.
if (disposing && this.controls.components != null)
{
	ProjectView.DisposeContainer<Container>(this.controls.components, 27, 24);
}
base.Dispose(disposing);
		}

		/// <summary>
		/// The panel fills the form inside a 2-pixel padding (514x282 client, 510x278 panel). The
		/// text box and info caption are hidden, and layout is suspended until every control is
		/// set.
		/// </summary>
		private void InitializeComponent()
		{
ComponentResourceManager resources = new ComponentResourceManager(typeof(SplashScreen));
this.controls.panel = new Panel();
this.controls.pictureBox = new PictureBox();
this.runtimeLabel = new Label();
this.versionLabel = new Label();
this.controls.textBox = new TextBox();
this.infoCaptionLabel = new Label();
this.runtimeCaptionLabel = new Label();
this.controls.label = new Label();
this.websiteLink = new LinkLabel();
StringTrimmer.BeginLayout<Control>(this.controls.panel, 364, 358);
((ISupportInitialize)this.controls.pictureBox).BeginInit();
SettingsForm.SuspendControlLayout<Control>(this, '\u0378', '̫');
ControlStyler2.SetBackColor<Control>(this.controls.panel, CultureScope.GetBorderColor(983, 'Ν'), 'Ž', 362);
ColumnSettings.SetBackgroundImage<Control, Image>(this.controls.panel, (Image)StrikeButton.GetResourceObject<ResourceManager, string>(resources, StringDecoder3.DecodeString(0, 1820852875, null), 'F', 114), '\u0099', 246);
SampleTypeC.GetControls<Control>(this.controls.panel, 958, 1000).Add(this.controls.pictureBox);
SampleTypeC.GetControls<Control>(this.controls.panel, 83, 5).Add(this.runtimeLabel);
SampleTypeC.GetControls<Control>(this.controls.panel, 383, 297).Add(this.versionLabel);
SampleTypeC.GetControls<Control>(this.controls.panel, 373, 291).Add(this.controls.textBox);
SampleTypeC.GetControls<Control>(this.controls.panel, 278, 320).Add(this.infoCaptionLabel);
SampleTypeC.GetControls<Control>(this.controls.panel, 168, 254).Add(this.runtimeCaptionLabel);
SampleTypeC.GetControls<Control>(this.controls.panel, 37, 115).Add(this.controls.label);
SampleTypeC.GetControls<Control>(this.controls.panel, 578, 532).Add(this.websiteLink);
LoginForm.SetDock<Control>(this.controls.panel, DockStyle.Fill, 'ȧ', 583);
ControlHelpers7.SetLocation<Control>(this.controls.panel, new Point(2, 2), 501, 430);
XmlHelpers.SetControlName<string, Control>(this.controls.panel, StringDecoder.DecodeString(1133278538, 10L, 1, 3L), 650, 749);
ControlHelpers7.SetSize<Control>(this.controls.panel, new Size(510, 278), 9, 86);
ControlSizer.SetTabIndex<Control>(this.controls.panel, 0, 920, 'ΰ');
FrameNode.AddClick<EventHandler, Control>(this.controls.panel, new EventHandler(this.OnPanelClick), 23, 79);
PreferencePanel.SetAnchor<Control>(this.controls.pictureBox, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, 140, 129);
ControlStyler2.SetBackColor<Control>(this.controls.pictureBox, ConstraintBuilder.DecodeHelpers.GetTransparentColor('ú', 'Ï'), 'è', 255);
TextCodec.SetPictureImage<Image, PictureBox>(this.controls.pictureBox, (Image)StrikeButton.GetResourceObject<ResourceManager, string>(resources, StringDecoder.DecodeString(1133273622, 9L, 2, 14L), 'Ǵ', 448), 'Ω', 'Δ');
ControlHelpers7.SetLocation<Control>(this.controls.pictureBox, new Point(92, 17), 235, 176);
XmlHelpers.SetControlName<string, Control>(this.controls.pictureBox, StringCodec.ResolveString(4, '\u0091', 1527787446), 140, 235);
ControlHelpers7.SetSize<Control>(this.controls.pictureBox, new Size(330, 132), 181, 234);
HardwareFingerprint.SetPictureSizeMode<PictureBox>(this.controls.pictureBox, PictureBoxSizeMode.CenterImage, 145, 170);
LinkStructureTree.SetPictureTabIndex<PictureBox>(this.controls.pictureBox, 17, '͎', 887);
FormHelpers.SetTabStop<PictureBox>(this.controls.pictureBox, false, 'Ā', 354);
ReaderState.AddResizeHandler<EventHandler, Control>(this.controls.pictureBox, new EventHandler(this.OnImageResize), 628, 560);
FrameNode.AddClick<EventHandler, Control>(this.controls.pictureBox, new EventHandler(this.OnImageClick), 718, 662);
PreferencePanel.SetAnchor<Control>(this.runtimeLabel, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, 45, 32);
ControlHelpers7.SetLocation<Control>(this.runtimeLabel, new Point(218, 201), 467, 392);
XmlHelpers.SetControlName<string, Control>(this.runtimeLabel, StringDecoder.DecodeString(1133279130, 10L, 3, 4L), 254, 153);
ControlHelpers7.SetSize<Control>(this.runtimeLabel, new Size(188, 16), 888, 807);
ControlSizer.SetTabIndex<Control>(this.runtimeLabel, 16, 804, '̌');
PreferencePanel.SetAnchor<Control>(this.versionLabel, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, 211, 222);
ControlHelpers7.SetLocation<Control>(this.versionLabel, new Point(218, 182), 636, 551);
XmlHelpers.SetControlName<string, Control>(this.versionLabel, CollectionCloner.MenuLabelLookup(7, 23, 425940518, null), 612, 515);
ControlHelpers7.SetSize<Control>(this.versionLabel, new Size(188, 16), 330, 277);
ControlSizer.SetTabIndex<Control>(this.versionLabel, 15, 733, '˵');
PreferencePanel.SetAnchor<Control>(this.controls.textBox, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, 760, 757);
HeaderGroupBox.SetBorderStyle<TextBoxBase>(this.controls.textBox, BorderStyle.None, 'x', 38);
ControlHelpers7.SetLocation<Control>(this.controls.textBox, new Point(220, 220), 631, 556);
XmlHelpers.SetControlName<string, Control>(this.controls.textBox, StringDecoder3.DecodeString(3, 1820858839, null), 867, 772);
ControlHelpers7.SetSize<Control>(this.controls.textBox, new Size(188, 13), 823, 872);
ControlSizer.SetTabIndex<Control>(this.controls.textBox, 14, 542, 'ȶ');
ControlHelpers4.SetVisible<Control>(this.controls.textBox, false, 328, 354);
PreferencePanel.SetAnchor<Control>(this.infoCaptionLabel, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, 409, 404);
ControlHelpers7.SetLocation<Control>(this.infoCaptionLabel, new Point(88, 220), 894, 805);
XmlHelpers.SetControlName<string, Control>(this.infoCaptionLabel, StringDecoder3.DecodeString(2, 1820858620, null), 295, 320);
ControlHelpers7.SetSize<Control>(this.infoCaptionLabel, new Size(38, 16), 455, 408);
ControlSizer.SetTabIndex<Control>(this.infoCaptionLabel, 13, 384, 'ƨ');
ControlHelpers.SetControlText<string, Control>(this.infoCaptionLabel, CollectionCloner.MenuLabelLookup(2, 14, 425935295, null), 307, 'Ū');
ControlHelpers4.SetVisible<Control>(this.infoCaptionLabel, false, 915, 953);
PreferencePanel.SetAnchor<Control>(this.runtimeCaptionLabel, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, 997, 1000);
ControlHelpers7.SetLocation<Control>(this.runtimeCaptionLabel, new Point(88, 201), 155, 192);
XmlHelpers.SetControlName<string, Control>(this.runtimeCaptionLabel, CollectionCloner.MenuLabelLookup(8, 18, 425939423, null), 492, 395);
ControlHelpers7.SetSize<Control>(this.runtimeCaptionLabel, new Size(113, 16), 82, 13);
this.runtimeCaptionLabel.TabIndex = 12;
this.runtimeCaptionLabel.Text = ControlHelpers2.ResourceDecoder.DecodeString(1, 1336375713, 7L);
this.controls.label.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
this.controls.label.Location = new Point(88, 182);
this.controls.label.Name = ControlHelpers2.ResourceDecoder.DecodeString(6, 1336371333, 11L);
this.controls.label.Size = new Size(113, 16);
this.controls.label.TabIndex = 11;
this.controls.label.Text = ControlHelpers2.ResourceDecoder.DecodeString(5, 1336375740, 11L);
this.websiteLink.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
this.websiteLink.LinkColor = Color.Black;
this.websiteLink.Location = new Point(88, 245);
this.websiteLink.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(11, 1361769965, 13, 5);
this.websiteLink.Size = new Size(387, 17);
this.websiteLink.TabIndex = 10;
((Label)this.websiteLink).TabStop = true;
this.websiteLink.Text = ConfigHolder.TypeLookup.DecodeString(1, typeof(Equality.KeyHolder), null, 2095209261);
this.websiteLink.VisitedLinkColor = Color.Black;
this.websiteLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
this.AutoScaleBaseSize = new Size(5, 13);
this.BackColor = Color.Black;
this.ClientSize = new Size(514, 282);
this.Controls.Add(this.controls.panel);
this.FormBorderStyle = FormBorderStyle.None;
this.MaximizeBox = false;
this.MinimizeBox = false;
this.Name = CollectionCloner.MenuLabelLookup(3, 14, 425941267, null);
this.Padding = new Padding(2);
this.ShowInTaskbar = false;
this.StartPosition = FormStartPosition.CenterScreen;
this.controls.panel.ResumeLayout(false);
this.controls.panel.PerformLayout();
((ISupportInitialize)this.controls.pictureBox).EndInit();
this.ResumeLayout(false);
		}

		private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
BrowserHost.LogDiagnostics();
		}

		private void Dismiss()
		{
// Sets DialogResult to OK; both the panel and main-picture click handlers come here.
HeaderGroupBox.SetTopMost<Form>(this, false, 765, 663);
this.DialogResult = DialogResult.OK;
		}

		private void OnPanelClick(object sender, EventArgs e)
		{
this.Dismiss();
		}

		private void OnImageClick(object sender, EventArgs e)
		{
this.Dismiss();
		}

		private void OnImageResize(object sender, EventArgs e)
		{
// Keeps the strip aligned below the main picture whenever that picture resizes.
this.PositionImage();
		}
	}
}
