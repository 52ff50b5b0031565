/*
 * Builds and shows a modal WinForms message box from a fixed designer layout: an icon, a title, an
 * optional message, an optional checkbox, up to three buttons and a read-only details box. The
 * static Show methods create a dialog and call ConfigureContent, which removes or shifts unused
 * controls and then calls FitContent to grow the title and buttons to their text. They then show
 * the dialog modally and return the DialogResult that the static click handlers set on the parent
 * form. With a positive countdown, StartCountdown adds a progress bar and a background thread that
 * clicks NoButton when time runs out. The static helpers at the end wrap single framework calls
 * unrelated to the dialog.
 */
using System;

using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Specialized;
using DThread = System.Threading.Thread;
using System.Text;
using System.Net;

namespace Utilities
{
  public class MessageDialog : Form
  {
    public Button NoButton, DismissButton, YesButton;
    /// <summary>
    /// Seconds before the dialog clicks NoButton by itself; ShowDialogCore sets it before
    /// StartCountdown, and RunCountdown reads it on the background thread. Zero means no countdown.
    /// </summary>
    private int autoCloseSeconds = 0;
    private System.ComponentModel.IContainer components = null;
    public PictureBox IconBox;
    public Label TitleLabel;
    public Label MessageLabel;
    public CheckBox DontAskCheckBox;

    public TextBox DetailsBox;

    public MessageDialog()
    {
      InitializeComponent();
    }

    /// <summary>
    /// a is the caption, d the icon image, g the title, p the message, t the checkbox text, v the
    /// details text, w/aa/ac the Yes/No/Dismiss texts and ad/ae/af their click handlers. Every
    /// shift is relative to current positions, so a second call would move controls again.
    /// </summary>
    public void ConfigureContent(string a, Image d, string g, string p, string t,
      string v, string w, string aa, string ac, EventHandler ad, EventHandler ae, EventHandler af)
    {
      // Paired with ResumeLayout at the end so that all the moves below take effect in one layout
      // pass.
      SuspendLayout();

      this.Text = a;
      IconBox.Image = d;
      TitleLabel.Text = g;
      if (p != null)
      {
        this.MessageLabel.Text = p;
      }
      else
      {
        TitleLabel.TextAlign = ContentAlignment.MiddleLeft;
        // If the label's client height is 38, shift is 53: buttons and details move up 53 px, the
        // checkbox only 38, and the form shrinks by 53.
        int shift = this.MessageLabel.ClientSize.Height + 15;
        DontAskCheckBox.Location = new Point(DontAskCheckBox.Location.X, DontAskCheckBox.Location.Y - shift + 15);
        YesButton.Location = new Point(YesButton.Location.X, YesButton.Location.Y - shift);
        NoButton.Location = new Point(NoButton.Location.X, NoButton.Location.Y - shift);
        DismissButton.Location = new Point(DismissButton.Location.X, DismissButton.Location.Y - shift);
        DetailsBox.Location = new Point(DetailsBox.Location.X, DetailsBox.Location.Y - shift);
        this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height - shift);
        // The field still references the removed label, so FitContent can keep moving it without
        // effect on screen.
        Controls.Remove(this.MessageLabel);
      }

      // A hidden checkbox keeps its space in the layout, unlike removed buttons.
      if (t == null || OptionsPanel.MatchesText(t, StringCodec.ResolveString(1, 'K', 1527787340), 173, 155))
      {
        DontAskCheckBox.Visible = false;
      }
      else
      {
        DontAskCheckBox.Text = t;
      }

      SetupButton(this.YesButton, w, ad);
      SetupButton(this.NoButton, aa, ae);
      SetupButton(this.DismissButton, ac, af);

      // The accept button and focus go to NoButton unless aa is null or contains the resolved
      // substring; in those cases they go to DismissButton.
      if (!this.YesButton.Visible)
      {
        Button acceptButton;
        if (aa != null && aa.IndexOf(CollectionCloner.DecodeString(4, 20, 425940961, null)) == -1)
        {
          acceptButton = this.NoButton;
        }
        else
        {
          acceptButton = this.DismissButton;
        }
        this.AcceptButton = acceptButton;
        this.ActiveControl = acceptButton;
      }

