/*
 * A Windows Forms control that wraps a WebBrowser with a toolbar, an address box and a pin toggle,
 * and lets a host act on navigation. Construction runs Setup, which builds the controls, wires the
 * browser events and then navigates to the start address or the home URL. The browser's events
 * keep the toolbar buttons enabled or disabled. A URL that matches a command resource is cancelled
 * and runs a host action instead of loading. Popup windows are cancelled and opened as host tabs,
 * or, while the control is pinned, the pin icon flashes instead. CaptureResponse fills Document
 * with response bodies until OnPageLoaded sets loadCompleted, and Navigate clears that flag again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using System.Runtime.CompilerServices;
using Velrinia.WebSpider;

namespace Utilities
{
    public partial class SpiderBrowser : UserControl
    {
        /// <summary>
        /// Static, so every instance shares one value, and each Setup overwrites it. NavigateHome
        /// reads it.
        /// </summary>
        public static string CurrentUrl;
        internal WebBrowser Browser;
        private HoverToolBar toolBar;
        private ToolBarButton forwardButton;
        private ToolBarButton reloadButton;
        private ToolBarButton searchButton;
        private IContainer components;
        private TextBox addressBox;
        private ToolBarButton pinButton;
        private ProjectHost2 host;
        private ImageList pictureImages;
        /// <summary>
        /// Volatile because CaptureResponse reads it from a callback. Navigate sets it to false and
        /// OnPageLoaded sets it to true, and CaptureResponse ignores data while it is true.
        /// </summary>
        private volatile bool loadCompleted;
        private PageLoadedHandler pageLoadedHandlers;
        private NavigatedHandler navigatedHandlers;
        /// <summary>
        /// Null until Reset creates it, and CaptureResponse records nothing while it is null.
        /// </summary>
        public PageData Document;
        /// <summary>
        /// Holds one URL and body pair, and Set replaces both together.
        /// </summary>
        public class PageData
        {
            public string Url;
            public byte[] Content = null;
            public void Set(string c, byte[] d)
            {
                Url = c;
                Content = d;
            }
        }
        /// <summary>
        /// Created by the field initializer, so it exists before InitializeComponent fills in its
        /// buttons, panel and picture. Its Tag is the key passed to host.SetTabTitle.
        /// </summary>
        private ControlHelpers2.ToolbarControls toolbarControls = new ControlHelpers2.ToolbarControls();
        /// <summary>
        /// c is the host, d is the start address and e is the tag used when the host tab title is
        /// updated.
        /// </summary>
        public SpiderBrowser(ProjectHost2 c, string d, object e)
        {
            Initialize(c, d, e);
        }
        /// <summary>
        /// Builds the control with no host and no tag.
        /// </summary>
        public SpiderBrowser(string c)
        {
            Initialize(null, c, null);
        }
        /// <summary>
        /// Navigates to the blank-page resource and clears any current document before assigning
        /// DocumentText. A failing Write is ignored so the new HTML is still set.
        /// </summary>
        public void ShowHtml(string c)
        {
            Browser.Navigate(Resources.OBLANKPAGE);
            try
            {
                if (Browser.Document != null)
                    Browser.Document.Write(string.Empty);
            }
            catch (Exception) { }
            Browser.DocumentText = c;
            ActiveControl = addressBox;
        }
        /// <summary>
        /// Hides four buttons and shrinks the toolbar by four button widths. It moves the address
        /// box left and widens it by the same amount, so its right edge stays where it was. For
        /// example, a button width of 30 gives c = 120: the toolbar loses 120 pixels, and the box
        /// moves 120 left and grows 120 wider. The shift is relative to current positions, so each
        /// call applies it again.
        /// </summary>
        public void LayoutToolbar()
        {
            int c = 0;
            toolbarControls.ButtonThree.Visible = false;
            toolbarControls.ButtonFour.Visible = false;
            searchButton.Visible = false;
            toolbarControls.ButtonFive.Visible = false;
            Size d = toolBar.ButtonSize;
            c = d.Width * 4;
            toolBar.Width -= c;
            addressBox.Location = new Point(addressBox.Location.X - c, addressBox.Location.Y);
            addressBox.Width += c;
            toolBar.Refresh();
        }
        public delegate void PageLoadedHandler(object sender, EventArgs e);
        public delegate void NavigatedHandler(object sender, EventArgs e);
        /// <summary>
        /// The Synchronized accessors lock while the delegate is combined or removed.
        /// </summary>
        public event PageLoadedHandler PageLoaded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                pageLoadedHandlers = (PageLoadedHandler)Delegate.Combine(pageLoadedHandlers, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                pageLoadedHandlers = (PageLoadedHandler)Delegate.Remove(pageLoadedHandlers, value);
            }
        }
        /// <summary>
        /// Sets loadCompleted before calling the handlers, so no further CaptureResponse data is
        /// stored once subscribers hear the page has loaded. Both DocumentCompleted and the stop
        /// button call it.
        /// </summary>
        protected virtual void OnPageLoaded(EventArgs c)
        {
            loadCompleted = true;
            if (pageLoadedHandlers != null)
                pageLoadedHandlers(this, c);
        }
        public event NavigatedHandler Navigated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                navigatedHandlers = (NavigatedHandler)Delegate.Combine(navigatedHandlers, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                navigatedHandlers = (NavigatedHandler)Delegate.Remove(navigatedHandlers, value);
            }
        }
        /// <summary>
        /// Raised by CaptureResponse each time it stores a body.
        /// </summary>
        protected virtual void OnNavigated(EventArgs c)
        {
            if (navigatedHandlers != null)
                navigatedHandlers(this, c);
        }
        /// <summary>
        /// Reapplies the toolbar layout and starts a fresh, empty PageData, which lets
        /// CaptureResponse start recording.
        /// </summary>
        public void Reset()
        {
            LayoutToolbar();
            Document = new PageData();
        }
        /// <summary>
        /// The images are refreshed only after Setup has created and configured the toolbar.
        /// </summary>
        private void Initialize(ProjectHost2 c, string d, object e)
        {
            Setup(c, d, e);
            toolBar.RefreshImages();
        }
        /// <summary>
        /// The order matters. The host and tag are stored and CurrentUrl is computed first.
        /// InitializeComponent must create Browser before rg wires its events, and the events must
        /// be wired before the first navigation so the toolbar reacts to it. Back, forward, stop
        /// and print start disabled until browser events enable them.
        /// </summary>
        private void Setup(ProjectHost2 c, string d, object e)
        {
            ToolTip g;

            host = c;
            toolbarControls.Tag = e;
            // Prefixes the host install path, or an empty string without a host. For example, a
            // path of "C:\app\" and d of "start.html" give "C:\app\start.html".
            CurrentUrl = (c != null ? c.ReadInstallPath() : "") + d;
            InitializeComponent();
            rg();
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            toolbarControls.ButtonOne.Enabled = false;
            forwardButton.Enabled = false;
            toolbarControls.ButtonTwo.Enabled = false;
            reloadButton.Enabled = true;
            toolbarControls.ButtonFour.Enabled = true;
            toolbarControls.ButtonFive.Enabled = true;
            searchButton.Enabled = true;
            toolbarControls.ButtonThree.Enabled = false;
            Dock = DockStyle.Fill;
            toolbarControls.Picture.Image = pictureImages.Images[0];
            g = new ToolTip();
            g.SetToolTip(addressBox, Resources.OWAIT);
            g.SetToolTip(toolbarControls.Picture, Resources.OWROOT);
            // A null address goes home, where CurrentUrl is then just the prefix.
            if (d != null)
                Navigate(d);
            else
                NavigateHome();
            addressBox.Click += new EventHandler(OnAddressClick);
            ControlStyler2.ApplyThemeToCollection(Controls);
        }
        /// <summary>
        /// Wires every browser event handler. It must run after InitializeComponent has created
        /// Browser.
        /// </summary>
        private void rg()
        {
            Browser.Navigating += new WebBrowserNavigatingEventHandler(OnNavigating);
            Browser.Navigated += new WebBrowserNavigatedEventHandler(OnBrowserNavigated);
            Browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted);
            Browser.DocumentTitleChanged += new EventHandler(OnDocumentTitleChanged);
            Browser.CanGoBackChanged += new EventHandler(OnCanGoBackChanged);
            Browser.CanGoForwardChanged += new EventHandler(OnCanGoForwardChanged);
            Browser.NewWindow += new CancelEventHandler(OnNewWindow);
        }
        /// <summary>
        /// Disposes the toolbar explicitly when disposing managed resources, then defers to the
        /// base class.
        /// </summary>
        protected override void Dispose(bool c)
        {
            if (c)
                toolBar.Dispose();
            base.Dispose(c);
        }
        public string GetAddress()
        {
            return addressBox.Text;
        }
        public void NavigateHome()
        {
            Navigate(CurrentUrl);
        }
        /// <summary>
        /// With a project open, navigates to the saved preference value, and otherwise to
        /// CurrentUrl. It dereferences host, so it needs a host.
        /// </summary>
        public void RestoreLastPage()
        {
            if (this.host.HasProject())
            {
                Navigate(((HostBase)this.host).GetProjectContext().GetPreferences().savePreference.v());
            }
            else
                NavigateHome();
        }
        /// <summary>
        /// Dispatches on the clicked button's identity. Any exception is shown in an error dialog,
        /// and the finally block always restores the cursor. The pin button has no branch because
        /// its ToggleButton style flips Pushed on its own.
        /// </summary>
        private void OnToolBarButtonClick(object c, ToolBarButtonClickEventArgs d)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (d.Button == toolbarControls.ButtonOne)
                    Browser.GoBack();
                else if (d.Button == forwardButton)
                    Browser.GoForward();
                else if (d.Button == reloadButton)
                    Browser.Refresh(WebBrowserRefreshOption.Completely);
                else if (d.Button == searchButton)
                    Browser.GoSearch();
                else if (d.Button == toolbarControls.ButtonFour)
                    RestoreLastPage();
                else if (d.Button == toolbarControls.ButtonFive)
                    Browser.GoHome();
                else if (d.Button == toolbarControls.ButtonThree)
                    PrintPage();
                else if (d.Button == toolbarControls.ButtonTwo)
                {
                    // Stopping is treated as a finished load, so capture stops and PageLoaded
                    // subscribers are notified.
                    Browser.Stop();
                    toolbarControls.ButtonTwo.Enabled = false;
                    OnPageLoaded(EventArgs.Empty);
                }
            }
            catch (Exception e)
            {
                MessageDialog.ShowSimpleDialog(this, SystemIcons.Error, Resources.ORESET, e.Message, null);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Always returns true, so the print button is enabled after each completed document.
        /// </summary>
        private bool CanPrint()
        {
            return true;
        }
        private void PrintPage()
        {
            Browser.Print();
        }
        /// <summary>
        /// "about:blank" in any letter case returns without changing anything, so loadCompleted
        /// keeps its value. Otherwise the flag is cleared so capture resumes. Exceptions from
        /// Browser.Navigate are swallowed, and the cursor is reset afterwards.
        /// </summary>
        public void Navigate(string c)
        {
            if (c.ToLower().Equals("about:blank"))
                return;
            loadCompleted = false;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                addressBox.Text = c;
                Browser.Navigate(c);
            }
            catch (Exception) { }
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// The AddRange order sets the button order on the toolbar, and ImageIndex 0 to 8 select
        /// images from the tbImages stream. The pin button starts pushed, so a new control is
        /// pinned.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ResourceManager resources = new ResourceManager(typeof(SpiderBrowser));
            Browser = new WebBrowser();
            toolBar = new HoverToolBar();
            toolbarControls.ButtonOne = new ToolBarButton();
            forwardButton = new ToolBarButton();
            toolbarControls.ButtonTwo = new ToolBarButton();
            reloadButton = new ToolBarButton();
            toolbarControls.ButtonFour = new ToolBarButton();
            toolbarControls.ButtonFive = new ToolBarButton();
            searchButton = new ToolBarButton();
            toolbarControls.ButtonThree = new ToolBarButton();
            pinButton = new ToolBarButton();
            toolbarControls.ImageList = new ImageList(components);
            toolbarControls.ButtonPanel = new Panel();
            toolbarControls.Picture = new PictureBox();
            addressBox = new TextBox();
            pictureImages = new ImageList(components);
            toolbarControls.ButtonPanel.SuspendLayout();
            SuspendLayout();
            Browser.Dock = DockStyle.Fill;
            Browser.Location = new Point(0, 30);
            Browser.Size = new Size(552, 418);
            Browser.TabIndex = 1;
            toolBar.Appearance = ToolBarAppearance.Flat;
            toolBar.Buttons.AddRange(new ToolBarButton[]
			{
				toolbarControls.ButtonOne,
				forwardButton,
				toolbarControls.ButtonTwo,
				reloadButton,
				toolbarControls.ButtonFour,
				toolbarControls.ButtonFive,
				searchButton,
				toolbarControls.ButtonThree,
				pinButton
			});
            toolBar.Divider = false;
            toolBar.DropDownArrows = true;
            toolBar.ImageList = toolbarControls.ImageList;
            toolBar.Name = Resources.RESTBAR;
            toolBar.ShowToolTips = true;
            toolBar.Size = new Size(552, 30);
            toolBar.TabIndex = 2;
            toolBar.Wrappable = false;
            toolBar.ButtonClick += new ToolBarButtonClickEventHandler(OnToolBarButtonClick);
            toolbarControls.ButtonOne.ImageIndex = 0;
            toolbarControls.ButtonOne.ToolTipText = Resources.OBACK;
            forwardButton.ImageIndex = 1;
            forwardButton.ToolTipText = Resources.OFORWARD;
            toolbarControls.ButtonTwo.ImageIndex = 2;
            toolbarControls.ButtonTwo.ToolTipText = Resources.OSTOP;
            reloadButton.ImageIndex = 3;
            reloadButton.ToolTipText = Resources.ORELOAD;
            toolbarControls.ButtonFour.ImageIndex = 4;
            toolbarControls.ButtonFour.ToolTipText = Resources.OHOME;
            toolbarControls.ButtonFive.ImageIndex = 5;
            toolbarControls.ButtonFive.ToolTipText = Resources.ORESULT;
            searchButton.ImageIndex = 6;
            searchButton.ToolTipText = Resources.OFIND;
            toolbarControls.ButtonThree.ImageIndex = 7;
            toolbarControls.ButtonThree.ToolTipText = Resources.OREF;
            pinButton.ImageIndex = 8;
            pinButton.Pushed = true;
            pinButton.Style = ToolBarButtonStyle.ToggleButton;
            pinButton.ToolTipText = Resources.OSHOW;
            toolbarControls.ImageList.ColorDepth = ColorDepth.Depth16Bit;
            toolbarControls.ImageList.ImageSize = new Size(23, 23);
            toolbarControls.ImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("tbImages.ImageStream")));
            toolbarControls.ImageList.TransparentColor = Color.Transparent;
            toolbarControls.ButtonPanel.Controls.AddRange(new Control[]
			{
				toolbarControls.Picture,
				Browser,
				addressBox,
				toolBar
			});
            toolbarControls.ButtonPanel.Dock = DockStyle.Fill;
            toolbarControls.ButtonPanel.Name = Resources.RESOB;
            toolbarControls.ButtonPanel.Size = new Size(552, 448);
            toolbarControls.ButtonPanel.TabIndex = 5;
            toolbarControls.Picture.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            toolbarControls.Picture.Location = new Point(522, 5);
            toolbarControls.Picture.Name = Resources.RESMPIC;
            toolbarControls.Picture.Size = new Size(20, 20);
            toolbarControls.Picture.TabIndex = 4;
            toolbarControls.Picture.TabStop = false;
            toolbarControls.Picture.Click += new EventHandler(OnGoClick);
            toolbarControls.Picture.MouseEnter += new EventHandler(OnPictureMouseEnter);
            toolbarControls.Picture.MouseLeave += new EventHandler(OnPictureMouseLeave);
            addressBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            addressBox.Location = new Point(290, 5);
            addressBox.Name = Resources.RESTB;
            addressBox.Size = new Size(225, 20);
            addressBox.TabIndex = 3;
            addressBox.Text = Resources.OBLANK;
            addressBox.KeyDown += new KeyEventHandler(OnAddressKeyDown);
            addressBox.KeyPress += new KeyPressEventHandler(OnAddressKeyPress);
            pictureImages.ColorDepth = ColorDepth.Depth16Bit;
            pictureImages.ImageSize = new Size(20, 20);
            pictureImages.ImageStream = ((ImageListStreamer)(resources.GetObject("mi.ImageStream")));
            pictureImages.TransparentColor = Color.Transparent;
            AutoScroll = true;
            Controls.Add(toolbarControls.ButtonPanel);
            Name = Resources.RESMT;
            Size = new Size(552, 448);
            toolbarControls.ButtonPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        /// <summary>
        /// Enter navigates to whatever is typed in the address box.
        /// </summary>
        private void OnAddressKeyDown(object c, KeyEventArgs d)
        {
            if (d.KeyCode == Keys.Return)
                Navigate(addressBox.Text);
        }
        /// <summary>
        /// Enables the back button only while the browser has history to go back to.
        /// </summary>
        private void OnCanGoBackChanged(object c, EventArgs d)
        {
            toolbarControls.ButtonOne.Enabled = Browser.CanGoBack;
        }
        private void OnCanGoForwardChanged(object c, EventArgs d)
        {
            forwardButton.Enabled = Browser.CanGoForward;
        }
        /// <summary>
        /// Marks the Enter character as handled so the text box does not process it after
        /// OnAddressKeyDown has navigated.
        /// </summary>
        private void OnAddressKeyPress(object c, KeyPressEventArgs d)
        {
            if (d.KeyChar == '\r')
            {
                d.Handled = true;
            }
        }
        private void OnGoClick(object c, EventArgs d)
        {
            Navigate(addressBox.Text);
        }
        /// <summary>
        /// Pinned means the toggle is pushed, and HandlePopup then suppresses popups.
        /// </summary>
        public bool IsPinned()
        {
            return pinButton.Pushed;
        }
        public void SetPinned(bool c)
        {
            pinButton.Pushed = c;
        }
        /// <summary>
        /// Clears the pin image, repaints, and blocks the calling thread for 200 ms. It then shows
        /// the last image in the list, which is index 8 when the list holds nine images.
        /// </summary>
        public void FlashIcon()
        {
            int c = toolbarControls.ImageList.Images.Count - 1;
            pinButton.ImageIndex = -1;
            toolBar.Refresh();
            Thread.Sleep(200);
            pinButton.ImageIndex = c;
        }
        /// <summary>
        /// Returns at once after a page has loaded or while Document is null. Otherwise it takes i
        /// as a byte array and d as the URL. Each non-empty body overwrites the previous one and
        /// raises Navigated, and an empty or non-byte value is ignored.
        /// </summary>
        public void CaptureResponse(object c, ref object d, ref object e, ref object g, ref object i, ref object j, ref bool l)
        {
            if (loadCompleted == true)
                return;
            if (Document != null)
            {
                byte[] p = null;
                try { p = i as byte[]; }
                catch { }
                if (p != null && p.Length > 0)
                {
                    Document.Set(d as string, p);
                    OnNavigated(EventArgs.Empty);
                }
                return;
            }
        }
        /// <summary>
        /// Sets the cancel flag d from HandlePopup, using i as the popup URL.
        /// </summary>
        private void OnNewWindow3(ref object c, ref bool d, uint e, string g, string i)
        {
            d = HandlePopup(i);
        }
        /// <summary>
        /// Always returns true, so the caller cancels the popup. When unpinned it asks the host to
        /// open a tab for the URL and ignores any failure. When pinned it only flashes the icon.
        /// </summary>
        private bool HandlePopup(string c)
        {
            bool d = true;
            if (IsPinned() == false)
            {
                try
                {
                    host.CreateTab(Resources.WB, c);
                }
                catch { }
            }
            else
                FlashIcon();
            return d;
        }
        /// <summary>
        /// Reads the link attribute from the focused element and hands it to HandlePopup when it is
        /// present. e starts true, so the new window is cancelled either way.
        /// </summary>
        private void OnNewWindow(object c, CancelEventArgs d)
        {
            bool e = true;
            string g = Browser.Document.ActiveElement.GetAttribute(Resources.OLINKATTR);
            if (!string.IsNullOrEmpty(g))
            {
                e = HandlePopup(g);
            }
            d.Cancel = e;
        }
        /// <summary>
        /// Compares the full URL with fourteen command resources. A match cancels the navigation
        /// and either shows ProjectSettingsForm modally in one of five modes or calls a host
        /// action. Any other URL goes ahead, enables the stop button and shows the wait cursor
        /// until OnDocumentCompleted resets it.
        /// </summary>
        private void OnNavigating(object c, WebBrowserNavigatingEventArgs d)
        {
            bool e = false;
            string url = d.Url.ToString();
            if (url.Equals(Resources.OCMD1))
            {
                e = true;
                ProjectSettingsForm i = new ProjectSettingsForm(host);
                i.SetProjectMode(ProjectContext.PROJECT_MODE_ENUM.COPY_WEBSITE_FOR_OFFLINE_BROWSING);
                i.ShowDialog(host);
            }
            else if (url.Equals(Resources.OCMD2))
            {
                e = true;
                ProjectSettingsForm j = new ProjectSettingsForm(host);
                j.SetProjectMode(ProjectContext.PROJECT_MODE_ENUM.CRAWL_WEBSITE_FOR_FILES);
                j.ShowDialog(host);
            }
            else if (url.Equals(Resources.OCMD3))
            {
                e = true;
                ProjectSettingsForm l = new ProjectSettingsForm(host);
                l.SetProjectMode(ProjectContext.PROJECT_MODE_ENUM.DOWNLOAD_FILES_AT_KNOWN_ADDRESSES);
                l.ShowDialog(host);
            }
            else if (url.Equals(Resources.OCMD4))
            {
                e = true;
                ProjectSettingsForm p = new ProjectSettingsForm(host);
                p.SetProjectMode(ProjectContext.PROJECT_MODE_ENUM.CREATE_WEBSITE_MIRRORS);
                p.ShowDialog(host);
            }
            else if (url.Equals(Resources.OCMD5))
            {
                e = true;
                ProjectSettingsForm t = new ProjectSettingsForm(host);
                t.SetProjectMode(ProjectContext.PROJECT_MODE_ENUM.EXPLORE_WEBSITE_STRUCTURES);
                t.ShowDialog(host);
            }
            else if (url.Equals(Resources.OCMD6))
            {
                e = true;
                host.GetProjectState().C().J();
            }
            else if (url.Equals(Resources.OCMD7))
            {
                e = true;
                host.GetProjectState().C().G();
            }
            else if (url.Equals(Resources.OCMD8))
            {
                e = true;
                MainForm.SaveWindowStateAndExit(host);
            }
            else if (url.Equals(Resources.OCMD9))
            {
                e = true;
                host.GetProjectState().G().C();
            }
            else if (url.Equals(Resources.OCMD10))
            {
                e = true;
                host.GetProjectState().G().y();
            }
            else if (url.Equals(Resources.OCMD11))
            {
                e = true;
                host.GetProjectState().X().X();
            }
            else if (url.Equals(Resources.OCMD12))
            {
                e = true;
                BrowserHost.ReportToCaller(host, this);
            }
            else if (url.Equals(Resources.OCMD13))
            {
                e = true;
                host.GetProjectState().X().Q(this);
            }
            else if (url.Equals(Resources.OCMD14))
            {
                e = true;
                host.GetProjectState().H().A();
            }
            else
            {
                toolbarControls.ButtonTwo.Enabled = true;
                Cursor.Current = Cursors.WaitCursor;
            }
            d.Cancel = e;
        }
        /// <summary>
        /// Sets the host tab title for this control's Tag to c. It does not navigate.
        /// </summary>
        public void OpenUrl(string c)
        {
            host.SetTabTitle(toolbarControls.Tag, c);
        }
        /// <summary>
        /// Keeps the host tab title in step with the page title.
        /// </summary>
        private void OnDocumentTitleChanged(object c, EventArgs d)
        {
            OpenUrl(Browser.DocumentTitle);
        }
        /// <summary>
        /// Replaces the typed text with the browser's actual URL after each navigation.
        /// </summary>
        private void OnBrowserNavigated(object c, WebBrowserNavigatedEventArgs d)
        {
            toolbarControls.ButtonFive.Enabled = true;
            searchButton.Enabled = true;
            reloadButton.Enabled = true;
            addressBox.Text = Browser.Url.ToString();
        }
        /// <summary>
        /// Raises PageLoaded for every DocumentCompleted event, disables stop, restores the cursor
        /// and re-enables printing.
        /// </summary>
        public void OnDocumentCompleted(object c, WebBrowserDocumentCompletedEventArgs d)
        {
            OnPageLoaded(EventArgs.Empty);
            toolbarControls.ButtonTwo.Enabled = false;
            Cursor.Current = Cursors.Default;
            toolbarControls.ButtonThree.Enabled = CanPrint();
        }
        /// <summary>
        /// Image 1 is the hover image and image 0, restored on leave, is the normal one.
        /// </summary>
        private void OnPictureMouseEnter(object c, EventArgs d)
        {
            toolbarControls.Picture.Image = pictureImages.Images[1];
        }
        private void OnPictureMouseLeave(object c, EventArgs d)
        {
            toolbarControls.Picture.Image = pictureImages.Images[0];
        }
        /// <summary>
        /// Clears the placeholder text on click, but only while the box still holds exactly that
        /// text, so a typed address is kept.
        /// </summary>
        private void OnAddressClick(object c, EventArgs d)
        {
            if (addressBox.Text.Equals(Resources.OBLANK))
                addressBox.Text = "";
        }
    }
}
