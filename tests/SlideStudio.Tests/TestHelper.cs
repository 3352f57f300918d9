using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using SlideStudio.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SlideStudio.Tests
{
	/// <summary>
	/// Answers the modal dialogs that a test opens: each one is recorded with its texts, then
	/// handed to the test's answer, or closed where the test gives none.
	/// </summary>
	public class DialogWatcher : IDisposable
	{
		public delegate void Answer(Form dialog);

		public ArrayList Seen = new ArrayList();
		private Answer answer;
		private ArrayList answering = new ArrayList();
		private Form shown;
		private Timer timer;

		public DialogWatcher(Answer answer)
		{
			this.answer = answer;
			this.timer = new Timer();
			this.timer.Interval = 100;
			this.timer.Tick += new EventHandler(this.HandleTick);
			this.timer.Start();
		}

		public string All
		{
			get { return String.Join("\n---\n", (string[])this.Seen.ToArray(typeof(string))); }
		}

		private void HandleTick(object sender, EventArgs e)
		{
			Form top = null;
			foreach (Form form in new ArrayList(Application.OpenForms))
			{
				if (form.Modal && form.Visible && !this.answering.Contains(form))
				{
					top = form;
				}
			}
			// A dialog is answered on the tick after it shows: Mono's file dialog can deadlock
			// when it is closed while still filling its view.
			if (top == null || top != this.shown)
			{
				this.shown = top;
				return;
			}
			this.shown = null;
			this.answering.Add(top);
			this.Seen.Add(Describe(top));
			if (this.answer != null)
			{
				this.answer(top);
			}
			else
			{
				top.Close();
			}
			this.answering.Remove(top);
		}

		/// <summary>
		/// The title, the message of a message box and the texts of the visible controls.
		/// </summary>
		public static string Describe(Control control)
		{
			string text = control.Text;
			FieldInfo message = control.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			if (message != null)
			{
				text += "\n" + message.GetValue(control);
			}
			ListBox list = control as ListBox;
			if (list != null)
			{
				foreach (object item in list.Items)
				{
					text += "\n" + item;
				}
			}
			foreach (Control child in control.Controls)
			{
				if (child.Visible)
				{
					text += "\n" + Describe(child);
				}
			}
			return text;
		}

		public void Dispose()
		{
			this.timer.Stop();
			this.timer.Dispose();
		}
	}

	public class TestHelper
	{
		/// <summary>
		/// A main window as the program starts it, on empty documents and without preferences.
		/// </summary>
		public static GalleryForm NewForm()
		{
			SSGDocumentModel.Instance.Clear();
			SSPDocumentModel.Instance.Clear();
			// Values, not keys, are deleted: Mono keeps a deleted key's handle and fails to save it.
			RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\GartenorTechnologies\\SlideStudio\\Version2-0\\");
			foreach (string name in key.GetValueNames())
			{
				key.DeleteValue(name);
			}
			key.Close();
			return new GalleryForm();
		}

		public static string PrefPath()
		{
			return Path.Combine(Path.GetDirectoryName(typeof(GalleryForm).Assembly.Location), "pref.ssp");
		}

		public static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "slidestudio-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// Copies a file of Data/ into dir: camera.jpg carries camera EXIF in Intel byte order,
		/// rotated.jpg EXIF orientation 6, thumbnail.jpg an EXIF thumbnail whose block repeats
		/// the make, date and orientation.
		/// </summary>
		public static string DataFile(string dir, string name)
		{
			string source = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(TestHelper).Assembly.Location), "Data"), name);
			string target = Path.Combine(dir, name);
			File.Copy(source, target);
			return target;
		}

		public static string Picture(string dir, string name, int width, int height, ImageFormat format)
		{
			string path = Path.Combine(dir, name);
			Bitmap bmp = new Bitmap(width, height);
			Graphics g = Graphics.FromImage(bmp);
			g.Clear(Color.FromArgb(90, 120, 150));
			g.FillRectangle(Brushes.Yellow, 0, 0, width / 2, height / 3);
			g.Dispose();
			bmp.Save(path, format);
			bmp.Dispose();
			return path;
		}

		public static object Call(object target, string method, params object[] args)
		{
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			try
			{
				return info.Invoke(target, args);
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException;
			}
		}

		/// <summary>
		/// A control's event handler, called as the control calls it.
		/// </summary>
		public static void Click(object target, string handler)
		{
			Call(target, handler, new object[] { null, EventArgs.Empty });
		}

		public static object Field(object target, string name)
		{
			Type type = target.GetType();
			while (type != null)
			{
				FieldInfo info = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (info != null)
				{
					return info.GetValue(target);
				}
				type = type.BaseType;
			}
			throw new ArgumentException(name);
		}

		public static Img ImgAt(GalleryForm form, int index)
		{
			return (Img)form.imgCollection.imgs[index];
		}

		public static string Names(GalleryForm form)
		{
			string names = "";
			foreach (Img img in form.imgCollection.imgs)
			{
				names += Path.GetFileNameWithoutExtension(img.FileName);
			}
			return names;
		}
	}
}
