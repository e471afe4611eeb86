/*
 * Uploads the items of a file transfer manifest one at a time, retrying failures by moving them to
 * the back of a work queue. UploadFiles collects every item not yet marked Transfered and marks
 * each one Transfering before raising BeginFileUpload. It then gets source and destination info
 * from the file info service, hands both to the transfer service, marks the item Transfered and
 * raises AfterFileUpload. Progress states and retry counts are written onto the manifest's own
 * items, so they persist between calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using TelleRio.SubSystem.CBT.File;
using TelleRio.Biz.DataField;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.File.Imp
{
    /// <summary>
    /// CBT考生运行考试文件上传服务
    /// </summary>
    public class CBTTRFileUploadService : ITRFileUploadService
    {
        /// <summary>
        /// CBT考生运行考试文件传送服务构造方法
        /// </summary>
        /// <param name="fileTransferService">文件传送服务</param>
        /// <param name="transferFileInfoService">传送文件信息服务</param>
        public CBTTRFileUploadService(ITRFileTransferService fileTransferService, ITRTransferFileInfoService transferFileInfoService)
        {
            this.fileTransferService = fileTransferService;
            this.transferFileInfoService = transferFileInfoService;

            // Default retry limit; an item is attempted at most MaxRetryCount plus one times, as
            // traced in UploadFiles.
            this.MaxRetryCount = 5;
        }

        #region 成员属性

        /// <summary>
        /// 文件传送服务
        /// </summary>
        private ITRFileTransferService fileTransferService;

        /// <summary>
        /// 传送文件信息服务
        /// </summary>
        private ITRTransferFileInfoService transferFileInfoService;

        int maxRetryCount;
        /// <summary>
        /// 最大重试次数
        /// </summary>
        public int MaxRetryCount
        {
            get { return maxRetryCount; }
            set { maxRetryCount = value; }
        }

        #endregion

        #region 成员事件

        /// <summary>
        /// 开始文件上传事件
        /// </summary>
        public event EventHandler<TestingRunFileUploadEventArgs> BeginFileUpload;

        /// <summary>
        /// 触发开始文件上传事件
        /// </summary>
        protected void OnBeginFileUpload(object sender, TestingRunFileUploadEventArgs e)
        {
            if (BeginFileUpload != null)
                BeginFileUpload(sender, e);
        }

        /// <summary>
        /// 完成文件上传后事件
        /// </summary>
        public event EventHandler<TestingRunFileUploadEventArgs> AfterFileUpload;

        /// <summary>
        /// 触发文件上传完成后事件
        /// </summary>
        protected void OnAfterFileUpload(object sender, TestingRunFileUploadEventArgs e)
        {
            if (AfterFileUpload != null)
                AfterFileUpload(sender, e);
        }

        #endregion

        #region 成员方法

        /// <summary>
        /// 执行一个传送项的文件传送
        /// </summary>
        /// <param name="fileTransferItem">文件传送项</param>
        protected void TransferFile(FileTransferItem fileTransferItem)
        {
            // Both infos are derived from the item by the file info service; the asserts check
            // them only in debug builds, and the transfer service receives whatever is returned.
            var srcFileInfo = this.transferFileInfoService.GetSrcTransferFileInfo(fileTransferItem);
            Debug.Assert(srcFileInfo != null);
            var destFileInfo = this.transferFileInfoService.GetDestTransferFileInfo(fileTransferItem);
            Debug.Assert(destFileInfo != null);

            this.fileTransferService.TransferFile(srcFileInfo, destFileInfo);
        }

        /// <summary>
        /// 获取传送未传送的传送项
        /// </summary>
        /// <param name="fileTransferManifest"></param>
        /// <returns></returns>
        protected LinkedList<FileTransferItem> GetUnTransferItems(FileTransferManifest fileTransferManifest)
        {
            LinkedList<FileTransferItem> transferItems = new LinkedList<FileTransferItem>();

            foreach (FileTransferItem item in fileTransferManifest.FileTransferItems)
            {
                // Items left in the Transfering state by an earlier failed call are picked up
                // again, since only Transfered items are excluded.
                if (item.ProgressState != ProgressState.ProgressStateValue.Transfered)
                    transferItems.AddLast(item);
            }

            return transferItems;
        }

        /// <summary>
        /// 上传文件，注意，文件清单中的传送文件信息中的文件编码将会被改写
        /// </summary>
        /// <param name="fileTransferManifest">文件传送清单</param>
        public void UploadFiles(FileTransferManifest fileTransferManifest)
        {
            LinkedList<FileTransferItem> unUploadFileTransferItems = GetUnTransferItems(fileTransferManifest);

            // The list works as a queue: a success removes the head and a retryable failure moves
            // it to the tail, so the other items are tried before the failed one again.
            while (unUploadFileTransferItems.Count > 0)
            {
                FileTransferItem firstUnUploadFileTransferItem = unUploadFileTransferItems.First.Value;

                try
                {
                    //设置为 传输中
                    firstUnUploadFileTransferItem.ProgressState = ProgressState.ProgressStateValue.Transfering;

                    //事件 - 准备开始上传文件
                    TestingRunFileUploadEventArgs e = new TestingRunFileUploadEventArgs(fileTransferManifest, firstUnUploadFileTransferItem);
                    // An exception thrown by an event handler is caught below just like a transfer
                    // failure.
                    OnBeginFileUpload(this, e);

                    //文件传输
                    this.TransferFile(firstUnUploadFileTransferItem);

                    //设置为 传输完毕
                    firstUnUploadFileTransferItem.ProgressState = ProgressState.ProgressStateValue.Transfered;

                    //事件 - 完成上传文件后
                    OnAfterFileUpload(this, e);

                    //移除
                    unUploadFileTransferItems.RemoveFirst();
                }
                catch (System.Exception)
                {
                    //更新未完成的传送项的重试次数
                    if (firstUnUploadFileTransferItem.RetryCount < this.MaxRetryCount)
                    {
                        // With MaxRetryCount 5, an item that keeps failing goes from RetryCount 0
                        // to 5 over five failures, moving to the back each time. The sixth failure
                        // finds 5 not below 5 and drops the item, which stays Transfering and gets
                        // no AfterFileUpload event.
                        firstUnUploadFileTransferItem.RetryCount += 1;

                        //将当前项添加到末尾
                        unUploadFileTransferItems.AddLast(firstUnUploadFileTransferItem);

                        //移除当前项
                        unUploadFileTransferItems.RemoveFirst();
                    }
                    else
                    {
                        //跳过这一项的传送
                        unUploadFileTransferItems.RemoveFirst();
                    }
                }
            }
        }

        #endregion

    }
}
