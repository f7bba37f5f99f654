/*
 * Uploads files to the cloud through IUpload2Cloud on thread-pool workers and caps how many run at
 * once. QueueUploadContentFile blocks until started minus finished uploads is under
 * MaxThreadCount. Each worker's finally step counts itself finished and signals _eventUpload to
 * wake the caller. A worker builds the server path, uploads the bytes, deletes the local file on
 * success and bumps the shared progress count. WaitToFinishUploadContentFile polls until every
 * started upload is done or 15 minutes pass, then resets the counters for the next batch.
 */
using System;
using System.Threading;
using System.IO;

namespace ContentManagement.Cloud
{
    public class Upload2CloudHelper
    {
        private IUpload2Cloud _objUpload2Cloud;
        public IUpload2Cloud ObjUpload2Cloud
        {
            get { return _objUpload2Cloud; }
        }

        private int ProductID { get; set; }
        private string ProductLine { get; set; }
        private string ServerRelativeFolder;

        private ProgressIndicator _progressIndicator = new ProgressIndicator();
        public ProgressIndicator ProgressIndicator 
        {
            get { return _progressIndicator; }
            set { if (value != null) _progressIndicator = value; }
        }

        private int MaxThreadCount = 20;
        private ManualResetEvent _eventUpload = new ManualResetEvent(true);

        private int _startThreadCount;
        private int _finishThreadCount;

        /// <summary>
        /// Shared by all instances; WriteLog does nothing until a constructor has created it.
        /// </summary>
        private static FileLogger FileLogger;
        public static void WriteLog(string sMessage)
        {
            if (FileLogger != null)
            {
                FileLogger.WriteLog(sMessage);
            }
        }

        /// <summary>
        /// Initializes the cloud for the product. It then creates the logger once per process in
        /// the user's Personal folder, with a file name built from the current month, day, year,
        /// hour, minute and second.
        /// </summary>
        public Upload2CloudHelper(IUpload2Cloud objUpload, int productID, string productLine, string sServerRelativeFolder, int maxThreadCount)
        {
            this._objUpload2Cloud = objUpload;
            this.ProductID = productID;
            this.ProductLine = productLine;
            this.ServerRelativeFolder = sServerRelativeFolder;

            this.MaxThreadCount = maxThreadCount;

            try
            {
                _objUpload2Cloud.InitializeCloud(ProductID, ProductLine);
            }
            catch (Exception e)
            {
                WriteLog(string.Format("Failed to initialize Cloud. Exception: {0} \r\n", e.ToString()));
            }

            if (FileLogger == null)
            {
                string fileLogger = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar;
                fileLogger += string.Format("uploadCloudLog_{0:D2}{1:D2}{2:D4}_{3:D2}{4:D2}{5:D2}.txt", DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Year, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

                FileLogger = new FileLogger(fileLogger);
            }

            if (objUpload != null)
            {
                WriteLog(string.Format("WebURL = {0}\r\n", objUpload.GetWebURL()));
            }

            WriteLog(string.Format("ProductID = {0}, ProductLine = {1}, sServerRelativeFolder = {2}\r\n", productID, productLine, string.IsNullOrEmpty(sServerRelativeFolder) ? "\"\"" : sServerRelativeFolder));
        }

        /// <summary>
        /// Running uploads are _startThreadCount minus _finishThreadCount. With MaxThreadCount 20,
        /// start 25 and finish 5, the call waits until a worker finishes. After Reset the count is
        /// checked again, because a worker that finished between the first check and Reset had its
        /// Set erased; without the recheck the caller could wait while a slot is free. Always
        /// returns true; failures are only logged.
        /// </summary>
        public bool QueueUploadContentFile(string sFullPath, string sUploadSourceFolder, byte[] data)
        {
            bool bRes = true;
            try
            {
                while (true)
                {
                    _eventUpload.WaitOne();

                    if (_startThreadCount - _finishThreadCount < MaxThreadCount)
                    {
                        System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(UploadThreadProc), new object[] { sFullPath, sUploadSourceFolder, data });
                        Interlocked.Increment(ref _startThreadCount);
                        break;
                    }
                    else
                    {
                        _eventUpload.Reset();
                        if (_startThreadCount - _finishThreadCount < MaxThreadCount)
                            _eventUpload.Set();
                    }
                }
            }
            catch (Exception e)
            {
                WriteLog(string.Format("Failed to Process Upload {0}. Exception: {1} \r\n", sFullPath, e.ToString()));
            }
            return bRes;
        }

        /// <summary>
        /// Polls every 50 ms for at most 900000 ms, which is 18000 polls, and returns true even if
        /// uploads are still running at the timeout. The counters are then set back to zero so the
        /// next batch starts its throttle count fresh.
        /// </summary>
        public bool WaitToFinishUploadContentFile()
        {
            bool bRes = true;

            int waitMaxTime = 900000; // 15 min
            while (_startThreadCount > _finishThreadCount && waitMaxTime > 0)
            {
                Thread.Sleep(50);
                waitMaxTime -= 50;
            }

            int handled = this.ProgressIndicator != null ? this.ProgressIndicator.Handled : _startThreadCount;
            WriteLog(string.Format("Done upload {0} files {1} \r\n", handled, DateTime.Now.ToString()));
            _startThreadCount = 0;
            _finishThreadCount = 0;

            return bRes;
        }

