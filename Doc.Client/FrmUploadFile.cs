/*
 * Collects a name, category, description, tags and optional expiry date for the file at xFilePath,
 * then uploads it through a StreamManager. Save checks the name and category, fills one new stream
 * row from the form and the file on disk, and starts the manager. The manager's progress,
 * completion and error events are marshalled back to the UI thread and drive the progress bar and
 * caption. On completion xSuccess becomes true and the form closes; on error the fields unlock so
 * the user can retry.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.IO;

namespace Doc.Client
{
	/// <summary>
	/// <para>Upload the file :</para>
	/// <para>-Creates new File Stream row with uploading</para>
	/// <para>-Creates an Upload Stream Manager</para>
	/// <para>-At the end of the upload the FrmUploadFile form closes its self.</para>
	/// </summary>
	public partial class FrmUploadFile : FrmBase
	{
		#region Globals...

		string _filePath;
		bool _success;
		DocClient _docClient;
		StreamManager _streamMan;
		/// <summary>
		/// Null until the category picker returns a value; set together with txtCatDesc, which is
		/// what Save checks.
		/// </summary>
		long? _catId;

		#endregion Globals...

		#region Constructor...

		public FrmUploadFile(DocClient docClient)
		{
			_docClient = docClient;
			InitializeComponent();
			Localize();

		}

		#endregion Constructor...

		#region Localize...

		private void Localize()
		{
			Text = rs.frmUploadCaption;
			labelFileName.Text = rs.fileName;
			labelCat.Text = rs.cat;
			btnSelectCat.Text = rs.select;
			labelDesc.Text = rs.desc;
			labelTag.Text = rs.tag;
			btnSelectCat.Text = rs.select;
			labelExpiryDate.Text = rs.expiryDate;
			btnSave.Text = rs.save;
			btnCancel.Text = rs.cancel;
			btnSelectFromTagList.Text = rs.select;
		}

		#endregion Localize...

		#region FrmUpload_Load...

		private void FrmUpload_Load(object sender, EventArgs e)
		{
			Control.CheckForIllegalCrossThreadCalls = false;
			txtFileName.Select();
		}//.........................................................................							

		#endregion FrmUpload_Load...

		#region txtTag_KeyDown...

		private void txtTag_KeyDown(object sender, KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return )
			{
				AddTagsToListBox();
			}
		}//......................................................

		#endregion txtTag_KeyDown...

		#region listBoxTag_KeyDown...

		private void listBoxTag_KeyDown(object sender, KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Delete )
			{
				listBoxTag.Items.Remove(listBoxTag.SelectedItem);
			}
		}//.............................................................

		#endregion listBoxTag_KeyDown...

		#region btnAddTag_Click...

		private void btnAddTag_Click(object sender, EventArgs e)
		{
			AddTagsToListBox();
		}//................................................

		#endregion btnAddTag_Click...

		#region ClearTagList...

		/// <summary>
		/// Removes only the selected tags when any are selected, otherwise empties the list.
		/// </summary>
		private void btnClearTagList_Click(object sender, EventArgs e)
		{
			if ( listBoxTag.SelectedItems.Count > 0 )
			{
				// Each removal shrinks SelectedItems, so index 0 is always the next selected item.
				while ( listBoxTag.SelectedItems.Count > 0 )
				{
					listBoxTag.Items.Remove(listBoxTag.SelectedItems[0]);
				}
			}
			else
			{
				listBoxTag.Items.Clear();
			}
		}//......................................................

		#endregion btnClearTagList_Click...

		#region btnSave_Click...

		/// <summary>
		/// The caller must set xFilePath first, because FileInfo throws on a null path.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			if ( string.IsNullOrEmpty(txtFileName.Text) )
			{
				MessageBox.Show(rs.frmUploadEnterFileName,
					rs.warning, MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
				txtFileName.Select();
			}
			else if ( string.IsNullOrEmpty(txtCatDesc.Text) )
			{
				Cursor = Cursors.Default;
				MessageBox.Show(rs.frmUploadSelectCat,
					rs.warning, MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
			}
			else
			{
				bar.Visible = true;
				// A new manager is built on each save, so an earlier one's handlers are not
				// reused.
				_streamMan = new StreamManager();
				_streamMan.DocClient = _docClient;
				// The manager's events are sent through BeginInvoke so the handlers touch controls
				// on the UI thread, and they are skipped once the window handle is gone, since
				// BeginInvoke needs a handle.
				_streamMan.ProgressRefreshed += (rowId, progress, speed, streamedSize, fileSize) => { if (IsHandleCreated) BeginInvoke(new StreamManager.ProgressRefreshedHandler(ProgressRefreshed), rowId, progress, speed, streamedSize, fileSize); };
				_streamMan.ProgressCompleted += (rowId, streamingDirection, filePath) => { if (IsHandleCreated) BeginInvoke(new StreamManager.ProgressCompletedHandler(ProgressCompleted), rowId, streamingDirection, filePath); };
				_streamMan.ProgressError += (rowId, errMessage) => { if (IsHandleCreated) BeginInvoke(new StreamManager.ProgressErrorHandler(ProgressError), rowId, errMessage); };
				FileInfo fi = new FileInfo(_filePath);
				DataRow row = _streamMan.GetNewRow();
				row[Col.FilePath] = _filePath;
				// The typed name keeps the real file's extension: name "report" with path
				// "C:\a\x.pdf" gives "report.pdf", and the next column stores "pdf" with every dot
				// removed.
				row[Col.FileName] = txtFileName.Text + fi.Extension;
				row[Col.FileSize] = fi.Length;
				row[Col.CategoryId] = _catId;
				row[Col.DocDesc] = txtDesc.Text;
				row[Col.Extension] = fi.Extension.Replace(".", null);
				row[Col.StreamingDirection] = StreamingDirection.Upload;
				row[Col.StreamStatu] = StreamingStatu.Ready;
				row[Col.StreamedFileSize] = 0;
				row[Col.Tag] = GetTagStr(listBoxTag);
				// An unchecked picker means no expiry, stored as DBNull.
				if ( expiryDate.Checked )
				{
					row[Col.ExpiryDate] = Function.GetDate(expiryDate);
				}
				else
				{
					row[Col.ExpiryDate] = DBNull.Value;
				}
				_streamMan.AddNewRow(row);
				_streamMan.Start();
				xSetFieldsReadOnly(true);
			}
		}//........................................................................

		#endregion btnSave_Click...

		#region StreamingRefreshed...

		/// <summary>
		/// The caption changes only when a speed is reported: progress 42, "1 MB", "4 MB", "200
		/// KB/s" gives "%42 - 1 MB/4 MB (200 KB/s)".
		/// </summary>
		private void ProgressRefreshed(int rowId, int progress, string speed,
				string streamedSize, string fileSize)
		{
			bar.Value = progress;
			if ( !string.IsNullOrEmpty(speed) )
			{
				Text = "%" + progress.ToString() + " - " + streamedSize +
						"/" + fileSize + " (" + speed + ")";
			}
		}

		#endregion StreamingRefreshed...

		#region StreamingCompleted...

		/// <summary>
		/// Sets xSuccess before closing so the caller can tell a finished upload from a cancel.
		/// </summary>
		private void ProgressCompleted(int rowId, int streamingDirection, string filePath)
		{
			bar.Value = 100;
			this.Text = "%100";
			_success = true;
			Close();
		}

		#endregion StreamingCompleted...

		#region StreamingError...

		private void ProgressError(int rowId, string errMessage)
		{
			xSetFieldsReadOnly(false);
			// txtCatDesc is filled only by btnSelectCat_Click, so it is set read-only again after
			// xSetFieldsReadOnly(false).
			txtCatDesc.ReadOnly = true;
			MessageBox.Show(errMessage, rs.error,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
			_streamMan.Stop();
		}

		#endregion StreamingError...

		#region xPath...

		public string xFilePath
		{
			get { return _filePath; }
			set { _filePath = value; }
		}//...............................

		#endregion  xPath...

		#region xComplite...

		public bool xSuccess
		{
			get { return _success; }
			set { _success = value; }
		}//....................................

		#endregion  xComplite...

		#region btnCancel_Click...

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}//...............................................

		#endregion btnCancel_Click...

		#region SetTagTable...

		/// <summary>
		/// Splits the text on commas and adds each piece longer than one character that the list
		/// lacks. Pieces are not trimmed: "a, bc,bc" drops "a" but adds both " bc" and "bc". The
		/// box is cleared even when nothing is added.
		/// </summary>
		void AddTagsToListBox()
		{
			if ( string.IsNullOrEmpty(txtTag.Text) == false
				&& string.IsNullOrWhiteSpace(txtTag.Text) == false )
			{
				string[] tags = txtTag.Text.Split(',');
				foreach ( string s in tags )
				{
					if ( s.Length > 1 )
						if ( listBoxTag.Items.Contains(s) == false )
						{
							listBoxTag.Items.Add(s);
						}
				}
			}
			txtTag.Clear();
		}//........................................................................

		#endregion SetTagTable...

		#region btnSelectCat_Click...

		/// <summary>
		/// If the picker returns no id, the earlier category and its text stay as they were.
		/// </summary>
		private void btnSelectCat_Click(object sender, EventArgs e)
		{
			string catDesc = null;
			long? catId = null;
			Function.SelectCat(_docClient, ref catDesc, ref catId);
			if ( catId != null )
			{
				txtCatDesc.Text = catDesc;
				_catId = catId;
			}
		}

		#endregion btnSelectCat_Click...

		#region btnSelectFromTagList_Click...

		private void btnSelectFromTagList_Click(object sender, EventArgs e)
		{
			string s = null;
			List<DataRow> list = new List<DataRow>();
			// The tag picker fills s and list; rows are added only when s comes back non-empty,
			// and each row's "Tag" value is skipped if already listed.
			_docClient.xSelectTag(ref s, ref list, true);
			if ( string.IsNullOrEmpty(s) == false )
			{
				foreach ( DataRow r in list )
				{
					string tag = r["Tag"].ToString();
					if ( listBoxTag.Items.Contains(tag) == false )
					{
						listBoxTag.Items.Add(tag);
					}
				}
			}
		}//.....................................................................

		#endregion btnSelectFromTagList_Click...
	}//END OF CLASS
}//END OF NAMESPACE