      // Without details, the form shrinks by the box height plus 15. With designer sizes that is
      // 170, from 333 to 163. The checkbox is then moved to the title's X while its right edge
      // stays put: x 34 and width 390 become x 70 and width 354, right edge 424.
      if (v != null && !OptionsPanel.MatchesText(v, StringCodec.ResolveString(7, '\u0095', 1527787338), 974, 1016))
      {
        DetailsBox.Text = v;
      }
      else
      {
        this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height - DetailsBox.ClientSize.Height - 15);
        Controls.Remove(DetailsBox);
        DontAskCheckBox.Size = new Size(DontAskCheckBox.Width + DontAskCheckBox.Location.X - TitleLabel.Location.X, DontAskCheckBox.Height);
        DontAskCheckBox.Location = new Point(TitleLabel.Location.X, DontAskCheckBox.Location.Y);
      }

      // Without an icon, the title, message and checkbox move left to the icon's X and keep their
      // right edges. With designer sizes, the title goes from x 70, width 355 to x 10, width 415.
      if (d == null)
      {
        TitleLabel.Size = new Size(TitleLabel.Width + TitleLabel.Location.X - IconBox.Location.X, TitleLabel.Height);
        TitleLabel.Location = new Point(IconBox.Location.X, TitleLabel.Location.Y);
        MessageLabel.Size = new Size(MessageLabel.Width + MessageLabel.Location.X - IconBox.Location.X, MessageLabel.Height);
        MessageLabel.Location = new Point(IconBox.Location.X, MessageLabel.Location.Y);
        DontAskCheckBox.Size = new Size(DontAskCheckBox.Width + DontAskCheckBox.Location.X - IconBox.Location.X, DontAskCheckBox.Height);
        DontAskCheckBox.Location = new Point(IconBox.Location.X, DontAskCheckBox.Location.Y);
      }

