/*
 * Runs rsync transfers for a set of directory pairs, uploading on a timer and downloading on
 * demand, and reports repeated failures through static events. Each RsyncOperator in
 * RsyncOperators carries a source and a destination directory; Upload and Download run the
 * operators in list order and stop a pass at the first error. Upload keeps its failure count
 * across calls, so each timer tick is one attempt, while Download retries whole passes at once
 * within a single call. The option strings and all events are static and shared by every manager
 * instance.
 */
using System;
using TelleRio.Tool.Rsync;
using TelleRio.SubSystem.CBT.TestingRun.Timers;
using System.IO;
using System.ComponentModel;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.File.Rsync
{
    public class TRFileRsyncManager
    {
        #region 静态方法

        /// <summary>
        /// Passed as extra options to every operator's Upload in all instances; DLOptions1 is used
        /// the same way by Download.
        /// </summary>
        public static string UPOptions1 = null;
        public static string DLOptions1 = null;

        /// <summary>
        /// 格式化目的文件路径1
        /// 这个方法计算出来的是相对路径，还要传入跟路径进去。
        /// </summary>
        /// <param name="destAddress">目的地址</param>
        /// <param name="destRsyncName">目的RsyncName</param>
        /// <param name="destRelativeDirPath">目的文件夹路径</param>
        /// <returns>格式化后的目的文件路径</returns>
        public static string FormatDestDirPath(string destAddress, string destRsyncName, string destRelativeDirPath)
        {
            // Backslashes become slashes and colons are removed so a Windows path fits the rsync
            // destination; for example, address host, name mod and C:\data\a give
            // host/mod/C/data/a.
            destRelativeDirPath = destRelativeDirPath.Replace("\\", "/").Replace(":", "");
            return string.Format("{0}/{1}/{2}", destAddress, destRsyncName, destRelativeDirPath);
        }

        /// <summary>
        /// 格式化目的文件路径2
        /// 这个方法计算出来的是相对路径，
        /// 最好不要用这个方法。
        /// </summary>
        /// <param name="destRelativeDirPath">目的文件夹路径</param>
        /// <returns>格式化后的目的文件路径</returns>
        public static string FormatDestDirPath(string destRelativeDirPath)
        {
            // Uses the default destination address and rsync name from TRFileRsyncContext.
            return FormatDestDirPath(TRFileRsyncContext.FILE_RSYNC_DEST_ADDRESS_DEFAULT, TRFileRsyncContext.FILE_RSYNC_NAME_DEFAULT, destRelativeDirPath);
        }

        #endregion

        #region 事件

        /// <summary>
        /// 文件同步错误发生前事件
        /// 
        /// 该事件发生在文件同步失败并且尝试次数已经达到最大试图次数时发生
        /// </summary>
        public static event EventHandler<TRFileRsyncFaultBeginEventArgs> BeginFileRsyncFaulted;

        /// <summary>
        /// 触发 BeginFileRsyncFaulted 事件
        /// </summary>
        private static void OnBeginFileRsyncFaulted(object sender, TRFileRsyncFaultBeginEventArgs e)
        {
            // The events are static, so one handler receives failures from every manager, and the
            // sender tells the managers apart.
            if (BeginFileRsyncFaulted != null)
                BeginFileRsyncFaulted(sender, e);
        }

        /// <summary>
        /// 文件同步错误事件
        /// 
        /// 该事件发生在文件同步失败并且尝试次数已经达到最大试图次数时发生
        /// </summary>
        public static event TRFileRsyncFaultEventHandler FileRsyncFaulted;

        /// <summary>
        /// 触发的文件同步错误事件
        /// </summary>
        private static void OnFileRsyncFaulted(object sender, TRFileRsyncFaultEventArgs e)
        {
            if (FileRsyncFaulted != null)
                FileRsyncFaulted(sender, e);
        }

        /// <summary>
        /// 文件上传文件之前事件
        /// </summary>
        public static event EventHandler<CancelEventArgs> BeginUpload;

        /// <summary>
        /// 触发文件上传文件之前事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnBeginUpload(object sender, CancelEventArgs e)
        {
            if (BeginUpload != null)
                BeginUpload(sender, e);
        }

        /// <summary>
        /// 文件上传文件之后事件
        /// </summary>
        public static event EventHandler AfterUpload;

        /// <summary>
        /// 触发文件上传文件之后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnAfterUpload(object sender, EventArgs e)
        {
            if (AfterUpload != null)
                AfterUpload(sender, e);
        }

        protected void OnTimerTick(object sender, EventArgs e)
        {
            // Each timer tick makes one Upload attempt, which is how failed uploads get retried.
            this.Upload();
        }

        #endregion

        #region 构造方法

        public TRFileRsyncManager()
        {
            // RsyncOperators starts empty; operators made by MakeRsyncOperator must be added to it
            // before Upload or Download do anything.
            this.RsyncOperators = new RsyncOperatorList();

            //定时器初始化
            this.timer_upload = new SyncTimer();
            // The timer must exist before UploadTimerOption and UploadTimerInterval are set, since
            // both properties read and write the timer directly.
            this.timer_upload.Tick += new EventHandler<SyncTimer.TickEventArgs>(this.OnTimerTick);
            this.UploadTimerOption = TRFileRsyncContext.FILE_RSYNC_UPLOAD_TIMER_OPTION_DEFAULT;
            this.UploadTimerInterval = TRFileRsyncContext.FILE_RSYNC_UPLOAD_TIMER_INTERVAL_DEFAULT;
 
            //默认属性
            this.TryCountMax = TRFileRsyncContext.FILE_RSYNC_TRY_COUNT_MAX;
        }

        #endregion

        #region 成员属性

        private SyncTimer timer_upload;
        /// <summary>
        /// 上传计时器时间间隔
        /// </summary>
        public int UploadTimerInterval
        {
            get
            {
                return (int)this.timer_upload.Interval;
            }
            set
            {
                this.timer_upload.Interval = value;
            }
        }

        /// <summary>
        /// 上传计时器启用标识
        /// </summary>
        public bool UploadTimerOption
        {
            get
            {
                return this.timer_upload.Enabled;
            }
            set
            {
                this.timer_upload.Enabled = value;
            }
        }

        private RsyncOperatorList rsyncOperators;
        /// <summary>
        /// Rsync操作协
        /// </summary>
        public RsyncOperatorList RsyncOperators
        {
            get { return rsyncOperators; }
            protected set { rsyncOperators = value; }
        }

        /// <summary>
        /// Counts the consecutive Upload calls that ended in error; only a successful Upload resets
        /// it to zero.
        /// </summary>
        private int tryCount_error = 0;

        private int tryCountMax;
        /// <summary>
        /// 尝试最大次数
        /// </summary>
        public int TryCountMax
        {
            get { return tryCountMax; }
            set { tryCountMax = value; }
        }

        #endregion

        #region 成员方法

        /// <summary>
        /// 下载
        /// </summary>
        public void Download()
        {
            int tryCount = 0;
            RsyncResult lastError = null;
            while (true)
            {
                //记录下载是否错误
                bool downloadedIsError = false;

                //尝试运行文件同步
                foreach (RsyncOperator rsyncOperator in this.RsyncOperators)
                {
                    string consoleOutputText_Ref = string.Empty;
                    // Each round restarts from the first operator, so operators that already
                    // succeeded run again in the next round.
                    int exitCode = rsyncOperator.Download(ref consoleOutputText_Ref, DLOptions1);
                    var rsyncResult = new RsyncResult(exitCode, consoleOutputText_Ref);
                    if (rsyncResult.IsError())//有一处下载失败，就则认为下载错误，目前没有统计一次尝试中罚评出多少错误次数
                    {
                        downloadedIsError = true;
                        lastError = rsyncResult;
                        break;
                    }
                }

                // The loop exits after a round with no error, or once the fault events have been
                // raised after TryCountMax failed rounds.
                if (!downloadedIsError)
                {
                    break;
                }

                // Once tryCount passes TryCountMax, the fault events are raised and the loop ends,
                // whether or not a handler sets Cancel.
                if (++tryCount > this.TryCountMax)
                {
                    // With TryCountMax 3, failing rounds raise tryCount to 1, 2 and 3 and retry at
                    // once with no delay; the fourth failure makes it 4, which is above 3, so four
                    // rounds run before the fault events.
                    TRFileRsyncFaultBeginEventArgs e1 = new TRFileRsyncFaultBeginEventArgs(lastError);
                    OnBeginFileRsyncFaulted(this, e1);
                    // Setting Cancel in BeginFileRsyncFaulted suppresses FileRsyncFaulted;
                    // lastError holds the error from the last failed round.
                    if (e1.Cancel)
                        break;

                    OnFileRsyncFaulted(this, new TRFileRsyncFaultEventArgs(lastError));
                    break;
                }

            }
        }

        /// <summary>
        /// 上传
        /// </summary>
        public void Upload()
        {
            CancelEventArgs e = new CancelEventArgs();
            // A handler that sets Cancel skips this upload attempt entirely, and the failure
            // counter and events are left untouched.
            OnBeginUpload(this, e);
            if (e.Cancel)
                return;

            //运行
            RsyncResult lastError = null;
            //标记是否有错
            bool hasError = false;
            foreach (RsyncOperator rsyncOperator in this.RsyncOperators)
            {
                string consoleOutputText_Ref = string.Empty;
                int exitCode = rsyncOperator.Upload(ref consoleOutputText_Ref, UPOptions1);
                var rsyncResult = new RsyncResult(exitCode, consoleOutputText_Ref);
                if (rsyncResult.IsError())
                {
                    hasError = true;
                    lastError = rsyncResult;
                    break;
                }
            }

            if (hasError)//如果有错误
            {
                /////////尝试错误计数,并且判断尝试错误
                tryCount_error += 1;
                // With TryCountMax 3, the first two failing calls stay silent and the third one
                // reaches the limit. Later failing calls keep raising the events, because only a
                // successful upload resets the count.
                if (!(tryCount_error < this.TryCountMax))//最大试图错误大于等于最大试图尝试次数
                {
                    //此处发出错误信息事件
                    TRFileRsyncFaultBeginEventArgs e1 = new TRFileRsyncFaultBeginEventArgs(lastError);
                    OnBeginFileRsyncFaulted(this, e1);
                    // Cancel here suppresses only FileRsyncFaulted for this call; the counter is
                    // not reset.
                    if (e1.Cancel)
                        return;

                    OnFileRsyncFaulted(this, new TRFileRsyncFaultEventArgs(lastError));
                }
            }
            else
            {
                this.tryCount_error = 0;
                // AfterUpload is raised only when every operator in the pass succeeded, which
                // includes the case of an empty operator list.
                OnAfterUpload(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 启用上传计时器
        /// </summary>
        public void StartUploadTimer()
        {
            // The timer is started only while UploadTimerOption, the timer's Enabled flag, is
            // true, so a manager with it turned off never uploads by timer.
            if (!UploadTimerOption)
                return;

            this.timer_upload.Start();
        }

        /// <summary>
        /// 关闭上传计时器
        /// </summary>
        public void StopUploadTimer()
        {
            this.timer_upload.Stop();
        }

        /// <summary>
        /// 根据指定的源文件夹和目的文件夹生成RsyncOperator
        /// </summary>
        /// <param name="sourceDirPath">源文件夹路径</param>
        /// <param name="destDirPath">目的文件路径</param>
        /// <returns>生成的rsyncOperator</returns>
        public RsyncOperator MakeRsyncOperator(string sourceDirPath, string destDirPath)
        {
            // The operator is only built, not added to RsyncOperators; its exe path, account and
            // password come from the TRFileRsyncContext defaults.
            var rsyncOperator = new RsyncOperator()
            {
                SourceDir = sourceDirPath,
                DestDir = destDirPath,
                ExePath = TRFileRsyncContext.FILE_RSYNC_OPERATOR_EXEPATH_DEFAULT,
                Account = TRFileRsyncContext.FILE_RSYNC_OPERATOR_ACCOUNT_DEFAULT,
                Password = TRFileRsyncContext.FILE_RSYNC_OPERATOR_PASSWORD_DEFAULT

            };

            return rsyncOperator;
        }

        #endregion
    }
}
