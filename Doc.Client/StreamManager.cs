/*
 * Queues files in a DataTable and uploads them one at a time on a background thread. Start
 * captures the caller's SynchronizationContext and starts Run. Run works through a snapshot of the
 * rows whose status is Ready. For each row, Upload sends the file in 256 KiB parts under a fresh
 * temp name, then Save registers that temp name as a document through SaveDoc. A row's status
 * moves from Ready to Running and then to Completed or Error, or back to Ready when Stop
 * interrupts its upload; every event goes through Raise.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using Document.FileOperations.Interface;
using Document.Library;
using Util.FileSystemManager;

namespace Doc.Client
{
	/// <summary>
	/// <para>Upload queue :</para>
	/// <para>-Sends each Ready row's file in parts through the file service's UploadFile</para>
	/// <para>-Then saves it as a document through SaveDoc</para>
	/// <para>-Events are raised on the thread that called Start (the form's), if it has a synchronization context.</para>
	/// </summary>
	public class StreamManager
	{
		#region Delegates and events...

		public delegate void ProgressRefreshedHandler(int rowId, int progress, string speed, string streamedSize, string fileSize);
		public delegate void ProgressCompletedHandler(int rowId, int streamingDirection, string filePath);
		public delegate void ProgressErrorHandler(int rowId, string errMessage);

		public event ProgressRefreshedHandler ProgressRefreshed;
		public event ProgressCompletedHandler ProgressCompleted;
		public event ProgressErrorHandler ProgressError;

		#endregion Delegates and events...

		#region Globals...

		/// <summary>
		/// 256 * 1024 = 262,144 bytes per part, so a 1,048,576-byte file is sent in four UploadFile
		/// calls.
		/// </summary>
		const int _partSize = 256 * 1024;
		/// <summary>
		/// Holds every queued row; AddNewRow writes to it from the caller's thread while Run reads
		/// and updates status columns on the worker thread.
		/// </summary>
		DataTable _table = new DataTable();
		DocClient _docClient;
		/// <summary>
		/// Captured by Start; null when the starting thread has none, in which case Raise calls
		/// handlers directly on the worker thread.
		/// </summary>
		SynchronizationContext _context;
		Thread _thread;
		/// <summary>
		/// volatile so the worker sees the write from Stop; it is checked before each row and
		/// before each part.
		/// </summary>
		volatile bool _stopped;

		#endregion Globals...

		#region Constructor...

		public StreamManager()
		{
			// RowId starts at 1 and grows by one per added row; every event reports it so the
			// caller can find its row.
			DataColumn rowId = _table.Columns.Add(Col.RowId, typeof(int));
			rowId.AutoIncrement = true;
			rowId.AutoIncrementSeed = 1;
			_table.Columns.Add(Col.FilePath, typeof(string));
			_table.Columns.Add(Col.FileName, typeof(string));
			_table.Columns.Add(Col.FileSize, typeof(long));
			_table.Columns.Add(Col.CategoryId, typeof(long));
			_table.Columns.Add(Col.DocDesc, typeof(string));
			_table.Columns.Add(Col.Extension, typeof(string));
			_table.Columns.Add(Col.StreamingDirection, typeof(int));
			_table.Columns.Add(Col.StreamStatu, typeof(int));
			_table.Columns.Add(Col.StreamedFileSize, typeof(long));
			_table.Columns.Add(Col.Tag, typeof(string));
			_table.Columns.Add(Col.ExpiryDate, typeof(DateTime));
			_table.Columns.Add(Col.UploadTempFilePath, typeof(string));
		}

		#endregion Constructor...

		#region Properties...

		public DocClient DocClient
		{
			get { return _docClient; }
			set { _docClient = value; }
		}

		#endregion Properties...

		#region Rows...

		/// <summary>
		/// Rows must come from here so they carry this table's schema; DataTable.Rows.Add throws
		/// ArgumentException for a row that belongs to another table.
		/// </summary>
		public DataRow GetNewRow()
		{
			return _table.NewRow();
		}

		/// <summary>
		/// Run only picks up rows whose StreamStatu column equals StreamingStatu.Ready, so the
		/// caller must set it before or after adding.
		/// </summary>
		public void AddNewRow(DataRow row)
		{
			_table.Rows.Add(row);
		}

		#endregion Rows...

		#region Start / Stop...

		public void Start()
		{
			_stopped = false;
			// Must be called on the UI thread for events to be raised there.
			_context = SynchronizationContext.Current;
			// Each Start creates a new thread; IsBackground keeps it from holding the process open
			// at exit.
			_thread = new Thread(Run);
			_thread.IsBackground = true;
			_thread.Start();
		}

		public void Stop()
		{
			// Only sets the flag: the part in flight still completes, then Upload returns false
			// and Run ends.
			_stopped = true;
		}

		void Run()
		{
			// Select returns an array snapshot, so rows added after Start are not picked up until
			// the next Start.
			foreach (DataRow row in _table.Select(Col.StreamStatu + "=" + StreamingStatu.Ready))
			{
				if (_stopped)
					return;
				int rowId = (int)row[Col.RowId];
				try
				{
					row[Col.StreamStatu] = StreamingStatu.Running;
					// A stopped upload puts the row back to Ready and ends the whole run; the next
					// attempt starts again from byte zero under a new temp name.
					if (!Upload(row))
					{
						row[Col.StreamStatu] = StreamingStatu.Ready;
						return;
					}
					// Runs only after every part is sent, because the saved document points at the
					// temp file the parts built.
					Save(row);
					row[Col.StreamStatu] = StreamingStatu.Completed;
					Raise(() => { if (ProgressCompleted != null) ProgressCompleted(rowId, StreamingDirection.Upload, (string)row[Col.FilePath]); });
				}
				catch (Exception ex)
				{
					// Any exception from Upload or Save lands here, such as a DocException from a
					// failed response or a cast on a DBNull column; the row is marked Error and
					// the loop moves on to the next row.
					row[Col.StreamStatu] = StreamingStatu.Error;
					Raise(() => { if (ProgressError != null) ProgressError(rowId, ex.Message); });
				}
			}
		}

		#endregion Start / Stop...

		#region Upload / Save...

		/// <summary>Sends the file part by part; every part is appended to the same temp file on the service. False when stopped.</summary>
		bool Upload(DataRow row)
		{
			int rowId = (int)row[Col.RowId];
			long fileSize = (long)row[Col.FileSize];
			// A new random name for each attempt; the row's own file name is sent later by Save.
			string tempName = Guid.NewGuid().ToString("N") + "." + row[Col.Extension];
			row[Col.UploadTempFilePath] = tempName;

			IDocRequest ir = new IDocRequest();
			_docClient.FillRequestInfo(ir);
			IDocumentFileOperations fileProxy = _docClient.GetFileProxy();
			long startTicks = Environment.TickCount;
			long streamed = 0;
			byte[] buffer = new byte[_partSize];

			using (FileStream fs = File.OpenRead((string)row[Col.FilePath]))
			{
				int read;
				// A zero-byte file ends the loop at once, so no part is sent and no progress event
				// is raised.
				while ((read = fs.Read(buffer, 0, buffer.Length)) > 0)
				{
					if (_stopped)
						return false;
					StreamFile part = new StreamFile();
					part.EMail = ir.EMail;
					part.Password = ir.Password;
					part.SessionId = ir.SessionId;
					part.ApplicationName = ir.ApplicationName;
					part.LdapAuthentication = ir.LdapAuthentication;
					part.DomainUserName = ir.DomainUserName;
					part.LangCode = ir.LangCode;
					part.FileName = tempName;
					// Wraps the shared buffer without copying it; the next Read refills the buffer
					// only after UploadFile has returned.
					part.FileByteStream = new MemoryStream(buffer, 0, read);
					StreamResponse res = fileProxy.UploadFile(part);
					if (!res.Success)
						throw new DocException(res.ErrorCode, res.ErrorMessage);

					streamed += read;
					row[Col.StreamedFileSize] = streamed;
					// Whole elapsed seconds, floored at 1 so the division cannot be by zero; after
					// 3.5 s with 1,048,576 bytes sent this gives 3, and the speed is 1,048,576 / 3
					// bytes per second.
					long seconds = Math.Max(1, (Environment.TickCount - startTicks) / 1000);
					// After the first of four parts of a 1,048,576-byte file this is 262,144 * 100
					// / 1,048,576 = 25.
					int progress = fileSize == 0 ? 100 : (int)(streamed * 100 / fileSize);
					string speed = FileSystemManager.ConvertByteToStr(streamed / seconds) + "/" + rs.sec;
					string streamedStr = FileSystemManager.ConvertByteToStr(streamed);
					string fileSizeStr = FileSystemManager.ConvertByteToStr(fileSize);
					Raise(() => { if (ProgressRefreshed != null) ProgressRefreshed(rowId, progress, speed, streamedStr, fileSizeStr); });
				}
			}
			return true;
		}

		/// <summary>Saves the uploaded temp file as a document with the row's category, description, tags and expiry date.</summary>
		void Save(DataRow row)
		{
			DocRequest req = new DocRequest();
			_docClient.FillRequestInfo(req);
			req.Doc = new DocVerExtended();
			// FileName, FileSize and CategoryId are cast directly, so a DBNull in any of them
			// throws and Run marks the row Error.
			req.Doc.FileName = (string)row[Col.FileName];
			req.Doc.FileSize = (long)row[Col.FileSize];
			req.Doc.DocCategoryId = (long)row[Col.CategoryId];
			// as string turns a DBNull description or tag list into null instead of throwing.
			req.Doc.Description = row[Col.DocDesc] as string;
			req.Doc.TempFilePath = (string)row[Col.UploadTempFilePath];
			req.Doc.TagList = Util.Helper.GetList(row[Col.Tag] as string, ",");
			if (row[Col.ExpiryDate] != DBNull.Value)
				req.Doc.ExpiryDate = (DateTime)row[Col.ExpiryDate];

			SaveDocResponse res = _docClient.GetProxy().SaveDoc(req);
			if (!res.Success)
				throw new DocException(res.ErrorCode, res.ErrorMessage);
		}

		void Raise(Action action)
		{
			// Send blocks the worker until the handler returns on the context's thread, so a slow
			// handler slows the upload.
			if (_context != null)
				_context.Send(delegate { action(); }, null);
			else
				action();
		}

		#endregion Upload / Save...
	}
}