      // Runs after all removals and moves, so it measures the final text and widths.
      FitContent();
      base.ResumeLayout();
    }

    /// <summary>
    /// Resizes the title to the height its wrapped text needs and moves everything below by the
    /// same delta. If the text needs less than the label's height, extra is negative and the layout
    /// shrinks. Buttons are then widened to their text plus 2 px, working from right to left. Each
    /// button moves left by its own growth plus that of the buttons to its right. Example: Dismiss
    /// grows 22, so x 323 becomes 301; No grows 10, so x 218 becomes 186.
    /// </summary>
    private void FitContent()
    {
      Graphics graphics = TitleLabel.CreateGraphics();
      SizeF measured = graphics.MeasureString(TitleLabel.Text, TitleLabel.Font, TitleLabel.ClientSize.Width);
      int extra = (int)measured.Height - TitleLabel.ClientSize.Height;
      TitleLabel.ClientSize = new Size(TitleLabel.ClientSize.Width, TitleLabel.ClientSize.Height + extra);

      MessageLabel.Location = new Point(MessageLabel.Location.X, MessageLabel.Location.Y + extra);
      DontAskCheckBox.Location = new Point(DontAskCheckBox.Location.X, DontAskCheckBox.Location.Y + extra);
      YesButton.Location = new Point(YesButton.Location.X, YesButton.Location.Y + extra);
      NoButton.Location = new Point(NoButton.Location.X, NoButton.Location.Y + extra);
      DismissButton.Location = new Point(DismissButton.Location.X, DismissButton.Location.Y + extra);
      DetailsBox.Location = new Point(DetailsBox.Location.X, DetailsBox.Location.Y + extra);

      this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height + extra);

      int padding = 2;
      measured = graphics.MeasureString(DismissButton.Text, DismissButton.Font);
      int grow = (int)measured.Width - DismissButton.ClientSize.Width + padding;
      int shifted = 0;
      if (grow > 0)
      {
        DismissButton.Size = new Size(DismissButton.ClientSize.Width + grow, DismissButton.ClientSize.Height);
        DismissButton.Location = new Point(DismissButton.Location.X - grow, DismissButton.Location.Y);
        shifted += grow;
      }

      measured = graphics.MeasureString(NoButton.Text, NoButton.Font);
      grow = (int)measured.Width - NoButton.ClientSize.Width + padding;
      if (grow > 0)
      {
        NoButton.Size = new Size(NoButton.ClientSize.Width + grow, NoButton.ClientSize.Height);
        NoButton.Location = new Point(NoButton.Location.X - grow - shifted, NoButton.Location.Y);
        shifted += grow;
      }

      measured = graphics.MeasureString(YesButton.Text, YesButton.Font);
      grow = (int)measured.Width - YesButton.ClientSize.Width + padding;
      if (grow > 0)
      {
        YesButton.Size = new Size(YesButton.ClientSize.Width + grow, YesButton.ClientSize.Height);
        YesButton.Location = new Point(YesButton.Location.X - grow - shifted, YesButton.Location.Y);
      }

      graphics.Dispose();
    }

    /// <summary>
    /// Removes the button when its text is null or matches the resolved string; otherwise sets the
    /// text. The handler is added with +=, so each call adds another subscription.
    /// </summary>
    private void SetupButton(Button a, string d, EventHandler g)
    {
      if (d == null || OptionsPanel.MatchesText(d, StringCodec.ResolveString(8, 'í', 1527787333), 110, 88))
      {
        Controls.Remove(a);
        return;
      }
      a.Text = d;
      if (g != null)
      {
        a.Click += g;
      }
    }

    /// <summary>
    /// A hidden checkbox stays unchecked, so this returns false unless code checked it.
    /// </summary>
    public bool ReadDontAskAgain()
    {
      return DontAskCheckBox.Checked;
    }

    /// <summary>
    /// Releases the component container only when disposing is true; base.Dispose is called in both
    /// cases.
    /// </summary>
    protected override void Dispose(bool a)
    {
      if (a)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(a);
    }

    /// <summary>
    /// Fixed designer coordinates that ConfigureContent, FitContent and StartCountdown shift
    /// relative to. NoButton carries DialogResult.Cancel and is the CancelButton, so Escape closes
    /// with Cancel unless a handler sets another result.
    /// </summary>
    private void InitializeComponent()
    {
      this.IconBox = new PictureBox();
      this.TitleLabel = new Label();
      this.MessageLabel = new Label();
      this.DontAskCheckBox = new CheckBox();
      this.YesButton = new Button();
      this.NoButton = new Button();
      this.DismissButton = new Button();
      this.DetailsBox = new TextBox();

      ((System.ComponentModel.ISupportInitialize)(this.IconBox)).BeginInit();
      this.SuspendLayout();

      this.IconBox.Location = new System.Drawing.Point(10, 10);
      this.IconBox.Name = ConfigHolder.TypeLookup.DecodeString(5, typeof(SiteCrawler), null, 2095204969);
      this.IconBox.Size = new System.Drawing.Size(48, 48);
      this.IconBox.SizeMode = PictureBoxSizeMode.CenterImage;
      this.IconBox.TabIndex = 0;
      this.IconBox.TabStop = false;

      this.TitleLabel.BackColor = ConstraintBuilder.DecodeHelpers.GetTransparentColor('ɍ', 'ɸ');
      this.TitleLabel.Location = new System.Drawing.Point(70, 10);
      this.TitleLabel.Name = StringDecoder3.DecodeString(8, 1820858844, null);
      this.TitleLabel.Size = new System.Drawing.Size(355, 42);
      this.TitleLabel.TabIndex = 1;

      this.MessageLabel.BackColor = ConstraintBuilder.DecodeHelpers.GetTransparentColor('à', 'Õ');
      this.MessageLabel.Location = new System.Drawing.Point(70, 62);
      this.MessageLabel.Name = StringDecoder3.DecodeString(1, 1820859146, null);
      this.MessageLabel.Size = new System.Drawing.Size(355, 38);
      this.MessageLabel.TabIndex = 2;

      this.DontAskCheckBox.FlatStyle = FlatStyle.System;
      this.DontAskCheckBox.Location = new System.Drawing.Point(34, 105);
      this.DontAskCheckBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 0, 2L, 296619602);
      this.DontAskCheckBox.Size = new System.Drawing.Size(390, 24);
      this.DontAskCheckBox.TabIndex = 3;

      this.YesButton.FlatStyle = FlatStyle.System;
      this.YesButton.Location = new System.Drawing.Point(10, 134);
      this.YesButton.Name = ExtensionHelpers.DecodeString(387219449, 4, 3);
      this.YesButton.Size = new System.Drawing.Size(100, 23);
      this.YesButton.TabIndex = 4;

      this.NoButton.DialogResult = DialogResult.Cancel;
      this.NoButton.FlatStyle = FlatStyle.System;
      this.NoButton.Location = new System.Drawing.Point(218, 134);
      this.NoButton.Name = StringDecoder3.DecodeString(2, 1820859314, null);
      this.NoButton.Size = new System.Drawing.Size(100, 23);
      this.NoButton.TabIndex = 5;

      this.DismissButton.FlatStyle = FlatStyle.System;
      this.DismissButton.Location = new System.Drawing.Point(323, 134);
      this.DismissButton.Name = ConfigHolder.TypeLookup.DecodeString(0, typeof(HostBase), null, 2095205019);
      this.DismissButton.Size = new System.Drawing.Size(100, 23);
      this.DismissButton.TabIndex = 6;

      this.DetailsBox.Location = new System.Drawing.Point(10, 168);
      this.DetailsBox.Multiline = true;
      this.DetailsBox.Name = ExecAction.DecryptString(11, null, 531696583, 8);
      this.DetailsBox.ReadOnly = true;
      this.DetailsBox.ScrollBars = ScrollBars.Both;
      this.DetailsBox.Size = new System.Drawing.Size(413, 155);
      this.DetailsBox.TabIndex = 7;
      this.DetailsBox.WordWrap = false;

      this.AcceptButton = this.YesButton;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.NoButton;
      this.ClientSize = new System.Drawing.Size(432, 333);
      this.ControlBox = false;
      this.Controls.Add(this.DetailsBox);
      this.Controls.Add(this.DismissButton);
      this.Controls.Add(this.NoButton);
      this.Controls.Add(this.YesButton);
      this.Controls.Add(this.DontAskCheckBox);
      this.Controls.Add(this.MessageLabel);
      this.Controls.Add(this.TitleLabel);
      this.Controls.Add(this.IconBox);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Name = ExtensionHelpers.DecodeString(387215853, 21, 0);
      this.StartPosition = FormStartPosition.CenterScreen;
      this.TopMost = true;

      ((System.ComponentModel.ISupportInitialize)this.IconBox).EndInit();
      base.ResumeLayout(false);

      PerformLayout();
    }

    /// <summary>
    /// Puts YesButton left of NoButton with the same gap as between NoButton and DismissButton.
    /// With designer positions the gap is 323 - 218 - 100 = 5, so Yes lands at x 113.
    /// </summary>
    public void AlignYesButton()
    {
      int gap = DismissButton.Location.X - NoButton.Location.X - NoButton.ClientSize.Width;

      this.YesButton.Location = new System.Drawing.Point(NoButton.Location.X - this.YesButton.ClientSize.Width - gap, this.YesButton.Location.Y);
    }

    /// <summary>
    /// Each handler assumes the sender is a Button placed directly on the form. Setting
    /// DialogResult on a modal form closes it with that result.
    /// </summary>
    public static void OnYesClicked(object a, EventArgs d)
    {
      ((Form)((Button)a).Parent).DialogResult = DialogResult.Yes;
    }

    public static void OnNoClicked(object a, EventArgs d)
    {
      ((Form)((Button)a).Parent).DialogResult = DialogResult.No;
    }

    public static void OnOkClicked(object a, EventArgs d)
    {
      ((Form)((Button)a).Parent).DialogResult = DialogResult.OK;
    }

    public static void OnCancelClicked(object a, EventArgs d)
    {
      ((Form)((Button)a).Parent).DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Shows message a with details d in the No slot layout of ShowDialogCore, where that button
    /// returns Yes. On Yes, both strings are formatted onto the clipboard, kept after exit; any
    /// exception from the clipboard is ignored.
    /// </summary>
    internal static void ShowErrorAndCopy(string a, string d)
    {
      DialogResult result = ShowDialogCore(null, ExpressionHelpers.GetSystemIcon('ʵ', 732),
          ControlHelpers2.ResourceDecoder.DecodeString(0, 1336372799, 0L), a,
          StringDecoder3.DecodeString(2, 1820857030, null),
          StringCodec.ResolveString(1, 'U', 1527785473),
          StringCodec.ResolveString(3, 'j', 1527785861),
          true, 0, false, d);
      if (result == DialogResult.Yes)
      {
        try
        {
          Clipboard.SetDataObject(string.Format(ExtensionHelpers.DecodeString(387215847, 3, 7), a, d), true);
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// This and the next three overloads each fill one more default: no details, not top-most, no
    /// countdown, title not bold.
    /// </summary>
    public static DialogResult ShowMessage(IWin32Window a, Icon d, string g, string p, string t, string v)
    {
      return ShowMessageDialog(a, d, g, p, t, v, null);
    }

    public static DialogResult ShowMessageDialog(IWin32Window a, Icon d, string g, string p, string t, string v, string w)
    {
      return ShowMessageDialogWithOptions(a, d, g, p, t, v, w, false, 0);
    }

    public static DialogResult ShowMessageDialogWithOptions(IWin32Window a, Icon d, string g, string p, string t, string v, string w, bool aa, int ac)
    {
      return ShowDialogWithTaskbarOption(a, d, g, p, t, v, w, aa, ac, false);
    }

    public static DialogResult ShowDialogWithTaskbarOption(IWin32Window a, Icon d, string g, string p, string t, string v, string w, bool aa, int ac, bool ad)
    {
      return ShowDialogCore(a, d, g, p, t, v, w, aa, ac, ad, null);
    }

    /// <summary>
    /// g is the caption, p the title, t the message, v the text of the button returning Yes (the No
    /// slot), w the Dismiss text, aa top-most, ac the countdown seconds, ad a bold title and ae the
    /// details. The Yes slot gets null text, so it is removed.
    /// </summary>
    public static DialogResult ShowDialogCore(IWin32Window a, Icon d, string g, string p, string t, string v, string w, bool aa, int ac, bool ad, string ae)
    {
      MessageDialog af = new MessageDialog();

      // A null w falls back to a resolved default label, so the Dismiss button, which returns
      // Cancel, is kept.
      af.ConfigureContent(g, d != null ? d.ToBitmap() : null, p, t, null, ae, null, v,
          w == null ? ControlHelpers2.ResourceDecoder.DecodeString(8, 1336371388, 9L) : w,
          null, new EventHandler(OnYesClicked), new EventHandler(OnCancelClicked));
      if (ad)
      {
        af.TitleLabel.Font = new Font(af.TitleLabel.Font, FontStyle.Bold);
      }

      // A countdown also bolds the title, whatever ad is.
      af.autoCloseSeconds = ac;
      if (ac > 0)
      {
        af.StartCountdown();

        af.TitleLabel.Font = new Font(af.TitleLabel.Font, FontStyle.Bold);
      }

      af.ShowInTaskbar = false;
      af.TopMost = aa;
      af.BringToFront();
      af.Activate();
      // Blocks until a handler, Escape or the countdown closes the dialog.
      return af.ShowDialog(a);
    }

    /// <summary>
    /// Adds a 15 px bar, grows the form by 35 and moves the buttons down 35. The bar sits 10 px
    /// above NoButton's new top: buttons at y 134 move to 169, so the bar is at 144. The bar is
    /// kept in Tag for RunCountdown. The thread is a background thread, so it does not keep the
    /// process alive, and a failure to start it is ignored.
    /// </summary>
    private void StartCountdown()
    {
      ProgressBar progress = new ProgressBar();
      this.Tag = progress;
      progress.ClientSize = new System.Drawing.Size(this.ClientSize.Width - 20, 15);
      int extra = progress.ClientSize.Height + 20;
      this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, this.ClientSize.Height + extra);

      this.YesButton.Location =
          new System.Drawing.Point(this.YesButton.Location.X, this.YesButton.Location.Y + extra);
      this.NoButton.Location =
          new System.Drawing.Point(this.NoButton.Location.X, this.NoButton.Location.Y + extra);
      this.DismissButton.Location =
          new System.Drawing.Point(this.DismissButton.Location.X, this.DismissButton.Location.Y + extra);

      progress.Location = new System.Drawing.Point(10, NoButton.Location.Y - progress.ClientSize.Height - 10);
      // The details box is moved down unless its text equals the resolved string.
      if (!this.DetailsBox.Text.Equals(StringCodec.ResolveString(2, '¥', 1527787343)))
      {
        this.DetailsBox.Location = new System.Drawing.Point(this.DetailsBox.Location.X, this.DetailsBox.Location.Y + extra);
      }

      base.Controls.Add(progress);

      try
      {
        DThread thread = new DThread(new System.Threading.ThreadStart(RunCountdown));
        thread.IsBackground = true;
        thread.SetApartmentState(System.Threading.ApartmentState.STA);
        thread.Start();
      }
      catch
      {

      }
    }

    private void RunCountdown()
    {
      try
      {
        // This runs on a background thread and marshals each update of the progress bar and
        // buttons to the UI thread; an exception, such as one raised once the dialog has closed,
        // is swallowed.
        ProgressBar progress = this.Tag as ProgressBar;
        int seconds = autoCloseSeconds;
        // Each second adds 100 / seconds with integer division: 3 seconds step 33 and end at 99,
        // and more than 100 seconds step 0.
        for (int remaining = seconds; remaining > 0; remaining--)
        {
          DThread.Sleep(1000);
          this.Invoke(new MethodInvoker(delegate
          {
            if (!progress.IsDisposed)
            {
              progress.Value = progress.Value + 100 / seconds;
            }
          }));
        }
        // Clicks NoButton only if the dialog is still open; in ShowDialogCore that button's
        // handler returns Yes.
        this.Invoke(new MethodInvoker(delegate
        {
          if (!this.IsDisposed && this.Visible)
          {
            NoButton.PerformClick();
          }
        }));
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Yes, No and Dismiss get texts v, w and ac and return Yes, No and Cancel. aa only bolds the
    /// title. Yes becomes the accept button again and is aligned left of No after FitContent has
    /// sized the buttons.
    /// </summary>
    public static DialogResult ShowPromptDialog(IWin32Window a, Icon d, string g, string p, string t, string v, string w, bool aa,
      string ac)
    {
      MessageDialog af = new MessageDialog();
      af.ConfigureContent(g, d != null ? d.ToBitmap() : null, p, t, null, null, v, w, ac, new EventHandler(OnYesClicked), new EventHandler(OnNoClicked), new EventHandler(OnCancelClicked));
      if (aa)
      {
        af.TitleLabel.Font = new Font(af.TitleLabel.Font, FontStyle.Bold);
      }
      af.AcceptButton = af.YesButton;
      af.AlignYesButton();

      af.ShowInTaskbar = false;
      af.TopMost = false;
      return af.ShowDialog(a);
    }

    public static DialogResult ShowPrompt(IWin32Window a, Icon d, string g, string p, string t, string v,
        string w)
    {
      // Both prompt overloads supply a resolved Dismiss label, so that button is kept.
      return ShowPromptDialog(a, d, g, p, t, v, w, false, ControlHelpers2.ResourceDecoder.DecodeString(8, 1336371388, 13L));
    }

    public static DialogResult ShowPromptWithOption(IWin32Window a, Icon d, string g, string p, string t, string v,
        string w, bool aa)
    {
      return ShowPromptDialog(a, d, g, p, t, v, w, aa, ControlHelpers2.ResourceDecoder.DecodeString(8, 1336371388, 11L));
    }

    /// <summary>
    /// Builds label/value lines from a and d, padding each label with spaces so that values line up
    /// approximately in a proportional font. Padding is g + (maxWidth - width) / unitWidth with
    /// integer division. Example: maxWidth 120, width 80, unit 4, g 2 gives 12 spaces.
    /// </summary>
    public string FormatTable(string[] a, string[] d, int g)
    {
      Graphics graphics = TitleLabel.CreateGraphics();
      int[] widths = new int[a.Length];
      int maxWidth = 0;
      int unitWidth = (int)graphics.MeasureString(ExtensionHelpers.DecodeString(387219336, 29, 0), TitleLabel.Font).Width;

      for (int index = 0; index < a.Length; ++index)
      {
        int width = (int)graphics.MeasureString(a[index], TitleLabel.Font).Width;
        widths[index] = width;
        if (width > maxWidth)
        {
          maxWidth = width;
        }
      }

      StringBuilder builder = new StringBuilder();
      for (int row = 0; row < a.Length; ++row)
      {
        // A null label adds only the resolved string, with no value and no separator.
        if (a[row] == null)
        {
          builder.Append(StringDecoder3.DecodeString(4, 1820859800, null));
          continue;
        }
        builder.Append(a[row]);
        if (g > 0)
        {
          int count = g + (maxWidth - widths[row]) / unitWidth;
          for (int index = 0; index < count; ++index)
          {
            builder.Append(' ');
          }
        }
        else
        {
          // With g of zero or less, a resolved string replaces the spaces.
          builder.Append(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(27, 1361768849, g, 7));
        }
        // Values beyond d's length are skipped, and a separator follows only when another row
        // remains.
        if (row < d.Length)
        {
          builder.Append(d[row]);
          if (row + 1 < a.Length)
          {
            builder.Append(StringDecoder3.DecodeString(5, 1820859801, null));
          }
        }
      }
      graphics.Dispose();
      return builder.ToString();
    }

    /// <summary>
    /// Keeps only DismissButton, with a resolved label, and returns OK.
    /// </summary>
    public static DialogResult ShowSimpleDialog(IWin32Window a, Icon d, string g, string p, string t)
    {
      MessageDialog v = new MessageDialog();
      v.ConfigureContent(g, d != null ? d.ToBitmap() : null, p, t, null, null, null, null, StringCodec.ResolveString(5, '³', 1527785859), null, null, new EventHandler(OnOkClicked));
      v.ShowInTaskbar = false;
      v.TopMost = false;
      return v.ShowDialog(a);
    }

    internal static void CloseWaitHandle<T0>(T0 a, short d, short g) where T0 : System.Threading.WaitHandle
    {
      a.Close();
    }

    internal static int GetSecondsPart(
        ref DateTime a,
        short d,
        int g)
    {
      return a.Second;
    }

    internal static DataRowCollection GetRows<T0>(
        T0 a,
        int d,
        short g)
        where T0 : DataTable
    {
      return a.Rows;
    }

    /// <summary>
    /// a is cast to string, so any other type throws InvalidCastException.
    /// </summary>
    internal static NameValueCollection ParseQuery<T0>(
        T0 a,
        char d,
        short g)
        where T0 : class
    {
      return System.Web.HttpUtility.ParseQueryString((string)(object)a);
    }

    internal static void SetColumnHeadersVisible<T0>(T0 a, bool d, int g, char p)
        where T0 : DataGridTableStyle
    {
      a.ColumnHeadersVisible = d;
    }

    internal static object GetRegistryValue<T0, T1>(T0 a, T1 d, char g, int p)
        where T0 : class
        where T1 : class
    {
      // a must be a RegistryKey and d a string; the casts throw on other types.
      return ((Microsoft.Win32.RegistryKey)(object)a).GetValue((string)(object)d);
    }

    internal static object i<T0, T1>(T0 a, T1 d, char g, int p)
        where T0 : class
        where T1 : class
    {
      // Forwards to GetRegistryValue with the same arguments.
      return GetRegistryValue<T0, T1>(a, d, g, p);
    }

    /// <summary>
    /// Groups references to two labels, two text boxes, a button and a cookie. The constructor sets
    /// none of them, so every field starts null.
    /// </summary>
    internal sealed class DialogControls
    {
      internal Label HeaderLabel;
      internal Label BodyLabel;
      internal TextBox InputBox;
      internal TextBox ValueBox;
      internal Button SubmitButton;
      internal Cookie SessionCookie;

      internal DialogControls()
      {
      }
    }
  }
}
