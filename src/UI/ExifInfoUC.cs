namespace SlideStudio.UI
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;


	/// <summary>
	/// User control that lists the metadata of an image as key/value pairs.
	/// </summary>
	public class ExifInfoUC : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView listViewInfo;
		private System.Windows.Forms.ColumnHeader Key;
		private System.Windows.Forms.ColumnHeader Value;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ExifInfoUC()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// A null table leaves the current list untouched. Otherwise the list is rebuilt from
		/// scratch.
		/// </summary>
		public void Update(Hashtable metaHash)
		{
			if (metaHash != null)
			{
				// clear list
				listViewInfo.Items.Clear();
				ArrayList keyList = new ArrayList(metaHash.Keys);
				// Keys are sorted so rows show in alphabetical order. Every key must be a string:
				// the loop casts each one, and mixed key types cannot be sorted.
				keyList.Sort();

				// now populate with new data
				foreach (string key in keyList)
				{
					ListViewItem item = new ListViewItem(key);
					// A null value still gets a row, with an empty value column.
					if (metaHash[key] != null)
					{
						item.SubItems.Add(metaHash[key].ToString());
					}
					listViewInfo.Items.Add(item);
				}
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.listViewInfo = new System.Windows.Forms.ListView();
			this.Key = new System.Windows.Forms.ColumnHeader();
			this.Value = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// listViewInfo
			// 
			this.listViewInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.Key,
																							this.Value});
			this.listViewInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewInfo.GridLines = true;
			this.listViewInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewInfo.Name = "listViewInfo";
			this.listViewInfo.Size = new System.Drawing.Size(328, 352);
			this.listViewInfo.TabIndex = 0;
			this.listViewInfo.View = System.Windows.Forms.View.Details;
			// 
			// Key
			// 
			this.Key.Text = "Key";
			this.Key.Width = 130;
			// 
			// Value
			// 
			this.Value.Text = "Value";
			this.Value.Width = 200;
			// 
			// ExifInfoUC
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.listViewInfo});
			this.Name = "ExifInfoUC";
			this.Size = new System.Drawing.Size(328, 352);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
