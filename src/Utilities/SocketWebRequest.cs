/*
 * A WebRequest subclass that drives a server over raw TCP sockets, sending one text command at a
 * time on a control connection and reading three-digit numeric reply codes. Every public operation
 * connects on demand through Connect2. It then sends through WriteCommand, which blocks in
 * ReadResponse and stores the parsed code in jobInfo.Order, and throws IOException when the code
 * is not one it expects. Transfers open a second socket through OpenDataSocket from a 227 reply,
 * move bytes through the shared buffer, close that socket, and then expect a final 226 or 250. The
 * fields buffer, bytesRead, responseText and lastReply are reused by every call, so calls on one
 * instance must not overlap.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Timers;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Threading;
using Velrinia;
using System.Management;
namespace Utilities
{
	/// <summary>
	/// Overrides the WebRequest members with plain backing fields; the socket work is done by the
	/// public helpers and by GetResponse.
	/// </summary>
	public class SocketWebRequest : WebRequest
	{
		/// <summary>
		/// Name resolved by Connect2; the constructor takes it from the request URI.
		/// </summary>
		private string hostName;
		private string contentType;
		private string password;
		/// <summary>
		/// A value of -1 means no resume; GetResponse sends a restart offset only when this is
		/// above -1.
		/// </summary>
		protected long ResumePosition;
		/// <summary>
		/// Scratch text shared by ReadReplyLine, ReadLines and ReadResponse; each of them resets or
		/// rebuilds it before use.
		/// </summary>
		private string responseText;
		/// <summary>
		/// Count from the most recent socket receive or file read; the loops stop when it reaches
		/// 0.
		/// </summary>
		private int bytesRead;
		/// <summary>
		/// Command connection; it is null after Disconnect.
		/// </summary>
		private Socket controlSocket;
		/// <summary>
		/// Set only by GetResponse, so that the response can read from it; CloseSockets closes and
		/// clears it.
		/// </summary>
		protected Socket DataSocket;
		/// <summary>
		/// Backs ContentLength and stays -1 until a size reply or a restart updates it.
		/// </summary>
		protected long ResumeOffsetValue;
		protected string MethodName;
		protected ICredentials CredentialsValue;
		protected bool PreAuthenticate2;
		protected IWebProxy ProxyValue;
		/// <summary>
		/// Turns true only at the end of a successful Connect2 and false in Disconnect; each public
		/// operation checks it to decide whether to connect.
		/// </summary>
		private bool connected;
		/// <summary>
		/// Holds three unrelated values: Depth is the port, Address is the user name and Order is
		/// the code of the last reply.
		/// </summary>
		private ParsingCoordinator.JobInfo jobInfo;
		/// <summary>
		/// Last reply line, code included; error messages take its text from index 4, skipping the
		/// three digits and the character after them.
		/// </summary>
		private string lastReply;
		protected Uri RequestUriValue;
		protected int TimeoutValue;
		/// <summary>
		/// Set to 512 in the static constructor. The reply reader treats a read that fills this
		/// whole buffer as a sign that more data is waiting.
		/// </summary>
		private static int BufferSize;
		/// <summary>
		/// Sized from BufferSize in the constructor, so the static constructor must already have
		/// set it.
		/// </summary>
		private byte[] buffer;
		private System.Text.Encoding encoding;
		/// <summary>
		/// ContentLength is filled in by the size query in OpenDataSocket and adjusted by a restart
		/// in GetResponse.
		/// </summary>
		public override long ContentLength
		{
			get
			{
				return this.ResumeOffsetValue;
			}
			set
			{
				this.ResumeOffsetValue = value;
			}
		}
		public override string Method
		{
			get
			{
				return this.MethodName;
			}
			set
			{
				this.MethodName = value;
			}
		}
		public override ICredentials Credentials
		{
			get
			{
				return this.CredentialsValue;
			}
			set
			{
				this.CredentialsValue = value;
			}
		}
		public override bool PreAuthenticate
		{
			get
			{
				return this.PreAuthenticate2;
			}
			set
			{
				this.PreAuthenticate2 = value;
			}
		}
		public override IWebProxy Proxy
		{
			get
			{
				return this.ProxyValue;
			}
			set
			{
				this.ProxyValue = value;
			}
		}
		public override Uri RequestUri
		{
			get
			{
				return this.RequestUriValue;
			}
		}
		public override int Timeout
		{
			get
			{
				return this.TimeoutValue;
			}
			set
			{
				this.TimeoutValue = value;
			}
		}
		public long ResumePositionProperty
		{
			get
			{
				return this.ResumePosition;
			}
			set
			{
				this.ResumePosition = value;
			}
		}
		/// <summary>
		/// Both resume fields and the timeout start at -1 as "unset". The port starts at 21 and can
		/// be changed with SetPort before the first connect.
		/// </summary>
		public SocketWebRequest(Uri a)
		{
			this.jobInfo = new ParsingCoordinator.JobInfo();
			this.ResumePosition = -1L;
			this.ResumeOffsetValue = -1L;
			this.MethodName = ControlHelpers2.ResourceDecoder.DecodeString(4, 1336369934, 8L);
			this.PreAuthenticate2 = true;
			this.TimeoutValue = -1;
			this.buffer = new byte[SocketWebRequest.BufferSize];
			this.encoding = ConfigHolder.TypeLookup.Y(18, 63);
			this.RequestUriValue = a;
			// Host name comes from the URI given here; the URI itself is kept for GetResponse and
			// OpenDataSocket.
			this.SetHostName(ExtensionHelpers.t<Uri>(a, 683, 'ʔ'));
			this.contentType = ControlHelpers2.ResourceDecoder.DecodeString(6, 1336371498, 6L);
			this.jobInfo.Address = (ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 1, 4L, 296616060) as string);
			this.password = ExtensionHelpers.k(387214002, 19, 8);
			this.jobInfo.Depth = 21;
			this.connected = false;
		}
		public void SetHostName(string a)
		{
			this.hostName = a;
		}
		public string GetHostName()
		{
			return this.hostName;
		}
		/// <summary>
		/// Port is kept in jobInfo.Depth and read only by Connect2, so a change after connecting
		/// matters only on the next connect.
		/// </summary>
		public void SetPort(int a)
		{
			this.jobInfo.Depth = a;
		}
		public int GetPort()
		{
			return this.jobInfo.Depth;
		}
		public void SetContentType(string a)
		{
			this.contentType = a;
		}
		public string GetContentType()
		{
			return this.contentType;
		}
		/// <summary>
		/// Connect2 overwrites this value when Credentials holds a NetworkCredential.
		/// </summary>
		public void SetUserName(string a)
		{
			this.jobInfo.Address = (a as string);
		}
		public void SetPassword(string a)
		{
			this.password = a;
		}
		/// <summary>
		/// Opens a data connection, sends a command with argument a and needs 150 or 125. It
		/// gathers all received text, splits it into lines and then needs 226 on the control
		/// connection once the data socket is closed.
		/// </summary>
		public string[] ReadLines(string a)
		{
			if (!this.connected)
			{
				this.Connect2();
			}
			IDisposable disposable = this.OpenDataSocket();
			this.WriteCommand(ErrorBase.ConcatStrings<string, string>(ExecAction.DecryptString(6, null, 531701160, 6), a, 'º', '\u009B'));
			if (this.jobInfo.Order != 150 && this.jobInfo.Order != 125)
			{
				throw new IOException(SessionSettings.SliceText<string>(this.lastReply, 4, 147, 156));
			}
			this.responseText = StringCodec.ResolveString(0, '\u0007', 1527787341);
			// The loop keeps reading until a receive returns 0, which happens once the server
			// closes the data connection; the final zero-length decode adds nothing.
			int num = RegistryHelper.ReceiveBytes<Socket>((Socket)disposable, this.buffer, this.buffer.Length, SocketFlags.None, 'ǵ', 395);
			this.responseText = ErrorBase.ConcatStrings<string, string>(this.responseText, LoginForm.DecodeText<System.Text.Encoding>(this.encoding, this.buffer, 0, num, 444, 'Ǹ'), 'Ȗ', 'ȷ');
			while (num > 0)
			{
				num = RegistryHelper.ReceiveBytes<Socket>((Socket)disposable, this.buffer, this.buffer.Length, SocketFlags.None, 'ǵ', 395);
				this.responseText = ErrorBase.ConcatStrings<string, string>(this.responseText, LoginForm.DecodeText<System.Text.Encoding>(this.encoding, this.buffer, 0, num, 444, 'Ǹ'), 'Ȗ', 'ȷ');
			}
			object a2 = new char[]
			{
				'\n'
			};
			// The split uses '\n' only, so lines ending in "\r\n" keep their '\r'.
			object obj = ConstraintBuilder.SplitFields<string>(this.responseText, (char[])a2, 'ė', 'ū');
			((Socket)disposable).Close();
			// The completion reply is read only after the data socket is closed.
			this.ReadResponse();
			if (this.jobInfo.Order != 226)
			{
				throw new IOException(this.lastReply.Substring(4));
			}
			return obj as string[];
		}
		/// <summary>
		/// Sends the size command for a and needs 213. For example, the reply "213 1024" yields
		/// 1024 from the text after index 4; any other code throws.
		/// </summary>
		public long GetRemoteSize(string a)
		{
			if (!this.connected)
			{
				this.Connect2();
			}
			this.WriteCommand(ErrorBase.ConcatStrings<string, string>(StringDecoder3.DecodeString(6, 1820853000, null), a, 'C', 'b'));
			long result = 0L;
			if (this.jobInfo.Order == 213)
			{
				result = EnumerableHelper.e<string>(SessionSettings.SliceText<string>(this.lastReply, 4, 936, 935), 'Ϯ', 'ά');
			}
			else
			{
				throw new IOException(this.lastReply.Substring(4));
			}
			return result;
		}
		/// <summary>
		/// Resolves the host, connects to the first returned address, needs a 220 greeting and then
		/// logs in. A 331 reply to the user name means a password is needed, which must be answered
		/// with 230 or 202. A 230 reply alone means no password is needed.
		/// </summary>
		public void Connect2()
		{
			EndPoint endPoint = new IPEndPoint(HardwareFingerprint.GetAddressList<System.Net.IPHostEntry>(UrlFetcher.ResolveHost<string>(this.hostName, 571, 'Ȍ'), 'y', '\u0006')[0], this.jobInfo.Depth);
			this.controlSocket = new Socket(endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			try
			{
				// Any connect failure is replaced by an IOException, so the original exception is
				// lost.
				ArgumentParser.ConnectSocket<EndPoint, Socket>(this.controlSocket, endPoint as IPEndPoint, 637, 528);
			}
			catch (Exception)
			{
				throw new IOException(ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 2, 15L, 296616034));
			}
			this.ReadResponse();
			if (this.jobInfo.Order != 220)
			{
				// A wrong greeting closes the sockets before throwing, so connected stays false.
				this.CloseSockets();
				throw new IOException(SessionSettings.SliceText<string>(this.lastReply, 4, 501, 506));
			}
			// A NetworkCredential in Credentials wins over values from SetUserName and
			// SetPassword.
			if (ConfigItem.GetCredentials<WebRequest>(this, 'ȣ', 566) != null && ConfigItem.GetCredentials<WebRequest>(this, 'ŷ', 354) is NetworkCredential)
			{
				NetworkCredential credential = (NetworkCredential)ConfigItem.GetCredentials<WebRequest>(this, 'ș', 524);
				this.jobInfo.Address = CollectionCloner.rr<NetworkCredential>(credential, 66, '&') as string;
				this.password = ReaderState.Ha.E<NetworkCredential>(credential, 'Ǳ', 'Ǳ');
			}
			this.WriteCommand(ErrorBase.ConcatStrings<string, string>(StringDecoder3.DecodeString(7, 1820852993, null), this.jobInfo.Address, 'β', 'Γ'));
			if (this.jobInfo.Order != 331)
			{
				if (this.jobInfo.Order != 230)
				{
					this.Disconnect();
					throw new IOException(SessionSettings.SliceText<string>(this.lastReply, 4, 979, 988));
				}
			}
			else
			{
				this.WriteCommand(ConfigHolder.TypeLookup.h(7, typeof(Velrinia.WebSpider.Job2), null, 2095209124) + this.password);
				if (this.jobInfo.Order != 230 && this.jobInfo.Order != 202)
				{
					this.Disconnect();
					throw new IOException(this.lastReply.Substring(4));
				}
			}
			this.connected = true;
		}
		/// <summary>
		/// Sends one of two fixed commands, chosen by a, and needs 200; every caller in this class
		/// passes true.
		/// </summary>
		public void SendRequest(bool a)
		{
			if (a)
			{
				this.WriteCommand(CollectionCloner.V(7, 8, 425935224, null));
			}
			else
			{
				this.WriteCommand(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(8, 1361771513, 3, 8));
			}
			if (this.jobInfo.Order != 200)
			{
				throw new IOException(SessionSettings.SliceText<string>(this.lastReply, 4, 910, 897));
			}
		}
		/// <summary>
		/// Both overloads pass a decoded value as the local path; TransferFile may swap it for the
		/// remote name.
		/// </summary>
		public void DownloadFile(string a)
		{
			this.TransferFile(a, StringCodec.ResolveString(8, '\u009C', 1527787333), false);
		}
		public void DownloadFile(string a, bool c)
		{
			this.TransferFile(a, StringCodec.ResolveString(2, 'q', 1527787343), c);
		}
		public void UploadFile(string a, string c)
		{
			this.TransferFile(a, c, false);
		}
		/// <summary>
		/// The flag d means resume. The local file length is sent as the restart offset. If the
		/// server does not answer 350, the transfer falls back to offset 0 and the local file is
		/// emptied, as it is without resume.
		/// </summary>
		public void TransferFile(string a, string c, bool d)
		{
			if (!this.connected)
			{
				this.Connect2();
			}
			this.SendRequest(true);
			// When c equals this decoded value, the remote name a is also used as the local path.
			if (OptionsPanel.MatchesText<string, string>(c, StringCodec.ResolveString(8, '\u0096', 1527787333), 855, 865))
			{
				c = a;
			}
			// The file is created first so that FileMode.Open below cannot fail for a missing
			// file.
			if (!TimeoutOptions.FileExists<string>(c, 469, 'ƽ'))
			{
				ConstraintBuilder.ProcessStream<System.IO.Stream>(SettingsPanel.CreateFile<string>(c, 'Ǉ', 'ǟ'), 299, 329);
			}
			IDisposable disposable = new FileStream (c, FileMode.Open);
			// The data socket is opened before the restart offset is sent, and OpenDataSocket
			// issues its own size query first.
			IDisposable disposable2 = this.OpenDataSocket();
			long num = 0L;
			if (d)
			{
				num = RegistryHelper.MeasureStream<System.IO.Stream>((FileStream)disposable, 531, 615);
				if (num > 0L)
				{
					this.WriteCommand(ControlStyler.ConcatPair<object, object>(ControlHelpers2.ResourceDecoder.DecodeString(1, 1336375553, 12L), num, 851, 830));
					if (this.jobInfo.Order != 350)
					{
						num = 0L;
					}
				}
				if (num > 0L)
				{
					NodeWrapper.SeekStream<System.IO.Stream>((FileStream)disposable, num, SeekOrigin.Begin, 502, 470);
				}
			}
			// With no accepted resume, the file is cut to zero so that older content does not
			// trail the new data.
			if (num == 0L)
			{
				((FileStream)disposable).SetLength(0L);
			}
			this.WriteCommand(ErrorBase.ConcatStrings<string, string>(CollectionCloner.V(4, 11, 425935216, null), a, '\u0093', '²'));
			if (this.jobInfo.Order != 150 && this.jobInfo.Order != 125)
			{
				throw new IOException(SessionSettings.SliceText<string>(this.lastReply, 4, 419, 428));
			}
			// Each chunk of up to 512 bytes is written as received until the server closes the
			// data connection.
			this.bytesRead = RegistryHelper.ReceiveBytes<Socket>((Socket)disposable2, this.buffer, this.buffer.Length, SocketFlags.None, 'Η', 1001);
			while (this.bytesRead > 0)
			{
				HardwareFingerprint.WriteBytes<System.IO.Stream>((FileStream)disposable, this.buffer, 0, this.bytesRead, 17, 62);
				this.bytesRead = RegistryHelper.ReceiveBytes<Socket>((Socket)disposable2, this.buffer, this.buffer.Length, SocketFlags.None, 'Η', 1001);
			}
			((FileStream)disposable).Close();
			if (((Socket)disposable2).Connected)
			{
				((Socket)disposable2).Close();
			}
			// 226 and 250 both count as a finished transfer.
			this.ReadResponse();
			if (this.jobInfo.Order != 226 && this.jobInfo.Order != 250)
			{
				throw new IOException(this.lastReply.Substring(4));
			}
		}
		/// <summary>
		/// Uploads local file a with no resume.
		/// </summary>
		public void UploadBytes(string a)
		{
			this.UploadBytesInternal(a, false);
		}
		/// <summary>
		/// When c is true, the remote size of a is queried, and any failure there falls back to 0.
		/// A positive size is sent as the restart offset, and a reply other than 350 resets it to
		/// 0. The local file is sent from that offset.
		/// </summary>
		public void UploadBytesInternal(string a, bool c)
		{
			if (!this.connected)
			{
				this.Connect2();
			}
			IDisposable disposable = this.OpenDataSocket();
			long num = 0L;
			if (c)
			{
				try
				{
					this.SendRequest(true);
					num = this.GetRemoteSize(a);
				}
				catch (Exception)
				{
					num = 0L;
				}
			}
			if (num > 0L)
			{
				this.WriteCommand(ControlStyler.ConcatPair<object, object>(ControlHelpers2.ResourceDecoder.DecodeString(2, 1336375554, 15L), num, 18, 127));
				if (this.jobInfo.Order != 350)
				{
					num = 0L;
				}
			}
			// Only the file name part of a is sent, so the remote copy lands in the current remote
			// directory.
			this.WriteCommand(ErrorBase.ConcatStrings<string, string>(StringDecoder3.DecodeString(7, 1820853017, null), CustomWebRequestFactory.GetFileNameOnly<string>(a, '̎', 789), 'Ć', 'ħ'));
			if (this.jobInfo.Order != 125 && this.jobInfo.Order != 150)
			{
				throw new IOException(SessionSettings.SliceText<string>(this.lastReply, 4, 955, 948));
			}
			System.IO.Stream stream = new FileStream (a, FileMode.Open);
			if (num != 0L)
			{
				NodeWrapper.SeekStream<System.IO.Stream>((FileStream)stream, num, SeekOrigin.Begin, 163, 131);
			}
			// The chained assignment keeps bytesRead and num2 equal; the send uses bytesRead, so a
			// short last chunk sends only the bytes read.
			int num2 = this.bytesRead = ToolbarForm.ReadBuffer<System.IO.Stream>((FileStream)stream, this.buffer, 0, this.buffer.Length, 'Ƅ', 406);
			while (num2 > 0)
			{
				EventHelper.M<Socket>((Socket)disposable, this.buffer, this.bytesRead, SocketFlags.None, '̆', 'ͩ');
				num2 = this.bytesRead = ToolbarForm.ReadBuffer<System.IO.Stream>((FileStream)stream, this.buffer, 0, this.buffer.Length, 'Ƅ', 406);
			}
			ConstraintBuilder.ProcessStream<System.IO.Stream>((FileStream)stream, 776, 874);
			if (ControlUtilities.IsSocketConnected<Socket>((Socket)disposable, 762, 657))
			{
				((Socket)disposable).Close();
			}
			// The final reply is read after the data socket is closed and must be 226 or 250.
			this.ReadResponse();
			if (this.jobInfo.Order != 226 && this.jobInfo.Order != 250)
			{
				throw new IOException(this.lastReply.Substring(4));
			}
		}
		/// <summary>
		/// Sends a fixed command with argument a and needs 250.
		/// </summary>
		public void SendCommand(string a)
		{
			if (!this.connected)
			{
				this.Connect2();
			}
			this.WriteCommand(ErrorBase.ConcatStrings<string, string>(StringDecoder.DecodeString(1133273721, 8L, 5, 12L), a, 'ɤ', 'Ʌ'));
			if (this.jobInfo.Order != 250)
			{
				throw new IOException(SessionSettings.SliceText<string>(this.lastReply, 4, 78, 65));
			}
		}
		/// <summary>
		/// Two-step command: the first, with a, must get 350, and the second, with c, must get 250;
		/// a failure in either throws.
		/// </summary>
		public void SendCommandWithArgument(string a, string c)
		{
			if (!this.connected)
			{
				this.Connect2();
			}
			this.WriteCommand(ErrorBase.ConcatStrings<string, string>(StringDecoder3.DecodeString(4, 1820853010, null), a, '˰', 'ˑ'));
			if (this.jobInfo.Order != 350)
			{
				throw new IOException(SessionSettings.SliceText<string>(this.lastReply, 4, 441, 438));
			}
			this.WriteCommand(ErrorBase.ConcatStrings<string, string>(ConfigHolder.TypeLookup.h(7, typeof(Equality.TypeHolderB), a, 2095209132), c, '\u0097', '¶'));
			if (this.jobInfo.Order != 250)
			{
				throw new IOException(this.lastReply.Substring(4));
			}
		}
		/// <summary>
		/// Sends a command with a and needs 250; connected state and the stored user name are not
		/// changed.
		/// </summary>
		public void SendUserName(string a)
		{
			if (!this.connected)
			{
				this.Connect2();
			}
			this.WriteCommand(ErrorBase.ConcatStrings<string, string>(ControlHelpers2.ResourceDecoder.DecodeString(8, 1336375552, 0L), a, 'Ǵ', 'Ǖ'));
			if (this.jobInfo.Order != 250)
			{
				throw new IOException(SessionSettings.SliceText<string>(this.lastReply, 4, 347, 340));
			}
		}
		/// <summary>
		/// Like SendUserName, it needs 250 and leaves the stored password unchanged.
		/// </summary>
		public void SendPassword(string a)
		{
			if (!this.connected)
			{
				this.Connect2();
			}
			this.WriteCommand(ErrorBase.ConcatStrings<string, string>(ExecAction.DecryptString(6, null, 531701139, 5), a, 'ă', 'Ģ'));
			if (this.jobInfo.Order != 250)
			{
				throw new IOException(SessionSettings.SliceText<string>(this.lastReply, 4, 49, 62));
			}
		}
		/// <summary>
		/// Returns without connecting when a equals a decoded value. Otherwise a 250 reply stores a
		/// in contentType, so GetContentType returns the last directory that was changed to.
		/// </summary>
		public void ChangeDirectory(string a)
		{
			if (OptionsPanel.MatchesText<string, string>(a, ControlHelpers2.ResourceDecoder.DecodeString(7, 1336371499, 0L), 316, 266))
			{
				return;
			}
			if (!this.connected)
			{
				this.Connect2();
			}
			this.WriteCommand(ErrorBase.ConcatStrings<string, string>(ConfigHolder.TypeLookup.h(1, typeof(ParsingCoordinator), null, 2095209138), a, 'ŕ', 'Ŵ'));
			if (this.jobInfo.Order != 250)
			{
				throw new IOException(SessionSettings.SliceText<string>(this.lastReply, 4, 782, 769));
			}
			this.contentType = a;
		}
		/// <summary>
		/// Each step has its own try, so a failure while closing the data socket still lets the
		/// control socket close. A closing command is sent before Disconnect, and all exceptions
		/// are swallowed, so Abort does not throw from here.
		/// </summary>
		public void CloseSockets()
		{
			try
			{
				if (this.DataSocket != null)
				{
					if (ControlUtilities.IsSocketConnected<Socket>(this.DataSocket, 739, 648))
					{
						LoginForm2.CloseSocket<Socket>(this.DataSocket, 367, 274);
					}
					this.DataSocket = null;
				}
			}
			catch (Exception)
			{
			}
			try
			{
				if (this.controlSocket != null)
				{
					this.WriteCommand(ConfigHolder.TypeLookup.h(1, typeof(ConstraintsDialog), null, 2095209149));
				}
				this.Disconnect();
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Clears connected so that the next public operation reconnects from scratch.
		/// </summary>
		private void Disconnect()
		{
			if (this.controlSocket != null)
			{
				LoginForm2.CloseSocket<Socket>(this.controlSocket, 122, 7);
			}
			this.controlSocket = null;
			this.connected = false;
		}
		/// <summary>
		/// The reply code is the first three characters parsed as a number; for example, "226 done"
		/// sets jobInfo.Order to 226.
		/// </summary>
		private void ReadResponse()
		{
			this.responseText = StringCodec.ResolveString(3, '%', 1527787342);
			this.lastReply = this.ReadReplyLine();
			this.jobInfo.Order = JobClient.ParseLength<string>(ParsingCoordinator.ExtractSubstring<string>(this.lastReply, 0, 3, 511, 399), 976, 'ϫ');
		}
		/// <summary>
		/// Receives until a read is shorter than the buffer and splits the text at '\n'. It picks
		/// one line: the first for short text, otherwise the second-to-last element. When the
		/// fourth character of that line does not match a decoded marker, it reads again;
		/// responseText is not reset, so the text keeps growing.
		/// </summary>
		private string ReadReplyLine()
		{
			this.bytesRead = RegistryHelper.ReceiveBytes<Socket>(this.controlSocket, this.buffer, this.buffer.Length, SocketFlags.None, 'y', 7);
			this.responseText = ErrorBase.ConcatStrings<string, string>(this.responseText, LoginForm.DecodeText<System.Text.Encoding>(this.encoding, this.buffer, 0, this.bytesRead, 635, 'ȿ'), 'ɮ', 'ɏ');
			while (this.bytesRead >= this.buffer.Length)
			{
				this.bytesRead = RegistryHelper.ReceiveBytes<Socket>(this.controlSocket, this.buffer, this.buffer.Length, SocketFlags.None, 'y', 7);
				this.responseText = ErrorBase.ConcatStrings<string, string>(this.responseText, LoginForm.DecodeText<System.Text.Encoding>(this.encoding, this.buffer, 0, this.bytesRead, 635, 'ȿ'), 'ɮ', 'ɏ');
			}
			object a = new char[]
			{
				'\n'
			};
			object obj = ConstraintBuilder.SplitFields<string>(this.responseText, (char[])a, 'ţ', 'ğ');
			if (JobClient.ParseLength<string>(this.responseText, 907, 'α') <= 2)
			{
				this.responseText = (obj as string[])[0];
			}
			else
			{
				// For text ending in '\n', such as "x\n220 y\n", the split gives three elements,
				// and the second-to-last, "220 y", is the last full line.
				this.responseText = (obj as string[])[(obj as string[]).Length - 2];
			}
			if (this.responseText.Substring(3, 1).Equals(ExtensionHelpers.k(387219343, 15, 7)))
			{
				return this.responseText;
			}
			return this.ReadReplyLine();
		}
		/// <summary>
		/// Appends a decoded line ending, encodes the command and sends it. It then waits for
		/// exactly one reply, so jobInfo.Order and lastReply always describe this command when the
		/// method returns.
		/// </summary>
		private void WriteCommand(string a)
		{
			a = ProjectStateMachine.ResolveUrlPart<string>(a, 'ł', 'ĥ');
			object obj = SessionSettings.ControlHelpers<System.Text.Encoding>(ConfigHolder.TypeLookup.Y(322, 367), PathHelper.ToCharArrayOrNull<string>(ErrorBase.ConcatStrings<string, string>(a, StringDecoder.DecodeString(1133278925, 7L, 0, 10L), 'ë', 'Ê'), 'ʧ', 640), 79, 35);
			this.controlSocket.Send((byte[])obj, (obj as byte[]).Length, SocketFlags.None);
			this.ReadResponse();
		}
		private Socket OpenDataSocket()
		{
			// This sends a size command for the request URI first. A directory or a file not yet
			// there has no size, and the length then stays as it was.
			try
			{
				RecordItem.SetContentLength<WebRequest>(this, this.GetRemoteSize(ExtensionHelpers.t<Uri>(Equality.yt.yE.v<WebRequest>(this, 80, 56), 433, 'Ə')), 129, 232);
			}
			catch (IOException)
			{
			}
			// Needs 227, whose text in parentheses carries six comma-separated numbers.
			this.WriteCommand(CollectionCloner.V(1, 8, 425935245, null));
			if (this.jobInfo.Order != 227)
			{
				throw new IOException(SessionSettings.SliceText<string>(this.lastReply, 4, 1019, 1012));
			}
			int start = DownloadManager.FindCharIndex<string>(this.lastReply, '(', 311, 'ŀ');
			int end = DownloadManager.FindCharIndex<string>(this.lastReply, ')', 480, 'Ɨ');
			object obj = ParsingCoordinator.ExtractSubstring<string>(this.lastReply, start + 1, end - start - 1, 465, 417);
			int[] array = new int[6];
			int length = JobClient.ParseLength<string>((obj as string), 555, 'ȑ');
			int i = 0;
			object obj2 = StringCodec.ResolveString(2, '\u0089', 1527787343);
			// Digits build up the current number, and a comma or the last character completes it
			// into array.
			for (int j = 0; j < length; j++)
			{
				char c = NetworkUtilities.ParseChar<string>(ParsingCoordinator.ExtractSubstring<string>((obj as string), j, 1, 79, 63), 412, 'ư');
				if (ConnectionManager.IsDigitChar(c, 952, 924))
				{
					obj2 = ControlStyler.ConcatPair<object, object>((obj2 as string), c, 931, 974);
					// The last character has no comma after it, so it must also fall through and
					// store the final number.
					if (j + 1 != length)
					{
						continue;
					}
				}
				else if (c != ',')
				{
					// Any character other than a digit or a comma rejects the whole reply.
					throw new IOException(ErrorBase.ConcatStrings<string, string>(CollectionCloner.V(3, 22, 425935236, null), this.lastReply, 'ë', 'Ê'));
				}
				try
				{
					// A seventh number overflows the six-element array; the catch turns that error
					// into an IOException.
					array[i++] = JobClient.ParseLength<string>((obj2 as string), 446, 'ƅ');
					obj2 = StringCodec.ResolveString(7, '\u0005', 1527787338);
				}
				catch (Exception)
				{
					throw new IOException(ErrorBase.ConcatStrings<string, string>(CollectionCloner.V(8, 6, 425935247, null), this.lastReply, 'ģ', 'Ă'));
				}
			}
			// The port is the fifth number times 256 plus the sixth; for example,
			// "(10,0,0,5,19,137)" gives 19*256+137 = 5001.
			int port = (array[4] << 8) + array[5];
			// The host part of the reply is not used: the data socket goes to the control
			// connection's peer address.
			IPAddress controlAddress = ((IPEndPoint)this.controlSocket.RemoteEndPoint).Address;
			Socket socket = new Socket(controlAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			EndPoint endPoint = new IPEndPoint(controlAddress, port);
			try
			{
				socket.Connect(endPoint as IPEndPoint);
			}
			catch (Exception)
			{
				throw new IOException(StringCodec.ResolveString(8, '\u0090', 1527784065));
			}
			return socket;
		}
		/// <summary>
		/// Returns null until GetResponse has run, and again after CloseSockets.
		/// </summary>
		public Socket GetDataSocket()
		{
			return this.DataSocket;
		}
		public override void Abort()
		{
			this.CloseSockets();
		}
		/// <summary>
		/// The order of steps is: connect, the 200 request, data socket, optional restart, then the
		/// command for the URI. The open data socket is kept in DataSocket for the returned
		/// response.
		/// </summary>
		public override WebResponse GetResponse()
		{
			if (!this.connected)
			{
				this.Connect2();
			}
			this.SendRequest(true);
			this.DataSocket = this.OpenDataSocket();
			if (this.ResumePosition > -1L)
			{
				this.WriteCommand(ControlStyler.ConcatPair<object, object>(ControlHelpers2.ResourceDecoder.DecodeString(5, 1336375557, 0L), this.ResumePosition, 541, 624));
				// Only a 350 reply changes the content length, which is reduced by ResumePosition;
				// otherwise the full length from the size query remains.
				if (this.jobInfo.Order == 350)
				{
					RecordItem.SetContentLength<WebRequest>(this, ThreadSignals.u<WebRequest>(this, 'Φ', 'ή') - this.ResumePosition, 1005, 900);
				}
			}
			this.WriteCommand(ErrorBase.ConcatStrings<string, string>(CollectionCloner.V(1, 18, 425935221, null), ExtensionHelpers.t<Uri>(this.RequestUriValue, 783, '̱'), '«', '\u008A'));
			if (this.jobInfo.Order != 150 && this.jobInfo.Order != 125)
			{
				// Unlike the other methods, this one throws WebException for an unexpected code.
				throw new WebException(this.lastReply.Substring(4));
			}
			return new ResponseWrapper(this);
		}
		/// <summary>
		/// Sets BufferSize after Bootstrap.Q(); every instance buffer is then 512 bytes.
		/// </summary>
		static SocketWebRequest()
		{
			Bootstrap.Q();
			SocketWebRequest.BufferSize = 512;
		}
	}
}