        /// <summary>
        /// The state array holds full path, source folder and data, in that order, as packed by
        /// QueueUploadContentFile.
        /// </summary>
        private void UploadThreadProc(object state)
        {
            string fullpath = string.Empty;
            string sUploadSourceFolder = string.Empty;
            string sAppPPath = string.Empty;

            try
            {
                object[] objects = state as object[];
                fullpath = objects[0] as string;
                sUploadSourceFolder = objects[1] as string;
                byte[] data = objects[2] as byte[];

                sAppPPath = fullpath.Replace(sUploadSourceFolder, "");
                sAppPPath = sAppPPath.TrimStart(new char[] { '\\' });

                if (string.IsNullOrEmpty(ServerRelativeFolder) == false)
                    sAppPPath = ServerRelativeFolder.TrimEnd(new char[] { '\\' }) + '\\' + sAppPPath;

                bool isUploaded = _objUpload2Cloud.UploadContentFile(ProductID, ProductLine, sAppPPath, data);
                // A refused upload is thrown into the outer catch, so the local file stays and
                // progress is not counted.
                if (isUploaded == false)
                    throw new Exception("Failed");

                // Handled grows only when the file existed and was deleted. A failed delete is
                // ignored, and the upload is still logged as done.
                try
                {
                    if (File.Exists(fullpath))
                    {
                        File.Delete(fullpath);
                        lock (_progressIndicator)
                        {
                            _progressIndicator.Handled++;
                        }
                    }
                }
                catch (Exception e)
                {
                }

                // The Running figure subtracts one for this worker, whose finish is not counted
                // yet.
                WriteLog(string.Format("[Progress: {0:D7}/{1:D7}] [Running: {2:D2}] Done to upload file. sAppPath = \"{3}\" \r\n",
                    _progressIndicator.Handled, _progressIndicator.Total,
                    (_startThreadCount - _finishThreadCount - 1), sAppPPath));
            }
            catch (Exception e)
            {
                WriteLog(string.Format("[Progress: {0:D7}/{1:D7}] [Running: {2:D2}] Fail to upload file. sAppPath = \"{3}\" - Exception: {4}\r\n",
                    _progressIndicator.Handled, _progressIndicator.Total,
                    (_startThreadCount - _finishThreadCount - 1), sAppPPath, e.Message));
            }
            finally
            {
                // Runs after success or failure, so every queued upload counts as finished and a
                // blocked QueueUploadContentFile wakes.
                Interlocked.Increment(ref _finishThreadCount);
                _eventUpload.Set();
            }
        }
    }

    /// <summary>
    /// Appends timestamped messages to one log file. When no path is given, it falls back to
    /// FileLoggerLog.txt in the Personal folder.
    /// </summary>
    class FileLogger
    {
        StreamWriter _aWriter;
        object _lockObj = new object();
        string logfile = string.Empty;

        public FileLogger(string sLogFile)
        {
            if (string.IsNullOrEmpty(sLogFile) == false)
            {
                this.logfile = sLogFile;
            }
            else
            {
                this.logfile = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\FileLoggerLog.txt";
            }
        }

        public void WriteLog(string message)
        {
            // Prefixes the message with the zero-padded month, day and year, then hour, minute and
            // second, in the form MMddyyyy:HHmmss.
            string msgLogger = string.Format("{0:D2}{1:D2}{2:D4}:{3:D2}{4:D2}{5:D2} - {6}", DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Year, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, message);
            WriteLogData(msgLogger, true);
        }

        /// <summary>
        /// Opens the writer on first use under a double-checked lock. FileMode.Create truncates an
        /// existing file, FileShare.Read lets others read it while it is open, and AutoFlush puts
        /// each message on disk at once. Writes are serialized on the writer, and errors are
        /// dropped. Nothing is written when write is false or no path is set.
        /// </summary>
        public void WriteLogData(string message, bool write)
        {
            if (string.IsNullOrEmpty(logfile))
                return;
            if (write == false)
                return;
            try
            {
                if (_aWriter == null)
                {
                    lock (_lockObj)
                    {
                        if (_aWriter == null)
                        {
                            if (!Directory.Exists(Path.GetDirectoryName(logfile)))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(logfile));
                            }

                            FileStream isText = File.Open(logfile, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                            _aWriter = new StreamWriter(isText);
                            _aWriter.AutoFlush = true;
                        }
                    }
                }
                if (_aWriter != null)
                {
                    lock (_aWriter)
                    {
                        _aWriter.Write(message);                        
                    }
                }
            }
            catch (Exception e)
            {
            }
        }
    }
}
