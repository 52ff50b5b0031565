namespace Velrinia.Application.WebSpiderFamily.UserInterface.Model
{
	#region Using directives.
	using System;
    using SYSTEM = System;
	using WINDOWS = System.Windows;
	using FORMS = System.Windows.Forms;
	using DRAWING = System.Drawing;
	using COLLECTIONS = System.Collections.Generic;
	using SECURITY = System.Security.Cryptography;
	using ENCODING = System.Text.Encoding;
	using INTEROP = System.Runtime.InteropServices;
	using IO = System.IO;

	using UI_MODEL = Velrinia.Application.WebSpiderFamily.UserInterface.Model;
	using UI = Velrinia.Application.WebSpiderFamily.UserInterface;
	using SP_FAMILY = Velrinia.Application.WebSpiderFamily;
	#endregion Using directives.

	#region ViewOptions implementation.
	/// <summary>
	///   Contains the view options of the program.
	/// </summary>
	[Serializable]
	public class ViewOptions : ICloneable
	{
		#region ViewOptions implementation.

		/// <summary>
		///   Gets the clone of this object as a new object.
		/// </summary>
		public object Clone()
		{
			// Each field is copied by hand, so a newly added field must be added here too or
			// clones will fall back to the constructor defaults.
			var clone = new UI_MODEL.ViewOptions();
			clone.toolbarVisible = this.toolbarVisible;
			clone.linkStructureTreeVisible = this.linkStructureTreeVisible;
			clone.contentPanelVisible = this.contentPanelVisible;
			clone.statusBarVisible = this.statusBarVisible;
			clone.minimizedToSystemTray = this.minimizedToSystemTray;
			//
			return clone;
		}
		#endregion ViewOptions implementation.

		#region ViewOptions declarations.
		/// <summary>
		///  Gets whether the toolbar is visible.
		/// </summary>
		public bool toolbarVisible;

		/// <summary>
		///   Gets whether the link structure tree is visible.
		/// </summary>
		public bool linkStructureTreeVisible;


		/// <summary>
		///   Gets whether the content panel is visible.
		/// </summary>
		public bool contentPanelVisible;



		/// <summary>
		///   Gets whether the status bar is visible.
		/// </summary>
		public bool statusBarVisible;

		/// <summary>
		///   Gets or sets wether to minimize the application to system tray.
		/// </summary>
		public bool minimizedToSystemTray;
		#endregion ViewOptions declarations.

		#region ViewOptions constructors.
		/// <summary>
		///   Instantiates an object of this structure with the associated
		///   fields initialized to their defaults.
		/// </summary>
		public ViewOptions()
		{
			// Every panel starts visible and the window is not minimized to the tray; a copy made
			// by Clone overwrites all five of these values.
			this.toolbarVisible = true;
			this.linkStructureTreeVisible = true;

			this.contentPanelVisible = true;
			this.statusBarVisible = true;

			this.minimizedToSystemTray = false;
		}
		#endregion ViewOptions constructors.
	}
	#endregion ViewOptions implementation.
}
