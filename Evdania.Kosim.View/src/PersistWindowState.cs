/*
 * Saves a form's position, size and window state under a key below HKEY_CURRENT_USER when the form
 * closes, and restores them when it loads. Assigning Parent hooks the form's Load, Closing, Resize
 * and Move events, so it must happen before the form loads. Resize and Move record bounds only
 * while the window is Normal, so a window closed while maximized still saves its restore bounds.
 * Extra values travel through LoadStateEvent and SaveStateEvent as entries prefixed Value_ under
 * the same key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Merkt sich Lage, Größe und Zustand eines Fensters in der Registry (RegistryPath unter HKEY_CURRENT_USER)
	/// und stellt sie beim nächsten Öffnen wieder her; eigene Werte des Fensters über Load-/SaveStateEvent.
	/// </summary>
	public class PersistWindowState : System.ComponentModel.Component
	{
		public delegate void WindowStateDelegate(object sender, KWindow window);

		public event WindowStateDelegate LoadStateEvent;
		public event WindowStateDelegate SaveStateEvent;

		private Form parent;
		private readonly int defaultWidth;
		private readonly int defaultHeight;
		private int normalLeft, normalTop, normalWidth, normalHeight;
		private FormWindowState windowState = FormWindowState.Normal;

		public PersistWindowState() : this(0, 0) { }

		public PersistWindowState(int width, int height)
		{
			defaultWidth = width;
			defaultHeight = height;
			Sizesable = true;
		}

		/// <summary>Registry-Schlüssel unter HKEY_CURRENT_USER.</summary>
		public string RegistryPath { get; set; }

		/// <summary>Ob die Größe wiederhergestellt wird (sonst nur die Lage).</summary>
		public bool Sizesable { get; set; }

		public Form Parent
		{
			get { return parent; }
			set
			{
				parent = value;
				parent.Load += new EventHandler(OnLoad);
				parent.Closing += new System.ComponentModel.CancelEventHandler(OnClosing);
				parent.Resize += new EventHandler(OnResize);
				parent.Move += new EventHandler(OnMove);
			}
		}

		private void OnResize(object sender, EventArgs e)
		{
			if (parent.WindowState == FormWindowState.Normal)
			{
				normalWidth = parent.Width;
				normalHeight = parent.Height;
			}
		}

		private void OnMove(object sender, EventArgs e)
		{
			if (parent.WindowState == FormWindowState.Normal)
			{
				normalLeft = parent.Left;
				normalTop = parent.Top;
			}
			// A minimized window is recorded as Normal, so a window closed while minimized reopens
			// Normal rather than minimized.
			windowState = parent.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : parent.WindowState;
		}

		private void OnLoad(object sender, EventArgs e)
		{
			// A zero width or height, as from the parameterless constructor, keeps the form's own
			// size; stored values below override this default.
			if (defaultWidth > 0 && defaultHeight > 0) parent.Size = new Size(defaultWidth, defaultHeight);
			if (String.IsNullOrEmpty(RegistryPath)) return;
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath))
			{
				if (key != null)
				{
					int left = (int)key.GetValue("Left", parent.Left);
					int top = (int)key.GetValue("Top", parent.Top);
					int width = (int)key.GetValue("Width", parent.Width);
					int height = (int)key.GetValue("Height", parent.Height);
					// WindowState was written as its int value, so it is read back as an int and
					// cast; the fallback is the form's current state.
					FormWindowState state = (FormWindowState)(int)key.GetValue("WindowState", (int)parent.WindowState);
					parent.Location = new Point(left, top);
					if (Sizesable) parent.Size = new Size(width, height);
					parent.WindowState = state;
				}
			}
			KWindow window = ReadWindow();
			if (LoadStateEvent != null) LoadStateEvent(this, window);
			// the bounds it opens with are kept when the user neither moves nor sizes the window
			OnResize(sender, e);
			OnMove(sender, e);
		}

		private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (String.IsNullOrEmpty(RegistryPath)) return;
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
			{
				key.SetValue("Left", normalLeft);
				key.SetValue("Top", normalTop);
				key.SetValue("Width", normalWidth);
				key.SetValue("Height", normalHeight);
				key.SetValue("WindowState", (int)windowState);
				// Read before SaveStateEvent so that subscribers receive the values stored the
				// last time.
				KWindow window = ReadWindow();
				if (SaveStateEvent != null) SaveStateEvent(this, window);
				// A null value is written as an empty string, since the registry cannot store
				// null.
				if (window.Values != null)
					foreach (KWindowValue v in window.Values) key.SetValue("Value_" + v.Key, v.Value ?? "");
			}
		}

		/// <summary>Die eigenen Werte des Fensters (Werte "Value_…" unter RegistryPath).</summary>
		private KWindow ReadWindow()
		{
			KWindow window = new KWindow { Name = RegistryPath };
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath))
			{
				// Substring(6) strips the Value_ prefix, so the keys match those written in
				// OnClosing.
				if (key != null)
					foreach (string name in key.GetValueNames())
						if (name.StartsWith("Value_")) window.SaveState(name.Substring(6), key.GetValue(name));
			}
			return window;
		}
	}
}
